/*
 * Lets the user pick one string from an array passed to the constructor. The combo box is filled
 * on Load. OK is refused until an item is selected. Both buttons hide the form rather than close
 * it, so getSelectedValue can still be read afterwards.
 */
using System;
using System.Windows.Forms;

namespace ReportMgr
{
    public partial class SelectComboDlg : Form
    {
        /// <summary>
        /// Empty by default, so the parameterless constructor shows an empty list.
        /// </summary>
        private String[] values = new String[0];
        public SelectComboDlg()
        {
            InitializeComponent();
        }

        public SelectComboDlg(String[] values)
        {
            InitializeComponent();
            this.values = values;
        }

        public String getSelectedValue()
        {
            return (String)comboSelect.SelectedItem;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (comboSelect.SelectedItem == null)
            {
                MessageBox.Show("Please select a value");
                return;
            }
            DialogResult = DialogResult.OK;
            Hide();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Hide();
        }

        private void SelectComboDlg_Load(object sender, EventArgs e)
        {
            comboSelect.Items.Clear();
            for (int i = 0; i < values.Length; i++)
            {
                comboSelect.Items.Add(values[i]);
            }
            try
            {
                // Selects the first item. With an empty list this throws, and the empty catch
                // leaves nothing selected.
                comboSelect.SelectedIndex = 0;
            }
            catch (Exception) { }
        }
    }
}
