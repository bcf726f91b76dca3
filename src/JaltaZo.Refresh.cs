using OpenNETCF.Desktop.Communication;

namespace JaltaZo
{
    public partial class JaltaZo : System.Windows.Forms.Form
    {
        #region 새로고침 코드
        #endregion
    }
}
