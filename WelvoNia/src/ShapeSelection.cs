using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace WelvoNia
{
    /// <summary>
    /// Lets the user pick one of several candidate texts (the question or the answer list of a
    /// slide being converted). getSelection is null when nothing was picked or the dialog was
    /// cancelled.
    /// </summary>
    public class ShapeSelection : Form
    {
        private readonly ListBox listCandidates = new ListBox();

        public ShapeSelection(string message, ArrayList candidates, bool modal)
        {
            Text = message;
            ClientSize = new Size(420, 230);
            Label label = new Label();
            label.Text = message;
            label.SetBounds(10, 8, 400, 20);
            listCandidates.SetBounds(10, 30, 400, 160);
            foreach (object candidate in candidates)
            {
                listCandidates.Items.Add(candidate);
            }
            Controls.Add(label);
            Controls.Add(listCandidates);
            DialogButtons.Add(this, 198);
        }

        public object getSelection()
        {
            if (DialogResult != DialogResult.OK)
            {
                return null;
            }
            return listCandidates.SelectedItem;
        }
    }
}
