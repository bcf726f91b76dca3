/*
 * Dialog that shows a shape kind and lists field names in a multi-select list, with a text height
 * box. After it closes with checkclose true, the caller uses GetPars to read the chosen height and
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JaltaZo
{
    public partial class DxfSetting : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 확인으로 닫았을 때만 true
        /// </summary>
        public bool checkclose = false;

        /// <summary>
        /// Fields are added in the order given; the list is not sorted here.
        /// </summary>
        public DxfSetting(List<string> FieldNames, string Type)
        {
            InitializeComponent();
            this.TypeLabel.Text = "도형 종류 : " + Type;
            for (int i = 0; i < FieldNames.Count; i++)
            {
                this.FieldList.Items.Add(FieldNames[i]);
            }
        }

        /// <summary>
        /// [0] 레이블 글자 높이, [1] 선택한 필드명 배열
        /// </summary>
        public List<object> GetPars()
        {
            List<object> pars = new List<object>();
            // The height is returned as the raw text. OK_btn_Click only checks that it parses as a
            // float, so the caller has to parse it again.
            pars.Add(this.HeightText.Text);
            // Fields come in list order. With nothing selected the array is empty, not null, so
            // index [1] is always a string array.
            string[] fields = new string[this.FieldList.SelectedItems.Count];
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i] = this.FieldList.SelectedItems[i].ToString();
            }
            pars.Add(fields);
            return pars;
        }

        private void OK_btn_Click(object sender, EventArgs e)
        {
            float height;
            if (!float.TryParse(HeightText.Text, out height))
            {
                MessageBox.Show("글자 높이를 숫자로 입력해 주세요");
                return;
            }
            checkclose = true;
            this.Close();
        }

        private void CEL_btn_Click(object sender, EventArgs e)
        {
            checkclose = false;
            this.Close();
        }
    }
}
