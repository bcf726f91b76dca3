/*
 * Dialog that records a chosen input type: OK stores "shp" or "dxf" in type and sets CheckFile,
 * Cancel clears CheckFile, and both close the form for the caller to read those fields.
 */
using System;
using System.Windows.Forms;

namespace JaltaZo
{
    public partial class SelectType : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 타잎 확인
        /// </summary>
        public string type = null;

        public bool CheckFile = false;
        public SelectType()
        {
            InitializeComponent();
        }

        private void OK_btn_Click(object sender, EventArgs e)
        {
            // Anything other than ShpFileCheck checked yields "dxf".
            if (ShpFileCheck.Checked) type = "shp";
            else type = "dxf";
            CheckFile = true;
            this.Close();
        }

        private void CEL_btn_Click(object sender, EventArgs e)
        {
            // type is left as it was, so callers should test CheckFile first.
            CheckFile = false;
            this.Close();
        }
    }
}
