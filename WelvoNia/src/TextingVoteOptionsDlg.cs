using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelvoNia
{
    /// <summary>
    /// Asked when a texting slide is created: moderated (the messages queue for the moderator)
    /// or not (they flow straight to the slide).
    /// </summary>
    public class TextingVoteOptionsDlg : Form
    {
        private readonly CheckBox checkModerated = new CheckBox();

        public TextingVoteOptionsDlg()
        {
            Text = "Texting options";
            ClientSize = new Size(260, 80);
            checkModerated.Text = "Moderated";
            checkModerated.SetBounds(10, 10, 240, 22);
            Controls.Add(checkModerated);
            DialogButtons.Add(this, 45);
        }

        public bool Moderated
        {
            get { return checkModerated.Checked; }
        }
    }

    /// <summary>
    /// The OK and Cancel buttons of the plain dialogs of this part.
    /// </summary>
    internal static class DialogButtons
    {
        public static void Add(Form form, int top)
        {
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(form.ClientSize.Width - 170, top, 75, 25);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(form.ClientSize.Width - 85, top, 75, 25);
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
