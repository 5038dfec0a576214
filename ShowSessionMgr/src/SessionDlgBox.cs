/*
 * Lets the user pick a session mode: full, no-save, secret or backup. Each choice is gated by an
 * OFSecurity check keyed by the button's Name. The constructor loads the security data, level
 * permissions and level information into secu before the Load handler or any click checks them. A
 * permitted click stores the mode, sets OK and hides the form, and the caller then reads getMode.
 * A refused click leaves the dialog open with the mode unchanged.
 */
namespace ShowSessionMgr
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class SessionDlgBox : Form
    {
        private SessionMode mode;
        private OFSecurity secu = new OFSecurity();

        public SessionDlgBox()
        {
            InitializeComponent();
            this.secu.SetSecurityData(JaldaDex.SecurityData.GetData());
            this.secu.SetLevelPermission(JaldaDex.SecurityData.GetLevelPermission());
            this.secu.SetLevelInformation(JaldaDex.SecurityData.GetLevelInformation());
        }

        /// <summary>
        /// Before any permitted click this returns the default value of SessionMode, so it is only
        /// meaningful after an OK result.
        /// </summary>
        public SessionMode getMode()
        {
            return this.mode;
        }

        private void buttonRestricted_Click(object sender, EventArgs e)
        {
            // The button's Name string is the permission key, so renaming a button in the designer
            // changes which permission applies.
            if (this.secu.isLevelAllowed(this.buttonRestricted.Name))
            {
                this.mode = SessionMode.NOSAVE;
                base.DialogResult = DialogResult.OK;
                base.Hide();
            }
        }

        private void buttonSecret_Click(object sender, EventArgs e)
        {
            if (this.secu.isLevelAllowed(this.buttonSecret.Name))
            {
                this.mode = SessionMode.SECRET;
                base.DialogResult = DialogResult.OK;
                base.Hide();
            }
        }

        private void buttonNormal_Click(object sender, EventArgs e)
        {
            if (this.secu.isLevelAllowed(this.buttonNormal.Name))
            {
                this.mode = SessionMode.FULL;
                base.DialogResult = DialogResult.OK;
                base.Hide();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves mode untouched.
            base.DialogResult = DialogResult.Cancel;
            base.Hide();
        }
        

        private void SessionDlgBox_Load(object sender, EventArgs e)
        {
            // Each button is passed along with its Name so the security object can act on the
            // control itself.
            this.secu.isButtonAllowed(this.buttonNormal.Name, this.buttonNormal);
            this.secu.isButtonAllowed(this.buttonRestricted.Name, this.buttonRestricted);
            this.secu.isButtonAllowed(this.buttonSecret.Name, this.buttonSecret);
			this.secu.isButtonAllowed(this.buttonBackup.Name, this.buttonBackup);
        }

		private void label1_Click(object sender, EventArgs e)
		{

		}

		private void buttonBackup_Click(object sender, EventArgs e)
		{
			if (this.secu.isLevelAllowed(this.buttonBackup.Name))
			{
				this.mode = SessionMode.BACKUP;
				base.DialogResult = DialogResult.OK;
				base.Hide();
			}
		}
    }
}
