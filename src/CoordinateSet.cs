/*
 * Dialog for two corner coordinates. A caller reads LX, LY, RX and RY after it closes, and only
 * when CheckCoor is true.
 */
using System;
using System.Windows.Forms;

namespace JaltaZo
{
    public partial class CoordinateSet : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 확인으로 닫았을 때만 true
        /// </summary>
        public bool CheckCoor = false;

        /// <summary>
        /// 이미지의 좌상단(LX, LY)과 우하단(RX, RY) 좌표
        /// </summary>
        public double LX, LY, RX, RY;

        public CoordinateSet()
        {
            InitializeComponent();
        }

        private void OK_btn_Click(object sender, EventArgs e)
        {
            // Parsing stops at the first bad text. That field is set to 0, the fields before it
            // already hold new values, later ones keep theirs, and the form stays open with
            // CheckCoor unchanged.
            if (!double.TryParse(LXText.Text, out LX) || !double.TryParse(LYText.Text, out LY)
                || !double.TryParse(RXText.Text, out RX) || !double.TryParse(RYText.Text, out RY))
            {
                MessageBox.Show("좌표를 숫자로 입력해 주세요");
                return;
            }
            CheckCoor = true;
            this.Close();
        }

        private void CEL_btn_Click(object sender, EventArgs e)
        {
            CheckCoor = false;
            this.Close();
        }
    }
}
