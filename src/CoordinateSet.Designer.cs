namespace JaltaZo
{
    partial class CoordinateSet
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.LXText = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.LYText = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.RXText = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.RYText = new DevExpress.XtraEditors.TextEdit();
            this.OK_btn = new DevExpress.XtraEditors.SimpleButton();
            this.CEL_btn = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.LXText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LYText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RXText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RYText.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 18);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "좌상단 X";
            // 
            // LXText
            // 
            this.LXText.Location = new System.Drawing.Point(90, 15);
            this.LXText.Name = "LXText";
            this.LXText.Size = new System.Drawing.Size(120, 20);
            this.LXText.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 46);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(70, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "좌상단 Y";
            // 
            // LYText
            // 
            this.LYText.Location = new System.Drawing.Point(90, 43);
            this.LYText.Name = "LYText";
            this.LYText.Size = new System.Drawing.Size(120, 20);
            this.LYText.TabIndex = 3;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 74);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(70, 14);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "우하단 X";
            // 
            // RXText
            // 
            this.RXText.Location = new System.Drawing.Point(90, 71);
            this.RXText.Name = "RXText";
            this.RXText.Size = new System.Drawing.Size(120, 20);
            this.RXText.TabIndex = 5;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 102);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(70, 14);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "우하단 Y";
            // 
            // RYText
            // 
            this.RYText.Location = new System.Drawing.Point(90, 99);
            this.RYText.Name = "RYText";
            this.RYText.Size = new System.Drawing.Size(120, 20);
            this.RYText.TabIndex = 7;
            // 
            // OK_btn
            // 
            this.OK_btn.Location = new System.Drawing.Point(21, 130);
            this.OK_btn.Name = "OK_btn";
            this.OK_btn.Size = new System.Drawing.Size(75, 23);
            this.OK_btn.TabIndex = 8;
            this.OK_btn.Text = "확인";
            this.OK_btn.Click += new System.EventHandler(this.OK_btn_Click);
            // 
            // CEL_btn
            // 
            this.CEL_btn.Location = new System.Drawing.Point(124, 130);
            this.CEL_btn.Name = "CEL_btn";
            this.CEL_btn.Size = new System.Drawing.Size(75, 23);
            this.CEL_btn.TabIndex = 9;
            this.CEL_btn.Text = "취소";
            this.CEL_btn.Click += new System.EventHandler(this.CEL_btn_Click);
            // 
            // CoordinateSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(222, 162);
            this.Controls.Add(this.CEL_btn);
            this.Controls.Add(this.OK_btn);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.RYText);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.RXText);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.LYText);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.LXText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CoordinateSet";
            this.Text = "좌표 입력";
            ((System.ComponentModel.ISupportInitialize)(this.LXText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LYText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RXText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RYText.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit LXText;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit LYText;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit RXText;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit RYText;
        private DevExpress.XtraEditors.SimpleButton OK_btn;
        private DevExpress.XtraEditors.SimpleButton CEL_btn;
    }
}
