/*
 * Collects the hot-backup connection settings (server IP, port and a server flag) and keeps them
 * as XML in the configured data directory. On load, the controls are filled from the saved XML
 * when there is one. OK builds a HotBackupData, saves it, and only then sets the OK result and
 * hides the form. If anything fails, a message is shown and the dialog stays open. Hide rather
 * than Close keeps the instance alive for the caller.
 */
namespace ShowSessionMgr
{
    using System;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public partial class HotBackupDlg : Form
    {

        public HotBackupDlg()
        {
            InitializeComponent();
        }

        //
        //	Handler for the Ok Button
        //
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                HotBackupData hbd = new HotBackupData();
                hbd.Name = "SolteMex";
                hbd.IP = this.ipAddress.Text;
                // Convert.ToInt32 throws on an empty or non-numeric port, for example "" or "80a",
                // so nothing is saved.
                hbd.Port = Convert.ToInt32(textPort.Text);
                hbd.Server = checkServer.Checked;
                HotBackupData.SaveXml(JaldaDex.Config.DataDirectory, hbd);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Backup Data Error : " + ex.Message);
                // Returning before the result is set keeps the dialog up so the user can correct
                // the input.
                return;
            }
            base.DialogResult = DialogResult.OK;
            base.Hide();
        }

        //
        //	Handler for the Cancel Button
        //
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Hide();
        }

        //
        //	Load event handler for this form
        //
        private void HotBackupDlg_Load(object sender, EventArgs e)
        {
            HotBackupData hbd = HotBackupData.LoadXml( JaldaDex.Config.DataDirectory );
            // On null the controls keep their designer defaults.
            if (hbd != null)
            {
                this.ipAddress.Text = hbd.IP;
                this.textPort.Text = Convert.ToString(hbd.Port);
                this.checkServer.Checked = hbd.Server;
            }
        }

    }
}
