using OpenNETCF.Desktop.Communication;

namespace JaltaZo
{
    public partial class JaltaZo : System.Windows.Forms.Form
    {
        #region 초기화 구간
        #endregion
    }
}
