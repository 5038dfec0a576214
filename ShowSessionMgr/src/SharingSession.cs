/*
 * Shows a fixed-size dialog with two whole-number fields that share one upper bound, and hands
 * back both choices through its getters once the caller has read the dialog's result.
 */
namespace ShowSessionMgr
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks how many voters share each keypad, or, for a global sharing session, how many share
    /// the whole base; 0 leaves that kind of sharing off.
    /// </summary>
    public class SharingSession : Form
    {
        private NumericUpDown numericSharing = new NumericUpDown();
        private NumericUpDown numericGlobalSharing = new NumericUpDown();

        /// <summary>
        /// maxSharingVotes becomes the upper bound of both fields, and the lower bound is the
        /// control's default of 0, so each field holds only 0 up to that bound.
        /// </summary>
        public SharingSession(int maxSharingVotes)
        {
            this.Text = "Sharing Session";
            this.ClientSize = new Size(300, 120);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            Label labelSharing = new Label();
            labelSharing.SetBounds(10, 14, 200, 20);
            labelSharing.Text = "Voters per keypad:";
            numericSharing.SetBounds(220, 12, 70, 20);
            numericSharing.Maximum = maxSharingVotes;
            Label labelGlobal = new Label();
            labelGlobal.SetBounds(10, 46, 200, 20);
            labelGlobal.Text = "Global sharing voters:";
            numericGlobalSharing.SetBounds(220, 44, 70, 20);
            numericGlobalSharing.Maximum = maxSharingVotes;
            Button buttonOk = new Button();
            buttonOk.SetBounds(130, 85, 75, 25);
            buttonOk.Text = "OK";
            // Setting DialogResult on each button closes the form with that result when it is
            // shown as a dialog, so no click handlers are needed.
            buttonOk.DialogResult = DialogResult.OK;
            Button buttonCancel = new Button();
            buttonCancel.SetBounds(215, 85, 75, 25);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { labelSharing, numericSharing, labelGlobal, numericGlobalSharing, buttonOk, buttonCancel });
            this.AcceptButton = buttonOk;
            this.CancelButton = buttonCancel;
        }

        /// <summary>
        /// The decimal is cast straight to int, and with no decimal places set the field holds
        /// whole numbers, so nothing is lost. The value comes back whether OK or Cancel was
        /// pressed, so callers must check DialogResult first.
        /// </summary>
        public int getSharingValue()
        {
            return (int)numericSharing.Value;
        }

        public int getGlobalSharingValue()
        {
            return (int)numericGlobalSharing.Value;
        }
    }
}
