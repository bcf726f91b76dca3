using OpenNETCF.Desktop.Communication;

namespace JaltaZo
{
    public partial class JaltaZo : System.Windows.Forms.Form
    {
        #region 장비 체크
        #endregion
    }
}
