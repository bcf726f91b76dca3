namespace JaltaZo
{
    partial class SelectType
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
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.ShpFileCheck = new System.Windows.Forms.RadioButton();
            this.DxfFileCheck = new System.Windows.Forms.RadioButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.OK_btn = new DevExpress.XtraEditors.SimpleButton();
            this.CEL_btn = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // radioGroup1
            // 
            this.radioGroup1.Location = new System.Drawing.Point(12, 9);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Size = new System.Drawing.Size(198, 133);
            this.radioGroup1.TabIndex = 0;
            // 
            // ShpFileCheck
            // 
            this.ShpFileCheck.AutoSize = true;
            this.ShpFileCheck.BackColor = System.Drawing.Color.White;
            this.ShpFileCheck.Checked = true;
            this.ShpFileCheck.Location = new System.Drawing.Point(52, 49);
            this.ShpFileCheck.Name = "ShpFileCheck";
            this.ShpFileCheck.Size = new System.Drawing.Size(111, 18);
            this.ShpFileCheck.TabIndex = 1;
            this.ShpFileCheck.TabStop = true;
            this.ShpFileCheck.Text = "Shp 파일 (.shp)";
            this.ShpFileCheck.UseVisualStyleBackColor = false;
            // 
            // DxfFileCheck
            // 
            this.DxfFileCheck.AutoSize = true;
            this.DxfFileCheck.BackColor = System.Drawing.Color.White;
            this.DxfFileCheck.Location = new System.Drawing.Point(52, 98);
            this.DxfFileCheck.Name = "DxfFileCheck";
            this.DxfFileCheck.Size = new System.Drawing.Size(106, 18);
            this.DxfFileCheck.TabIndex = 2;
            this.DxfFileCheck.Text = "Dxf 파일 (.dxf)";
            this.DxfFileCheck.UseVisualStyleBackColor = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.labelControl1.Location = new System.Drawing.Point(29, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(156, 14);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "변형할 타입을 선택해 주세요";
            // 
            // OK_btn
            // 
            this.OK_btn.Location = new System.Drawing.Point(21, 148);
            this.OK_btn.Name = "OK_btn";
            this.OK_btn.Size = new System.Drawing.Size(75, 23);
            this.OK_btn.TabIndex = 4;
            this.OK_btn.Text = "확인";
            this.OK_btn.Click += new System.EventHandler(this.OK_btn_Click);
            // 
            // CEL_btn
            // 
            this.CEL_btn.Location = new System.Drawing.Point(124, 148);
            this.CEL_btn.Name = "CEL_btn";
            this.CEL_btn.Size = new System.Drawing.Size(75, 23);
            this.CEL_btn.TabIndex = 5;
            this.CEL_btn.Text = "취소";
            this.CEL_btn.Click += new System.EventHandler(this.CEL_btn_Click);
            // 
            // SelectType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(222, 175);
            this.Controls.Add(this.CEL_btn);
            this.Controls.Add(this.OK_btn);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.DxfFileCheck);
            this.Controls.Add(this.ShpFileCheck);
            this.Controls.Add(this.radioGroup1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SelectType";
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private System.Windows.Forms.RadioButton ShpFileCheck;
        private System.Windows.Forms.RadioButton DxfFileCheck;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton OK_btn;
        private DevExpress.XtraEditors.SimpleButton CEL_btn;
    }
}
