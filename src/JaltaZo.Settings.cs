using OpenNETCF.Desktop.Communication;

namespace JaltaZo
{
    public partial class JaltaZo : System.Windows.Forms.Form
    {
        #region 환경설정
        #endregion
    }
}
