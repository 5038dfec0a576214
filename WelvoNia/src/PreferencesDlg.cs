/*
 * Builds one check box, by reflection, for each public bool property of the shared Preferences
 * object, showing its current value. The boxes are remembered against their properties so that
 * closing with OK can write every box back to that same object and save it. Any other close writes
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using JaldaDex;

namespace WelvoNia
{
    /// <summary>
    /// Edits the shared preferences: one check box per object a new voting slide gets. OK saves
    /// them to the data folder.
    /// </summary>
    public class PreferencesDlg : Form
    {
        private readonly Dictionary<PropertyInfo, CheckBox> boxes = new Dictionary<PropertyInfo, CheckBox>();

        public PreferencesDlg()
        {
            Text = "Preferences";
            int top = 10;
            foreach (PropertyInfo property in typeof(Preferences).GetProperties())
            {
                // Non-bool properties get no box, so adding a bool property to Preferences adds a
                // box with no change here.
                if (property.PropertyType != typeof(bool)) continue;
                CheckBox box = new CheckBox();
                box.Text = property.Name;
                box.Checked = (bool)property.GetValue(Preferences.getPreferences(), null);
                box.SetBounds(10, top, 240, 22);
                Controls.Add(box);
                boxes.Add(property, box);
                // Rows are 24 px apart; with three bool properties top ends at 82, so the client
                // area is 122 high and the buttons sit at 87.
                top += 24;
            }
            ClientSize = new Size(260, top + 40);
            DialogButtons.Add(this, top + 5);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only the OK button sets DialogResult to OK, because DialogButtons gives it that
            // result; Cancel, Escape and the close box all leave the preferences as they were.
            if (DialogResult == DialogResult.OK)
            {
                foreach (KeyValuePair<PropertyInfo, CheckBox> one in boxes)
                {
                    one.Key.SetValue(Preferences.getPreferences(), one.Value.Checked, null);
                }
                // Saving runs only after every box has been copied back, so the file gets the
                // whole new set at once.
                Preferences.SavePreferences();
            }
            base.OnFormClosing(e);
        }
    }
}
