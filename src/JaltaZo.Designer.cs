namespace JaltaZo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using OpenNETCF.Desktop.Communication;
    
    public partial class JaltaZo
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
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JaltaZo));
            this.PDAList = new DevExpress.XtraEditors.ListBoxControl();
            this.PCList = new DevExpress.XtraEditors.ListBoxControl();
            this.MapView = new DevExpress.XtraEditors.CheckEdit();
            this.FilePath = new DevExpress.XtraEditors.TextEdit();
            this.PathDlg = new DevExpress.XtraEditors.SimpleButton();
            this.DeleteProject = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.FoldUP = new System.Windows.Forms.RadioButton();
            this.FileUP = new System.Windows.Forms.RadioButton();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.Refresh = new DevExpress.XtraEditors.SimpleButton();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.PCPDA = new DevExpress.XtraEditors.SimpleButton();
            this.PDAPC = new DevExpress.XtraEditors.SimpleButton();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.PDAList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PCList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MapView.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // PDAList
            // 
            this.PDAList.Location = new System.Drawing.Point(15, 40);
            this.PDAList.Name = "PDAList";
            this.PDAList.Size = new System.Drawing.Size(250, 330);
            this.PDAList.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.PDAList.TabIndex = 0;
            // 
            // PCList
            // 
            this.PCList.Location = new System.Drawing.Point(328, 40);
            this.PCList.Name = "PCList";
            this.PCList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.PCList.Size = new System.Drawing.Size(250, 358);
            this.PCList.TabIndex = 1;
            // 
            // MapView
            // 
            this.MapView.Location = new System.Drawing.Point(13, 15);
            this.MapView.Name = "MapView";
            this.MapView.Properties.Caption = "도면 파일 목록 보기/ 감추기";
            this.MapView.Size = new Size(250, 19);
            this.MapView.TabIndex = 2;
            this.MapView.CheckedChanged += new System.EventHandler(this.MapView_CheckedChanged);
            // 
            // FilePath
            // 
            this.FilePath.Location = new System.Drawing.Point(328, 15);
            this.FilePath.Name = "FilePath";
            this.FilePath.Size = new System.Drawing.Size(198, 20);
            this.FilePath.TabIndex = 3;
            //
            // PathDlg
            // 
            this.PathDlg.Location = new System.Drawing.Point(531, 11);
            this.PathDlg.Name = "PathDlg";
            this.PathDlg.Size = new System.Drawing.Size(46, 23);
            this.PathDlg.TabIndex = 4;
            this.PathDlg.Text = "...";
            this.PathDlg.Click += new System.EventHandler(this.PathDlg_Click);
            // 
            // DeleteProject
            // 
            this.DeleteProject.Location = new System.Drawing.Point(15, 376);
            this.DeleteProject.Name = "DeleteProject";
            this.DeleteProject.Size = new System.Drawing.Size(250, 23);
            this.DeleteProject.TabIndex = 5;
            this.DeleteProject.Text = "프로젝트 삭제";
            this.DeleteProject.Click += new System.EventHandler(this.DeleteProject_Click);
            // 
            // radioGroup1
            // 
            this.radioGroup1.Location = new System.Drawing.Point(328, 40);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Size = new System.Drawing.Size(249, 22);
            this.radioGroup1.TabIndex = 9;
            // 
            // FoldUP
            // 
            this.FoldUP.AutoSize = true;
            this.FoldUP.Checked = true;
            this.FoldUP.Location = new System.Drawing.Point(338, 42);
            this.FoldUP.Name = "FoldUP";
            this.FoldUP.Size = new System.Drawing.Size(99, 16);
            this.FoldUP.TabIndex = 10;
            this.FoldUP.TabStop = true;
            this.FoldUP.Text = "폴더로 올리기";
            this.FoldUP.UseVisualStyleBackColor = true;
            this.FoldUP.CheckedChanged += new System.EventHandler(this.FoldUP_CheckedChanged);
            // 
            // FileUP
            // 
            this.FileUP.AutoSize = true;
            this.FileUP.Location = new System.Drawing.Point(455, 43);
            this.FileUP.Name = "FileUP";
            this.FileUP.Size = new System.Drawing.Size(99, 16);
            this.FileUP.TabIndex = 11;
            this.FileUP.Text = "파일로 올리기";
            this.FileUP.UseVisualStyleBackColor = true;
            this.FileUP.CheckedChanged += new System.EventHandler(this.FileUP_CheckedChanged);
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.progressBar1.Location = new System.Drawing.Point(14, 415);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(564, 17);
            this.progressBar1.TabIndex = 15;
            this.progressBar1.Visible = false;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.Caption = "파일 전송중..";
            this.progressPanel1.Description = "잠시만 기다려 주세요";
            this.progressPanel1.Location = new System.Drawing.Point(183, 164);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(224, 54);
            this.progressPanel1.TabIndex = 47;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Click += new System.EventHandler(this.progressPanel1_Click);
            // 
            // Refresh
            // 
            this.Refresh.Location = new System.Drawing.Point(200, 12);
            this.Refresh.Name = "Refresh";
            this.Refresh.Size = new System.Drawing.Size(63, 23);
            this.Refresh.TabIndex = 16;
            this.Refresh.Text = "새로고침";
            this.Refresh.Click += new System.EventHandler(this.Refresh_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.InitialImage")));
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(590, 3);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 14;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 406);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(590, 3);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // PCPDA
            // 
            this.PCPDA.Image = ((System.Drawing.Image)(resources.GetObject("PCPDA.Image")));
            this.PCPDA.Location = new System.Drawing.Point(271, 142);
            this.PCPDA.Name = "PCPDA";
            this.PCPDA.Size = new System.Drawing.Size(51, 42);
            this.PCPDA.TabIndex = 7;
            this.PCPDA.Text = "simpleButton4";
            this.PCPDA.Click += new System.EventHandler(this.PCPDA_Click);
            // 
            // PDAPC
            // 
            this.PDAPC.Image = ((System.Drawing.Image)(resources.GetObject("PDAPC.Image")));
            this.PDAPC.Location = new System.Drawing.Point(271, 224);
            this.PDAPC.Name = "PDAPC";
            this.PDAPC.Size = new System.Drawing.Size(51, 42);
            this.PDAPC.TabIndex = 6;
            this.PDAPC.Text = "simpleButton3";
            this.PDAPC.Click += new System.EventHandler(this.PDAPC_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.ErrorImage")));
            this.pictureBox3.Image = global::JaltaZo.Properties.Resources.lowImage3;
            this.pictureBox3.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.InitialImage")));
            this.pictureBox3.Location = new System.Drawing.Point(0, 409);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(590, 85);
            this.pictureBox3.TabIndex = 17;
            this.pictureBox3.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick_2);
            // 
            // JaltaZo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(590, 493);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.Refresh);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.PCList);
            this.Controls.Add(this.FileUP);
            this.Controls.Add(this.FoldUP);
            this.Controls.Add(this.radioGroup1);
            this.Controls.Add(this.PCPDA);
            this.Controls.Add(this.PDAPC);
            this.Controls.Add(this.DeleteProject);
            this.Controls.Add(this.PathDlg);
            this.Controls.Add(this.FilePath);
            this.Controls.Add(this.MapView);
            this.Controls.Add(this.PDAList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "JaltaZo";
            this.Text = "dalneRex Office Version 1.3.3";
            this.Load += new System.EventHandler(this.JaltaZo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PDAList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PCList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MapView.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.ListBoxControl PDAList;
        private DevExpress.XtraEditors.ListBoxControl PCList;
        private DevExpress.XtraEditors.CheckEdit MapView;
        private DevExpress.XtraEditors.TextEdit FilePath;
        private DevExpress.XtraEditors.SimpleButton PathDlg;
        private DevExpress.XtraEditors.SimpleButton DeleteProject;
        private DevExpress.XtraEditors.SimpleButton PDAPC;
        private DevExpress.XtraEditors.SimpleButton PCPDA;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;

        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private RadioButton FoldUP;
        private RadioButton FileUP;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private ProgressBar progressBar1;
        private DevExpress.XtraEditors.SimpleButton Refresh;
        private PictureBox pictureBox3;
        private System.Windows.Forms.Timer timer1;
    }
}
