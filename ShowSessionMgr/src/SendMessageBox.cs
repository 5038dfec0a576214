using System;
using JaldaDex;
using System.Windows.Forms;

namespace ShowSessionMgr
{
	/// <summary>
	/// Affiche la boite de dialogue pour envoyer des messages aux claviers
	/// </summary>
	public partial class SendMessageBox : Form
	{
		/// <summary>la session</summary>
		private Session session;
		/// <summary>les claviers</summary>
		private string[] keypads;
		
		/// <summary>
		/// Crée un SendMessageBox
		/// </summary>
		/// <param name="session">la session de l'operateur</param>
		/// <param name="keypads">les claviers</param>
		public SendMessageBox(Session session, string[] keypads)
		{
			InitializeComponent();
			this.session = session;
			this.keypads = keypads;
			
			comboKeypad.Items.Clear();
			for(int i=0; i<keypads.Length; i++)
				comboKeypad.Items.Add(keypads[i]);
			
			// Throws when keypads is empty, so at least one keypad is required.
			comboKeypad.SelectedIndex = 0;
			radioAll.Checked = true;
			radioText.Checked = true;
		}
		
		void buttonSend_Click(object sender, EventArgs e)
		{
			send();
		}
		
		void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.Hide();
		}
		
		void buttonSendClose_Click(object sender, EventArgs e)
		{
			send();
			DialogResult = DialogResult.OK;
			this.Hide();
		}
		
		void send()
		{
			KeypadMessageType type = KeypadMessageType.NONE;
			string number = null;
			string message = null;
		
			if(radioText.Checked)
			{
				type = KeypadMessageType.FREE;
				message = textMessageText.Text;
				
				string[] messages = null;
				// Text in parentheses is looked up as session messages. One result replaces the
				// text. Several are sent one per keypad, in order, ignoring the target choice, as
				// far as both lists go.
				if(message.StartsWith("(") && message.EndsWith(")"))
				{
					messages = session.Data.GetSessionMessages(message);
					if(messages.Length==1)
					    message = messages[0];
					else
					{
						for(int i=0; i<keypads.Length && i<messages.Length; i++)
							session.sendMessage(type, keypads[i], messages[i]);
						return;
					}
				}
				
				// Only text sets "ALL"; score and correct sent to all pass a null number.
				if(radioAll.Checked)
					number = "ALL";
			}
			else 
			    if(radioScore.Checked)
				type = KeypadMessageType.TOTALSCORE;
			else 
			    if(radioCorrect.Checked)
				type = KeypadMessageType.CORRECT;

			if(radioOne.Checked)
				number = (string)comboKeypad.SelectedItem;
			
			session.sendMessage(type, number, message);
		}
		
		void textMessageText_TextChanged(object sender, EventArgs e)
		{
			String text = textMessageText.Text;
			// Example: 5 characters with MaxLength 40 shows "05/40".
			labelTextLength.Text = text.Length.ToString("00")+"/"+textMessageText.MaxLength;
		}
	}
}
