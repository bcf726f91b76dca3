/*
 * Connects to a Windows CE device over RAPI and, through that connection, checks connectivity,
 * starts a process on the device, or copies a local file to it in 1024-byte chunks. CheckRAPI and
 * TryRapiConnect run the same handshake: CeRapiInitEx must return zero, then the local thread
 * waits on the event in heRapiInit, and only after the event is signalled does hrRapiInit hold the
 * connection result. CeRunApplication and CeCopyToDevice each open their own session through
 * TryRapiConnect and call CeRapiUninit before returning, so no session carries over between those
 * calls. CheckRAPI instead leaves the session open when it returns true.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;


/// <summary>
/// Passed by ref to CeCreateProcess, so the field order has to match the native layout;
/// CeRunApplication reads only the two handles, and only to close them.
/// </summary>
public struct PROCESS_INFORMATION
{
    public IntPtr hProcess;
    public IntPtr hThread;
    public int dwProcessID;
    public int dwThreadID;
}

/// <summary>
/// cbsize must be set to the marshalled size of this struct before the struct goes to CeRapiInitEx;
/// heRapiInit is the event that is waited on, and hrRapiInit is read only once that event is
/// signalled.
/// </summary>
public struct RAPIINIT
{
    public int cbsize;
    public IntPtr heRapiInit;
    public uint hrRapiInit;

}
public class CRapi
{
    #region Const
    private const uint WAIT_OBJECT_0 = (0);
    private const uint WAIT_TIMEOUT = (258);// /* dderror */
    private const uint E_FAIL = 0x80004005;
    /// <summary>
    /// Used as the status when the wait times out; because it is nonzero, FAILED treats it as
    /// failure, which triggers the cleanup path.
    /// </summary>
    private const uint ERROR_TIMEOUT = 1460;
    private const short FILE_ATTRIBUTE_NORMAL = 0x00000080;
    private const short FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
    private const short FILE_ATTRIBUTE_TEMPORARY = 0x00000100;
    private const UInt32 GENERIC_READ = 0x80000000;
    private const UInt32 GENERIC_WRITE = 0x40000000;
    private const Int16 CREATE_NEW = 1;
    private const Int16 CREATE_ALWAYS = 2;
    private const Int16 OPEN_EXISTING = 3;
    private const Int16 OPEN_ALWAYS = 4;
    /// <summary>
    /// Compared against the result of CeCreateFile to detect that the device file could not be
    /// created.
    /// </summary>
    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
    #endregion

    #region API
    [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern bool CeCreateProcess(string pszImageName, string pszCmdLine, IntPtr psaProcess, IntPtr psaThread,
                bool fInheritHandles, int fdwCreate, IntPtr pvEnvironment,
                IntPtr pszCurDir, IntPtr psiStartInfo, ref PROCESS_INFORMATION pi);
    

    [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern UInt32 CeRapiInitEx(ref RAPIINIT pRapiInit);

    [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern int CeRapiUninit();

    [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern bool CeCloseHandle(IntPtr hObject);

    [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern int CeGetLastError();
    [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern IntPtr CeCreateFile(string lpFileName, UInt32 dwDesiredAccess, Int32 dwShareMode,
        Int32 lpSecurityAttributes, Int32 dwCreationDisposition, Int32 dwFlagsAndAttributes,
        Int32 hTemplateFile); 

    [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern Int32 CeWriteFile(IntPtr hFile, Byte[] lpBuffer,
                Int32 nNumberOfBytesToWrite, out Int32 nNumberOfBytesWritten,
                Int32 lpOverlapped);

    /// <summary>
    /// A local kernel32 wait, applied to the event handle that CeRapiInitEx returns in RAPIINIT.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern uint WaitForSingleObject(IntPtr hHandle,
                              uint dwMilliseconds);
    
    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool CloseHandle(IntPtr hObject);



    #endregion

    #region  Methods
    /// <summary>
    /// PDA 上存放项目的文件夹
    /// </summary>
    public void PDAProjectList()
    {


    }

    /// <summary>
    /// 检查RAPI是否可用
    /// </summary>
    /// <returns>
    /// true-可用，此时已经连接上PDA，可以开始工作了
    /// false-不可用，没有检查到可用的连接
    /// </returns>
    /// <remarks>
    /// 1、此函数无需调用CEconnect,因为该函数本身就是连接类的函数。调用该函数后无需调用CEDisconnect
    /// 2、如果该函数返回true，那么可以调用CEFind函数进行文件查找操作，经测试有时候会出现CEFind出错，
    /// 错误类型为“远程调用失败”，如果发现是这样的话请在调用一下CECONNECT。根据资料，CEFind函数貌似有某种
    /// 机制导致它会自动释放，如果确定自动释放了才进行下一次调用；根据测试，如果先调用该函数而不成功以后再
    /// 调用CECONNECT可能会出来释放未成功等错误，为了安全起见而这样做
    /// </remarks>
    public bool CheckRAPI()
    {
        UInt32 hr = E_FAIL;
        // Set only after CeRapiInitEx succeeds; it marks that a session exists and must be closed
        // on every failure path.
        bool bUninit = false;
        UInt32 dwTime = 0;
        // Time in milliseconds to wait for the device to answer before giving up.
        UInt32 dwTimeout = 5000;
        
        RAPIINIT RapiInit = new RAPIINIT();
        RapiInit.cbsize = Marshal.SizeOf(RapiInit);
        hr = CeRapiInitEx(ref RapiInit);
        if (SUCCEEDED(hr))
        {
            bUninit = true;
            // Blocks the calling thread for up to 5000 ms, for example while the device is not
            // docked.
            dwTime = WaitForSingleObject(RapiInit.heRapiInit, dwTimeout);
            if (WAIT_OBJECT_0 == dwTime)
            {
                // The event only says the attempt finished; this field carries whether it actually
                // connected.
                hr = RapiInit.hrRapiInit;
            }
            else if (WAIT_TIMEOUT == dwTime)
            {
                // The session started by CeRapiInitEx is closed before giving up.
                hr = ERROR_TIMEOUT;
                CeRapiUninit();
                return false;
            }
            else
            {
                // Any wait result other than signalled or timeout lands here, and the last Win32
                // error becomes the status.
                hr = (UInt32)Marshal.GetLastWin32Error();
                CeRapiUninit();
                return false;
            }
        }
        // Reached only when CeRapiInitEx failed, leaving bUninit false, or when the wait returned
        // signalled and hr now holds hrRapiInit.
        if (bUninit && FAILED(hr))
        {
            CeRapiUninit();
            return false;
        }
        else if (bUninit && !FAILED(hr))
        {
            // The session stays open here, so a caller that gets true owns it.
            return true;
        }
        // CeRapiInitEx itself failed, so there is no session to uninitialise.
        return false;
    }

    /// <summary>
    /// ActiveSync模式下,直接在设备上运行某个文件
    /// </summary>
    /// <param name="AppName">文件名，这里要求的是要执行的app的绝对路径</param>
    /// <returns></returns>
    public bool CeRunApplication(string AppName)
    {
        // Passes a null command line, so the program starts without arguments.
        return CeRunApplication(AppName, null);

    }
    /// <summary>
    /// ActiveSync模式下,直接在设备上运行某个文件并传入参数
    /// </summary>
    /// <param name="AppName">执行的应用程序名称，应当是完整路径和文件名称</param>
    /// <param name="CommandLine">执行程序所带的参数</param>
    /// <returns></returns>
    public bool CeRunApplication(string AppName, string CommandLine)
    {
        bool bResult = false;
        // TryRapiConnect shows its own message box and already uninitialises the session on
        // failure, so nothing is cleaned up here when dwRet is nonzero.
        UInt32 dwRet = TryRapiConnect(5000);
        PROCESS_INFORMATION stInfo = new PROCESS_INFORMATION();
        if (SUCCEEDED(dwRet))
        {
            
           
            // All optional pointers are null and the creation flags are 0, so the device uses its
            // defaults for security, environment, working directory and startup info.
            if (CeCreateProcess(AppName,CommandLine,IntPtr.Zero,IntPtr.Zero,false,0,  IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, ref stInfo))
            {
                // Both handles are closed straight away without waiting, so true means only that
                // the process was started, not that it finished.
                CeCloseHandle(stInfo.hProcess);
                CeCloseHandle(stInfo.hThread);
                bResult = true;
            }
            else
            {
                MessageBox.Show("Failed to start application. Errorcode = " + CeGetLastError());
            }
            // Sits inside the success branch, because TryRapiConnect has already released the
            // session when the connection failed.
            CeRapiUninit();
        }
        return bResult;
    }

    
    
    /// <summary>
    /// 复制程序到PDA
    /// </summary>
    /// <param name="AppName">应用程序的路径和名称，一般都是要放在binsync下</param>
    /// <param name="FileName">保存到PDA后的文件名称，一般都是有"\\"开头的</param>
    /// <returns></returns>
    public bool CeCopyToDevice(string AppName, string FileName)
    {
        bool bResult = false;
        // Checked before connecting, so a missing local file costs neither a RAPI session nor a
        // message box.
        if (!File.Exists(AppName))
            return false;



        UInt32 dwRet = TryRapiConnect(5000);
        if (SUCCEEDED(dwRet))
        {
            BinaryReader streamReader = new BinaryReader(File.Open(AppName, FileMode.Open));
            // CREATE_NEW with share mode 0 opens the device file exclusively and refuses an
            // existing file rather than overwriting it.
            IntPtr hRemote = CeCreateFile(FileName, GENERIC_READ | GENERIC_WRITE, 0, 0, CREATE_NEW, FILE_ATTRIBUTE_NORMAL, 0);
            try
            {
                // CREATE_NEW fails when the file exists on the device already.
                if (hRemote == INVALID_HANDLE_VALUE)
                    return bResult;
                // A 2500-byte file, for example, is read as 1024, 1024 and 452 bytes, and then a
                // read of 0 ends the loop.
                Byte[] data = new Byte[1024];
                int bytesRead;
                Boolean EndOfFile = false;
                while (!EndOfFile)
                {
                    // Read can return fewer bytes than the buffer holds, so only bytesRead bytes
                    // of data are written each pass.
                    bytesRead = streamReader.Read(data, 0 ,data.Length);
                    if (bytesRead == 0)
                        EndOfFile = true;
                    else
                    {
                        int bytesWritten;
                        // A failed or short write, e.g. on a full device, ends the copy as a
                        // failure.
                        if (CeWriteFile(hRemote, data, bytesRead, out bytesWritten, 0) == 0 || bytesWritten != bytesRead)
                            return bResult;
                    }
                }
                // Reached only after every chunk was written in full.
                bResult = true;
            }
            finally
            {
                // Runs even if reading throws, so the remote handle, the local stream and the
                // RAPI session are released before the exception leaves this method.
                CeCloseHandle(hRemote);
                streamReader.Close();
                CeRapiUninit();
            }
        }
        return bResult;
    }
    /// <summary>
    /// Only zero counts as success, so a positive status such as ERROR_TIMEOUT (1460) still reads
    /// as a failure.
    /// </summary>
    private bool SUCCEEDED(UInt32 Result)
    {
        if (Result == 0)
            return true;
        else
            return false;
    }
    /// <summary>
    /// The exact inverse of SUCCEEDED; every nonzero status counts as failure.
    /// </summary>
    private bool FAILED(UInt32 Result)
    {
        if (Result != 0)
            return true;
        else
            return false;
    }
    /// <summary>
    /// Returns 0 with a RAPI session left open, which the caller must close with CeRapiUninit; any
    /// other value means the session was already closed here and a message box was shown.
    /// </summary>
    private UInt32 TryRapiConnect(UInt32 dwTimeOut)
    {
        UInt32 hr = E_FAIL;
        bool bUninit = false;
        RAPIINIT RapiInit = new RAPIINIT();
        RapiInit.cbsize = Marshal.SizeOf(RapiInit);
        
        hr = CeRapiInitEx(ref RapiInit);
        if (SUCCEEDED(hr))
        {
            UInt32 dwTime = 0;
            bUninit = true;
            // dwTimeOut is in milliseconds; both callers pass 5000.
            dwTime = WaitForSingleObject(RapiInit.heRapiInit, dwTimeOut);
            if (WAIT_OBJECT_0 == dwTime)
            {
                hr = RapiInit.hrRapiInit;
            }
            else if (WAIT_TIMEOUT == dwTime)
            {
                // Unlike CheckRAPI, there is no early return; the common check below closes the
                // session.
                hr = ERROR_TIMEOUT;
            }
            else
            {
                hr = (UInt32)Marshal.GetLastWin32Error();
            }
        }
        if (bUninit && FAILED(hr))
        {
            CeRapiUninit();
        }
        // Covers both a failed CeRapiInitEx, where bUninit is false, and a failed wait or
        // connection.
        if (!bUninit || FAILED(hr))
            MessageBox.Show("Windows CE device does not appear to be connected");
        return hr;
    }

    
    #endregion
}
