namespace ShowSessionMgr
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using JaldaDex;

    /// <summary>
    /// The delegate (candidate election) voting window of a session: the delegates of the current
    /// Delegate slide (its answers) with the points the session's current question gives them. The
    /// list is loaded from or saved to a delegate file (DelegateInfo); a loaded list becomes the
    /// slide's delegates. The session keeps one window and shows it again, so closing only hides it.
    /// </summary>
    public class DelegateVoting : Form
    {
        private Session session;
        private ListBox list = new ListBox();

        public DelegateVoting(Session session)
        {
            this.session = session;
            this.Text = "Delegate Voting";
            this.ClientSize = new Size(300, 260);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            list.SetBounds(10, 10, 280, 200);
            this.Controls.Add(list);
            Button load = new Button();
            load.Text = "Load list...";
            load.SetBounds(10, 222, 100, 28);
            load.Click += new EventHandler(load_Click);
            this.Controls.Add(load);
            Button save = new Button();
            save.Text = "Save list...";
            save.SetBounds(120, 222, 100, 28);
            save.Click += new EventHandler(save_Click);
            this.Controls.Add(save);
            this.VisibleChanged += delegate { if (this.Visible) refreshList(); };
            this.FormClosing += new FormClosingEventHandler(DelegateVoting_FormClosing);
        }

        /// <summary>
        /// One line per delegate: "name: points" once the current question holds delegate votes.
        /// </summary>
        public void refreshList()
        {
            list.Items.Clear();
            string[] names = Config.getRenderer().getAnswers();
            double[] points = null;
            if (session.CurrentQuestion != null && session.Data != null)
                points = session.CurrentQuestion.GetDelegatePoints(session.Data.GetVoters(false));
            for (int i = 0; i < names.Length; i++)
                list.Items.Add(points != null && i < points.Length ? names[i] + ": " + points[i] : names[i]);
        }

        public bool loadList(string filename)
        {
            DelegateInfo info = DelegateInfo.Load(filename);
            if (info == null) return false;
            string[] names = new string[info.Delegates.Length];
            for (int i = 0; i < names.Length; i++)
                names[i] = info.Delegates[i].Name;
            bool ok = Config.getRenderer().updateSlide(null, int.MinValue, names, null, null, false);
            refreshList();
            return ok;
        }

        public bool saveList(string filename)
        {
            DelegateInfo info = new DelegateInfo();
            foreach (string name in Config.getRenderer().getAnswers())
            {
                // The slide shows its delegates numbered "n: name"; the list keeps the names.
                Delegate del = new Delegate();
                int number = name.IndexOf(": ");
                del.Name = number == -1 ? name : name.Substring(number + 2);
                info.addDelegate(del);
            }
            return DelegateInfo.Save(info, filename);
        }

        private void load_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Delegates (*.xml)|*.xml";
            if (dialog.ShowDialog() == DialogResult.OK) loadList(dialog.FileName);
        }

        private void save_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Delegates (*.xml)|*.xml";
            if (dialog.ShowDialog() == DialogResult.OK) saveList(dialog.FileName);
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
