namespace ShowSessionMgr
{
    partial class SessionDlgBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SessionDlgBox));
            this.buttonRestricted = new System.Windows.Forms.Button();
            this.buttonSecret = new System.Windows.Forms.Button();
            this.buttonNormal = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonBackup = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonRestricted
            // 
            resources.ApplyResources(this.buttonRestricted, "buttonRestricted");
            this.buttonRestricted.Name = "buttonRestricted";
            this.buttonRestricted.UseVisualStyleBackColor = true;
            this.buttonRestricted.Click += new System.EventHandler(this.buttonRestricted_Click);
            // 
            // buttonSecret
            // 
            resources.ApplyResources(this.buttonSecret, "buttonSecret");
            this.buttonSecret.Name = "buttonSecret";
            this.buttonSecret.UseVisualStyleBackColor = true;
            this.buttonSecret.Click += new System.EventHandler(this.buttonSecret_Click);
            // 
            // buttonNormal
            // 
            resources.ApplyResources(this.buttonNormal, "buttonNormal");
            this.buttonNormal.Name = "buttonNormal";
            this.buttonNormal.UseVisualStyleBackColor = true;
            this.buttonNormal.Click += new System.EventHandler(this.buttonNormal_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonBackup
            // 
            resources.ApplyResources(this.buttonBackup, "buttonBackup");
            this.buttonBackup.Name = "buttonBackup";
            this.buttonBackup.UseVisualStyleBackColor = true;
            this.buttonBackup.Click += new System.EventHandler(this.buttonBackup_Click);
            // 
            // SessionDlgBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.buttonBackup);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonNormal);
            this.Controls.Add(this.buttonSecret);
            this.Controls.Add(this.buttonRestricted);
            this.Name = "SessionDlgBox";
            this.Load += new System.EventHandler(this.SessionDlgBox_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button buttonRestricted;
        private System.Windows.Forms.Button buttonSecret;
        private System.Windows.Forms.Button buttonNormal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonBackup;
    }
}
