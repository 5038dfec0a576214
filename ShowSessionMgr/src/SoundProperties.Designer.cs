namespace ShowSessionMgr
{
	partial class SoundProperties
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button buttonImport;
		private System.Windows.Forms.CheckBox checkVote;
		private System.Windows.Forms.ComboBox comboSoundVote;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxSoundList;
		private System.Windows.Forms.Button play;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ComboBox comboDefaultSound;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboSoundStartVote;
		private System.Windows.Forms.CheckBox checkStartVote;
		private System.Windows.Forms.ComboBox comboSoundStopVote;
		private System.Windows.Forms.CheckBox checkStopVote;
		private System.Windows.Forms.ComboBox comboSoundOpenSlide;
		private System.Windows.Forms.CheckBox checkOpenSlide;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoundProperties));
			this.buttonImport = new System.Windows.Forms.Button();
			this.checkVote = new System.Windows.Forms.CheckBox();
			this.comboSoundVote = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxSoundList = new System.Windows.Forms.ComboBox();
			this.play = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.comboDefaultSound = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboSoundStartVote = new System.Windows.Forms.ComboBox();
			this.checkStartVote = new System.Windows.Forms.CheckBox();
			this.comboSoundStopVote = new System.Windows.Forms.ComboBox();
			this.checkStopVote = new System.Windows.Forms.CheckBox();
			this.comboSoundOpenSlide = new System.Windows.Forms.ComboBox();
			this.checkOpenSlide = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonImport
			// 
			resources.ApplyResources(this.buttonImport, "buttonImport");
			this.buttonImport.Name = "buttonImport";
			this.buttonImport.UseVisualStyleBackColor = true;
			this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
			// 
			// checkVote
			// 
			resources.ApplyResources(this.checkVote, "checkVote");
			this.checkVote.Name = "checkVote";
			this.checkVote.UseVisualStyleBackColor = true;
			this.checkVote.CheckedChanged += new System.EventHandler(this.checkVote_CheckedChanged);
			// 
			// comboSoundVote
			// 
			this.comboSoundVote.FormattingEnabled = true;
			resources.ApplyResources(this.comboSoundVote, "comboSoundVote");
			this.comboSoundVote.Name = "comboSoundVote";
			this.comboSoundVote.SelectedIndexChanged += new System.EventHandler(this.comboSoundVote_SelectedIndexChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// comboBoxSoundList
			// 
			this.comboBoxSoundList.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxSoundList, "comboBoxSoundList");
			this.comboBoxSoundList.Name = "comboBoxSoundList";
			// 
			// play
			// 
			resources.ApplyResources(this.play, "play");
			this.play.Name = "play";
			this.play.UseVisualStyleBackColor = true;
			this.play.Click += new System.EventHandler(this.play_Click);
			// 
			// buttonOk
			// 
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// comboDefaultSound
			// 
			this.comboDefaultSound.FormattingEnabled = true;
			resources.ApplyResources(this.comboDefaultSound, "comboDefaultSound");
			this.comboDefaultSound.Name = "comboDefaultSound";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// comboSoundStartVote
			// 
			this.comboSoundStartVote.FormattingEnabled = true;
			resources.ApplyResources(this.comboSoundStartVote, "comboSoundStartVote");
			this.comboSoundStartVote.Name = "comboSoundStartVote";
			// 
			// checkStartVote
			// 
			resources.ApplyResources(this.checkStartVote, "checkStartVote");
			this.checkStartVote.Name = "checkStartVote";
			this.checkStartVote.UseVisualStyleBackColor = true;
			// 
			// comboSoundStopVote
			// 
			this.comboSoundStopVote.FormattingEnabled = true;
			resources.ApplyResources(this.comboSoundStopVote, "comboSoundStopVote");
			this.comboSoundStopVote.Name = "comboSoundStopVote";
			this.comboSoundStopVote.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
			// 
			// checkStopVote
			// 
			resources.ApplyResources(this.checkStopVote, "checkStopVote");
			this.checkStopVote.Name = "checkStopVote";
			this.checkStopVote.UseVisualStyleBackColor = true;
			// 
			// comboSoundOpenSlide
			// 
			this.comboSoundOpenSlide.FormattingEnabled = true;
			resources.ApplyResources(this.comboSoundOpenSlide, "comboSoundOpenSlide");
			this.comboSoundOpenSlide.Name = "comboSoundOpenSlide";
			// 
			// checkOpenSlide
			// 
			resources.ApplyResources(this.checkOpenSlide, "checkOpenSlide");
			this.checkOpenSlide.Name = "checkOpenSlide";
			this.checkOpenSlide.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// SoundProperties
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboSoundOpenSlide);
			this.Controls.Add(this.checkOpenSlide);
			this.Controls.Add(this.comboSoundStopVote);
			this.Controls.Add(this.checkStopVote);
			this.Controls.Add(this.comboSoundStartVote);
			this.Controls.Add(this.checkStartVote);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboDefaultSound);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.play);
			this.Controls.Add(this.comboBoxSoundList);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboSoundVote);
			this.Controls.Add(this.checkVote);
			this.Controls.Add(this.buttonImport);
			this.Name = "SoundProperties";
			this.Load += new System.EventHandler(this.SoundProperties_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
