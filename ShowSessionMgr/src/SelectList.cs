/*
 * Shows an array of strings in a list box. OK, Enter or a double-click closes it with OK, and
 * Cancel or Escape closes it with Cancel. The caller then reads the selected row through
 * getSelectedObject.
 */
namespace ShowSessionMgr
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Lets the operator pick one entry of a list; the caller reads the picked entry itself (the
    /// same object it passed) with getSelectedObject.
    /// </summary>
    public class SelectList : Form
    {
        private ListBox listItems = new ListBox();
        private Button buttonOk = new Button();
        private Button buttonCancel = new Button();

        public SelectList(string[] list)
        {
            this.Text = "Select";
            this.ClientSize = new Size(300, 260);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            listItems.SetBounds(10, 10, 280, 205);
            listItems.Items.AddRange(list);
            // A double-click runs the same handler as OK, so the dialog can end with OK while no
            // row is selected.
            listItems.DoubleClick += new EventHandler(buttonOk_Click);
            buttonOk.SetBounds(130, 225, 75, 25);
            buttonOk.Text = "OK";
            buttonOk.Click += new EventHandler(buttonOk_Click);
            buttonCancel.SetBounds(215, 225, 75, 25);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { listItems, buttonOk, buttonCancel });
            this.AcceptButton = buttonOk;
            this.CancelButton = buttonCancel;
        }

        public object getSelectedObject()
        {
            // Null when no row is selected, which can happen after OK; otherwise it is the string
            // from the constructor's array.
            return listItems.SelectedItem;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog returns OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }
    }
}
