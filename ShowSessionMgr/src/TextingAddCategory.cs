/*
 * A fixed-size modal dialog with one text box and OK/Cancel buttons. Each button's DialogResult
 * closes the form with that result. AcceptButton and CancelButton map Enter and Escape to those
 * buttons.
 */
namespace ShowSessionMgr
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks the name of a new texting category; the caller reads Category after OK.
    /// </summary>
    public class TextingAddCategory : Form
    {
        /// <summary>
        /// Created with the form, so Category can be read before, during or after the dialog is
        /// shown.
        /// </summary>
        private TextBox textCategory = new TextBox();

        public TextingAddCategory()
        {
            this.Text = "Add Category";
            this.ClientSize = new Size(300, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            Label label = new Label();
            label.SetBounds(10, 14, 70, 20);
            label.Text = "Category:";
            textCategory.SetBounds(80, 12, 210, 20);
            Button buttonOk = new Button();
            buttonOk.SetBounds(130, 45, 75, 25);
            buttonOk.Text = "OK";
            // With DialogResult set, clicking the button closes a modal dialog with that result,
            // so it needs no Click handler.
            buttonOk.DialogResult = DialogResult.OK;
            Button buttonCancel = new Button();
            buttonCancel.SetBounds(215, 45, 75, 25);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { label, textCategory, buttonOk, buttonCancel });
            this.AcceptButton = buttonOk;
            this.CancelButton = buttonCancel;
        }

        public string Category
        {
            // Returns the text as typed, untrimmed and unchecked; it is an empty string if nothing
            // was entered.
            get { return textCategory.Text; }
        }
    }
}
