/*
 * A fixed-size dialog with a label above a progress bar. IncrementStep can be called from any
 * thread; it advances the bar by its step of 10 and shows the text for that step.
 */
using System.Windows.Forms;

namespace QuareVio
{
    /// <summary>
    /// Progress shown while the bases are discovered; each step moves the bar on and shows its
    /// text.
    /// </summary>
    public class NeuroProgressSpecialDlg : Form
    {
        private ProgressBar progressBar;
        private Label labelStep;

        public NeuroProgressSpecialDlg()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.progressBar = new ProgressBar();
            this.labelStep = new Label();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 35);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(300, 23);
            this.progressBar.Step = 10;
            // 
            // labelStep
            // 
            this.labelStep.Location = new System.Drawing.Point(12, 9);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new System.Drawing.Size(300, 20);
            // 
            // NeuroProgressSpecialDlg
            // 
            this.ClientSize = new System.Drawing.Size(324, 70);
            this.Controls.Add(this.labelStep);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "NeuroProgressSpecialDlg";
            this.Text = "Progress";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Moves the bar on one step, from any thread; past the end it starts again.
        /// </summary>
        public void IncrementStep(string text)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call on the dialog's UI thread without waiting for it, so
                // this call returns before the bar moves.
                this.BeginInvoke(new MethodInvoker(delegate { IncrementStep(text); }));
                return;
            }
            // With the default range of 0 to 100, a full bar is reset to 0 before stepping, so the
            // eleventh call shows 10 again.
            if (progressBar.Value >= progressBar.Maximum)
            {
                progressBar.Value = progressBar.Minimum;
            }
            progressBar.PerformStep();
            labelStep.Text = text;
        }
    }
}
