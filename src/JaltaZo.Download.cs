/*
 * Copies a project chosen in PDAList from the device into FilePath\<project>\ on the PC. Both
 * methods start the same way: fetch the project's .gsp list from \My Documents\My Project, read it
 * line by line into device paths, then copy the listed images and layer files into that folder.
 * SendToPC_SHP keeps the shapefiles and builds a .kml from them. SendToPC_DXF asks, layer by
 * layer, which fields to label, writes a .dxf and deletes the copied sources. PDAPC_Click creates
 * the folder and starts PCdown, whose Invoke runs the chosen method on the UI thread; each method
 * ends by aborting PCdown and refreshing PCList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OpenNETCF.Desktop.Communication;
using System.Windows.Forms;
using System.IO;
using JaltaZo.Properties;

namespace JaltaZo
{
    public partial class JaltaZo : System.Windows.Forms.Form
    {
        #region 다운로드 코드

        /// <summary>
        /// Takes the project name from the PDAList selection and the target root from
        /// FilePath.Text. PDAPC_Click has already rejected an empty selection and created
        /// FilePath\&lt;project&gt;, so SelectedItem is set and the copies below have a folder to
        /// land in.
        /// </summary>
        public void SendToPC_SHP()
        {
            // Progress step per listed path. It stays 0 when the .gsp list is empty, so then
            // nothing is added to the bar before the closing fill.
            int count = 0;
            // Collects the PC paths of shapefiles whose .shp, .shx and .dbf all copied; only these
            // go into the KML.
            List<string> ShpFileList = new List<string>();
            string PDAItem = this.PDAList.SelectedItem.ToString();
            string PCPath = this.FilePath.Text;
            // The trailing separator lets file names be appended directly: FilePath "D:\data" and
            // project "site1" give "D:\data\site1\".
            string RealPCPath = PCPath + Path.DirectorySeparatorChar + PDAItem + Path.DirectorySeparatorChar;
            if (MapViewCheck)
            {
            }
            else
            {
                try
                {
                    // CopyFileFromDevice takes the PC target first and the device source second.
                    // Without the .gsp there is no list of layers, so a failed copy ends the
                    // download before anything else is fetched.
                    this.rapi.CopyFileFromDevice(RealPCPath + PDAItem + ".gsp", @"\My Documents\\My Project\\" + PDAItem + ".gsp");
                }
                catch
                {
                    MessageBox.Show("선택한 프로젝트는 다운로드 받을 수 없습니다. 프로젝트명을 확인 해 주세요");
                    return;
                }
                try
                {
                    // The .ssf is copied along if present; its absence does not stop the download.
                    this.rapi.CopyFileFromDevice(RealPCPath + PDAItem + ".ssf", @"\My Documents\\My Project\\" + PDAItem + ".ssf");
                }
                catch
                {

                }
                List<string> pathSet = new List<string>();

                // The .gsp copy above succeeded, so this opens the fresh copy.
                FileStream fs = new FileStream(RealPCPath + PDAItem + ".gsp", FileMode.Open);

                // Encoding.Default reads the list in the system code page unless a byte order mark
                // names another encoding.
                StreamReader r = new StreamReader(fs, Encoding.Default, true);


                r.BaseStream.Seek(0, SeekOrigin.Begin);

                // Peek returns -1 only at the end of the stream, so every line is read once, empty
                // ones included.
                while (r.Peek() > -1)
                {
                    string s = r.ReadLine();
                    // Lines containing 좌표계 or 로테이션 are dropped, so they are neither copied nor
                    // counted in the progress step. Every other line, even an empty one, becomes
                    // an entry.
                    if (s.IndexOf("좌표계") > -1)
                    {
                        continue;
                    }
                    else if (s.IndexOf("로테이션") > -1)
                    {
                        continue;
                    }
                    pathSet.Add(s);
                }

                r.Close();
                fs.Close();
                if (pathSet.Count > 0)
                {
                    // Integer share of 200 per entry. Example: 7 entries give 28 each, so the
                    // steps add up to 196 and the closing fill below covers the rest. With the
                    // Maximum of 250 set at load, the steps cannot overrun the bar.
                    count = 200 / pathSet.Count;
                }

                for (int i = 0; i < pathSet.Count; i++)
                {
                    // Splits a device path into its folder, with the trailing separator, and its
                    // file name. The name picks the branch and the PC file name; the full device
                    // path is the copy source.
                    string[] shpPathSet = GetFileDirAndName(pathSet[i]);

                    #region jpg 내려받기
                    // Images are copied under their own name. A failed copy skips only the
                    // progress step and the loop goes on.
                    if (shpPathSet[1].IndexOf(".jpg") > -1 || shpPathSet[1].IndexOf(".JPG") > -1)
                    {
                        try
                        {
                            this.rapi.CopyFileFromDevice(RealPCPath + shpPathSet[1], pathSet[i]);
                            this.progressBar1.Value += count;
                        }
                        catch
                        {

                        }

                    }
                    #endregion

                    // Only layer files whose names carry one of these four case-sensitive markers
                    // are fetched; other entries are passed over.
                    if ((shpPathSet[1].IndexOf("_point") > -1 || shpPathSet[1].IndexOf("_polyline") > -1 || shpPathSet[1].IndexOf("_polygon") > -1 || shpPathSet[1].IndexOf("_GridPolyline") > -1))
                    {
                        #region shp 내려받기
                        if (shpPathSet[1].IndexOf(".shp") > -1 || shpPathSet[1].IndexOf(".SHP") > -1)
                        {
                            try
                            {
                                this.rapi.CopyFileFromDevice(RealPCPath + shpPathSet[1], pathSet[i]);
                                // ShpName[0] is the text before the first dot, so
                                // "road_polyline.shp" fetches road_polyline.shx and
                                // road_polyline.dbf from the same device folder.
                                string[] ShpName = shpPathSet[1].Split('.');
                                // If this or the next copy fails, the catch skips the progress
                                // step and the layer stays out of the KML.
                                this.rapi.CopyFileFromDevice(RealPCPath + ShpName[0] + ".shx", shpPathSet[0] + "\\" + ShpName[0] + ".shx");
                                this.rapi.CopyFileFromDevice(RealPCPath + ShpName[0] + ".dbf", shpPathSet[0] + "\\" + ShpName[0] + ".dbf");
                                // Added only after all three copies succeed, so the KML never gets
                                // a .shp without its .shx and .dbf.
                                ShpFileList.Add(RealPCPath + shpPathSet[1]);
                                this.progressBar1.Value += count;
                            }
                            catch
                            {

                            }
                        }
                        #endregion

                        #region gsf 내려받기
                        // A .gsf layer is fetched with its .KDB and .KPI files and turned into a
                        // .shp beside them in the project folder. That .shp is not added to
                        // ShpFileList, so it stays out of the KML.
                        if ((shpPathSet[1].IndexOf(".gsf") > -1 || shpPathSet[1].IndexOf(".GSF") > -1))
                        {

                            try
                            {
                                this.ND.ConvertOpenProcess2();
                                this.rapi.CopyFileFromDevice(RealPCPath + shpPathSet[1], pathSet[i]);
                                string[] ShpName = shpPathSet[1].Split('.');
                                this.rapi.CopyFileFromDevice(RealPCPath + ShpName[0] + ".KDB", shpPathSet[0] + "\\" + ShpName[0] + ".KDB");
                                this.rapi.CopyFileFromDevice(RealPCPath + ShpName[0] + ".KPI", shpPathSet[0] + "\\" + ShpName[0] + ".KPI");
                                System.Threading.Thread.Sleep(100);
                                StringBuilder InputGSF = new StringBuilder();
                                InputGSF.Append(RealPCPath + shpPathSet[1]);
                                StringBuilder OutputShp = new StringBuilder();
                                OutputShp.Append(RealPCPath + ShpName[0] + ".shp");
                                // Both branches make the same call, so CheckDevice does not change
                                // the result here. A failed conversion ends the download.
                                if (!CheckDevice)
                                {
                                    try
                                    {
                                        // A false result is turned into an IOException, so the
                                        // catch handles a failed call and a thrown one the same
                                        // way.
                                        if (!this.ND.ConvertKspToShp2(InputGSF, OutputShp))
                                            throw new IOException();
                                    }
                                    catch
                                    {
                                        MessageBox.Show("shp파일 오류");
                                        // This return leaves the method from inside the loop, so
                                        // the KML, the completion message, the PCdown abort and
                                        // the list refresh below are all skipped.
                                        return;
                                    }
                                }
                                else
                                {
                                    try
                                    {

                                        if (!this.ND.ConvertKspToShp2(InputGSF, OutputShp))
                                            throw new IOException();
                                    }
                                    catch
                                    {
                                        MessageBox.Show("shp파일 오류");
                                        return;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        #endregion
                    }
                }


            }


            // Built only when at least one shapefile arrived. The .kml is named after the project
            // and written into the project folder.
            if (ShpFileList.Count > 0)
            {
                // CreateKML takes an array, so the list is copied over element by element.
                string[] shpallpath = new string[ShpFileList.Count];
                for (int j = 0; j < ShpFileList.Count; j++)
                {
                    shpallpath[j] = ShpFileList[j];
                }
                CreateKML(shpallpath, RealPCPath + PDAItem + ".kml");
            }

            // Fills the bar whatever the steps added, so integer rounding or skipped files never
            // leave it short.
            this.progressBar1.Value = this.progressBar1.Maximum;
            System.Threading.Thread.Sleep(100);
            try
            {
                // Any exception from Abort, including the one from a null ImageS after an upload
                // cleared it, is ignored.
                this.ImageS.Abort();
            }
            catch
            {

            }


            MessageBox.Show("     다운로드 완료   ");
            this.progressBar1.Hide();
            // The SHP download does not clear the bar at its start, so resetting it here is what
            // lets the next run begin from empty.
            this.progressBar1.Value = 0;
            try
            {
                // PCdown is the thread that started this method through Invoke and is still
                // waiting on it; errors from Abort are ignored.
                this.PCdown.Abort();
            }
            catch
            {

            }
            // this.PCPath is the field set by the folder dialog and at load, not the local PCPath
            // taken from FilePath.Text. The two differ only if the text box was edited by hand.
            PCListRefresh(this.PCPath);
        }

        /// <summary>
        /// Opens the same way as SendToPC_SHP. Each .shp or .gsf layer then gets its own DxfSetting
        /// dialog and is written as a .dxf in the project folder, and the copied sources are
        /// deleted at the end.
        /// </summary>
        public void SendToPC_DXF()
        {
            // Collects the PC paths of every source file copied for conversion (.shp, .shx, .dbf,
            // .gsf, .KDB, .KPI). The .dxf outputs, the images and the .gsp and .ssf are not
            // listed, so they stay.
            List<string> DeleteFile = new List<string>();
            int count = 0;
            // Each download starts from an empty bar.
            this.progressBar1.Value = 0;
            // Starts the bar at 50. The image steps below add at most 200, so the total stays
            // within the Maximum of 250 set at load.
            this.progressBar1.Value += 50;
            string PDAItem = this.PDAList.SelectedItem.ToString();
            string PCPath = this.FilePath.Text;
            string RealPCPath = PCPath + Path.DirectorySeparatorChar + PDAItem + Path.DirectorySeparatorChar;
            // Holds the label height and field list from the most recent DxfSetting dialog; each
            // layer overwrites it.
            List<object> pars = null;

            if (MapViewCheck)
            {
            }
            else
            {
                try
                {
                    // As in the SHP download, a missing .gsp ends the download at once, before any
                    // layer is touched.
                    this.rapi.CopyFileFromDevice(RealPCPath + PDAItem + ".gsp", @"\My Documents\\My Project\\" + PDAItem + ".gsp");
                }
                catch
                {
                    MessageBox.Show("선택한 프로젝트는 다운로드 받을 수 없습니다. 프로젝트명을 확인 해 주세요");
                    return;
                }
                try
                {
                    this.rapi.CopyFileFromDevice(RealPCPath + PDAItem + ".ssf", @"\My Documents\\My Project\\" + PDAItem + ".ssf");
                }
                catch
                {

                }
                List<string> pathSet = new List<string>();

                FileStream fs = new FileStream(RealPCPath + PDAItem + ".gsp", FileMode.Open);

                StreamReader r = new StreamReader(fs, Encoding.Default, true);


                r.BaseStream.Seek(0, SeekOrigin.Begin);

                while (r.Peek() > -1)
                {
                    string s = r.ReadLine();
                    if (s.IndexOf("좌표계") > -1)
                    {
                        continue;
                    }
                    else if (s.IndexOf("로테이션") > -1)
                    {
                        continue;
                    }
                    pathSet.Add(s);
                }

                r.Close();
                fs.Close();
                if (pathSet.Count > 0)
                {
                    // Example: 4 entries give 50 each. Only images advance the bar here, so a
                    // project made only of layers jumps from 50 straight to full at the end.
                    count = 200 / pathSet.Count;
                }

                for (int i = 0; i < pathSet.Count; i++)
                {
                    string[] shpPathSet = GetFileDirAndName(pathSet[i]);
                    #region jpg내려받기
                    // Unlike the SHP download, the step is taken even when the copy fails, so
                    // every image entry advances the bar.
                    if (shpPathSet[1].IndexOf(".jpg") > -1 || shpPathSet[1].IndexOf(".JPG") > -1)
                    {
                        try
                        {
                            this.rapi.CopyFileFromDevice(RealPCPath + shpPathSet[1], pathSet[i]);
                        }
                        catch
                        {

                        }
                        this.progressBar1.Value += count;

                    }
                    #endregion

                    // The test is case-sensitive, so a "_GridPolyline" name, which SendToPC_SHP
                    // accepts, is not taken here.
                    if ((shpPathSet[1].IndexOf("_point") > -1 || shpPathSet[1].IndexOf("_polyline") > -1 || shpPathSet[1].IndexOf("_polygon") > -1))
                    {
                        #region shp내려받기
                        if (shpPathSet[1].IndexOf(".shp") > -1 || shpPathSet[1].IndexOf(".SHP") > -1)
                        {
                            try
                            {
                                this.ND.ConvertOpenProcess2();
                                this.rapi.CopyFileFromDevice(RealPCPath + shpPathSet[1], pathSet[i]);
                                // Each source is recorded right after its own copy succeeds, so a
                                // layer that fails part-way still has its copied files deleted at
                                // the end.
                                DeleteFile.Add(RealPCPath + shpPathSet[1]);
                                string[] ShpName = shpPathSet[1].Split('.');
                                this.rapi.CopyFileFromDevice(RealPCPath + ShpName[0] + ".shx", shpPathSet[0] + "\\"
                                    + ShpName[0] + ".shx");
                                DeleteFile.Add(RealPCPath + ShpName[0] + ".shx");
                                this.rapi.CopyFileFromDevice(RealPCPath + ShpName[0] + ".dbf", shpPathSet[0] + "\\"
                                    + ShpName[0] + ".dbf");
                                DeleteFile.Add(RealPCPath + ShpName[0] + ".dbf");
                                System.Threading.Thread.Sleep(100);
                                StringBuilder sbShpOut = new StringBuilder();
                                sbShpOut.Append(RealPCPath + ShpName[0] + ".dxf");
                                StringBuilder sbShpIn = new StringBuilder();
                                // The conversion input is rebuilt from ShpName[0], the text before
                                // the first dot. For a name with a single dot, this is the same
                                // file copied above.
                                sbShpIn.Append(RealPCPath + ShpName[0] + ".shp");

                                //필드명 최대 길이
                                StringBuilder sbFields = new StringBuilder(65535);
                                //필드 갯수
                                int nFieldCount = -1;
                                #region 필드 리스트 가져오기
                                //필드명 리스트 가져오기
                                try
                                {
                                    if (!CheckDevice)
                                    {
                                        // Fills sbFields with the field names separated by '|'. It
                                        // also returns their number in nFieldCount, but that
                                        // value is not used further.
                                        this.ND.ListShpFieldName2(sbShpIn, sbFields, ref nFieldCount);
                                    }
                                    else
                                    {
                                        this.ND.ListShpFieldName2(sbShpIn, sbFields, ref nFieldCount);
                                    }
                                }
                                catch
                                {
                                    try
                                    {

                                    }
                                    catch
                                    {

                                    }
                                    MessageBox.Show("shp파일 오류");
                                    return;
                                }
                                #endregion


                                #region SHP 데이터 변환 인자 필드명 셋팅

                                //필드명을 "|"를 기준으로 문자열 배열로 변환

                                List<string> list_FieldNames = new List<string>();
                                string str_FieldNames = sbFields.ToString();
                                // Splitting on '|': "ID|NAME|MEMO" gives three names, and an empty
                                // buffer gives one empty name rather than none.
                                string[] arr_FieldsNames = str_FieldNames.Split('|');
                                for (int j = 0; j < arr_FieldsNames.Length; j++)
                                {
                                    list_FieldNames.Add(arr_FieldsNames[j]);
                                }


                                //도형 종류
                                string type = null;
                                // The outer test guarantees one of the three markers, so a name
                                // reaching else contains "_polygon". "_point" is tested first, so
                                // a name carrying two markers is treated as a point layer.
                                if (shpPathSet[1].IndexOf("_point") > -1)
                                {
                                    type = "점(point)";
                                }
                                else if (shpPathSet[1].IndexOf("_polyline") > -1)
                                {
                                    type = "선(polyline)";
                                }
                                else
                                {
                                    type = "면(polygon)";
                                }

                                #endregion

                                // ShowDialog is modal, so the download waits here once for every
                                // .shp or .gsf layer in the project.
                                DxfSetting dlg = new DxfSetting(list_FieldNames, type);
                                dlg.ShowDialog();
                                if (!dlg.checkclose)
                                {
                                    // Closing without confirming ends the whole download: the
                                    // layers after this one are not fetched and no completion
                                    // message appears.
                                    return;
                                }
                                pars = dlg.GetPars();


                                // DxfSetting closes with 확인 only on a number, so pars[0]
                                // converts to a float.
                                float convertHeight = System.Convert.ToSingle(pars[0]);
                                // If pars[1] is not a string[], the cast yields null and GetLength
                                // below throws inside the try, ending the download with the same
                                // error message.
                                string[] strArrayFields = pars[1] as string[];
                                #region DXF변환
                                if (!CheckDevice)
                                {
                                    try
                                    {
                                        // Writes the .dxf with the chosen fields merged into
                                        // labels. The third argument gives the field count. A
                                        // failed conversion ends the download, as a failed field
                                        // read does.
                                        if (!this.ND.ConvertShpToDxf_MergeLabel2(sbShpIn, sbShpOut, strArrayFields, strArrayFields.GetLength(0), convertHeight))
                                            throw new IOException();
                                    }
                                    catch
                                    {
                                        MessageBox.Show("shp파일 오류");
                                        return;
                                    }
                                }
                                else
                                {
                                    try
                                    {

                                        if (!this.ND.ConvertShpToDxf_MergeLabel2(sbShpIn, sbShpOut, strArrayFields, strArrayFields.GetLength(0), convertHeight))
                                            throw new IOException();
                                    }
                                    catch
                                    {
                                        MessageBox.Show("shp파일 오류");
                                        return;
                                    }
                                }
                                #endregion

                            }
                            catch
                            {
                            }
                        }
                        #endregion

                        #region gsf내려받기
                        // The .gsf path mirrors the .shp path above: it reads the field names with
                        // ListKspFieldName2 and converts with ConvertKspToDxf_MergeLabel2, and its
                        // copied sources are the .gsf, .KDB and .KPI.
                        if ((shpPathSet[1].IndexOf(".gsf") > -1 || shpPathSet[1].IndexOf(".GSF") > -1))
                        {

                            try
                            {
                                this.ND.ConvertOpenProcess2();
                                this.rapi.CopyFileFromDevice(RealPCPath + shpPathSet[1], pathSet[i]);
                                DeleteFile.Add(RealPCPath + shpPathSet[1]);
                                string[] ShpName = shpPathSet[1].Split('.');
                                this.rapi.CopyFileFromDevice(RealPCPath + ShpName[0] + ".KDB", shpPathSet[0] + "\\" + ShpName[0] + ".KDB");
                                DeleteFile.Add(RealPCPath + ShpName[0] + ".KDB");
                                this.rapi.CopyFileFromDevice(RealPCPath + ShpName[0] + ".KPI", shpPathSet[0] + "\\" + ShpName[0] + ".KPI");
                                DeleteFile.Add(RealPCPath + ShpName[0] + ".KPI");
                                System.Threading.Thread.Sleep(100);
                                StringBuilder sbGsfIn = new StringBuilder();
                                // The input path is rebuilt from ShpName[0] with a lower-case
                                // .gsf. Windows file names ignore case, so a copy saved as .GSF is
                                // still the same file.
                                sbGsfIn.Append(RealPCPath + ShpName[0] + ".gsf");
                                StringBuilder sbDxfOut = new StringBuilder();
                                sbDxfOut.Append(RealPCPath + ShpName[0] + ".dxf");

                                //필드명 최대 길이
                                StringBuilder sbFields = new StringBuilder(65535);

                                //필드 갯수
                                int nFieldCount = -1;

                                #region DXF데이터 변환 인자 필드명 셋팅
                                //필드명 리스트 가져오기
                                try
                                {
                                    if (!CheckDevice)
                                    {
                                        this.ND.ListKspFieldName2(sbGsfIn, sbFields, ref nFieldCount);
                                    }
                                    else
                                    {
                                        this.ND.ListKspFieldName2(sbGsfIn, sbFields, ref nFieldCount);
                                    }
                                }
                                catch
                                {
                                    try
                                    {

                                    }
                                    catch
                                    {

                                    }
                                    MessageBox.Show("shp파일 오류");
                                    return;
                                }


                                //필드명을 "|"를 기준으로 문자열 배열로 변환
                                List<string> list_FieldNames = new List<string>();
                                string str_FieldNames = sbFields.ToString();
                                string[] arr_FieldsNames = str_FieldNames.Split('|');
                                for (int j = 0; j < arr_FieldsNames.Length; j++)
                                {
                                    list_FieldNames.Add(arr_FieldsNames[j]);
                                }


                                //도형 종류
                                string TypeD = null;
                                // Same precedence as for shapefiles: _point first, then _polyline,
                                // otherwise polygon.
                                if (shpPathSet[1].IndexOf("_point") > -1)
                                {
                                    TypeD = "점(point)";
                                }
                                else if (shpPathSet[1].IndexOf("_polyline") > -1)
                                {
                                    TypeD = "선(polyline)";
                                }
                                else
                                {
                                    TypeD = "면(polygon)";
                                }
                                #endregion

                                // One dialog per .gsf layer as well; the chosen fields are passed
                                // on with their count.
                                DxfSetting dlg = new DxfSetting(list_FieldNames, TypeD);
                                dlg.ShowDialog();
                                if (!dlg.checkclose)
                                {
                                    return;
                                }
                                pars = dlg.GetPars();


                                // Convert.ToSingle on a string value parses it with the current
                                // culture's number format.
                                float convertHeight = System.Convert.ToSingle(pars[0]);
                                string[] strArrayFields = pars[1] as string[];

                                #region DXF변환
                                if (!CheckDevice)
                                {
                                    try
                                    {
                                        if (!this.ND.ConvertKspToDxf_MergeLabel2(sbGsfIn, sbDxfOut, strArrayFields, strArrayFields.GetLength(0), convertHeight))
                                            throw new IOException();
                                    }
                                    catch
                                    {
                                        MessageBox.Show("shp파일 오류");
                                        return;
                                    }
                                }
                                else
                                {
                                    try
                                    {

                                        if (!this.ND.ConvertKspToDxf_MergeLabel2(sbGsfIn, sbDxfOut, strArrayFields, strArrayFields.GetLength(0), convertHeight))
                                            throw new IOException();
                                    }
                                    catch
                                    {
                                        MessageBox.Show("shp파일 오류");
                                        return;
                                    }
                                }
                                #endregion
                            }
                            catch
                            {
                            }
                        }
                        #endregion
                    }
                }
            }
            // This runs only when no layer was cancelled or failed at the field read or the
            // conversion. Each deletion failure is ignored.
            for (int j = 0; j < DeleteFile.Count; j++)
            {
                try
                {
                    // File.Delete does not throw for a missing file. Other errors, such as a
                    // locked file, are ignored file by file.
                    System.IO.File.Delete(DeleteFile[j]);
                }
                catch
                {

                }
            }
            // Full bar before the message, as in the SHP download.
            this.progressBar1.Value = this.progressBar1.Maximum;
            System.Threading.Thread.Sleep(100);
            MessageBox.Show("     다운로드 완료   ");
            this.progressBar1.Hide();
            this.progressBar1.Value = 0;
            try
            {
                // Ends the PCdown thread that is still blocked in Invoke on this call; failures
                // are ignored.
                this.PCdown.Abort();
            }
            catch
            {

            }
            // Lists the field this.PCPath, not FilePath.Text, so in folder mode the new project
            // folder shows only when the two agree.
            PCListRefresh(this.PCPath);
        }
        #endregion
    }
}
