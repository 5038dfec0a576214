namespace ShowSessionMgr
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A waiting bar of a number of steps, shown while a long job runs; past the last step it
    /// starts again from the first.
    /// </summary>
    public class ProgressForm : Form
    {
        private ProgressBar progressBar = new ProgressBar();

        public ProgressForm(int steps)
        {
            this.Text = "Please wait";
            this.ClientSize = new Size(300, 40);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ControlBox = false;
            progressBar.SetBounds(10, 10, 280, 20);
            progressBar.Maximum = steps;
            progressBar.Step = 1;
            this.Controls.Add(progressBar);
        }

        public void PerformStep()
        {
            if (progressBar.Value >= progressBar.Maximum)
            {
                progressBar.Value = 0;
            }
            progressBar.PerformStep();
        }
    }
}
