/*
 * Drives the main window that moves map data between a connected device and the PC over RAPI. Load
 * connects, reads the device's version file into CheckDevice, lists the device projects and C:\,
 * and picks PathDevice. It then starts timer1, whose ticks run CheckDeviceconnect on the UI thread
 * to disable or restore the buttons as the device goes and comes. MapView switches between project
 * mode (download, project deletion) and drawing mode (upload, folder deletion), and the two
 * refresh methods rebuild PDAList and PCList for the current mode. Transfers start on the PCdown
 * or PDAUp thread, which only Invokes the download or upload method back on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using OpenNETCF.Desktop.Communication;

namespace JaltaZo
{
    public partial class JaltaZo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Device connection. Load replaces it, and CheckDeviceconnect replaces it again on every
        /// reconnect, attaching the empty ConnectCall and DisConnectCall handlers each time.
        /// </summary>
        private RAPI rapi = null;
        private NewDll ND;
        private OldDll OD;
        /// <summary>
        /// Thread whose only work is to Invoke progressP and show progressPanel1. It is reassigned
        /// for many transfer steps and set to null at the end of an upload.
        /// </summary>
        private System.Threading.Thread ImageS;
        /// <summary>
        /// Thread made fresh on each timer tick to run CheckDeviceconnect through Invoke.
        /// </summary>
        private System.Threading.Thread CheckS;

        /// <summary>
        /// Thread that runs SendToPC_SHP or SendToPC_DXF through Invoke; a download that finishes
        /// aborts it.
        /// </summary>
        private System.Threading.Thread PCdown;
        /// <summary>
        /// Thread that runs SendToPDA_GSF through Invoke; a finished upload aborts and clears it.
        /// </summary>
        private System.Threading.Thread PDAUp;

        /// <summary>
        /// Device storage root ending in a double separator, such as \Storage Card\\. Uploads, the
        /// drawing listing and drawing deletion append folder names to it. It stays null if
        /// CheckDevicePath fails.
        /// </summary>
        public string PathDevice = null;

        /// <summary>
        /// Set true by CheckVerInfo whenever it reads the version file, and false otherwise. When
        /// it is false, the file-mode SHP upload passes 5 instead of 7 to the conversion.
        /// </summary>
        public bool CheckDevice = false;
        public int countImage = 0;
        #region 시작 코드
        /// <summary>
        /// True from the first tick that finds the device gone until the tick that finds it back
        /// and reconnects.
        /// </summary>
        private bool DeviceLost = false;
        /// <summary>
        /// Limits the disconnect message to one per disconnect; it is reset once the reconnect
        /// message is closed.
        /// </summary>
        private bool DisconnectShown = false;

        /// <summary>
        /// Folder chosen in the dialog, C:\ at load. The lists and the end of a download read it,
        /// while transfers read FilePath.Text.
        /// </summary>
        public string PCPath = null;
        /// <summary>
        /// Mirrors MapView.Checked: true means drawing mode. PDAListRefresh and the download
        /// methods branch on it.
        /// </summary>
        public bool MapViewCheck = false;
        /// <summary>
        /// True while FileUP is chosen; SendToPDA_GSF then treats each selected item as a file
        /// rather than a subfolder.
        /// </summary>
        public bool FileTypeCheck = false;


        /// <summary>
        /// Creates rapi, ND and OD in that order. If any constructor throws, the ones after it stay
        /// null, only a message is shown and the form still opens.
        /// </summary>
        public JaltaZo()
        {
            InitializeComponent();

            try
            {
                this.rapi = new RAPI();
                this.ND = new NewDll();
                this.OD = new OldDll();

            }
            catch
            {
                MessageBox.Show("장비 연결을 확인해 주세요");
            }
        }

        /// <summary>
        /// Order matters: rapi must be connected before CheckVerInfo, DeviceFileList and DeviceSave
        /// use it, and PathDevice must be set before any upload or drawing listing. timer1 starts
        /// last, so device checks begin only once the lists and PathDevice are in place.
        /// </summary>
        private void JaltaZo_Load(object sender, System.EventArgs e)
        {
            this.progressBar1.Hide();
            // 250 leaves room for the 50 that the DXF download starts at plus the 200 shared among
            // its steps.
            this.progressBar1.Maximum = 250;
            this.progressBar1.Minimum = 0;
            this.progressBar1.Value = 0;
            this.progressPanel1.Visible = false;

            // An unstarted ImageS exists from load on, so the first file-mode upload has a thread
            // to Start.
            ImageS = new System.Threading.Thread(
                new System.Threading.ThreadStart(this.invoke_ImageSlider));
            try
            {
                // A second RAPI replaces the constructor's, this time with the connect and
                // disconnect handlers attached.
                this.rapi = new RAPI();
                this.rapi.RAPIConnected += new RAPIConnectedHandler(this.ConnectCall);
                this.rapi.RAPIDisconnected += new RAPIConnectedHandler(this.DisConnectCall);
                rapi.Connect(false, -1);
                CRapi cRapi = new CRapi();
                // When CheckRAPI reports false, the window closes before any list is filled.
                bool check = cRapi.CheckRAPI();
                if (!check)
                {

                    MessageBox.Show("장비 연결을 확인해 주세요");
                    this.Close();
                    return;
                }
            }
            catch
            {
                MessageBox.Show("장비 연결을 확인해 주세요");
                // Returning here leaves the form open without lists, PathDevice or the device
                // timer.
                return;
            }
            // Project mode starts with PCList tall, covering the FoldUP and FileUP buttons, and
            // with upload disabled.
            PCList.Size = new Size(250, 358);
            PCList.Location = new Point(327, 39);
            PCPDA.Enabled = false;





            #region 업로드 형태 확인
            CheckVerInfo();
            #endregion

            #region 장비에 있는 파일 리스트업
            DeviceFileList();
            #endregion

            // FilePath.Text and the PCPath field start equal; only the folder dialog updates both
            // of them.
            FilePath.Text = "C:\\";
            this.PCPath = "C:\\";
            PCListRefresh("C:\\");

            #region 다운로드 경로 셋팅
            // Picked once here; the drawing listing picks it again each time it runs.
            this.PathDevice = DeviceSave();
            #endregion
            // With a 100 ms interval, every tick starts a CheckS thread that runs
            // CheckDeviceconnect on the UI thread.
            timer1.Interval = 100;
            timer1.Start();
        }
        #endregion
        #region 장비 체크

        private void progressP()
        {
            this.progressPanel1.Visible = true;
            this.progressPanel1.Caption = "파일 전송 중..";
        }

        /// <summary>
        /// Invoke blocks this worker until the UI thread has run progressP. Any exception, such as
        /// one raised after the window is closed, is dropped.
        /// </summary>
        private void invoke_ImageSlider()
        {
            try
            {
                this.Invoke(new ImgDelegate(this.progressP));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same pattern for the device check: the worker waits while CheckDeviceconnect runs on the
        /// UI thread.
        /// </summary>
        private void invoke_DeviceDelegate()
        {
            try
            {
                this.Invoke(new DeviceDelegate(this.CheckDeviceconnect));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread at each tick. While the device is absent it keeps the transfer and
        /// delete buttons disabled. On the first tick with the device back, it reconnects,
        /// refreshes PDAList and re-enables the buttons for the current mode.
        /// </summary>
        private void CheckDeviceconnect()
        {
            if (!this.rapi.DevicePresent)
            {
                // DisconnectShown is false only for the first tick after a disconnect, so the
                // message is shown once.
                if (!this.DisconnectShown)
                {
                    // Set before MessageBox.Show because the modal box keeps pumping messages.
                    // Timer ticks and their Invokes still arrive while it is open and would
                    // otherwise show more boxes.
                    DisconnectShown = true;
                    try
                    {
                        // The device entries are removed, so no stale project or folder can be
                        // selected.
                        this.PDAList.Items.Clear();
                    }
                    catch
                    {
                    }
                    MessageBox.Show("장비 연결이 해제 되었습니다. 연결 후 다시 진행해 주세요");
                }

                try
                {
                    DisconnectShown = true;

                    DeviceLost = true;
                    MapView.Enabled = false;
                    Refresh.Enabled = false;
                    DeleteProject.Enabled = false;
                    PCPDA.Enabled = false;
                    PDAPC.Enabled = false;
                }
                catch
                {

                }


            }
            else
            {
                // DeviceLost is true only after a disconnect, so a device that stays connected does
                // nothing here.
                if (DeviceLost)
                {
                    // Cleared before the sleep and the message box for the same reason: ticks
                    // arriving during them must not run the reconnect a second time.
                    DeviceLost = false;

                    System.Threading.Thread.Sleep(500);
                    #region 래피 접속
                    // A fresh RAPI object replaces the one from before the disconnect.
                    this.rapi = new RAPI();
                    this.rapi.RAPIConnected += new RAPIConnectedHandler(this.ConnectCall);
                    this.rapi.RAPIDisconnected += new RAPIConnectedHandler(this.DisConnectCall);
                    rapi.Connect(false, -1);
                    #endregion

                    #region 장비에 있는 파일 리스트업
                    // Lists projects or drawing folders, whichever MapView shows.
                    PDAListRefresh();
                    #endregion

                    MapView.Enabled = true;
                    Refresh.Enabled = true;
                    DeleteProject.Enabled = true;
                    // Drawing mode allows only upload and project mode only download, matching
                    // what MapView_CheckedChanged sets.
                    if (MapView.Checked)
                    {
                        PCPDA.Enabled = true;
                        PDAPC.Enabled = false;
                    }
                    else
                    {
                        PCPDA.Enabled = false;
                        PDAPC.Enabled = true;
                    }

                    MessageBox.Show("장비가 연결 되었습니다.");
                    // Cleared only after the message is closed, so a disconnect while it is open
                    // adds no second message.
                    DisconnectShown = false;
                }
            }


        }
        #endregion

        #region 업로드 형태 확인
        /// <summary>
        /// Same listing as the project branch of PDAListRefresh, used once at load.
        /// </summary>
        public void DeviceFileList()
        {
            List<string> GspList = new List<string>();
            string pdapath = @"\My Documents\\My Project";
            #region "*.gsp" 리스트업
            // EnumFiles takes a wildcard pattern. Each match's name up to the first dot becomes an
            // entry, so site1.gsp gives site1.
            OpenNETCF.Desktop.Communication.FileList fileList = this.rapi.EnumFiles(pdapath + "\\*.gsp");
            this.PDAList.Items.Clear();
            // Names gathered before a failure in the enumeration are still added below; PDAList
            // sorts them in ascending order.
            try
            {
                foreach (FileInformation fi in fileList)
                {
                    string[] name = fi.FileName.Split('.');
                    GspList.Add(name[0]);
                }
            }
            catch
            {

            }
            for (int i = 0; i < GspList.Count; i++)
            {
                PDAList.Items.Add(GspList[i]);
            }
            #endregion
        }
        #endregion

        #region 업로드 형태 확인
        /// <summary>
        /// Reads the device's version file to set CheckDevice. When the file cannot be copied or
        /// read, it returns early and leaves CheckDevice unchanged.
        /// </summary>
        public void CheckVerInfo()
        {
            try
            {
                // Removes an old local copy first, so the read below sees only the file just
                // copied.
                System.IO.File.Delete("C:\\Program Files\\verinfo.dat");
            }
            catch
            {
            }
            string TypeD = null;
            OpenNETCF.Desktop.Communication.FileList fileList = this.rapi.EnumFiles(
                @"\Program Files\\dalneRex3\\verinfo.dat");
            try
            {
                rapi.CopyFileFromDevice(@"C:\Program Files\verinfo.dat", @"\Program Files\\dalneRex3\\verinfo.dat");
                System.Threading.Thread.Sleep(100);
                FileStream fs = new FileStream(@"C:\Program Files\verinfo.dat", FileMode.Open);

                StreamReader r = new StreamReader(fs, Encoding.Default, true);


                r.BaseStream.Seek(0, SeekOrigin.Begin);

                // Each line overwrites TypeD, so only the last line counts. Its text before the
                // first ';' is kept, so "abc;1.0" gives "abc".
                while (r.Peek() > -1)
                {
                    string s = r.ReadLine();
                    TypeD = s.Split(';')[0];
                }

                r.Close();
                fs.Close();
            }
            catch
            {
                return;
            }
            try
            {
                //verinfo.dat을 삭제
                System.IO.File.Delete("C:\\Program Files\\verinfo.dat");
            }
            catch
            {
            }
            // Every branch sets CheckDevice to true, so once the file is read its content does not
            // change the result. An empty file leaves TypeD null and takes the last branch.
            if (TypeD == "juno5" || TypeD == "geo6000")
            {
                //juno5부터의 장비 일떄
                CheckDevice = true;
            }
            else if (TypeD == "juno3d" || TypeD == "geo5t")
            {
                //3d의 장비 일떄
                CheckDevice = true;
            }
            else if (TypeD == "juno3b")
            {
                //3b의 장비 일떄
                CheckDevice = true;
            }
            else if (TypeD == "juno52")
            {
                //52의 장비 일떄
                CheckDevice = true;
            }
            else
            {
                //앞에 수보다 더 구버전일때
                CheckDevice = true;
            }
        }
        #endregion

        #region 다운로드 경로 설정
        /// <summary>
        /// Probes four storage roots for a geoSystem entry and returns the root as the device base
        /// path. When none is found, it falls back to CheckDevicePath.
        /// </summary>
        public string DeviceSave()
        {
            string Storage = null;

            int check = 0;

            // check is set when a listing yields any entry. Later probes overwrite it, so when
            // several roots have one, the last in this order wins; both \Storage Card and \My
            // Documents give check 4.
            OpenNETCF.Desktop.Communication.FileList fileList = this.rapi.EnumFiles(
                @"\Storage Card\\geoSystem");
            try
            {
                foreach (FileInformation fi in fileList)
                {
                    check = 1;
                }
            }
            catch
            {
            }

            OpenNETCF.Desktop.Communication.FileList fileList1 = this.rapi.EnumFiles(
    @"\SD Card\\geoSystem");
            try
            {
                foreach (FileInformation fi in fileList1)
                {
                    check = 2;
                }
            }
            catch
            {
            }

            OpenNETCF.Desktop.Communication.FileList fileList2 = this.rapi.EnumFiles(
    @"\SD-MMC card\\geoSystem");
            try
            {
                foreach (FileInformation fi in fileList2)
                {
                    check = 3;
                }
            }
            catch
            {
            }
            OpenNETCF.Desktop.Communication.FileList fileList3 = this.rapi.EnumFiles(
                @"\My Documents\\geoSystem");
            try
            {
                foreach (FileInformation fi in fileList3)
                {
                    check = 4;
                }
            }
            catch
            {
            }

            // The non-verbatim strings decode to the same \Storage Card\\ form that
            // CheckDevicePath returns, so either route gives PathDevice the same shape.
            switch (check)
            {
                case 1: Storage = "\\Storage Card\\\\"; break;
                case 2: Storage = "\\SD Card\\\\"; break;
                case 3: Storage = "\\SD-MMC card\\\\"; break;
                case 4: Storage = "\\My Documents\\\\"; break;
                default: Storage = this.CheckDevicePath(); break;
            }

            return Storage;
        }
        #endregion

        #region 다운로드 경로 설정
        /// <summary>
        /// Chooses the first root that DeviceFileExists reports, in the order Storage Card, SD
        /// Card, SD-MMC card, else My Documents. It copies the local geoSystem file there, so
        /// DeviceSave's probe finds it on later calls, and returns that root; any exception returns
        /// null.
        /// </summary>
        public string CheckDevicePath()
        {
            string Storage = null;
            try
            {
                if (rapi.DeviceFileExists(@"\Storage Card\\"))
                {
                    rapi.CopyFileToDevice(@"C:\Program Files\dalneRex Office\geoSystem", @"\Storage Card\\geoSystem");

                    Storage = @"\Storage Card\\";
                }
                else if (rapi.DeviceFileExists(@"\SD Card\\"))
                {
                    rapi.CopyFileToDevice(@"C:\Program Files\dalneRex Office\geoSystem", @"\SD Card\\geoSystem");
                    Storage = @"\SD Card\\";
                }
                else if (rapi.DeviceFileExists(@"\SD-MMC card\\"))
                {
                    rapi.CopyFileToDevice(@"C:\Program Files\dalneRex Office\geoSystem", @"\SD-MMC card\\geoSystem");
                    Storage = @"\SD-MMC card\\";
                }
                else
                {

                    rapi.CopyFileToDevice(@"C:\Program Files\dalneRex Office\geoSystem", @"\My Documents\\geoSystem");
                    Storage = @"\My Documents\\";
                }
            }
            catch
            {
            }
            return Storage;

        }
        #endregion

        private void ConnectCall()
        {

        }

        private void DisConnectCall()
        {

        }

        #region 버튼 클릭 이벤트
        /// <summary>
        /// Cancelling keeps the current folder. Otherwise PCPath and FilePath are both updated
        /// before the list is rebuilt.
        /// </summary>
        private void PathDlg_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog pathfile = new FolderBrowserDialog();
            if (pathfile.ShowDialog() == DialogResult.OK)
            {
                this.PCPath = pathfile.SelectedPath;
                FilePath.Text = pathfile.SelectedPath;
            }
            else//취소를 할때
            {
                return;
            }
            PCListRefresh(this.PCPath);
        }
        #endregion

        #region ListBox 초기화 후 리스트 재구성
        /// <summary>
        /// Rebuilds PDAList for the current mode: project names from the .gsp files in project
        /// mode, device folders under PathDevice in drawing mode.
        /// </summary>
        public void PDAListRefresh()
        {
            if (!MapViewCheck) //프로젝트가 선택되었을때
            {
                #region GSP리스팅
                List<string> ListItems = new List<string>();
                string pdapath = @"\My Documents\\My Project";
                OpenNETCF.Desktop.Communication.FileList fileList = this.rapi.EnumFiles(pdapath + "\\*.gsp");
                this.PDAList.Items.Clear();

                try
                {
                    foreach (FileInformation fi in fileList)
                    {
                        string[] name = fi.FileName.Split('.');
                        ListItems.Add(name[0]);
                    }
                }
                catch
                {

                }

                for (int i = 0; i < ListItems.Count; i++)
                {
                    PDAList.Items.Add(ListItems[i]);
                }
                #endregion
            }
            else //도면이 선택 되었을떄
            {
                #region 폴더로 리스팅
                this.PDAList.Items.Clear();
                try
                {
                    // DeviceSave is called again here, so a storage card added since startup is
                    // picked up in this listing, and PathDevice follows it for the uploads and the
                    // drawing deletion.
                    this.PathDevice = DeviceSave();
                    OpenNETCF.Desktop.Communication.FileList fileList = this.rapi.EnumFiles(this.PathDevice + "*.*");
                    foreach (FileInformation fi in fileList)
                    {
                        string filename = fi.FileName;
                        // A folder may carry other attribute bits as well, such as the
                        // archive bit.
                        if ((fi.FileAttributes & (int)FileAttributes.Directory) != 0)
                        {
                            this.PDAList.Items.Add(filename);
                        }
                    }
                }
                catch
                {

                }

                #endregion
            }
        }

        /// <summary>
        /// Rebuilds PCList from Paths: subfolder names when FoldUP is checked, otherwise files with
        /// one of eight extensions. A missing folder leaves the list empty.
        /// </summary>
        public void PCListRefresh(string Paths)
        {
            this.PCList.Items.Clear();

            if (FoldUP.Checked) //폴더가 선택 되었을때
            {
                #region 폴더 리스팅
                this.PCList.Items.Clear();
                if (Directory.Exists(Paths) == true)
                {
                    // Only direct subfolders are listed, each by its last name part.
                    String[] arrayPath = Directory.GetDirectories(Paths);

                    for (int i = 0; i < arrayPath.Length; i++)
                    {
                        PCList.Items.Add(GetFileDirAndName(arrayPath[i])[1]);
                    }
                }
                #endregion
            }
            else //파일이 선택 되었을때
            {
                #region shp리스팅
                this.PCList.Items.Clear();
                if (Directory.Exists(Paths) == true)
                {
                    String[] arrayPath = Directory.GetFiles(Paths);

                    for (int i = 0; i < arrayPath.Length; i++)
                    {
                        string name = GetFileDirAndName(arrayPath[i])[1];
                        // GetFileExt upper-cases the extension, so road.Shp and road.SHP are both
                        // listed.
                        if (GetFileExt(name) == "SHP")
                        {
                            PCList.Items.Add(name);
                        }
                        else if (GetFileExt(name) == "DXF")
                        {
                            PCList.Items.Add(name);
                        }
                        else if (GetFileExt(name) == "JPG")
                        {
                            PCList.Items.Add(name);
                        }
                        else if (GetFileExt(name) == "PNG")
                        {
                            PCList.Items.Add(name);
                        }
                        else if (GetFileExt(name) == "BMP")
                        {
                            PCList.Items.Add(name);
                        }
                        else if (GetFileExt(name) == "TIF")
                        {
                            PCList.Items.Add(name);
                        }
                        else if (GetFileExt(name) == "KVR")
                        {
                            PCList.Items.Add(name);
                        }
                        else if (GetFileExt(name) == "GSF")
                        {
                            PCList.Items.Add(name);
                        }


                    }

                }
                #endregion
            }

        }
         
        /// <summary>
        /// Returns [folder including the last '\' or '/', name]. With neither, LastIndexOfAny gives -1, so
        /// the result is ["", value].
        /// </summary>
        private string[] GetFileDirAndName(string value)
        {


            string[] getfilePath = new string[2];

            int temp = value.LastIndexOfAny(new char[] { '\\', '/' });
            getfilePath[0] = value.Substring(0, temp + 1);
            getfilePath[1] = value.Substring(temp + 1, value.Length - temp - 1);

            return getfilePath;

        }
        /// <summary>
        /// Returns the text after the last dot in upper case, so "a.b.tif" gives "TIF". With no
        /// dot, LastIndexOf gives -1 and the whole name comes back, so "README" gives "README".
        /// </summary>
        private string GetFileExt(string value)
        {
            int temp = value.LastIndexOf(".");

            return value.Substring(temp + 1, value.Length - temp - 1).ToUpper();
        }

        #endregion

        #region 도면보기 체크
        /// <summary>
        /// MapViewCheck is set before the refreshes because PDAListRefresh branches on it.
        /// </summary>
        private void MapView_CheckedChanged(object sender, System.EventArgs e)
        {
            if (MapView.Checked)
            {
                MapViewCheck = true;
                PCListRefresh(this.PCPath);
                PDAListRefresh();
                DeleteProject.Text = "도면 삭제";
                PCPDA.Enabled = true;
                // Shrinking PCList and moving it down to y 63 uncovers the FoldUP and FileUP
                // buttons at y 40, which PCList overlaps in project mode.
                PCList.Size = new Size(250, 334);
                PCList.Location = new Point(327, 63);

                PDAPC.Enabled = false;
                if (FoldUP.Checked)
                {
                }
                else
                {
                    try
                    {
                        this.PCList.SelectedIndex = -1;
                    }
                    catch
                    {

                    }
                }
            }
            else
            {
                // Project mode has no file upload, so the radio choice is put back to folders.
                // When this changes FoldUP, its CheckedChanged resets FileTypeCheck and refreshes
                // PCList.
                FoldUP.Checked = true;
                MapViewCheck = false;
                PCListRefresh(this.PCPath);
                PDAListRefresh();
                DeleteProject.Text = "프로젝트 삭제";
                PCPDA.Enabled = false;
                PCList.Size = new Size(250, 358);
                PCList.Location = new Point(327, 39);
                PDAPC.Enabled = true;

            }
        }
        #endregion

        #region 삭제 기능
        /// <summary>
        /// The button text, set by MapView_CheckedChanged, decides the mode. Project deletion reads
        /// the project's .gsp to find its layer files; drawing deletion empties and removes a
        /// folder under PathDevice.
        /// </summary>
        private void DeleteProject_Click(object sender, System.EventArgs e)
        {
            if (DeleteProject.Text == "프로젝트 삭제")
            {
                if (PDAList.SelectedIndex == -1)
                {
                    MessageBox.Show("삭제할 프로젝트를 선택해 주세요");
                }
                else
                {
                    string DSelect = this.PDAList.SelectedItem.ToString();
                    DialogResult result = MessageBox.Show(DSelect + "을 삭제 하시겠습니까?", "프로젝트 삭제",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.Yes)
                    {
                        List<string> delepath = new List<string>();
                        bool copyError = false;
                        #region
                        #region gsp파일 안에 있는 파일 리스팅 후 삭제
                        try
                        {
                            // The .gsp is fetched to the PC (target first) and then deleted on the
                            // device, so the layer list comes only from the local copy.
                            this.rapi.CopyFileFromDevice(
                        @"C:\Program Files\dalneRex Office\" + DSelect + ".gsp",
                        @"\My Documents\\My Project\\" + DSelect + ".gsp");
                            System.Threading.Thread.Sleep(100);
                            try
                            {
                                rapi.DeleteDeviceFile(@"\My Documents\\My Project\\" + DSelect + ".gsp");
                            }
                            catch
                            {

                            }
                            FileStream fs = new FileStream(@"C:\Program Files\dalneRex Office\" + DSelect + ".gsp", FileMode.Open);

                            StreamReader r = new StreamReader(fs, Encoding.Default, true);


                            r.BaseStream.Seek(0, SeekOrigin.Begin);

                            while (r.Peek() > -1)
                            {
                                string s = r.ReadLine();

                                // A line with 로테이션$ falls into this empty branch; since the loop
                                // body ends there, it is skipped like the coordinate lines.
                                if (s.IndexOf("로테이션$") > -1)
                                {

                                }
                                else if (s.IndexOf("좌표계") > -1)
                                {
                                    continue;
                                }
                                else
                                {
                                    string[] shpPathSet = GetFileDirAndName(s);
                                    // Only shapefile layers named with these markers are
                                    // collected; images and .gsf entries stay on the device.
                                    if (shpPathSet[1].IndexOf("_polyline") > -1 || shpPathSet[1].IndexOf("_polygon") > -1)
                                    {
                                        // name[1] is the text between the first and second dots:
                                        // "road_polygon.shp" gives shp, while "a.b_polygon.shp"
                                        // gives b and is skipped.
                                        string[] name = shpPathSet[1].Split('.');
                                        // A name without a dot is not a shapefile and is skipped.
                                        if (name.Length > 1 && (name[1] == "shp" || name[1] == "SHP"))
                                        {
                                            // Each layer adds three device paths. A name matching
                                            // both tests is added twice, and any error from the
                                            // repeat deletion is ignored.
                                            delepath.Add(shpPathSet[0] + "//" + name[0] + ".shp");
                                            delepath.Add(shpPathSet[0] + "//" + name[0] + ".shx");
                                            delepath.Add(shpPathSet[0] + "//" + name[0] + ".dbf");
                                        }

                                    }
                                    if (shpPathSet[1].IndexOf("point(Quick)") > -1 || shpPathSet[1].IndexOf("_point") > -1)
                                    {
                                        string[] name = shpPathSet[1].Split('.');
                                        if (name.Length > 1 && (name[1] == "shp" || name[1] == "SHP"))
                                        {
                                            delepath.Add(shpPathSet[0] + "//" + name[0] + ".shp");
                                            delepath.Add(shpPathSet[0] + "//" + name[0] + ".shx");
                                            delepath.Add(shpPathSet[0] + "//" + name[0] + ".dbf");
                                        }
                                    }

                                }


                            }

                            r.Close();
                            fs.Close();
                        }
                        catch
                        {
                            // The project file could not be copied or read: the deletion is
                            // reported as failed.
                            copyError = true;
                        }



                        try
                        {
                            for (int i = 0; i < delepath.Count; i++)
                            {
                                try
                                {
                                    // Each deletion's failure is ignored, so one missing file does
                                    // not stop the rest.
                                    rapi.DeleteDeviceFile(delepath[i]);
                                }
                                catch
                                {

                                }
                            }
                        }
                        catch
                        {

                        }

                        try
                        {
                            System.IO.File.Delete(@"C:\Program Files\dalneRex Office\" + DSelect + ".gsp");
                        }
                        catch
                        {
                        }
                        #endregion
                        // copyError is checked only after the deletions, so files listed before a
                        // read failure are still removed.
                        if (copyError)
                        {
                            MessageBox.Show("프로젝트 삭제 오류");
                            return;
                        }
                        MessageBox.Show("     삭제 완료 ");
                        #region 가져와야 됨
                        PDAListRefresh();
                        #endregion
                        #endregion
                    }
                    else
                    {
                        return;
                    }
                }
            }
            else
            {
                if (PDAList.SelectedIndex == -1)
                {
                    MessageBox.Show("삭제할 도면을 선택해 주세요");
                    return;
                }
                else
                {
                    string DSelect = this.PDAList.SelectedItem.ToString();
                    try
                    {
                        // Lists the drawing folder's files and deletes each one separately,
                        // ignoring errors, before the folder itself is removed.
                        FileList child = this.rapi.EnumFiles(PathDevice + DSelect + @"\*.*");
                        try
                        {
                            foreach (FileInformation fi in child)
                            {
                                //리스팅되는 상세경로를 삭제
                                try
                                {
                                    rapi.DeleteDeviceFile(PathDevice + DSelect + @"\" + fi.FileName);
                                }
                                catch
                                {

                                }
                            }
                        }
                        catch
                        {

                        }
                        try
                        {
                            //현재 상세경로를 삭제함
                            rapi.RemoveDeviceDirectory(PathDevice + DSelect);
                        }
                        catch
                        {
                            MessageBox.Show("도면삭제 오류");
                        }
                    }
                    catch
                    {

                    }
                    MessageBox.Show("     삭제 완료 ");
                    #region 가져와야 됨
                    PDAListRefresh();
                    #endregion

                }
            }
        }
        #endregion

        #region 장비에 있는 파일 받기
        /// <summary>
        /// Asks for the output type, checks the selection, prepares an empty
        /// FilePath\&lt;project&gt; folder, then starts PCdown to run the SHP or DXF download on
        /// the UI thread.
        /// </summary>
        private void PDAPC_Click(object sender, EventArgs e)
        {
            SelectType dlg = new SelectType();
            dlg.ShowDialog();
            if (!dlg.CheckFile)
            {
            }
            else
            {
                // A null selection becomes "", which the next test rejects along with a single
                // space.
                string PDAItem = this.PDAList.SelectedItem == null ? "" : this.PDAList.SelectedItem.ToString();
                if (PDAItem == "" || PDAItem == " ")
                {
                    MessageBox.Show("선택한 프로젝트는 다운로드 받을 수 없습니다. 프로젝트명을 확인 해 주세요");

                }
                else
                {
                    string PCPath = this.FilePath.Text;
                    PCPath = PCPath + Path.DirectorySeparatorChar + PDAItem;
                    // PCPath here is the local FilePath.Text plus separator plus project, the same
                    // folder the download methods write into.
                    if (Directory.Exists(PCPath))
                    {
                        DialogResult result = MessageBox.Show("동일 명의 프로젝트가 있습니다. 삭제 후 다시 다운로드 하시겠습니까?", "프로젝트 삭제",
MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.Yes)
                        {
                            if (Directory.Exists(PCPath))
                            {
                                // Only files directly inside are deleted. Directory.Delete without
                                // recursion then throws if subfolders remain, and the download is
                                // abandoned.
                                String[] arrayPath = Directory.GetFiles(PCPath);
                                for (int i = 0; i < arrayPath.Length; i++)
                                {
                                    try
                                    {
                                        System.IO.File.Delete(arrayPath[i]);
                                    }
                                    catch
                                    {

                                    }


                                }
                            }
                            try
                            {
                                Directory.Delete(PCPath);

                            }
                            catch
                            {
                                MessageBox.Show("기존 프로젝트 삭제중 오류발생");
                                return;
                            }

                            System.Threading.Thread.Sleep(100);

                            try
                            {
                                Directory.CreateDirectory(PCPath);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {

                            return;
                        }
                    }
                    else
                    {
                        Directory.CreateDirectory(PCPath);
                    }





                    if (dlg.CheckFile)
                    {
                        string type = dlg.type;
                        // Any type other than "shp" runs the DXF download.
                        if (type == "shp")
                        {
                            //shapefile 내려받기
                            PCdown = new System.Threading.Thread(
                                 new System.Threading.ThreadStart(this.invoke_PCDownSHP));
                            PCdown.Start();
                        }
                        else
                        {
                            //dxf내려받기
                            PCdown = new System.Threading.Thread(
                                 new System.Threading.ThreadStart(this.invoke_PCDownDXF));
                            PCdown.Start();
                        }
                    }

                }
            }
        }
        #endregion

        private void invoke_PCDownSHP()
        {
            try
            {
                // Invoke blocks PCdown until SendToPC_SHP returns on the UI thread. An exception
                // from it is passed back by Invoke and dropped here.
                this.Invoke(new SHPDelegate(this.SendToPC_SHP));
            }
            catch
            {
            }
        }

        private void invoke_PCDownDXF()
        {
            try
            {
                this.Invoke(new DXFDelegate(this.SendToPC_DXF));
            }
            catch
            {
            }
        }

        #region 원하는 형태로 장비 내보내기
        #endregion

        #region 최종 KML생성
        /// <summary>
        /// Builds one .kml at kmlP from the given shapefiles, giving every layer the same fixed
        /// field names and style name.
        /// </summary>
        public void CreateKML(string[] arrayShpPath, string kmlP)
        {
            // The arrays have 254 slots and are filled by shapefile index, so arrayShpPath may
            // hold at most 254 paths; a 255th would index past them outside the try below.
            string[] PathImg = new string[254];

            PathImg[0] = "<Style id='hiker-icon'>"
                            + "<IconStyle>"    //지도 참조 사이트에서 read 한다.
                            + "<Icon><href>"
                            + "http://maps.google.com/mapfiles/ms/icons/hiker.png"
                            + "</href></Icon>"
                            + "<hotSpot x='0' y='.5' "
                            + "xunits='fraction' yunits='fraction'/>"
                            + "</IconStyle>"
                            + "</Style>";

            string[] FileDateData = new string[254];
            string[] StyleName = new string[254];
            string[] TableFields = new string[254];
            string[] TextFieldNames = new string[254];
            string[] ValueFieldNames = new string[254];
            string[] ImageFieldNames = new string[254];
            string[] DateFieldNames = new string[254];


            StringBuilder KMLPathName = new StringBuilder(kmlP);

            //1. 테이블 필드명
            TableFields[0] = "ID";
            TableFields[1] = "NAME";
            TableFields[2] = "MEMO";
            TableFields[3] = "TIME";


            //2. 그레픽 모양 지정
            int nPolyLine = 1;//Shp 파일에서 선은 true , 면은, false

            //3. 파일의 날자형식 정보
            //ㄱ. 파일의 날짜데이터는 쉐이프파일 => KML 변환데이터 문자열
            //ㄴ. text => Value => Image => Date 데이터 문서화
            int nCount = arrayShpPath.Length;
            for (int i = 0; i < arrayShpPath.Length; i++)
            {
                //필드명 리스트 가져오기
                StringBuilder sbFields = new StringBuilder(65535);
                StringBuilder sbShpIn = new StringBuilder();
                int nFieldCount = -1;
                sbShpIn.Append(arrayShpPath[i]);
                OD.ListShpFieldName1(sbShpIn, sbFields, ref nFieldCount);

                FileDateData[i] = "TIME";
                StyleName[i] = "STYLE";

                TextFieldNames[i] = "Id";
                ValueFieldNames[i] = "NAME";
                ImageFieldNames[i] = "MEMO";
                DateFieldNames[i] = "TIME";
            }


            try
            {
                // Exceptions here are dropped, so SendToPC_SHP reports completion even when no
                // .kml is written.
                OD.ConvertShpToKml1(arrayShpPath, FileDateData, StyleName, nCount, PathImg, nPolyLine,
                KMLPathName, TextFieldNames, ValueFieldNames, ImageFieldNames, DateFieldNames, TableFields);
            }
            catch
            {
            }
        }
        #endregion

        #region DxftoShp, tiftoKvr의 파일삭제 진행
        /// <summary>
        /// Deletes each path and ignores failures one by one.
        /// </summary>
        public void FileDelete(List<string> FileL)
        {
            for (int k = 0; k < FileL.Count; k++)
            {
                try
                {
                    System.IO.File.Delete(FileL[k]);
                }
                catch
                {

                }
            }
        }
        #endregion

        #region 원하는 형태로 장비 내보내기
        /// <summary>
        /// The PDAUp thread hands the upload to the UI thread through invoke_PDAUpload, as the download does.
        /// </summary>
        private void PCPDA_Click(object sender, EventArgs e)
        {
            PDAUp = new System.Threading.Thread(
                          new System.Threading.ThreadStart(this.invoke_PDAUpload));

            PDAUp.Start();
        }

        /// <summary>
        /// Invoke blocks PDAUp until SendToPDA_GSF returns; the upload itself aborts PDAUp at its
        /// end.
        /// </summary>
        private void invoke_PDAUpload()
        {
            try
            {
                this.Invoke(new UploadDelegate(this.SendToPDA_GSF));
                // An upload that stops early returns here with the transfer panel still shown.
                this.Invoke(new ImgDelegate(this.progressPanel1.Hide));
            }
            catch
            {
            }
        }
        #endregion

        private void FoldUP_CheckedChanged(object sender, EventArgs e)
        {
            // RadioButton raises CheckedChanged both when it is checked and when it is unchecked,
            // and this handler does not test Checked.
            FileTypeCheck = false;
            this.PCListRefresh(this.PCPath);
        }

        private void FileUP_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.PCList.SelectedIndex = -1;
            }
            catch
            {

            }
            FileTypeCheck = true;
            this.PCListRefresh(this.PCPath);
        }

        private void imageSlider1_DoubleClick(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("IExplore.exe", "http://www.gis-vendor.example");
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            PCListRefresh(this.PCPath);
            PDAListRefresh();
        }

        private void timer1_Tick_1(object sender, EventArgs e)
        {

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            ImageS = new System.Threading.Thread(
                new System.Threading.ThreadStart(this.invoke_ImageSlider));
            ImageS.Start();
        }

        private void progressPanel1_Click(object sender, EventArgs e)
        {

        }

        private void timer1_Tick_2(object sender, EventArgs e)
        {
            // A new thread per tick. It only Invokes CheckDeviceconnect, so the check itself runs
            // on the UI thread about ten times a second.
            CheckS = new System.Threading.Thread(
                new System.Threading.ThreadStart(this.invoke_DeviceDelegate));
            CheckS.Start();
        }
    }
}
