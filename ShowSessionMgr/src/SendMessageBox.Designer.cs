namespace ShowSessionMgr
{
	partial class SendMessageBox
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RadioButton radioAll;
		private System.Windows.Forms.RadioButton radioOne;
		private System.Windows.Forms.ComboBox comboKeypad;
		private System.Windows.Forms.GroupBox groupMessage;
		private System.Windows.Forms.TextBox textMessageText;
		private System.Windows.Forms.RadioButton radioCorrect;
		private System.Windows.Forms.RadioButton radioScore;
		private System.Windows.Forms.RadioButton radioText;
		private System.Windows.Forms.Button buttonSend;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.GroupBox groupKeypad;
		private System.Windows.Forms.Button buttonSendClose;
		private System.Windows.Forms.Label labelTextLength;
		private System.Windows.Forms.Label label1;
		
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendMessageBox));
			this.radioAll = new System.Windows.Forms.RadioButton();
			this.radioOne = new System.Windows.Forms.RadioButton();
			this.comboKeypad = new System.Windows.Forms.ComboBox();
			this.groupMessage = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.labelTextLength = new System.Windows.Forms.Label();
			this.textMessageText = new System.Windows.Forms.TextBox();
			this.radioCorrect = new System.Windows.Forms.RadioButton();
			this.radioScore = new System.Windows.Forms.RadioButton();
			this.radioText = new System.Windows.Forms.RadioButton();
			this.buttonSend = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupKeypad = new System.Windows.Forms.GroupBox();
			this.buttonSendClose = new System.Windows.Forms.Button();
			this.groupMessage.SuspendLayout();
			this.groupKeypad.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioAll
			// 
			resources.ApplyResources(this.radioAll, "radioAll");
			this.radioAll.Name = "radioAll";
			this.radioAll.TabStop = true;
			this.radioAll.UseVisualStyleBackColor = true;
			// 
			// radioOne
			// 
			resources.ApplyResources(this.radioOne, "radioOne");
			this.radioOne.Name = "radioOne";
			this.radioOne.TabStop = true;
			this.radioOne.UseVisualStyleBackColor = true;
			// 
			// comboKeypad
			// 
			this.comboKeypad.FormattingEnabled = true;
			resources.ApplyResources(this.comboKeypad, "comboKeypad");
			this.comboKeypad.Name = "comboKeypad";
			// 
			// groupMessage
			// 
			this.groupMessage.Controls.Add(this.label1);
			this.groupMessage.Controls.Add(this.labelTextLength);
			this.groupMessage.Controls.Add(this.textMessageText);
			this.groupMessage.Controls.Add(this.radioCorrect);
			this.groupMessage.Controls.Add(this.radioScore);
			this.groupMessage.Controls.Add(this.radioText);
			resources.ApplyResources(this.groupMessage, "groupMessage");
			this.groupMessage.Name = "groupMessage";
			this.groupMessage.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// labelTextLength
			// 
			resources.ApplyResources(this.labelTextLength, "labelTextLength");
			this.labelTextLength.Name = "labelTextLength";
			// 
			// textMessageText
			// 
			resources.ApplyResources(this.textMessageText, "textMessageText");
			this.textMessageText.Name = "textMessageText";
			this.textMessageText.TextChanged += new System.EventHandler(this.textMessageText_TextChanged);
			// 
			// radioCorrect
			// 
			resources.ApplyResources(this.radioCorrect, "radioCorrect");
			this.radioCorrect.Name = "radioCorrect";
			this.radioCorrect.TabStop = true;
			this.radioCorrect.UseVisualStyleBackColor = true;
			// 
			// radioScore
			// 
			resources.ApplyResources(this.radioScore, "radioScore");
			this.radioScore.Name = "radioScore";
			this.radioScore.TabStop = true;
			this.radioScore.UseVisualStyleBackColor = true;
			// 
			// radioText
			// 
			resources.ApplyResources(this.radioText, "radioText");
			this.radioText.Name = "radioText";
			this.radioText.TabStop = true;
			this.radioText.UseVisualStyleBackColor = true;
			// 
			// buttonSend
			// 
			resources.ApplyResources(this.buttonSend, "buttonSend");
			this.buttonSend.Name = "buttonSend";
			this.buttonSend.UseVisualStyleBackColor = true;
			this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// groupKeypad
			// 
			this.groupKeypad.Controls.Add(this.radioAll);
			this.groupKeypad.Controls.Add(this.radioOne);
			this.groupKeypad.Controls.Add(this.comboKeypad);
			resources.ApplyResources(this.groupKeypad, "groupKeypad");
			this.groupKeypad.Name = "groupKeypad";
			this.groupKeypad.TabStop = false;
			// 
			// buttonSendClose
			// 
			resources.ApplyResources(this.buttonSendClose, "buttonSendClose");
			this.buttonSendClose.Name = "buttonSendClose";
			this.buttonSendClose.UseVisualStyleBackColor = true;
			this.buttonSendClose.Click += new System.EventHandler(this.buttonSendClose_Click);
			// 
			// SendMessageBox
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonSendClose);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSend);
			this.Controls.Add(this.groupMessage);
			this.Controls.Add(this.groupKeypad);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SendMessageBox";
			this.groupMessage.ResumeLayout(false);
			this.groupMessage.PerformLayout();
			this.groupKeypad.ResumeLayout(false);
			this.groupKeypad.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
