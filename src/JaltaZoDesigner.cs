namespace JaltaZo
{
    using System.Windows.Forms;
    using OpenNETCF.Desktop.Communication;
    
    public partial class JaltaZo : System.Windows.Forms.Form
    {
    }
}
