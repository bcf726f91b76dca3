namespace JaltaZo
{
    partial class DxfSetting
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.TypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.FieldList = new DevExpress.XtraEditors.ListBoxControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.HeightText = new DevExpress.XtraEditors.TextEdit();
            this.OK_btn = new DevExpress.XtraEditors.SimpleButton();
            this.CEL_btn = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.FieldList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeightText.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // TypeLabel
            // 
            this.TypeLabel.Location = new System.Drawing.Point(12, 12);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Size = new System.Drawing.Size(198, 14);
            this.TypeLabel.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 34);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(198, 14);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "레이블로 쓸 필드를 선택해 주세요";
            // 
            // FieldList
            // 
            this.FieldList.Location = new System.Drawing.Point(12, 54);
            this.FieldList.Name = "FieldList";
            this.FieldList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.FieldList.Size = new System.Drawing.Size(198, 112);
            this.FieldList.TabIndex = 2;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 178);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(90, 14);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "레이블 글자 높이";
            // 
            // HeightText
            // 
            this.HeightText.Location = new System.Drawing.Point(110, 175);
            this.HeightText.Name = "HeightText";
            this.HeightText.Size = new System.Drawing.Size(100, 20);
            this.HeightText.TabIndex = 4;
            this.HeightText.Text = "1";
            // 
            // OK_btn
            // 
            this.OK_btn.Location = new System.Drawing.Point(21, 206);
            this.OK_btn.Name = "OK_btn";
            this.OK_btn.Size = new System.Drawing.Size(75, 23);
            this.OK_btn.TabIndex = 5;
            this.OK_btn.Text = "확인";
            this.OK_btn.Click += new System.EventHandler(this.OK_btn_Click);
            // 
            // CEL_btn
            // 
            this.CEL_btn.Location = new System.Drawing.Point(124, 206);
            this.CEL_btn.Name = "CEL_btn";
            this.CEL_btn.Size = new System.Drawing.Size(75, 23);
            this.CEL_btn.TabIndex = 6;
            this.CEL_btn.Text = "취소";
            this.CEL_btn.Click += new System.EventHandler(this.CEL_btn_Click);
            // 
            // DxfSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(222, 238);
            this.Controls.Add(this.CEL_btn);
            this.Controls.Add(this.OK_btn);
            this.Controls.Add(this.HeightText);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.FieldList);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.TypeLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DxfSetting";
            this.Text = "DXF 레이블 설정";
            ((System.ComponentModel.ISupportInitialize)(this.FieldList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeightText.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl TypeLabel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ListBoxControl FieldList;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit HeightText;
        private DevExpress.XtraEditors.SimpleButton OK_btn;
        private DevExpress.XtraEditors.SimpleButton CEL_btn;
    }
}
