/*
 * Declares parameterless delegate types. The form's worker threads wrap methods in them and pass
 * them to Invoke, so transfers, the busy panel and device checks run on the UI thread.
 */
using System;
using OpenNETCF.Desktop.Communication;
using System.Windows.Forms;
using JaltaZo.Properties;

namespace JaltaZo
{
    public partial class JaltaZo : System.Windows.Forms.Form
    {
        #region C#파일 호출을 위한 선언

        private delegate void EventPanel();
        //장비 연결 여부 파악 ( Delegate )
        private delegate void DeviceDelegate();
        // 전송 중 표시 패널
        private delegate void ImgDelegate();
        #endregion

        #region delegate
        private delegate void SHPDelegate();
        private delegate void DXFDelegate();
        #endregion

        #region PDA upload delegate
        private delegate void UploadDelegate();
        #endregion

    }
}
