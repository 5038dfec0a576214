using System.Drawing;
using System.Windows.Forms;

namespace BaseStationMgr
{
    /// <summary>
    /// The form a KeyboardBaseStation takes its keys on: the keypad typed for ("keypads"), the
    /// keys typed ("KBInput"), the votes being typed ("partial_votes") and the complete votes
    /// ("votes").
    /// </summary>
    public class KeyboardBaseStationForm : Form
    {
        public KeyboardBaseStationForm()
        {
            Text = "Keyboard";
            ClientSize = new Size(300, 260);
            KeyPreview = true;
            Add(new Label(), "", "Keypad", 10, 12, 60, 20);
            Add(new ComboBox(), "keypads", "", 75, 10, 80, 20).TabStop = false;
            ((ComboBox)Controls["keypads"]).DropDownStyle = ComboBoxStyle.DropDownList;
            Add(new TextBox(), "KBInput", "", 165, 10, 125, 20).TabStop = false;
            ((TextBox)Controls["KBInput"]).ReadOnly = true;
            Add(new Label(), "", "Typing", 10, 40, 135, 20);
            Add(new ListBox(), "partial_votes", "", 10, 60, 135, 190);
            Add(new Label(), "", "Votes", 155, 40, 135, 20);
            Add(new ListBox(), "votes", "", 155, 60, 135, 190);
        }

        private Control Add(Control c, string name, string text, int x, int y, int w, int h)
        {
            c.Name = name;
            c.Text = text;
            c.SetBounds(x, y, w, h);
            Controls.Add(c);
            return c;
        }
    }
}
