/*
 * Builds a checked list from a table that maps property names to value arrays, and on OK turns the
 * checked rows back into Criteria entries. The parallel lists names and values hold, at each row's
 * index, the property and the raw value that row stands for. They are needed because the shown
 * text joins the two and shows the ALL marker by its label. The OK handler groups the checked
 * indices by property, in first-checked order, before it adds criteria.
 */
namespace ShowSessionMgr
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Lets the operator choose the criteria (voter property values) that filter the results.
    /// OK replaces the shared Criteria list with the checked values, one criterion per value;
    /// with listValues, several values checked for one property make one list criterion, and
    /// with allDefined each property also offers "ALL" (every voter who has a value).
    /// </summary>
    public class CriteriaForm : Form
    {
        private CheckedListBox listChoices = new CheckedListBox();
        /// <summary>
        /// Set once by the constructor and read only by the OK handler, to decide whether several
        /// values of one property become a single list criterion.
        /// </summary>
        private bool listValues;
        /// <summary>
        /// names[i] and values[i] belong to row i of listChoices; addChoice is the only place that
        /// adds to all three, which keeps them aligned.
        /// </summary>
        private ArrayList names = new ArrayList();
        private ArrayList values = new ArrayList();

        public CriteriaForm(Hashtable choices) : this(choices, false, false)
        {
        }

        public CriteriaForm(Hashtable choices, bool allDefined, bool listValues)
        {
            this.listValues = listValues;
            this.Text = "Criteria";
            this.ClientSize = new Size(300, 300);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            listChoices.SetBounds(10, 10, 280, 245);
            listChoices.CheckOnClick = true;
            // Hashtable enumeration has no fixed order, so the rows may not come out in the order
            // the table was filled.
            foreach (DictionaryEntry entry in choices)
            {
                string name = (string)entry.Key;
                if (allDefined)
                {
                    addChoice(name, Criteria.ALLDEFINED);
                }
                foreach (string value in (string[])entry.Value)
                {
                    addChoice(name, value);
                }
            }
            Button buttonOk = new Button();
            buttonOk.SetBounds(130, 265, 75, 25);
            buttonOk.Text = "OK";
            buttonOk.Click += new EventHandler(buttonOk_Click);
            Button buttonCancel = new Button();
            buttonCancel.SetBounds(215, 265, 75, 25);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { listChoices, buttonOk, buttonCancel });
            this.AcceptButton = buttonOk;
            this.CancelButton = buttonCancel;
        }

        private void addChoice(string name, string value)
        {
            names.Add(name);
            values.Add(value);
            listChoices.Items.Add(name + ": " + (value.Equals(Criteria.ALLDEFINED) ? Criteria.ALLLABEL : value));
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Clear runs before the checked rows are read, so with nothing checked no criterion is
            // added after it.
            Criteria.Clear();
            Hashtable checkedValues = new Hashtable();
            // order records each property at its first checked row, because the Hashtable's keys
            // would come back in no fixed order.
            ArrayList order = new ArrayList();
            foreach (int i in listChoices.CheckedIndices)
            {
                string name = (string)names[i];
                if (!checkedValues.ContainsKey(name))
                {
                    checkedValues[name] = new ArrayList();
                    order.Add(name);
                }
                ((ArrayList)checkedValues[name]).Add(values[i]);
            }
            foreach (string name in order)
            {
                ArrayList checkedList = (ArrayList)checkedValues[name];
                // Example: with Color: red and Color: blue checked, listValues true gives one
                // criterion holding both values, while false gives two criteria, one per value.
                if (listValues && checkedList.Count > 1)
                {
                    Criteria.Add(new Criteria(name, (string[])checkedList.ToArray(typeof(string))));
                }
                else
                {
                    foreach (string value in checkedList)
                    {
                        Criteria.Add(new Criteria(name, value));
                    }
                }
            }
            // Setting DialogResult closes the modal form; Cancel closes it through its own
            // DialogResult and leaves Criteria untouched.
            this.DialogResult = DialogResult.OK;
        }
    }
}
