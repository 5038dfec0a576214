namespace ShowSessionMgr
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Shows the answers filed in one texting category and lets the moderator remove some; the
    /// caller sets Votes before and reads them back after OK.
    /// </summary>
    public class TextingCategory : Form
    {
        private ListBox listVotes = new ListBox();
        private List<TextingData> votes = new List<TextingData>();

        public TextingCategory()
        {
            this.Text = "Category";
            this.ClientSize = new Size(300, 260);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            listVotes.SetBounds(10, 10, 280, 205);
            Button buttonRemove = new Button();
            buttonRemove.SetBounds(10, 225, 75, 25);
            buttonRemove.Text = "Remove";
            buttonRemove.Click += new EventHandler(buttonRemove_Click);
            Button buttonOk = new Button();
            buttonOk.SetBounds(130, 225, 75, 25);
            buttonOk.Text = "OK";
            buttonOk.DialogResult = DialogResult.OK;
            Button buttonCancel = new Button();
            buttonCancel.SetBounds(215, 225, 75, 25);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { listVotes, buttonRemove, buttonOk, buttonCancel });
            this.AcceptButton = buttonOk;
            this.CancelButton = buttonCancel;
        }

        /// <summary>
        /// The list shown is a copy, so Cancel leaves the caller's list as it was.
        /// </summary>
        public List<TextingData> Votes
        {
            get { return votes; }
            set
            {
                votes = new List<TextingData>(value);
                listVotes.Items.Clear();
                listVotes.Items.AddRange(votes.ToArray());
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            TextingData data = (TextingData)listVotes.SelectedItem;
            if (data != null)
            {
                votes.Remove(data);
                listVotes.Items.Remove(data);
            }
        }
    }
}
