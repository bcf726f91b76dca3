using OpenNETCF.Desktop.Communication;

namespace JaltaZo
{
    public partial class JaltaZo : System.Windows.Forms.Form
    {
        #region 장비 초기화
        #endregion
    }
}
