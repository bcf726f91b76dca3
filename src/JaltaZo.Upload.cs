/*
 * Uploads the items selected in PCList to the device, converting vector and image formats first.
 * SendToPDA_GSF walks each selected item. In folder mode it walks that folder's files and picks a
 * branch by extension; in file mode it handles the one file. Shapefiles and DXF drawings become
 * .gsf files, TIF, JPG, PNG and BMP images become .kvr files, and .gsf and .kvr files are sent as
 * they are. Each output is written beside its source on the PC and then copied with rapi under
 * PathDevice. Any conversion or copy failure shows a message and returns, leaving later files and
 * items unsent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OpenNETCF.Desktop.Communication;
using System.Windows.Forms;
using System.IO;

namespace JaltaZo
{
    public partial class JaltaZo : System.Windows.Forms.Form
    {
        #region 업로드 코드

        /// <summary>
        /// Converts the selected PC items and copies them into a device folder under PathDevice. In
        /// folder mode, each selected folder becomes a device folder of the same name. In file
        /// mode, files go into a folder named after the last part of FilePath. The PDAUp thread
        /// started by PCPDA_Click runs this on the UI thread through invoke_PDAUpload.
        /// </summary>
        public void SendToPDA_GSF()
        {
            // Progress step per file, computed from the folder size and the selection count below.
            int Count = 0;
            // Never changed, so the test below is true for every file and Count is recomputed each
            // time.
            int CountDividend = 0;
            // Each upload starts from an empty bar.
            progressBar1.Value = 0;

            for (int i = 0; i < this.PCList.SelectedItems.Count; i++)
            {
                // Collects the PC paths of the files sent for this item; a new list starts for
                // each selected item.
                List<string> PDAUploadFile = new List<string>();

                // In folder mode this is a subfolder name of FilePath, in file mode a file name in
                // it, as PCListRefresh listed them.
                string PDAItem = this.PCList.SelectedItems[i].ToString();
                string PCDevicePath = this.FilePath.Text;

                // The last part of FilePath names the device folder in file mode. "D:\maps\site1"
                // gives "site1", while "C:\" ends in a separator, leaves an empty name and so gets
                // the fixed name 로컬 디스크 instead.
                string[] PDAPath = GetFileDirAndName(PCDevicePath);
                if (PDAPath[1] == "")
                {
                    PDAPath[1] = "로컬 디스크";
                }
                // PDAPathDevice is used only by the file-mode branches; folder mode names device
                // folders after PDAItem.
                string PDAPathDevice = PDAPath[1];
                // From here PCDevicePath ends in a separator, so names are appended directly.
                PCDevicePath = PCDevicePath + Path.DirectorySeparatorChar;

                // FileTypeCheck is set by the FoldUP and FileUP radio buttons; false means each
                // selected item is a subfolder.
                if (!this.FileTypeCheck) //폴더일떄
                {
                    // Folder mode works inside the selected subfolder, and the converted outputs
                    // are written there as well.
                    PCDevicePath = PCDevicePath + PDAItem + Path.DirectorySeparatorChar;
                    // A subfolder that disappeared since the listing is skipped without a message.
                    if (Directory.Exists(PCDevicePath))
                    {
                        // Only files directly in the folder are taken. arrayPath is read once, so
                        // .gsf and .kvr files written into the folder by the conversions below are
                        // not visited in the same pass.
                        string[] arrayPath = Directory.GetFiles(PCDevicePath);

                        // One branch per file, chosen by extension; files of any other type are
                        // skipped without a message.
                        for (int j = 0; j < arrayPath.Length; j++)
                        {
                            string single = arrayPath[j];
                            if (CountDividend == 0)
                            {
                                // Counted afresh for every file, so outputs written into the
                                // folder by earlier conversions raise the divisor and shrink the
                                // step.
                                int DirecFile = Directory.GetFiles(PCDevicePath).Length;
                                // The 200 share of the bar is split among the selected folders,
                                // then among the files in each folder. Example: one folder of 8
                                // files gives 25 each, two such folders give 12 each. An empty
                                // folder never reaches this point, because the loop does not run.
                                Count = 200 / DirecFile / this.PCList.SelectedItems.Count;
                            }
                            // FileChange[1] is the bare file name used to pick the branch and
                            // build output names; single is the full path passed to the
                            // conversions.
                            string[] FileChange = GetFileDirAndName(single);
                            // The text after the last dot picks the branch, so a sidecar such as
                            // "a.shp.xml" takes none.
                            if (GetFileExt(FileChange[1]) == "SHP")
                            {
                                this.ND.ConvertOpenProcess2();
                                StringBuilder sbShpIn = new StringBuilder();
                                sbShpIn.Append(single);
                                // ShpName[0] is the name up to the first dot. "road.shp" gives
                                // road.gsf beside it on the PC and road.gsf, road.KDB and road.KPI
                                // on the device.
                                string[] ShpName = FileChange[1].Split('.');
                                StringBuilder sbShpOut = new StringBuilder();
                                // The .gsf output lands in the same PC subfolder, so a later
                                // upload of this folder also meets it and sends it through the GSF
                                // branch.
                                sbShpOut.Append(PCDevicePath + ShpName[0] + ".gsf");
                                #region ksh로 변환
                                if (!CheckDevice)
                                {
                                    try
                                    {
                                        // ConvertShpToKsp2 gets 7 in both branches here. A false
                                        // return becomes an IOException, so the catch treats a
                                        // failed call and a thrown one alike.
                                        if (!this.ND.ConvertShpToKsp2(sbShpIn, sbShpOut, 7))
                                            throw new IOException();
                                    }
                                    catch
                                    {
                                        MessageBox.Show(" 변환 오류 : 파일 확인 바랍니다");
                                        // Returning skips the remaining files and items, the
                                        // completion message and PDAListRefresh at the end;
                                        // control goes back to invoke_PDAUpload.
                                        return;
                                    }
                                }
                                else //젠서블 구버전일때
                                {
                                    try
                                    {

                                        if (!this.ND.ConvertShpToKsp2(sbShpIn, sbShpOut, 7))
                                            throw new IOException();
                                    }
                                    catch
                                    {
                                        MessageBox.Show(" 변환 오류 : 파일 확인 바랍니다");
                                        return;
                                    }
                                }
                                #endregion

                                System.Threading.Thread.Sleep(100);
                                try
                                {
                                    // The device folder is named after the PC subfolder. Any
                                    // failure is ignored, and the copies below then succeed or
                                    // fail on their own.
                                    this.rapi.CreateDeviceDirectory(this.PathDevice + PDAItem);
                                }
                                catch
                                {
                                }
                                #region 장비로 업로드
                                try
                                {
                                    try
                                    {
                                        // A fresh ImageS thread is made for each file because a
                                        // Thread object can be started only once; its work is
                                        // asking the UI thread to show progressPanel1.
                                        ImageS = new System.Threading.Thread(
                                            new System.Threading.ThreadStart(this.invoke_ImageSlider));
                                    }
                                    catch
                                    {
                                    }
                                    try
                                    {
                                        ImageS.Start();
                                    }
                                    catch
                                    {
                                    }

                                    // Destination is PathDevice + folder + name. PathDevice from
                                    // DeviceSave ends in a double separator, so with "site1" the
                                    // result is \Storage Card\\site1\road.gsf.
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".gsf", PathDevice + PDAItem + @"\" + ShpName[0] + ".gsf");
                                    // Each path is recorded only after its own copy succeeds.
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".gsf");
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".KDB", PathDevice + PDAItem + @"\" + ShpName[0] + ".KDB");
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".KDB");
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".KPI", PathDevice + PDAItem + @"\" + ShpName[0] + ".KPI");
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".KPI");
                                }
                                catch //이미 동일명의 도면이 있을때
                                {
                                    // Any exception from the three copies lands in this catch, so
                                    // the same-drawing message stands for every copy failure.
                                    // Files copied before the failure stay on the device.
                                    try
                                    {
                                        ImageS.Abort();
                                    }
                                    catch
                                    {

                                    }
                                    MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                                    return;
                                }
                                #endregion
                            }
                            else if (GetFileExt(FileChange[1]) == "DXF")
                            {
                                this.ND.ConvertOpenProcess2();
                                #region dxf로 변환
                                // DXF in folder mode: the file is converted into name.gsf in the
                                // same subfolder, then sent as three geometry sets.
                                StringBuilder sbShpIn = new StringBuilder();
                                sbShpIn.Append(single);
                                string[] ShpName = FileChange[1].Split('.');
                                StringBuilder sbShpOut = new StringBuilder();
                                // The output is named name.gsf, but the copies below read
                                // name-point, name-polyline and name-polygon files instead.
                                sbShpOut.Append(PCDevicePath + ShpName[0] + ".gsf");
                                if (!CheckDevice)
                                {
                                    try
                                    {
                                        // DXF conversion takes 3 whatever CheckDevice says.
                                        if (!this.ND.ConvertDxfToKsp2(sbShpIn, sbShpOut, 3))
                                            throw new IOException();
                                    }
                                    catch
                                    {
                                        MessageBox.Show(" 변환 오류 : 파일 확인 바랍니다");
                                        return;
                                    }
                                }
                                else //젠서블 구버전일때
                                {
                                    try
                                    {

                                        if (!this.ND.ConvertDxfToKsp2(sbShpIn, sbShpOut, 3))
                                            throw new IOException();
                                    }
                                    catch
                                    {
                                        MessageBox.Show(" 변환 오류 : 파일 확인 바랍니다");
                                        return;
                                    }
                                }
                                #endregion
                                System.Threading.Thread.Sleep(100);
                                // The device folder is created after the conversion, as in the SHP
                                // branch.
                                try
                                {
                                    this.rapi.CreateDeviceDirectory(this.PathDevice + PDAItem);
                                }
                                catch
                                {
                                }
                                #region 장비로 업로드
                                try
                                {
                                    try
                                    {
                                        try
                                        {
                                            // A new ImageS thread for this file, as in the SHP
                                            // branch.
                                            ImageS = new System.Threading.Thread(
                                                    new System.Threading.ThreadStart(this.invoke_ImageSlider));
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    try
                                    {
                                        ImageS.Start();
                                    }
                                    catch
                                    {
                                    }
                                    // Each geometry set goes to the device with a -CAD suffix:
                                    // plan.dxf yields plan-point-CAD.gsf, plan-polyline-CAD.gsf
                                    // and plan-polygon-CAD.gsf, each with its .KDB and .KPI. A set
                                    // missing on the PC throws and ends the upload at the catch,
                                    // so the sets after it are not sent.
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-point" + ".gsf", PathDevice + PDAItem + @"\" + ShpName[0] + "-point-CAD" + ".gsf");
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-point" + ".KDB", PathDevice + PDAItem + @"\" + ShpName[0] + "-point-CAD" + ".KDB");
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-point" + ".KPI", PathDevice + PDAItem + @"\" + ShpName[0] + "-point-CAD" + ".KPI");
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-point" + ".gsf");
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-point" + ".KDB");
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-point" + ".KPI");
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-polyline" + ".gsf", PathDevice + PDAItem + @"\" + ShpName[0] + "-polyline-CAD" + ".gsf");
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-polyline" + ".KDB", PathDevice + PDAItem + @"\" + ShpName[0] + "-polyline-CAD" + ".KDB");
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-polyline" + ".KPI", PathDevice + PDAItem + @"\" + ShpName[0] + "-polyline-CAD" + ".KPI");
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-polyline" + ".gsf");
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-polyline" + ".KDB");
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-polyline" + ".KPI");
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-polygon" + ".gsf", PathDevice + PDAItem + @"\" + ShpName[0] + "-polygon-CAD" + ".gsf");
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-polygon" + ".KDB", PathDevice + PDAItem + @"\" + ShpName[0] + "-polygon-CAD" + ".KDB");
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-polygon" + ".KPI", PathDevice + PDAItem + @"\" + ShpName[0] + "-polygon-CAD" + ".KPI");
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-polygon" + ".gsf");
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-polygon" + ".KDB");
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-polygon" + ".KPI");
                                }
                                catch
                                {
                                    try
                                    {
                                        ImageS.Abort();
                                    }
                                    catch
                                    {

                                    }
                                    MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                                    return;
                                }
                                #endregion
                            }
                            else if (GetFileExt(FileChange[1]) == "GSF")
                            {
                                #region gsf업로드
                                // A .gsf is sent as it is, with no conversion; its .KDB and .KPI
                                // must sit beside it in the same folder.
                                try
                                {
                                    this.rapi.CreateDeviceDirectory(this.PathDevice + PDAItem);
                                }
                                catch
                                {
                                }
                                // ShpName[0] stops at the first dot, so for "a.b.gsf" the copies
                                // look for a.gsf, a.KDB and a.KPI.
                                string[] ShpName = FileChange[1].Split('.');
                                try
                                {
                                    try
                                    {
                                        try
                                        {
                                            ImageS = new System.Threading.Thread(new System.Threading.ThreadStart(
                                                this.invoke_ImageSlider));
                                        }
                                        catch
                                        {
                                        }

                                    }
                                    catch
                                    {

                                    }
                                    try
                                    {
                                        ImageS.Start();
                                    }
                                    catch
                                    {
                                    }
                                    // The .gsf is taken again by name from the PC folder rather
                                    // than from single.
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".gsf", PathDevice + PDAItem + @"\" + ShpName[0] + ".gsf");
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".KDB", PathDevice + PDAItem + @"\" + ShpName[0] + ".KDB");
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".KPI", PathDevice + PDAItem + @"\" + ShpName[0] + ".KPI");
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".gsf");
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".KDB");
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".KPI");
                                }
                                catch
                                {
                                    try
                                    {
                                        ImageS.Abort();
                                    }
                                    catch
                                    {

                                    }
                                    MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                                    return;
                                }
                                #endregion
                            }
                            else if (GetFileExt(FileChange[1]) == "TIF")//tif업로드
                            {
                                // For images, the device folder is created before the conversion;
                                // the vector branches create it after.
                                try
                                {
                                    this.rapi.CreateDeviceDirectory(this.PathDevice + PDAItem);
                                }
                                catch
                                {
                                }
                                this.ND.ConvertOpenProcess2();

                                #region tif로 변환
                                StringBuilder sbShpIn = new StringBuilder();
                                sbShpIn.Append(single);
                                string[] ShpName = FileChange[1].Split('.');
                                StringBuilder sbShpOut = new StringBuilder();
                                // A TIF becomes name.kvr beside the source. The two-argument
                                // ConvertTifToKvr2 takes no corner coordinates, unlike the JPG,
                                // PNG and BMP calls below.
                                sbShpOut.Append(PCDevicePath + ShpName[0] + ".kvr");
                                try
                                {
                                    if (!this.ND.ConvertTifToKvr2(sbShpIn, sbShpOut))
                                        throw new IOException();
                                }
                                catch
                                {
                                    MessageBox.Show(" 변환 오류 : 파일 확인 바랍니다");
                                    return;
                                }
                                #endregion
                                try
                                {
                                    try
                                    {
                                        try
                                        {
                                            ImageS = new System.Threading.Thread(new System.Threading.ThreadStart(
                                                this.invoke_ImageSlider));
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    catch
                                    {

                                    }
                                    try
                                    {
                                        ImageS.Start();
                                    }
                                    catch
                                    {
                                    }
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".kvr", PathDevice + PDAItem + @"\" + ShpName[0] + ".kvr");
                                    // A failed image copy ends the upload, as it does for the
                                    // vector layers.
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".kvr");
                                }
                                catch
                                {
                                    MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                                    return;
                                }
                            }
                            else if (GetFileExt(FileChange[1]) == "JPG")//jpg업로드
                            {
                                try
                                {
                                    this.rapi.CreateDeviceDirectory(this.PathDevice + PDAItem);
                                }
                                catch
                                {
                                }
                                this.ND.ConvertOpenProcess2();
                                #region jpg로 변환
                                // Despite "Shp" in their names, these builders hold the image path
                                // and its .kvr output.
                                StringBuilder sbShpIn = new StringBuilder();
                                sbShpIn.Append(single);
                                string[] ShpName = FileChange[1].Split('.');
                                StringBuilder sbShpOut = new StringBuilder();
                                sbShpOut.Append(PCDevicePath + ShpName[0] + ".kvr");


                                #region 좌표 입력 팝업 생성
                                // The coordinate dialog is shown once for every JPG in the folder,
                                // each time before that file is converted.
                                CoordinateSet dlg = new CoordinateSet();
                                dlg.ShowDialog();
                                dlg.Dispose();
                                // Cancelling ends the upload with no message. ImageS here is
                                // whatever thread was last assigned, from an earlier file or from
                                // load, and errors from Abort are ignored.
                                if (!dlg.CheckCoor)
                                {
                                    try
                                    {
                                        ImageS.Abort();
                                    }
                                    catch
                                    {

                                    }
                                    return;
                                }
                                #endregion

                                try
                                {
                                    // JPG goes through the same ConvertTifToKvr2 name as TIF, with
                                    // the corners LX, LY, RX and RY from the dialog added. A false
                                    // result or an exception ends the upload with the coordinate
                                    // message.
                                    if (!this.ND.ConvertTifToKvr2(sbShpIn, sbShpOut, dlg.LX, dlg.LY, dlg.RX, dlg.RY))
                                        throw new IOException();
                                }
                                catch
                                {
                                    // A failed conversion aborts the last ImageS thread before the
                                    // message.
                                    try
                                    {
                                        ImageS.Abort();
                                    }
                                    catch
                                    {

                                    }
                                    MessageBox.Show(" 변환 오류 : 좌표 입력 확인 바랍니다");
                                    return;

                                }
                                #endregion
                                try
                                {
                                    try
                                    {
                                        try
                                        {
                                            // The panel thread is made only after the dialog and
                                            // the conversion, so it is not running while
                                            // coordinates are entered.
                                            ImageS = new System.Threading.Thread(new System.Threading.ThreadStart(
                                                this.invoke_ImageSlider));
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    catch
                                    {

                                    }
                                    try
                                    {
                                        ImageS.Start();
                                    }
                                    catch
                                    {
                                    }
                                    // Lands at PathDevice + subfolder + name.kvr on the device.
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".kvr", PathDevice + PDAItem + @"\" + ShpName[0] + ".kvr");
                                    PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".kvr");
                                }
                                catch
                                {
                                    MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                                    return;
                                }
                                // JPG is the only branch that advances the bar, and only after the
                                // .kvr copy succeeds.
                                progressBar1.Value += Count;
                            }
                            else if (GetFileExt(FileChange[1]) == "PNG")//png업로드
                            {
                                try
                                {
                                    this.rapi.CreateDeviceDirectory(this.PathDevice + PDAItem);
                                }
                                catch
                                {
                                }
                                this.ND.ConvertOpenProcess2();
                                #region png로 변환
                                StringBuilder sbShpIn = new StringBuilder();
                                sbShpIn.Append(single);
                                string[] ShpName = FileChange[1].Split('.');
                                StringBuilder sbShpOut = new StringBuilder();
                                sbShpOut.Append(PCDevicePath + ShpName[0] + ".kvr");


                                #region 좌표 입력 팝업 생성
                                // PNG repeats the JPG steps: coordinates are asked for each file,
                                // the image is converted to name.kvr, then copied.
                                CoordinateSet dlg = new CoordinateSet();
                                dlg.ShowDialog();
                                dlg.Dispose();
                                if (!dlg.CheckCoor)
                                {
                                    try
                                    {
                                        ImageS.Abort();
                                    }
                                    catch
                                    {

                                    }
                                    return;
                                }
                                #endregion

                                try
                                {
                                    // Same corner call as for JPG.
                                    if (!this.ND.ConvertTifToKvr2(sbShpIn, sbShpOut, dlg.LX, dlg.LY, dlg.RX, dlg.RY))
                                        throw new IOException();
                                }
                                catch
                                {
                                    try
                                    {
                                        ImageS.Abort();
                                    }
                                    catch
                                    {

                                    }
                                    MessageBox.Show(" 변환 오류 : 좌표 입력 확인 바랍니다");
                                    return;
                                }
                                #endregion
                                // The copy sits in an inner try whose catch returns; the outer
                                // catch sees only errors outside that inner try.
                                try
                                {
                                    try
                                    {
                                        try
                                        {
                                            ImageS = new System.Threading.Thread(new System.Threading.ThreadStart(
                                                this.invoke_ImageSlider));
                                        }
                                        catch
                                        {

                                        }
                                        try
                                        {
                                            ImageS.Start();
                                        }
                                        catch
                                        {
                                        }
                                        rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".kvr", PathDevice + PDAItem + @"\" + ShpName[0] + ".kvr");
                                        PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".kvr");
                                    }
                                    catch
                                    {
                                        MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                                        return;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else if (GetFileExt(FileChange[1]) == "BMP")//bmp업로드
                            {
                                try
                                {
                                    this.rapi.CreateDeviceDirectory(this.PathDevice + PDAItem);
                                }
                                catch
                                {
                                }
                                this.ND.ConvertOpenProcess2();
                                #region bmp로 변환
                                StringBuilder sbShpIn = new StringBuilder();
                                sbShpIn.Append(single);
                                string[] ShpName = FileChange[1].Split('.');
                                StringBuilder sbShpOut = new StringBuilder();
                                sbShpOut.Append(PCDevicePath + ShpName[0] + ".kvr");


                                #region 좌표 입력 팝업 생성
                                // BMP follows the same steps as JPG and PNG, one coordinate dialog
                                // per file.
                                CoordinateSet dlg = new CoordinateSet();
                                dlg.ShowDialog();
                                dlg.Dispose();
                                if (!dlg.CheckCoor)
                                {
                                    try
                                    {
                                        ImageS.Abort();
                                    }
                                    catch
                                    {

                                    }
                                    return;
                                }
                                #endregion
                                try
                                {
                                    // Same corner call as for JPG and PNG.
                                    if (!this.ND.ConvertTifToKvr2(sbShpIn, sbShpOut, dlg.LX, dlg.LY, dlg.RX, dlg.RY))
                                        throw new IOException();
                                }
                                catch
                                {
                                    try
                                    {
                                        ImageS.Abort();
                                    }
                                    catch
                                    {

                                    }
                                    MessageBox.Show(" 변환 오류 : 좌표 입력 확인 바랍니다");
                                    return;
                                }
                                #endregion
                                try
                                {
                                    try
                                    {
                                        try
                                        {
                                            ImageS = new System.Threading.Thread(new System.Threading.ThreadStart(
                                                this.invoke_ImageSlider));
                                        }
                                        catch
                                        {

                                        }
                                        try
                                        {
                                            ImageS.Start();
                                        }
                                        catch
                                        {
                                        }
                                        rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".kvr", PathDevice + PDAItem + @"\" + ShpName[0] + ".kvr");
                                        PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".kvr");
                                    }
                                    catch
                                    {
                                        MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                                        return;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else if (GetFileExt(FileChange[1]) == "KVR")
                            {
                                // A .kvr is sent as it is, with no conversion or coordinate step.
                                try
                                {
                                    this.rapi.CreateDeviceDirectory(this.PathDevice + PDAItem);
                                }
                                catch
                                {
                                }
                                // ShpName[0] stops at the first dot, as in the GSF branch.
                                string[] ShpName = FileChange[1].Split('.');
                                #region kvr업로드
                                try
                                {
                                    try
                                    {
                                        ImageS = new System.Threading.Thread(new System.Threading.ThreadStart(
                                            this.invoke_ImageSlider));
                                    }
                                    catch
                                    {

                                    }
                                    try
                                    {
                                        ImageS.Start();
                                    }
                                    catch
                                    {
                                    }
                                    // Copies from the PC folder by name; a failure shows the
                                    // same-drawing message and ends the upload.
                                    rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".kvr", PathDevice + PDAItem + @"\" + ShpName[0] + ".kvr");
                                }
                                catch
                                {
                                    MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                                    return;
                                }
                                #endregion
                            }
                        }
                    }
                }
                else //파일일떄
                {
                    // In file mode the item is a file directly in FilePath. The branch is chosen
                    // by a case-sensitive substring test, in the order below, whereas folder mode
                    // compares the text after the last dot.
                    string[] FileChange = GetFileDirAndName(PCDevicePath + PDAItem);
                    if (FileChange[1].IndexOf(".shp") > -1 || FileChange[1].IndexOf(".SHP") > -1)
                    {
                        this.ND.ConvertOpenProcess2();
                        #region ksh로 변환
                        // The input is FilePath plus separator plus the selected file name.
                        StringBuilder sbShpIn = new StringBuilder();
                        sbShpIn.Append(PCDevicePath + PDAItem);
                        string[] ShpName = FileChange[1].Split('.');
                        StringBuilder sbShpOut = new StringBuilder();
                        // The .gsf is written beside the source: D:\maps\site1\road.shp gives
                        // D:\maps\site1\road.gsf.
                        sbShpOut.Append(PCDevicePath + ShpName[0] + ".gsf");
                        if (!CheckDevice)
                        {
                            try
                            {
                                // CheckVerInfo leaves CheckDevice false only when it cannot read
                                // the version file and sets it true for any value it reads, so
                                // this call with 5 is taken when that file could not be read.
                                if (!this.ND.ConvertShpToKsp2(sbShpIn, sbShpOut, 5))
                                    throw new IOException();
                            }
                            catch
                            {
                                MessageBox.Show(" 변환 오류 : 파일 확인 바랍니다");
                                return;
                            }
                        }
                        else //젠서블 구버전일때
                        {
                            try
                            {

                                if (!this.ND.ConvertShpToKsp2(sbShpIn, sbShpOut, 7))
                                    throw new IOException();
                            }
                            catch
                            {
                                MessageBox.Show(" 변환 오류 : 파일 확인 바랍니다");
                                return;
                            }
                        }
                        #endregion
                        System.Threading.Thread.Sleep(100);
                        #region 장비로 업로드
                        try
                        {
                            // ImageS is not renewed in file mode. A Thread can be started only
                            // once, and any exception here, including one from a null ImageS after
                            // an earlier upload, is swallowed, so the device folder below is still
                            // created.
                            try
                            {
                                ImageS.Start();
                            }
                            catch
                            {
                            }
                            // File mode puts every file into one device folder named after
                            // FilePath's last part, such as \Storage Card\\site1.
                            this.rapi.CreateDeviceDirectory(this.PathDevice + PDAPathDevice);
                        }
                        catch
                        {
                        }
                        try
                        {

                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".gsf", PathDevice + PDAPathDevice + @"\" + ShpName[0] + ".gsf");
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".KDB", PathDevice + PDAPathDevice + @"\" + ShpName[0] + ".KDB");
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".KPI", PathDevice + PDAPathDevice + @"\" + ShpName[0] + ".KPI");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".gsf");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".KDB");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".KPI");
                        }
                        catch
                        {
                            // As in folder mode, any copy failure lands in this catch and shows
                            // the same-drawing message; files already copied stay on the device.
                            try
                            {
                                ImageS.Abort();
                            }
                            catch
                            {

                            }
                            MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                            return;
                        }
                        #endregion
                    }
                    else if (FileChange[1].IndexOf(".dxf") > -1 || FileChange[1].IndexOf(".DXF") > -1)
                    {
                        this.ND.ConvertOpenProcess2();
                        #region dxf로 변환
                        // The DXF file is converted into name.gsf beside it in FilePath.
                        StringBuilder sbShpIn = new StringBuilder();
                        sbShpIn.Append(PCDevicePath + PDAItem);
                        string[] ShpName = FileChange[1].Split('.');
                        StringBuilder sbShpOut = new StringBuilder();
                        sbShpOut.Append(PCDevicePath + ShpName[0] + ".gsf");
                        if (!CheckDevice)
                        {
                            try
                            {
                                // DXF conversion takes 3 in both branches.
                                if (!this.ND.ConvertDxfToKsp2(sbShpIn, sbShpOut, 3))
                                    throw new IOException();
                            }
                            catch
                            {
                                MessageBox.Show(" 변환 오류 : 파일 확인 바랍니다");
                                return;
                            }
                        }
                        else //젠서블 구버전일때
                        {
                            try
                            {
                                if (!this.ND.ConvertDxfToKsp2(sbShpIn, sbShpOut, 3))
                                    throw new IOException();
                            }
                            catch
                            {
                                MessageBox.Show(" 변환 오류 : 파일 확인 바랍니다");
                                return;
                            }
                        }
                        #endregion
                        System.Threading.Thread.Sleep(100);
                        #region 장비로 업로드
                        try
                        {
                            // As in the SHP branch, ImageS is started, not renewed.
                            try
                            {
                                ImageS.Start();
                            }
                            catch
                            {
                            }
                            // All three geometry sets share the device folder named after
                            // FilePath's last part.
                            this.rapi.CreateDeviceDirectory(this.PathDevice + PDAPathDevice);
                        }
                        catch
                        {
                        }
                        try
                        {
                            // Each set gets the -CAD suffix in that shared folder. Each set must
                            // exist on the PC, or the catch ends the upload with the later sets
                            // unsent.
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-point" + ".gsf", PathDevice + PDAPathDevice + @"\" + ShpName[0] + "-point-CAD" + ".gsf");
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-point" + ".KDB", PathDevice + PDAPathDevice + @"\" + ShpName[0] + "-point-CAD" + ".KDB");
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-point" + ".KPI", PathDevice + PDAPathDevice + @"\" + ShpName[0] + "-point-CAD" + ".KPI");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-point" + ".gsf");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-point" + ".KDB");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-point" + ".KPI");
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-polyline" + ".gsf", PathDevice + PDAPathDevice + @"\" + ShpName[0] + "-polyline-CAD" + ".gsf");
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-polyline" + ".KDB", PathDevice + PDAPathDevice + @"\" + ShpName[0] + "-polyline-CAD" + ".KDB");
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-polyline" + ".KPI", PathDevice + PDAPathDevice + @"\" + ShpName[0] + "-polyline-CAD" + ".KPI");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-polyline" + ".gsf");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-polyline" + ".KDB");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-polyline" + ".KPI");
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-polygon" + ".gsf", PathDevice + PDAPathDevice + @"\" + ShpName[0] + "-polygon-CAD" + ".gsf");
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-polygon" + ".KDB", PathDevice + PDAPathDevice + @"\" + ShpName[0] + "-polygon-CAD" + ".KDB");
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + "-polygon" + ".KPI", PathDevice + PDAPathDevice + @"\" + ShpName[0] + "-polygon-CAD" + ".KPI");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-polygon" + ".gsf");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-polygon" + ".KDB");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + "-polygon" + ".KPI");
                        }
                        catch
                        {
                            try
                            {
                                ImageS.Abort();
                            }
                            catch
                            {

                            }
                            MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                            return;
                        }
                        #endregion
                    }
                    else if (FileChange[1].IndexOf(".gsf") > -1 || FileChange[1].IndexOf(".GSF") > -1)//gsf업로드
                    {
                        // The device folder is created before the copies, and any error is
                        // ignored.
                        try
                        {
                            this.rapi.CreateDeviceDirectory(this.PathDevice + PDAPathDevice);
                        }
                        catch
                        {
                        }
                        string[] ShpName = FileChange[1].Split('.');
                        #region gsf업로드
                        try
                        {
                            try
                            {
                                ImageS.Start();
                            }
                            catch
                            {
                            }
                            // The .gsf and its .KDB and .KPI are sent unconverted from FilePath.
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".gsf", PathDevice + PDAPathDevice + @"\" + ShpName[0] + ".gsf");
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".KDB", PathDevice + PDAPathDevice + @"\" + ShpName[0] + ".KDB");
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".KPI", PathDevice + PDAPathDevice + @"\" + ShpName[0] + ".KPI");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".gsf");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".KDB");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".KPI");

                        }
                        catch
                        {
                            try
                            {
                                ImageS.Abort();
                            }
                            catch
                            {

                            }
                            MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                            return;
                        }
                        #endregion
                    }
                    else if (FileChange[1].IndexOf(".tif") > -1 || FileChange[1].IndexOf(".TIF") > -1)
                    {
                        // Device folder first, then conversion, then copy, as for images in folder
                        // mode.
                        try
                        {
                            this.rapi.CreateDeviceDirectory(this.PathDevice + PDAPathDevice);
                        }
                        catch
                        {
                        }
                        this.ND.ConvertOpenProcess2();
                        #region tif로 변환
                        StringBuilder sbShpIn = new StringBuilder();
                        sbShpIn.Append(PCDevicePath + PDAItem);
                        string[] ShpName = FileChange[1].Split('.');
                        StringBuilder sbShpOut = new StringBuilder();
                        sbShpOut.Append(PCDevicePath + ShpName[0] + ".kvr");
                        try
                        {
                            // Two-argument call: a TIF is converted without corner input.
                            if (!this.ND.ConvertTifToKvr2(sbShpIn, sbShpOut))
                                throw new IOException();
                        }
                        catch
                        {
                            MessageBox.Show(" 변환 오류 : 파일 확인 바랍니다");
                            return;
                        }
                        #endregion
                        #region 장비로 업로드

                        try
                        {
                            try
                            {
                                ImageS.Start();
                            }
                            catch
                            {
                            }
                            // Sent into the shared device folder as name.kvr.
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".kvr", PathDevice + PDAPathDevice + @"\" + ShpName[0] + ".kvr");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".kvr");
                        }
                        catch
                        {
                            MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                            return;
                        }
                        #endregion
                    }
                    else if (FileChange[1].IndexOf(".jpg") > -1 || FileChange[1].IndexOf(".JPG") > -1)
                    {
                        try
                        {
                            this.rapi.CreateDeviceDirectory(this.PathDevice + PDAPathDevice);
                        }
                        catch
                        {
                        }
                        this.ND.ConvertOpenProcess2();
                        #region jpg로 변환
                        StringBuilder sbShpIn = new StringBuilder();
                        sbShpIn.Append(PCDevicePath + PDAItem);
                        string[] ShpName = FileChange[1].Split('.');
                        StringBuilder sbShpOut = new StringBuilder();
                        sbShpOut.Append(PCDevicePath + ShpName[0] + ".kvr");


                        #region 좌표 입력 팝업 생성
                        // CheckCoor, LX, LY, RX and RY are read from the dialog after it closes;
                        // CheckCoor decides whether the upload goes on.
                        CoordinateSet dlg = new CoordinateSet();
                        dlg.ShowDialog();
                        dlg.Dispose();
                        if (!dlg.CheckCoor)
                        {
                            // Cancelling the coordinate dialog ends the upload with no message.
                            return;
                        }
                        #endregion
                        try
                        {
                            // The corners from the dialog are passed in the order LX, LY, RX, RY.
                            // A false return or an exception ends the upload with the coordinate
                            // message.
                            if (!this.ND.ConvertTifToKvr2(sbShpIn, sbShpOut, dlg.LX, dlg.LY, dlg.RX, dlg.RY))
                                throw new IOException();
                        }
                        catch
                        {
                            try
                            {
                                // A failed conversion aborts the current ImageS thread before the
                                // message.
                                ImageS.Abort();
                            }
                            catch
                            {

                            }
                            MessageBox.Show(" 변환 오류 : 좌표 입력 확인 바랍니다");
                            return;

                        }
                        #endregion
                        #region 장비로 업로드
                        try
                        {
                            try
                            {
                                ImageS.Start();
                            }
                            catch
                            {
                            }
                            // Lands in the shared device folder: photo.jpg from D:\maps\site1
                            // becomes \Storage Card\\site1\photo.kvr.
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".kvr", PathDevice + PDAPathDevice + @"\" + ShpName[0] + ".kvr");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".kvr");
                        }
                        catch
                        {
                            MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                            return;
                        }
                        #endregion
                    }
                    else if (FileChange[1].IndexOf(".png") > -1 || FileChange[1].IndexOf(".PNG") > -1)
                    {
                        try
                        {
                            this.rapi.CreateDeviceDirectory(this.PathDevice + PDAPathDevice);
                        }
                        catch
                        {
                        }
                        this.ND.ConvertOpenProcess2();
                        #region png로 변환
                        StringBuilder sbShpIn = new StringBuilder();
                        sbShpIn.Append(PCDevicePath + PDAItem);
                        string[] ShpName = FileChange[1].Split('.');
                        StringBuilder sbShpOut = new StringBuilder();
                        sbShpOut.Append(PCDevicePath + ShpName[0] + ".kvr");


                        #region 좌표 입력 팝업 생성
                        // Same coordinate step as for JPG, once for this file.
                        CoordinateSet dlg = new CoordinateSet();
                        dlg.ShowDialog();
                        dlg.Dispose();
                        // Cancelling ends the upload with no message, as it does for JPG.
                        if (!dlg.CheckCoor)
                        {
                            return;
                        }
                        #endregion
                        try
                        {
                            // PNG, too, goes through ConvertTifToKvr2 with the entered corners.
                            if (!this.ND.ConvertTifToKvr2(sbShpIn, sbShpOut, dlg.LX, dlg.LY, dlg.RX, dlg.RY))
                                throw new IOException();
                        }
                        catch
                        {
                            try
                            {
                                ImageS.Abort();
                            }
                            catch
                            {

                            }
                            MessageBox.Show(" 변환 오류 : 좌표 입력 확인 바랍니다");
                            return;
                        }
                        #endregion
                        #region 장비로 업로드
                        try
                        {
                            try
                            {
                                ImageS.Start();
                            }
                            catch
                            {
                            }
                            // Lands in the shared device folder as name.kvr.
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".kvr", PathDevice + PDAPathDevice + @"\" + ShpName[0] + ".kvr");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".kvr");
                        }
                        catch
                        {
                            MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                            return;
                        }
                        #endregion
                    }
                    else if (FileChange[1].IndexOf(".bmp") > -1 || FileChange[1].IndexOf(".BMP") > -1)
                    {
                        try
                        {
                            this.rapi.CreateDeviceDirectory(this.PathDevice + PDAPathDevice);
                        }
                        catch
                        {
                        }
                        this.ND.ConvertOpenProcess2();
                        #region bmp로 변환
                        StringBuilder sbShpIn = new StringBuilder();
                        sbShpIn.Append(PCDevicePath + PDAItem);
                        string[] ShpName = FileChange[1].Split('.');
                        StringBuilder sbShpOut = new StringBuilder();
                        sbShpOut.Append(PCDevicePath + ShpName[0] + ".kvr");


                        #region 좌표 입력 팝업 생성
                        // BMP follows the JPG and PNG steps.
                        CoordinateSet dlg = new CoordinateSet();
                        dlg.ShowDialog();
                        dlg.Dispose();
                        if (!dlg.CheckCoor)
                        {
                            return;
                        }
                        #endregion
                        try
                        {
                            // Same corner call as for JPG and PNG.
                            if (!this.ND.ConvertTifToKvr2(sbShpIn, sbShpOut, dlg.LX, dlg.LY, dlg.RX, dlg.RY))
                                throw new IOException();
                        }
                        catch
                        {
                            try
                            {
                                ImageS.Abort();
                            }
                            catch
                            {

                            }
                            MessageBox.Show(" 변환 오류 : 좌표 입력 확인 바랍니다");
                            return;
                        }
                        #endregion
                        #region 장비로 업로드
                        try
                        {
                            try
                            {
                                ImageS.Start();
                            }
                            catch
                            {
                            }
                            // Lands in the shared device folder as name.kvr.
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".kvr", PathDevice + PDAPathDevice + @"\" + ShpName[0] + ".kvr");
                            PDAUploadFile.Add(PCDevicePath + ShpName[0] + ".kvr");
                        }
                        catch
                        {
                            MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                            return;
                        }
                        #endregion
                    }
                    else if (FileChange[1].IndexOf(".kvr") > -1 || FileChange[1].IndexOf(".KVR") > -1)
                    {
                        // A .kvr needs no conversion and is copied under its own name.
                        try
                        {
                            this.rapi.CreateDeviceDirectory(this.PathDevice + PDAPathDevice);
                        }
                        catch
                        {
                        }
                        // ShpName[0] stops at the first dot, so the copied file name is rebuilt
                        // from that part plus .kvr.
                        string[] ShpName = FileChange[1].Split('.');
                        #region kvr업로드
                        try
                        {
                            try
                            {
                                ImageS.Start();
                            }
                            catch
                            {
                            }
                            // A failed copy ends the upload with the same-drawing message.
                            rapi.CopyFileToDevice(PCDevicePath + ShpName[0] + ".kvr", PathDevice + PDAPathDevice + @"\" + ShpName[0] + ".kvr");
                        }
                        catch
                        {
                            MessageBox.Show("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                            return;
                        }
                        #endregion
                    }
                }
            }
            // Reached only when every selected item finished without an early return.
            MessageBox.Show("  장비로 업로드 완료  ");
            try
            {

            }
            catch
            {

            }
            // ImageS may be null or already finished here. Each Abort sits in its own try, so a
            // failure does not stop the steps after it.
            try
            {
                ImageS.Abort();
            }
            catch
            {

            }
            try
            {
                ImageS.Abort();
            }
            catch
            {

            }
            try
            {
                // Drops the last ImageS thread and hides the panel it showed through progressP;
                // the next folder-mode file creates a new thread.
                ImageS = null;
                this.progressPanel1.Visible = false;
            }
            catch
            {

            }
            try
            {
                // PDAUp is the thread waiting on this invoke. Ending it leaves PDAListRefresh below to
                // show the new drawing folders.
                PDAUp.Abort();
            }
            catch
            {

            }
            try
            {
                ImageS.Abort();
            }
            catch
            {

            }
            try
            {
                ImageS = null;
                this.progressPanel1.Visible = false;
            }
            catch
            {

            }
            try
            {
                // The field is cleared; PCPDA_Click creates a new thread for each upload.
                this.PDAUp.Abort();
                PDAUp = null;
            }
            catch
            {

            }
            // Upload is enabled only while MapView is checked, so this lists the drawing folders
            // under PathDevice, including the ones just written.
            PDAListRefresh();

        }
        #endregion
    }
}
