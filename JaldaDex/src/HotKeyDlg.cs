/*
 * A settings dialog that lets the user view and edit up to eleven keyboard shortcuts. Each
 * shortcut is a row of controls (action label, Shift and Ctrl check boxes, key combo, key-label
 * text box), and each control is looked up by name in groupBox1.Controls with the row number
 * appended, e.g. "shift3". On Load, initTable reads the table through HotKeyMgr.LoadXml into the
 * shared manager field and fills the rows. Save copies the controls back into that same manager
 * and writes it with HotKeyMgr.SaveXml. Changing Shift, Ctrl or the key rebuilds that row's key
 * label, and Reset restores the default file and refills the rows.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace JaldaDex {
	public class HotKeyDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shortcut table loaded by initTable and written back by SaveButton_Click; HotKeys[i]
		/// belongs to the row whose controls end in i+1.
		/// </summary>
		HotKeyMgr manager;
		/// <summary>
		/// Row count; groupBox1 must hold controls suffixed 1 to this value, since a missing name
		/// makes the lookup return null and the member access throw.
		/// </summary>
		private int numberOfShorcut=11;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Members

		#region public functions

		/// <summary>
		/// The constructor
		/// </summary>
		public HotKeyDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Wired to Load in InitializeComponent, so the rows are filled only after the designer has
		/// created every control.
		/// </summary>
		private void HotKeyDlg_Load(object sender, System.EventArgs e)
		{
			initTable();
		}

		#endregion

		#region private functions


		private System.Windows.Forms.Label action1;
		private System.Windows.Forms.Label action2;
		private System.Windows.Forms.Label action3;
		private System.Windows.Forms.Label action4;
		private System.Windows.Forms.Label action6;
		private System.Windows.Forms.Label action7;
		private System.Windows.Forms.Label action5;
		private System.Windows.Forms.Label action10;
		private System.Windows.Forms.Label action8;
		private System.Windows.Forms.Label action9;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.CheckBox ctrl1;
		private System.Windows.Forms.CheckBox ctrl2;
		private System.Windows.Forms.CheckBox ctrl3;
		private System.Windows.Forms.CheckBox ctrl4;
		private System.Windows.Forms.CheckBox ctrl5;
		private System.Windows.Forms.CheckBox ctrl6;
		private System.Windows.Forms.CheckBox ctrl7;
		private System.Windows.Forms.CheckBox ctrl8;
		private System.Windows.Forms.CheckBox ctrl9;
		private System.Windows.Forms.CheckBox ctrl10;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Button SaveButton;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox keylabel1;
		private System.Windows.Forms.TextBox keylabel2;		
		private System.Windows.Forms.TextBox keylabel3;
		private System.Windows.Forms.TextBox keylabel4;
		private System.Windows.Forms.TextBox keylabel5;
		private System.Windows.Forms.TextBox keylabel6;
		private System.Windows.Forms.TextBox keylabel7;
		private System.Windows.Forms.TextBox keylabel8;
		private System.Windows.Forms.TextBox keylabel9;
		private System.Windows.Forms.TextBox keylabel10;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.CheckBox shift1;
		private System.Windows.Forms.CheckBox shift2;
		private System.Windows.Forms.CheckBox shift3;
		private System.Windows.Forms.CheckBox shift4;
		private System.Windows.Forms.CheckBox shift5;
		private System.Windows.Forms.CheckBox shift6;
		private System.Windows.Forms.CheckBox shift7;
		private System.Windows.Forms.CheckBox shift8;
		private System.Windows.Forms.CheckBox shift9;
		private System.Windows.Forms.CheckBox shift10;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox comboKey1;
		private System.Windows.Forms.ComboBox comboKey10;
		private System.Windows.Forms.ComboBox comboKey9;
		private System.Windows.Forms.ComboBox comboKey8;
		private System.Windows.Forms.ComboBox comboKey7;
		private System.Windows.Forms.ComboBox comboKey6;
		private System.Windows.Forms.ComboBox comboKey5;
		private System.Windows.Forms.ComboBox comboKey4;
		private System.Windows.Forms.ComboBox comboKey3;
		private System.Windows.Forms.ComboBox comboKey2;
		private System.Windows.Forms.CheckBox checkEditable;


		/// <summary>
		/// Fill the form with the available shortcuts 
		/// </summary>
		private void initTable()
		{
			
			// The keys of this Hashtable become the choices in every key combo, replacing the
			// items set by the designer.
			Hashtable availableKeys = HotKeyMgr.getAvailableKeys();
			// Reloaded on every call, so after Reset the rows show the freshly copied file.
			manager = HotKeyMgr.LoadXml();

			// Every combo has Sorted set, so the list appears sorted rather than in Hashtable
			// order.
			for(int i=0; i< numberOfShorcut; i++)
			{
				((ComboBox) groupBox1.Controls["comboKey" + (i+1)]).Items.Clear();
				IDictionaryEnumerator enumerator = (IDictionaryEnumerator) availableKeys.Keys.GetEnumerator();
				while ( enumerator.MoveNext() )
					((ComboBox) groupBox1.Controls["comboKey" + (i+1)]).Items.Add((string)enumerator.Entry.Key);
			}

			for(int i=0; i< numberOfShorcut; i++)
			{
				// Rows past the loaded count show " - " and are disabled; with 8 shortcuts, rows 9
				// to 11 are disabled.
				if(i<manager.HotKeys.Length) // there is a shorctut at this position
				{
					((Label) groupBox1.Controls["action" + (i+1)]).Text = manager.HotKeys[i].ActionText + " :";
					// The key label text is assigned last in the row, so it shows the stored
					// KeyLabel even if a change handler rebuilt it while these values were set.
					if (manager.HotKeys[i].Shift) ((CheckBox) groupBox1.Controls["shift" + (i+1)]).Checked = true;
					else ((CheckBox) groupBox1.Controls["shift" + (i+1)]).Checked = false;
					if (manager.HotKeys[i].Control) ((CheckBox) groupBox1.Controls["ctrl" + (i+1)]).Checked = true;
					else ((CheckBox) groupBox1.Controls["ctrl" + (i+1)]).Checked = false;
					((ComboBox) groupBox1.Controls["comboKey" + (i+1)]).Text = manager.HotKeys[i].Key;
					((TextBox) groupBox1.Controls["keylabel" + (i+1)]).Text = manager.HotKeys[i].KeyLabel;
				}
				else // no shorctut defined at this position
				{
					((Label) groupBox1.Controls["action" + (i+1)]).Text = " - ";
					((CheckBox) groupBox1.Controls["shift" + (i+1)]).Enabled=false;
					((CheckBox) groupBox1.Controls["ctrl" + (i+1)]).Enabled=false;
					((ComboBox) groupBox1.Controls["comboKey" + (i+1)]).Text=null;
					((ComboBox) groupBox1.Controls["comboKey" + (i+1)]).Enabled=false;
					((TextBox) groupBox1.Controls["keylabel" + (i+1)]).Enabled=false;
				}	
				
			}
			// Set the editable shortcuts
			checkEditable.Checked = false;
			// The row number is stored as a string Tag so the three shared handlers can find their
			// row. The key labels start read-only, matching checkEditable being unchecked.
			for(int i=0; i< numberOfShorcut; i++)
			{				
				((CheckBox) groupBox1.Controls["shift" + (i+1)]).Tag = Convert.ToString(i+1);
				((CheckBox) groupBox1.Controls["ctrl" + (i+1)]).Tag = Convert.ToString(i+1);
				((ComboBox) groupBox1.Controls["comboKey" + (i+1)]).Tag = Convert.ToString(i+1);
				((CheckBox) groupBox1.Controls["shift" + (i+1)]).CheckedChanged += new System.EventHandler(this.shift_CheckedChanged);
				((CheckBox) groupBox1.Controls["ctrl" + (i+1)]).CheckedChanged += new System.EventHandler(this.ctrl_CheckedChanged);
				((ComboBox) groupBox1.Controls["comboKey" + (i+1)]).SelectedIndexChanged += new System.EventHandler(this.comboKey_SelectedIndexChanged);
				((TextBox) groupBox1.Controls["keylabel" + (i+1)]).ReadOnly = true;
			}
		}

		#endregion

		/// <summary>
		/// Only the loaded rows are copied back, so disabled rows are never saved. Alt is always
		/// cleared because the dialog has no Alt control. Key takes the combo's Text, so typed text
		/// not in the list is kept.
		/// </summary>
		private void SaveButton_Click(object sender, System.EventArgs e)
		{
			//Save the updated table
			for(int i=0; i< manager.HotKeys.Length; i++)
			{
				manager.HotKeys[i].Alt = false;
				manager.HotKeys[i].Shift = ((CheckBox) groupBox1.Controls["shift" + (i+1)]).Checked;
				manager.HotKeys[i].Control = ((CheckBox) groupBox1.Controls["ctrl" + (i+1)]).Checked;
				manager.HotKeys[i].Key = ((ComboBox) groupBox1.Controls["comboKey" + (i+1)]).Text;
				manager.HotKeys[i].KeyLabel = ((TextBox) groupBox1.Controls["keylabel" + (i+1)]).Text;
			}
			HotKeyMgr.SaveXml(manager);
			
			// The caller reads DialogResult; the form is hidden rather than disposed.
			this.DialogResult = DialogResult.OK;
			this.Hide();
		}

		/// <summary>
		/// Nothing is written here, but a Reset done earlier has already replaced the shortcut
		/// file, and Cancel does not undo it.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Hide();	
		}

		// Shift checked or unchecked ; shortcut label updated
		private void shift_CheckedChanged(object sender, System.EventArgs e)
		{
			// Tag "3" converts to 3, the row whose label is rebuilt.
			int num = Convert.ToInt32(((CheckBox) sender).Tag);
			updateLabel(num);
		}

		// Key changed ; shortcut label updated
		private void comboKey_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int num = Convert.ToInt32(((ComboBox) sender).Tag);
			updateLabel(num);
		}

		// Ctrl checked or unchecked ; shortcut label updated
		private void ctrl_CheckedChanged(object sender, System.EventArgs e)
		{
			int num = Convert.ToInt32(((CheckBox) sender).Tag);
			updateLabel(num);
		}

		// Update the label depending of Shift, Ctrl and Key valors
		private void updateLabel(int num)
		{
			// Ctrl always comes before Shift whatever the click order; with both checked and key
			// "K", the label becomes "Ctrl+Shift+K", and with neither it is just "K".
			string txt="";
			if( ((CheckBox) groupBox1.Controls["ctrl" + num]).Checked ) txt += "Ctrl+";
			if( ((CheckBox) groupBox1.Controls["shift" + num]).Checked ) txt += "Shift+";
			txt += ((ComboBox) groupBox1.Controls["comboKey" + num]).Text;
			((TextBox) groupBox1.Controls["keylabel" + num]).Text = txt;
		}

		// Set the shortcuts editables depending of the checkEditable box
		private void checkEditable_CheckedChanged(object sender, System.EventArgs e)
		{
			// Toggles all eleven key labels at once, including those in disabled rows, which stay
			// disabled.
			for(int i=0; i< numberOfShorcut; i++)
				((TextBox) groupBox1.Controls["keylabel" + (i+1)]).ReadOnly = !checkEditable.Checked;			
		}
		private System.Windows.Forms.ComboBox comboKey11;
		private System.Windows.Forms.TextBox keylabel11;
		private System.Windows.Forms.CheckBox ctrl11;
		private System.Windows.Forms.CheckBox shift11;
		private System.Windows.Forms.Label action11;

		// default a shortcut configuration
		private void buttonReset_Click(object sender, System.EventArgs e)
		{
			// Overwrites the current shortcut file with the default one straight away, before Save
			// or Cancel. initTable then reloads it and redraws the rows.
			File.Copy(Config.DataDirectory+Config.DefaultHotKeyFile, Config.DataDirectory+Config.HotKeyFile, true);
			initTable();
		}
		#endregion

		#region private designer

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer components; base.Dispose runs in both
			// cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private System.Windows.Forms.Button buttonReset;
		/// <summary>
		/// The designer fills each key combo with 49 resource strings, but initTable clears these
		/// and replaces them with the available keys on every load.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HotKeyDlg));
			this.action1 = new System.Windows.Forms.Label();
			this.action2 = new System.Windows.Forms.Label();
			this.action3 = new System.Windows.Forms.Label();
			this.action4 = new System.Windows.Forms.Label();
			this.action6 = new System.Windows.Forms.Label();
			this.action7 = new System.Windows.Forms.Label();
			this.action5 = new System.Windows.Forms.Label();
			this.action10 = new System.Windows.Forms.Label();
			this.action8 = new System.Windows.Forms.Label();
			this.action9 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.ctrl1 = new System.Windows.Forms.CheckBox();
			this.ctrl2 = new System.Windows.Forms.CheckBox();
			this.ctrl3 = new System.Windows.Forms.CheckBox();
			this.ctrl4 = new System.Windows.Forms.CheckBox();
			this.ctrl5 = new System.Windows.Forms.CheckBox();
			this.ctrl6 = new System.Windows.Forms.CheckBox();
			this.ctrl7 = new System.Windows.Forms.CheckBox();
			this.ctrl8 = new System.Windows.Forms.CheckBox();
			this.ctrl9 = new System.Windows.Forms.CheckBox();
			this.ctrl10 = new System.Windows.Forms.CheckBox();
			this.label15 = new System.Windows.Forms.Label();
			this.SaveButton = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.keylabel1 = new System.Windows.Forms.TextBox();
			this.keylabel2 = new System.Windows.Forms.TextBox();
			this.keylabel3 = new System.Windows.Forms.TextBox();
			this.keylabel4 = new System.Windows.Forms.TextBox();
			this.keylabel5 = new System.Windows.Forms.TextBox();
			this.keylabel6 = new System.Windows.Forms.TextBox();
			this.keylabel7 = new System.Windows.Forms.TextBox();
			this.keylabel8 = new System.Windows.Forms.TextBox();
			this.keylabel9 = new System.Windows.Forms.TextBox();
			this.keylabel10 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.shift1 = new System.Windows.Forms.CheckBox();
			this.shift2 = new System.Windows.Forms.CheckBox();
			this.shift3 = new System.Windows.Forms.CheckBox();
			this.shift4 = new System.Windows.Forms.CheckBox();
			this.shift5 = new System.Windows.Forms.CheckBox();
			this.shift6 = new System.Windows.Forms.CheckBox();
			this.shift7 = new System.Windows.Forms.CheckBox();
			this.shift8 = new System.Windows.Forms.CheckBox();
			this.shift9 = new System.Windows.Forms.CheckBox();
			this.shift10 = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonReset = new System.Windows.Forms.Button();
			this.comboKey11 = new System.Windows.Forms.ComboBox();
			this.keylabel11 = new System.Windows.Forms.TextBox();
			this.ctrl11 = new System.Windows.Forms.CheckBox();
			this.shift11 = new System.Windows.Forms.CheckBox();
			this.action11 = new System.Windows.Forms.Label();
			this.checkEditable = new System.Windows.Forms.CheckBox();
			this.comboKey10 = new System.Windows.Forms.ComboBox();
			this.comboKey9 = new System.Windows.Forms.ComboBox();
			this.comboKey8 = new System.Windows.Forms.ComboBox();
			this.comboKey7 = new System.Windows.Forms.ComboBox();
			this.comboKey6 = new System.Windows.Forms.ComboBox();
			this.comboKey5 = new System.Windows.Forms.ComboBox();
			this.comboKey4 = new System.Windows.Forms.ComboBox();
			this.comboKey3 = new System.Windows.Forms.ComboBox();
			this.comboKey2 = new System.Windows.Forms.ComboBox();
			this.comboKey1 = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// action1
			// 
			resources.ApplyResources(this.action1, "action1");
			this.action1.Name = "action1";
			// 
			// action2
			// 
			resources.ApplyResources(this.action2, "action2");
			this.action2.Name = "action2";
			// 
			// action3
			// 
			resources.ApplyResources(this.action3, "action3");
			this.action3.Name = "action3";
			// 
			// action4
			// 
			resources.ApplyResources(this.action4, "action4");
			this.action4.Name = "action4";
			// 
			// action6
			// 
			resources.ApplyResources(this.action6, "action6");
			this.action6.Name = "action6";
			// 
			// action7
			// 
			resources.ApplyResources(this.action7, "action7");
			this.action7.Name = "action7";
			// 
			// action5
			// 
			resources.ApplyResources(this.action5, "action5");
			this.action5.Name = "action5";
			// 
			// action10
			// 
			resources.ApplyResources(this.action10, "action10");
			this.action10.Name = "action10";
			// 
			// action8
			// 
			resources.ApplyResources(this.action8, "action8");
			this.action8.Name = "action8";
			// 
			// action9
			// 
			resources.ApplyResources(this.action9, "action9");
			this.action9.Name = "action9";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// ctrl1
			// 
			resources.ApplyResources(this.ctrl1, "ctrl1");
			this.ctrl1.Name = "ctrl1";
			this.ctrl1.UseVisualStyleBackColor = true;
			// 
			// ctrl2
			// 
			resources.ApplyResources(this.ctrl2, "ctrl2");
			this.ctrl2.Name = "ctrl2";
			this.ctrl2.UseVisualStyleBackColor = true;
			// 
			// ctrl3
			// 
			resources.ApplyResources(this.ctrl3, "ctrl3");
			this.ctrl3.Name = "ctrl3";
			this.ctrl3.UseVisualStyleBackColor = true;
			// 
			// ctrl4
			// 
			resources.ApplyResources(this.ctrl4, "ctrl4");
			this.ctrl4.Name = "ctrl4";
			this.ctrl4.UseVisualStyleBackColor = true;
			// 
			// ctrl5
			// 
			resources.ApplyResources(this.ctrl5, "ctrl5");
			this.ctrl5.Name = "ctrl5";
			this.ctrl5.UseVisualStyleBackColor = true;
			// 
			// ctrl6
			// 
			resources.ApplyResources(this.ctrl6, "ctrl6");
			this.ctrl6.Name = "ctrl6";
			this.ctrl6.UseVisualStyleBackColor = true;
			// 
			// ctrl7
			// 
			resources.ApplyResources(this.ctrl7, "ctrl7");
			this.ctrl7.Name = "ctrl7";
			this.ctrl7.UseVisualStyleBackColor = true;
			// 
			// ctrl8
			// 
			resources.ApplyResources(this.ctrl8, "ctrl8");
			this.ctrl8.Name = "ctrl8";
			this.ctrl8.UseVisualStyleBackColor = true;
			// 
			// ctrl9
			// 
			resources.ApplyResources(this.ctrl9, "ctrl9");
			this.ctrl9.Name = "ctrl9";
			this.ctrl9.UseVisualStyleBackColor = true;
			// 
			// ctrl10
			// 
			resources.ApplyResources(this.ctrl10, "ctrl10");
			this.ctrl10.Name = "ctrl10";
			this.ctrl10.UseVisualStyleBackColor = true;
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// SaveButton
			// 
			resources.ApplyResources(this.SaveButton, "SaveButton");
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// button2
			// 
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// keylabel1
			// 
			resources.ApplyResources(this.keylabel1, "keylabel1");
			this.keylabel1.Name = "keylabel1";
			// 
			// keylabel2
			// 
			resources.ApplyResources(this.keylabel2, "keylabel2");
			this.keylabel2.Name = "keylabel2";
			// 
			// keylabel3
			// 
			resources.ApplyResources(this.keylabel3, "keylabel3");
			this.keylabel3.Name = "keylabel3";
			// 
			// keylabel4
			// 
			resources.ApplyResources(this.keylabel4, "keylabel4");
			this.keylabel4.Name = "keylabel4";
			// 
			// keylabel5
			// 
			resources.ApplyResources(this.keylabel5, "keylabel5");
			this.keylabel5.Name = "keylabel5";
			// 
			// keylabel6
			// 
			resources.ApplyResources(this.keylabel6, "keylabel6");
			this.keylabel6.Name = "keylabel6";
			// 
			// keylabel7
			// 
			resources.ApplyResources(this.keylabel7, "keylabel7");
			this.keylabel7.Name = "keylabel7";
			// 
			// keylabel8
			// 
			resources.ApplyResources(this.keylabel8, "keylabel8");
			this.keylabel8.Name = "keylabel8";
			// 
			// keylabel9
			// 
			resources.ApplyResources(this.keylabel9, "keylabel9");
			this.keylabel9.Name = "keylabel9";
			// 
			// keylabel10
			// 
			resources.ApplyResources(this.keylabel10, "keylabel10");
			this.keylabel10.Name = "keylabel10";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// shift1
			// 
			resources.ApplyResources(this.shift1, "shift1");
			this.shift1.Name = "shift1";
			this.shift1.UseVisualStyleBackColor = true;
			// 
			// shift2
			// 
			resources.ApplyResources(this.shift2, "shift2");
			this.shift2.Name = "shift2";
			this.shift2.UseVisualStyleBackColor = true;
			// 
			// shift3
			// 
			resources.ApplyResources(this.shift3, "shift3");
			this.shift3.Name = "shift3";
			this.shift3.UseVisualStyleBackColor = true;
			// 
			// shift4
			// 
			resources.ApplyResources(this.shift4, "shift4");
			this.shift4.Name = "shift4";
			this.shift4.UseVisualStyleBackColor = true;
			// 
			// shift5
			// 
			resources.ApplyResources(this.shift5, "shift5");
			this.shift5.Name = "shift5";
			this.shift5.UseVisualStyleBackColor = true;
			// 
			// shift6
			// 
			resources.ApplyResources(this.shift6, "shift6");
			this.shift6.Name = "shift6";
			this.shift6.UseVisualStyleBackColor = true;
			// 
			// shift7
			// 
			resources.ApplyResources(this.shift7, "shift7");
			this.shift7.Name = "shift7";
			this.shift7.UseVisualStyleBackColor = true;
			// 
			// shift8
			// 
			resources.ApplyResources(this.shift8, "shift8");
			this.shift8.Name = "shift8";
			this.shift8.UseVisualStyleBackColor = true;
			// 
			// shift9
			// 
			resources.ApplyResources(this.shift9, "shift9");
			this.shift9.Name = "shift9";
			this.shift9.UseVisualStyleBackColor = true;
			// 
			// shift10
			// 
			resources.ApplyResources(this.shift10, "shift10");
			this.shift10.Name = "shift10";
			this.shift10.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonReset);
			this.groupBox1.Controls.Add(this.comboKey11);
			this.groupBox1.Controls.Add(this.keylabel11);
			this.groupBox1.Controls.Add(this.ctrl11);
			this.groupBox1.Controls.Add(this.shift11);
			this.groupBox1.Controls.Add(this.action11);
			this.groupBox1.Controls.Add(this.checkEditable);
			this.groupBox1.Controls.Add(this.comboKey10);
			this.groupBox1.Controls.Add(this.comboKey9);
			this.groupBox1.Controls.Add(this.comboKey8);
			this.groupBox1.Controls.Add(this.comboKey7);
			this.groupBox1.Controls.Add(this.comboKey6);
			this.groupBox1.Controls.Add(this.comboKey5);
			this.groupBox1.Controls.Add(this.comboKey4);
			this.groupBox1.Controls.Add(this.comboKey3);
			this.groupBox1.Controls.Add(this.comboKey2);
			this.groupBox1.Controls.Add(this.comboKey1);
			this.groupBox1.Controls.Add(this.keylabel10);
			this.groupBox1.Controls.Add(this.keylabel9);
			this.groupBox1.Controls.Add(this.keylabel8);
			this.groupBox1.Controls.Add(this.keylabel7);
			this.groupBox1.Controls.Add(this.keylabel6);
			this.groupBox1.Controls.Add(this.keylabel5);
			this.groupBox1.Controls.Add(this.keylabel4);
			this.groupBox1.Controls.Add(this.keylabel3);
			this.groupBox1.Controls.Add(this.keylabel2);
			this.groupBox1.Controls.Add(this.keylabel1);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.ctrl10);
			this.groupBox1.Controls.Add(this.shift10);
			this.groupBox1.Controls.Add(this.ctrl9);
			this.groupBox1.Controls.Add(this.shift9);
			this.groupBox1.Controls.Add(this.ctrl8);
			this.groupBox1.Controls.Add(this.shift8);
			this.groupBox1.Controls.Add(this.ctrl7);
			this.groupBox1.Controls.Add(this.shift7);
			this.groupBox1.Controls.Add(this.ctrl6);
			this.groupBox1.Controls.Add(this.shift6);
			this.groupBox1.Controls.Add(this.ctrl5);
			this.groupBox1.Controls.Add(this.shift5);
			this.groupBox1.Controls.Add(this.ctrl4);
			this.groupBox1.Controls.Add(this.shift4);
			this.groupBox1.Controls.Add(this.ctrl3);
			this.groupBox1.Controls.Add(this.shift3);
			this.groupBox1.Controls.Add(this.ctrl2);
			this.groupBox1.Controls.Add(this.shift2);
			this.groupBox1.Controls.Add(this.ctrl1);
			this.groupBox1.Controls.Add(this.shift1);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.action9);
			this.groupBox1.Controls.Add(this.action8);
			this.groupBox1.Controls.Add(this.action10);
			this.groupBox1.Controls.Add(this.action5);
			this.groupBox1.Controls.Add(this.action7);
			this.groupBox1.Controls.Add(this.action6);
			this.groupBox1.Controls.Add(this.action4);
			this.groupBox1.Controls.Add(this.action3);
			this.groupBox1.Controls.Add(this.action2);
			this.groupBox1.Controls.Add(this.action1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// buttonReset
			// 
			resources.ApplyResources(this.buttonReset, "buttonReset");
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.UseVisualStyleBackColor = true;
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// comboKey11
			// 
			this.comboKey11.FormattingEnabled = true;
			this.comboKey11.Items.AddRange(new object[] {
            resources.GetString("comboKey11.Items"),
            resources.GetString("comboKey11.Items1"),
            resources.GetString("comboKey11.Items2"),
            resources.GetString("comboKey11.Items3"),
            resources.GetString("comboKey11.Items4"),
            resources.GetString("comboKey11.Items5"),
            resources.GetString("comboKey11.Items6"),
            resources.GetString("comboKey11.Items7"),
            resources.GetString("comboKey11.Items8"),
            resources.GetString("comboKey11.Items9"),
            resources.GetString("comboKey11.Items10"),
            resources.GetString("comboKey11.Items11"),
            resources.GetString("comboKey11.Items12"),
            resources.GetString("comboKey11.Items13"),
            resources.GetString("comboKey11.Items14"),
            resources.GetString("comboKey11.Items15"),
            resources.GetString("comboKey11.Items16"),
            resources.GetString("comboKey11.Items17"),
            resources.GetString("comboKey11.Items18"),
            resources.GetString("comboKey11.Items19"),
            resources.GetString("comboKey11.Items20"),
            resources.GetString("comboKey11.Items21"),
            resources.GetString("comboKey11.Items22"),
            resources.GetString("comboKey11.Items23"),
            resources.GetString("comboKey11.Items24"),
            resources.GetString("comboKey11.Items25"),
            resources.GetString("comboKey11.Items26"),
            resources.GetString("comboKey11.Items27"),
            resources.GetString("comboKey11.Items28"),
            resources.GetString("comboKey11.Items29"),
            resources.GetString("comboKey11.Items30"),
            resources.GetString("comboKey11.Items31"),
            resources.GetString("comboKey11.Items32"),
            resources.GetString("comboKey11.Items33"),
            resources.GetString("comboKey11.Items34"),
            resources.GetString("comboKey11.Items35"),
            resources.GetString("comboKey11.Items36"),
            resources.GetString("comboKey11.Items37"),
            resources.GetString("comboKey11.Items38"),
            resources.GetString("comboKey11.Items39"),
            resources.GetString("comboKey11.Items40"),
            resources.GetString("comboKey11.Items41"),
            resources.GetString("comboKey11.Items42"),
            resources.GetString("comboKey11.Items43"),
            resources.GetString("comboKey11.Items44"),
            resources.GetString("comboKey11.Items45"),
            resources.GetString("comboKey11.Items46"),
            resources.GetString("comboKey11.Items47"),
            resources.GetString("comboKey11.Items48")});
			resources.ApplyResources(this.comboKey11, "comboKey11");
			this.comboKey11.Name = "comboKey11";
			this.comboKey11.Sorted = true;
			// 
			// keylabel11
			// 
			resources.ApplyResources(this.keylabel11, "keylabel11");
			this.keylabel11.Name = "keylabel11";
			// 
			// ctrl11
			// 
			resources.ApplyResources(this.ctrl11, "ctrl11");
			this.ctrl11.Name = "ctrl11";
			this.ctrl11.UseVisualStyleBackColor = true;
			// 
			// shift11
			// 
			resources.ApplyResources(this.shift11, "shift11");
			this.shift11.Name = "shift11";
			this.shift11.UseVisualStyleBackColor = true;
			// 
			// action11
			// 
			resources.ApplyResources(this.action11, "action11");
			this.action11.Name = "action11";
			// 
			// checkEditable
			// 
			resources.ApplyResources(this.checkEditable, "checkEditable");
			this.checkEditable.Name = "checkEditable";
			this.checkEditable.UseVisualStyleBackColor = true;
			this.checkEditable.CheckedChanged += new System.EventHandler(this.checkEditable_CheckedChanged);
			// 
			// comboKey10
			// 
			this.comboKey10.FormattingEnabled = true;
			this.comboKey10.Items.AddRange(new object[] {
            resources.GetString("comboKey10.Items"),
            resources.GetString("comboKey10.Items1"),
            resources.GetString("comboKey10.Items2"),
            resources.GetString("comboKey10.Items3"),
            resources.GetString("comboKey10.Items4"),
            resources.GetString("comboKey10.Items5"),
            resources.GetString("comboKey10.Items6"),
            resources.GetString("comboKey10.Items7"),
            resources.GetString("comboKey10.Items8"),
            resources.GetString("comboKey10.Items9"),
            resources.GetString("comboKey10.Items10"),
            resources.GetString("comboKey10.Items11"),
            resources.GetString("comboKey10.Items12"),
            resources.GetString("comboKey10.Items13"),
            resources.GetString("comboKey10.Items14"),
            resources.GetString("comboKey10.Items15"),
            resources.GetString("comboKey10.Items16"),
            resources.GetString("comboKey10.Items17"),
            resources.GetString("comboKey10.Items18"),
            resources.GetString("comboKey10.Items19"),
            resources.GetString("comboKey10.Items20"),
            resources.GetString("comboKey10.Items21"),
            resources.GetString("comboKey10.Items22"),
            resources.GetString("comboKey10.Items23"),
            resources.GetString("comboKey10.Items24"),
            resources.GetString("comboKey10.Items25"),
            resources.GetString("comboKey10.Items26"),
            resources.GetString("comboKey10.Items27"),
            resources.GetString("comboKey10.Items28"),
            resources.GetString("comboKey10.Items29"),
            resources.GetString("comboKey10.Items30"),
            resources.GetString("comboKey10.Items31"),
            resources.GetString("comboKey10.Items32"),
            resources.GetString("comboKey10.Items33"),
            resources.GetString("comboKey10.Items34"),
            resources.GetString("comboKey10.Items35"),
            resources.GetString("comboKey10.Items36"),
            resources.GetString("comboKey10.Items37"),
            resources.GetString("comboKey10.Items38"),
            resources.GetString("comboKey10.Items39"),
            resources.GetString("comboKey10.Items40"),
            resources.GetString("comboKey10.Items41"),
            resources.GetString("comboKey10.Items42"),
            resources.GetString("comboKey10.Items43"),
            resources.GetString("comboKey10.Items44"),
            resources.GetString("comboKey10.Items45"),
            resources.GetString("comboKey10.Items46"),
            resources.GetString("comboKey10.Items47"),
            resources.GetString("comboKey10.Items48")});
			resources.ApplyResources(this.comboKey10, "comboKey10");
			this.comboKey10.Name = "comboKey10";
			this.comboKey10.Sorted = true;
			// 
			// comboKey9
			// 
			this.comboKey9.FormattingEnabled = true;
			this.comboKey9.Items.AddRange(new object[] {
            resources.GetString("comboKey9.Items"),
            resources.GetString("comboKey9.Items1"),
            resources.GetString("comboKey9.Items2"),
            resources.GetString("comboKey9.Items3"),
            resources.GetString("comboKey9.Items4"),
            resources.GetString("comboKey9.Items5"),
            resources.GetString("comboKey9.Items6"),
            resources.GetString("comboKey9.Items7"),
            resources.GetString("comboKey9.Items8"),
            resources.GetString("comboKey9.Items9"),
            resources.GetString("comboKey9.Items10"),
            resources.GetString("comboKey9.Items11"),
            resources.GetString("comboKey9.Items12"),
            resources.GetString("comboKey9.Items13"),
            resources.GetString("comboKey9.Items14"),
            resources.GetString("comboKey9.Items15"),
            resources.GetString("comboKey9.Items16"),
            resources.GetString("comboKey9.Items17"),
            resources.GetString("comboKey9.Items18"),
            resources.GetString("comboKey9.Items19"),
            resources.GetString("comboKey9.Items20"),
            resources.GetString("comboKey9.Items21"),
            resources.GetString("comboKey9.Items22"),
            resources.GetString("comboKey9.Items23"),
            resources.GetString("comboKey9.Items24"),
            resources.GetString("comboKey9.Items25"),
            resources.GetString("comboKey9.Items26"),
            resources.GetString("comboKey9.Items27"),
            resources.GetString("comboKey9.Items28"),
            resources.GetString("comboKey9.Items29"),
            resources.GetString("comboKey9.Items30"),
            resources.GetString("comboKey9.Items31"),
            resources.GetString("comboKey9.Items32"),
            resources.GetString("comboKey9.Items33"),
            resources.GetString("comboKey9.Items34"),
            resources.GetString("comboKey9.Items35"),
            resources.GetString("comboKey9.Items36"),
            resources.GetString("comboKey9.Items37"),
            resources.GetString("comboKey9.Items38"),
            resources.GetString("comboKey9.Items39"),
            resources.GetString("comboKey9.Items40"),
            resources.GetString("comboKey9.Items41"),
            resources.GetString("comboKey9.Items42"),
            resources.GetString("comboKey9.Items43"),
            resources.GetString("comboKey9.Items44"),
            resources.GetString("comboKey9.Items45"),
            resources.GetString("comboKey9.Items46"),
            resources.GetString("comboKey9.Items47"),
            resources.GetString("comboKey9.Items48")});
			resources.ApplyResources(this.comboKey9, "comboKey9");
			this.comboKey9.Name = "comboKey9";
			this.comboKey9.Sorted = true;
			// 
			// comboKey8
			// 
			this.comboKey8.FormattingEnabled = true;
			this.comboKey8.Items.AddRange(new object[] {
            resources.GetString("comboKey8.Items"),
            resources.GetString("comboKey8.Items1"),
            resources.GetString("comboKey8.Items2"),
            resources.GetString("comboKey8.Items3"),
            resources.GetString("comboKey8.Items4"),
            resources.GetString("comboKey8.Items5"),
            resources.GetString("comboKey8.Items6"),
            resources.GetString("comboKey8.Items7"),
            resources.GetString("comboKey8.Items8"),
            resources.GetString("comboKey8.Items9"),
            resources.GetString("comboKey8.Items10"),
            resources.GetString("comboKey8.Items11"),
            resources.GetString("comboKey8.Items12"),
            resources.GetString("comboKey8.Items13"),
            resources.GetString("comboKey8.Items14"),
            resources.GetString("comboKey8.Items15"),
            resources.GetString("comboKey8.Items16"),
            resources.GetString("comboKey8.Items17"),
            resources.GetString("comboKey8.Items18"),
            resources.GetString("comboKey8.Items19"),
            resources.GetString("comboKey8.Items20"),
            resources.GetString("comboKey8.Items21"),
            resources.GetString("comboKey8.Items22"),
            resources.GetString("comboKey8.Items23"),
            resources.GetString("comboKey8.Items24"),
            resources.GetString("comboKey8.Items25"),
            resources.GetString("comboKey8.Items26"),
            resources.GetString("comboKey8.Items27"),
            resources.GetString("comboKey8.Items28"),
            resources.GetString("comboKey8.Items29"),
            resources.GetString("comboKey8.Items30"),
            resources.GetString("comboKey8.Items31"),
            resources.GetString("comboKey8.Items32"),
            resources.GetString("comboKey8.Items33"),
            resources.GetString("comboKey8.Items34"),
            resources.GetString("comboKey8.Items35"),
            resources.GetString("comboKey8.Items36"),
            resources.GetString("comboKey8.Items37"),
            resources.GetString("comboKey8.Items38"),
            resources.GetString("comboKey8.Items39"),
            resources.GetString("comboKey8.Items40"),
            resources.GetString("comboKey8.Items41"),
            resources.GetString("comboKey8.Items42"),
            resources.GetString("comboKey8.Items43"),
            resources.GetString("comboKey8.Items44"),
            resources.GetString("comboKey8.Items45"),
            resources.GetString("comboKey8.Items46"),
            resources.GetString("comboKey8.Items47"),
            resources.GetString("comboKey8.Items48")});
			resources.ApplyResources(this.comboKey8, "comboKey8");
			this.comboKey8.Name = "comboKey8";
			this.comboKey8.Sorted = true;
			// 
			// comboKey7
			// 
			this.comboKey7.FormattingEnabled = true;
			this.comboKey7.Items.AddRange(new object[] {
            resources.GetString("comboKey7.Items"),
            resources.GetString("comboKey7.Items1"),
            resources.GetString("comboKey7.Items2"),
            resources.GetString("comboKey7.Items3"),
            resources.GetString("comboKey7.Items4"),
            resources.GetString("comboKey7.Items5"),
            resources.GetString("comboKey7.Items6"),
            resources.GetString("comboKey7.Items7"),
            resources.GetString("comboKey7.Items8"),
            resources.GetString("comboKey7.Items9"),
            resources.GetString("comboKey7.Items10"),
            resources.GetString("comboKey7.Items11"),
            resources.GetString("comboKey7.Items12"),
            resources.GetString("comboKey7.Items13"),
            resources.GetString("comboKey7.Items14"),
            resources.GetString("comboKey7.Items15"),
            resources.GetString("comboKey7.Items16"),
            resources.GetString("comboKey7.Items17"),
            resources.GetString("comboKey7.Items18"),
            resources.GetString("comboKey7.Items19"),
            resources.GetString("comboKey7.Items20"),
            resources.GetString("comboKey7.Items21"),
            resources.GetString("comboKey7.Items22"),
            resources.GetString("comboKey7.Items23"),
            resources.GetString("comboKey7.Items24"),
            resources.GetString("comboKey7.Items25"),
            resources.GetString("comboKey7.Items26"),
            resources.GetString("comboKey7.Items27"),
            resources.GetString("comboKey7.Items28"),
            resources.GetString("comboKey7.Items29"),
            resources.GetString("comboKey7.Items30"),
            resources.GetString("comboKey7.Items31"),
            resources.GetString("comboKey7.Items32"),
            resources.GetString("comboKey7.Items33"),
            resources.GetString("comboKey7.Items34"),
            resources.GetString("comboKey7.Items35"),
            resources.GetString("comboKey7.Items36"),
            resources.GetString("comboKey7.Items37"),
            resources.GetString("comboKey7.Items38"),
            resources.GetString("comboKey7.Items39"),
            resources.GetString("comboKey7.Items40"),
            resources.GetString("comboKey7.Items41"),
            resources.GetString("comboKey7.Items42"),
            resources.GetString("comboKey7.Items43"),
            resources.GetString("comboKey7.Items44"),
            resources.GetString("comboKey7.Items45"),
            resources.GetString("comboKey7.Items46"),
            resources.GetString("comboKey7.Items47"),
            resources.GetString("comboKey7.Items48")});
			resources.ApplyResources(this.comboKey7, "comboKey7");
			this.comboKey7.Name = "comboKey7";
			this.comboKey7.Sorted = true;
			// 
			// comboKey6
			// 
			this.comboKey6.FormattingEnabled = true;
			this.comboKey6.Items.AddRange(new object[] {
            resources.GetString("comboKey6.Items"),
            resources.GetString("comboKey6.Items1"),
            resources.GetString("comboKey6.Items2"),
            resources.GetString("comboKey6.Items3"),
            resources.GetString("comboKey6.Items4"),
            resources.GetString("comboKey6.Items5"),
            resources.GetString("comboKey6.Items6"),
            resources.GetString("comboKey6.Items7"),
            resources.GetString("comboKey6.Items8"),
            resources.GetString("comboKey6.Items9"),
            resources.GetString("comboKey6.Items10"),
            resources.GetString("comboKey6.Items11"),
            resources.GetString("comboKey6.Items12"),
            resources.GetString("comboKey6.Items13"),
            resources.GetString("comboKey6.Items14"),
            resources.GetString("comboKey6.Items15"),
            resources.GetString("comboKey6.Items16"),
            resources.GetString("comboKey6.Items17"),
            resources.GetString("comboKey6.Items18"),
            resources.GetString("comboKey6.Items19"),
            resources.GetString("comboKey6.Items20"),
            resources.GetString("comboKey6.Items21"),
            resources.GetString("comboKey6.Items22"),
            resources.GetString("comboKey6.Items23"),
            resources.GetString("comboKey6.Items24"),
            resources.GetString("comboKey6.Items25"),
            resources.GetString("comboKey6.Items26"),
            resources.GetString("comboKey6.Items27"),
            resources.GetString("comboKey6.Items28"),
            resources.GetString("comboKey6.Items29"),
            resources.GetString("comboKey6.Items30"),
            resources.GetString("comboKey6.Items31"),
            resources.GetString("comboKey6.Items32"),
            resources.GetString("comboKey6.Items33"),
            resources.GetString("comboKey6.Items34"),
            resources.GetString("comboKey6.Items35"),
            resources.GetString("comboKey6.Items36"),
            resources.GetString("comboKey6.Items37"),
            resources.GetString("comboKey6.Items38"),
            resources.GetString("comboKey6.Items39"),
            resources.GetString("comboKey6.Items40"),
            resources.GetString("comboKey6.Items41"),
            resources.GetString("comboKey6.Items42"),
            resources.GetString("comboKey6.Items43"),
            resources.GetString("comboKey6.Items44"),
            resources.GetString("comboKey6.Items45"),
            resources.GetString("comboKey6.Items46"),
            resources.GetString("comboKey6.Items47"),
            resources.GetString("comboKey6.Items48")});
			resources.ApplyResources(this.comboKey6, "comboKey6");
			this.comboKey6.Name = "comboKey6";
			this.comboKey6.Sorted = true;
			// 
			// comboKey5
			// 
			this.comboKey5.FormattingEnabled = true;
			this.comboKey5.Items.AddRange(new object[] {
            resources.GetString("comboKey5.Items"),
            resources.GetString("comboKey5.Items1"),
            resources.GetString("comboKey5.Items2"),
            resources.GetString("comboKey5.Items3"),
            resources.GetString("comboKey5.Items4"),
            resources.GetString("comboKey5.Items5"),
            resources.GetString("comboKey5.Items6"),
            resources.GetString("comboKey5.Items7"),
            resources.GetString("comboKey5.Items8"),
            resources.GetString("comboKey5.Items9"),
            resources.GetString("comboKey5.Items10"),
            resources.GetString("comboKey5.Items11"),
            resources.GetString("comboKey5.Items12"),
            resources.GetString("comboKey5.Items13"),
            resources.GetString("comboKey5.Items14"),
            resources.GetString("comboKey5.Items15"),
            resources.GetString("comboKey5.Items16"),
            resources.GetString("comboKey5.Items17"),
            resources.GetString("comboKey5.Items18"),
            resources.GetString("comboKey5.Items19"),
            resources.GetString("comboKey5.Items20"),
            resources.GetString("comboKey5.Items21"),
            resources.GetString("comboKey5.Items22"),
            resources.GetString("comboKey5.Items23"),
            resources.GetString("comboKey5.Items24"),
            resources.GetString("comboKey5.Items25"),
            resources.GetString("comboKey5.Items26"),
            resources.GetString("comboKey5.Items27"),
            resources.GetString("comboKey5.Items28"),
            resources.GetString("comboKey5.Items29"),
            resources.GetString("comboKey5.Items30"),
            resources.GetString("comboKey5.Items31"),
            resources.GetString("comboKey5.Items32"),
            resources.GetString("comboKey5.Items33"),
            resources.GetString("comboKey5.Items34"),
            resources.GetString("comboKey5.Items35"),
            resources.GetString("comboKey5.Items36"),
            resources.GetString("comboKey5.Items37"),
            resources.GetString("comboKey5.Items38"),
            resources.GetString("comboKey5.Items39"),
            resources.GetString("comboKey5.Items40"),
            resources.GetString("comboKey5.Items41"),
            resources.GetString("comboKey5.Items42"),
            resources.GetString("comboKey5.Items43"),
            resources.GetString("comboKey5.Items44"),
            resources.GetString("comboKey5.Items45"),
            resources.GetString("comboKey5.Items46"),
            resources.GetString("comboKey5.Items47"),
            resources.GetString("comboKey5.Items48")});
			resources.ApplyResources(this.comboKey5, "comboKey5");
			this.comboKey5.Name = "comboKey5";
			this.comboKey5.Sorted = true;
			// 
			// comboKey4
			// 
			this.comboKey4.FormattingEnabled = true;
			this.comboKey4.Items.AddRange(new object[] {
            resources.GetString("comboKey4.Items"),
            resources.GetString("comboKey4.Items1"),
            resources.GetString("comboKey4.Items2"),
            resources.GetString("comboKey4.Items3"),
            resources.GetString("comboKey4.Items4"),
            resources.GetString("comboKey4.Items5"),
            resources.GetString("comboKey4.Items6"),
            resources.GetString("comboKey4.Items7"),
            resources.GetString("comboKey4.Items8"),
            resources.GetString("comboKey4.Items9"),
            resources.GetString("comboKey4.Items10"),
            resources.GetString("comboKey4.Items11"),
            resources.GetString("comboKey4.Items12"),
            resources.GetString("comboKey4.Items13"),
            resources.GetString("comboKey4.Items14"),
            resources.GetString("comboKey4.Items15"),
            resources.GetString("comboKey4.Items16"),
            resources.GetString("comboKey4.Items17"),
            resources.GetString("comboKey4.Items18"),
            resources.GetString("comboKey4.Items19"),
            resources.GetString("comboKey4.Items20"),
            resources.GetString("comboKey4.Items21"),
            resources.GetString("comboKey4.Items22"),
            resources.GetString("comboKey4.Items23"),
            resources.GetString("comboKey4.Items24"),
            resources.GetString("comboKey4.Items25"),
            resources.GetString("comboKey4.Items26"),
            resources.GetString("comboKey4.Items27"),
            resources.GetString("comboKey4.Items28"),
            resources.GetString("comboKey4.Items29"),
            resources.GetString("comboKey4.Items30"),
            resources.GetString("comboKey4.Items31"),
            resources.GetString("comboKey4.Items32"),
            resources.GetString("comboKey4.Items33"),
            resources.GetString("comboKey4.Items34"),
            resources.GetString("comboKey4.Items35"),
            resources.GetString("comboKey4.Items36"),
            resources.GetString("comboKey4.Items37"),
            resources.GetString("comboKey4.Items38"),
            resources.GetString("comboKey4.Items39"),
            resources.GetString("comboKey4.Items40"),
            resources.GetString("comboKey4.Items41"),
            resources.GetString("comboKey4.Items42"),
            resources.GetString("comboKey4.Items43"),
            resources.GetString("comboKey4.Items44"),
            resources.GetString("comboKey4.Items45"),
            resources.GetString("comboKey4.Items46"),
            resources.GetString("comboKey4.Items47"),
            resources.GetString("comboKey4.Items48")});
			resources.ApplyResources(this.comboKey4, "comboKey4");
			this.comboKey4.Name = "comboKey4";
			this.comboKey4.Sorted = true;
			// 
			// comboKey3
			// 
			this.comboKey3.FormattingEnabled = true;
			this.comboKey3.Items.AddRange(new object[] {
            resources.GetString("comboKey3.Items"),
            resources.GetString("comboKey3.Items1"),
            resources.GetString("comboKey3.Items2"),
            resources.GetString("comboKey3.Items3"),
            resources.GetString("comboKey3.Items4"),
            resources.GetString("comboKey3.Items5"),
            resources.GetString("comboKey3.Items6"),
            resources.GetString("comboKey3.Items7"),
            resources.GetString("comboKey3.Items8"),
            resources.GetString("comboKey3.Items9"),
            resources.GetString("comboKey3.Items10"),
            resources.GetString("comboKey3.Items11"),
            resources.GetString("comboKey3.Items12"),
            resources.GetString("comboKey3.Items13"),
            resources.GetString("comboKey3.Items14"),
            resources.GetString("comboKey3.Items15"),
            resources.GetString("comboKey3.Items16"),
            resources.GetString("comboKey3.Items17"),
            resources.GetString("comboKey3.Items18"),
            resources.GetString("comboKey3.Items19"),
            resources.GetString("comboKey3.Items20"),
            resources.GetString("comboKey3.Items21"),
            resources.GetString("comboKey3.Items22"),
            resources.GetString("comboKey3.Items23"),
            resources.GetString("comboKey3.Items24"),
            resources.GetString("comboKey3.Items25"),
            resources.GetString("comboKey3.Items26"),
            resources.GetString("comboKey3.Items27"),
            resources.GetString("comboKey3.Items28"),
            resources.GetString("comboKey3.Items29"),
            resources.GetString("comboKey3.Items30"),
            resources.GetString("comboKey3.Items31"),
            resources.GetString("comboKey3.Items32"),
            resources.GetString("comboKey3.Items33"),
            resources.GetString("comboKey3.Items34"),
            resources.GetString("comboKey3.Items35"),
            resources.GetString("comboKey3.Items36"),
            resources.GetString("comboKey3.Items37"),
            resources.GetString("comboKey3.Items38"),
            resources.GetString("comboKey3.Items39"),
            resources.GetString("comboKey3.Items40"),
            resources.GetString("comboKey3.Items41"),
            resources.GetString("comboKey3.Items42"),
            resources.GetString("comboKey3.Items43"),
            resources.GetString("comboKey3.Items44"),
            resources.GetString("comboKey3.Items45"),
            resources.GetString("comboKey3.Items46"),
            resources.GetString("comboKey3.Items47"),
            resources.GetString("comboKey3.Items48")});
			resources.ApplyResources(this.comboKey3, "comboKey3");
			this.comboKey3.Name = "comboKey3";
			this.comboKey3.Sorted = true;
			// 
			// comboKey2
			// 
			this.comboKey2.FormattingEnabled = true;
			this.comboKey2.Items.AddRange(new object[] {
            resources.GetString("comboKey2.Items"),
            resources.GetString("comboKey2.Items1"),
            resources.GetString("comboKey2.Items2"),
            resources.GetString("comboKey2.Items3"),
            resources.GetString("comboKey2.Items4"),
            resources.GetString("comboKey2.Items5"),
            resources.GetString("comboKey2.Items6"),
            resources.GetString("comboKey2.Items7"),
            resources.GetString("comboKey2.Items8"),
            resources.GetString("comboKey2.Items9"),
            resources.GetString("comboKey2.Items10"),
            resources.GetString("comboKey2.Items11"),
            resources.GetString("comboKey2.Items12"),
            resources.GetString("comboKey2.Items13"),
            resources.GetString("comboKey2.Items14"),
            resources.GetString("comboKey2.Items15"),
            resources.GetString("comboKey2.Items16"),
            resources.GetString("comboKey2.Items17"),
            resources.GetString("comboKey2.Items18"),
            resources.GetString("comboKey2.Items19"),
            resources.GetString("comboKey2.Items20"),
            resources.GetString("comboKey2.Items21"),
            resources.GetString("comboKey2.Items22"),
            resources.GetString("comboKey2.Items23"),
            resources.GetString("comboKey2.Items24"),
            resources.GetString("comboKey2.Items25"),
            resources.GetString("comboKey2.Items26"),
            resources.GetString("comboKey2.Items27"),
            resources.GetString("comboKey2.Items28"),
            resources.GetString("comboKey2.Items29"),
            resources.GetString("comboKey2.Items30"),
            resources.GetString("comboKey2.Items31"),
            resources.GetString("comboKey2.Items32"),
            resources.GetString("comboKey2.Items33"),
            resources.GetString("comboKey2.Items34"),
            resources.GetString("comboKey2.Items35"),
            resources.GetString("comboKey2.Items36"),
            resources.GetString("comboKey2.Items37"),
            resources.GetString("comboKey2.Items38"),
            resources.GetString("comboKey2.Items39"),
            resources.GetString("comboKey2.Items40"),
            resources.GetString("comboKey2.Items41"),
            resources.GetString("comboKey2.Items42"),
            resources.GetString("comboKey2.Items43"),
            resources.GetString("comboKey2.Items44"),
            resources.GetString("comboKey2.Items45"),
            resources.GetString("comboKey2.Items46"),
            resources.GetString("comboKey2.Items47"),
            resources.GetString("comboKey2.Items48")});
			resources.ApplyResources(this.comboKey2, "comboKey2");
			this.comboKey2.Name = "comboKey2";
			this.comboKey2.Sorted = true;
			// 
			// comboKey1
			// 
			this.comboKey1.FormattingEnabled = true;
			this.comboKey1.Items.AddRange(new object[] {
            resources.GetString("comboKey1.Items"),
            resources.GetString("comboKey1.Items1"),
            resources.GetString("comboKey1.Items2"),
            resources.GetString("comboKey1.Items3"),
            resources.GetString("comboKey1.Items4"),
            resources.GetString("comboKey1.Items5"),
            resources.GetString("comboKey1.Items6"),
            resources.GetString("comboKey1.Items7"),
            resources.GetString("comboKey1.Items8"),
            resources.GetString("comboKey1.Items9"),
            resources.GetString("comboKey1.Items10"),
            resources.GetString("comboKey1.Items11"),
            resources.GetString("comboKey1.Items12"),
            resources.GetString("comboKey1.Items13"),
            resources.GetString("comboKey1.Items14"),
            resources.GetString("comboKey1.Items15"),
            resources.GetString("comboKey1.Items16"),
            resources.GetString("comboKey1.Items17"),
            resources.GetString("comboKey1.Items18"),
            resources.GetString("comboKey1.Items19"),
            resources.GetString("comboKey1.Items20"),
            resources.GetString("comboKey1.Items21"),
            resources.GetString("comboKey1.Items22"),
            resources.GetString("comboKey1.Items23"),
            resources.GetString("comboKey1.Items24"),
            resources.GetString("comboKey1.Items25"),
            resources.GetString("comboKey1.Items26"),
            resources.GetString("comboKey1.Items27"),
            resources.GetString("comboKey1.Items28"),
            resources.GetString("comboKey1.Items29"),
            resources.GetString("comboKey1.Items30"),
            resources.GetString("comboKey1.Items31"),
            resources.GetString("comboKey1.Items32"),
            resources.GetString("comboKey1.Items33"),
            resources.GetString("comboKey1.Items34"),
            resources.GetString("comboKey1.Items35"),
            resources.GetString("comboKey1.Items36"),
            resources.GetString("comboKey1.Items37"),
            resources.GetString("comboKey1.Items38"),
            resources.GetString("comboKey1.Items39"),
            resources.GetString("comboKey1.Items40"),
            resources.GetString("comboKey1.Items41"),
            resources.GetString("comboKey1.Items42"),
            resources.GetString("comboKey1.Items43"),
            resources.GetString("comboKey1.Items44"),
            resources.GetString("comboKey1.Items45"),
            resources.GetString("comboKey1.Items46"),
            resources.GetString("comboKey1.Items47"),
            resources.GetString("comboKey1.Items48")});
			resources.ApplyResources(this.comboKey1, "comboKey1");
			this.comboKey1.Name = "comboKey1";
			this.comboKey1.Sorted = true;
			// 
			// HotKeyDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.SaveButton);
			this.Name = "HotKeyDlg";
			this.Load += new System.EventHandler(this.HotKeyDlg_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		#endregion
	}
}
