using System.Drawing;
using System.Windows.Forms;

namespace BaseStationMgr
{
    /// <summary>
    /// Shows the steps of a long task: a bar of stepNumber steps and the label of the last step.
    /// </summary>
    public class ZalbezoProgressBar : Form
    {
        private Label label = new Label();
        private ProgressBar bar = new ProgressBar();

        public ZalbezoProgressBar(string title, int stepNumber)
        {
            Text = title;
            ClientSize = new Size(300, 60);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            label.SetBounds(10, 8, 280, 18);
            bar.SetBounds(10, 30, 280, 20);
            bar.Maximum = stepNumber;
            Controls.Add(label);
            Controls.Add(bar);
        }

        public void IncrementStep(string text)
        {
            label.Text = text;
            if (bar.Value < bar.Maximum)
                bar.Value++;
        }

        /// <summary>
        /// The last step: the bar is full and the form closes.
        /// </summary>
        public void CloseStep(string text)
        {
            label.Text = text;
            bar.Value = bar.Maximum;
            Close();
        }
    }
}
