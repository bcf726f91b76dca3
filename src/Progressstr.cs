using System;
using System.Windows.Forms;
using System.Threading;

namespace JaltaZo
{
    public partial class Progressstr : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// progress 이벤트
        /// </summary>
        bool startS = false;
        public bool CheckStop = false;
        public Progressstr(bool start)
        {
            InitializeComponent();
            this.startS = start;                     
        }

        /// <summary>
        /// progress 로드 완료시 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Progress_Load(object sender, EventArgs e)
        {
            // Steps of 100 up to 700 fill the bar in 7 ticks. At 100 ms per tick, one sweep takes
            // about 0.7 s.
            this.progressBar1.Maximum = 700;
            this.progressBar1.Minimum = 0;
            th = new Thread(new ThreadStart(invoke_Progress));
            th.Start();
            // This runs before CycleProgress starts. CycleProgress is marshalled onto this UI thread,
            // so it cannot run until this handler returns.
            CheckStop = true;
        }

        /// <summary>
        /// progress 쓰레드 일 경우 동작 이벤트
        /// </summary>
        private void invoke_Progress()
        {
            try
            {
                // Invoke runs CycleProgress on the UI thread, and this worker stays blocked until it
                // returns. Exceptions are dropped so the worker ends without surfacing them.
                this.Invoke(new ProDelegate(CycleProgress));
            }
            catch
            {
            }
        }
        public delegate void ExitCallBack();
        


        /// <summary>
        /// progress 종료 이벤트 
        /// </summary>
        public void End()
        {
            // Clearing CheckStop makes CycleProgress return the next time the bar reaches 700. That
            // can take up to 7 ticks, about 0.7 s.
            this.startS = false;
            this.CheckStop = false;
            if (th != null)
            {
                th.Abort();
            }
            this.Close();
        }
        private delegate void ProDelegate();
        public void CycleProgress()
        {
            
            while( true )
            {
                if ( this.progressBar1.Value == this.progressBar1.Maximum )
                {
                    this.progressBar1.Value = this.progressBar1.Maximum;
                    if (!CheckStop)
                    {
                        return ;
                    }
                    this.progressBar1.Value = 0;
                }

                this.progressBar1.Increment(100);
                // CycleProgress runs on the UI thread, so this pump is the only thing that lets the
                // form repaint and process events while it loops.
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }
        /// <summary>
        /// Label 정보를 수정할 Delegate 함수
        /// </summary>
        public delegate void SetLabelCallBack(string str);

        /// <summary>
        /// Progressbar 정보를 수정할 Delegate 함수
        /// </summary>
        public delegate void SetProgCallBack(int vv);
        private delegate void SetProgressValueDelegate(int value);
        private delegate void myDelegate();

        /// <summary>
        /// 종료시 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Progress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Also covers closes that do not go through End: CycleProgress runs on the UI thread, so
            // aborting th cannot stop it, and clearing CheckStop lets it return at the next full bar.
            this.CheckStop = false;
            if (th != null)
            {
                th.Abort();
            }
        }
        
    }
}
