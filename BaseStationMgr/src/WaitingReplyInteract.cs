using System.Drawing;
using System.Windows.Forms;

namespace BaseStationMgr
{
    /// <summary>
    /// Waits, showing a text, until the one who opened it closes it.
    /// </summary>
    public class WaitingReplyInteract : Form
    {
        public WaitingReplyInteract(string text)
        {
            Text = text;
            ClientSize = new Size(260, 60);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Label label = new Label();
            label.Text = text;
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(label);
        }
    }
}
