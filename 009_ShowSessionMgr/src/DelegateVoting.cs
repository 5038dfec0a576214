namespace ShowSessionMgr
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The delegate (candidate election) voting window of a session. The session keeps one and
    /// shows it again, so closing only hides it.
    /// </summary>
    public class DelegateVoting : Form
    {
        private Session session;

        public DelegateVoting(Session session)
        {
            this.session = session;
            this.Text = "Delegate Voting";
            this.ClientSize = new Size(300, 60);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Label label = new Label();
            label.SetBounds(10, 10, 280, 40);
            label.Text = "Candidate election: the delegates' votes are taken on the Delegate slide.";
            this.Controls.Add(label);
            this.FormClosing += new FormClosingEventHandler(DelegateVoting_FormClosing);
        }

        private void DelegateVoting_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
