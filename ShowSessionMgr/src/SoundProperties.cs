/*
 * Lets the user pick which .wav sounds play for a default, a vote, the start and stop of a vote
 * and opening a slide, and saves the choices in the shared Preferences object. On load, the files
 * in Config.PersonalSoundDirectory fill six combo boxes, and each saved preference preselects its
 * entry and ticks its check box. Import copies a chosen file into that directory and rebuilds the
 * lists. Play toggles a preview of the sound picked in the list box. OK writes every choice back
 * to Preferences and saves; Cancel only hides the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using JaldaDex;

namespace ShowSessionMgr
{
	/// <summary>
	/// Description of SoundProperties.
	/// </summary>
	public partial class SoundProperties : Form
	{
		/// <summary>
		/// Holds the previewing sound; non-null means the next Play click stops it rather than
		/// starting a new one.
		/// </summary>
		EdiMediaSound media = null;
		
		public SoundProperties()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
		void SoundProperties_Load(object sender, EventArgs e)
		{	
			initSoundList();
		}

		void initSoundList()
		{
			// Clearing first lets this run again after an import without listing files twice.
			this.comboBoxSoundList.Items.Clear();
			this.comboDefaultSound.Items.Clear();
			this.comboSoundVote.Items.Clear();
			this.comboSoundStartVote.Items.Clear();
			this.comboSoundStopVote.Items.Clear();
			this.comboSoundOpenSlide.Items.Clear();
		
			DirectoryInfo d = new DirectoryInfo(Config.PersonalSoundDirectory);
			FileInfo[] files = d.GetFiles();
			for(int i=0;i<files.Length;i++)
			{
			    // Only names containing ".wav" are offered, and the same set goes into all six
			    // combos.
			    if(files[i].Name.IndexOf(".wav")!=-1)
			    {
					comboBoxSoundList.Items.Add(files[i].Name);
					this.comboDefaultSound.Items.Add(files[i].Name);
					this.comboSoundVote.Items.Add(files[i].Name);
					this.comboSoundStartVote.Items.Add(files[i].Name);
					this.comboSoundStopVote.Items.Add(files[i].Name);
					this.comboSoundOpenSlide.Items.Add(files[i].Name);
			    }
			}

			Preferences pref = Preferences.getPreferences();
			// If the saved file is no longer in the directory, the combo is left with no
			// selection.
			if(pref.DefaultSound!=null)
			    comboDefaultSound.SelectedItem = pref.DefaultSound;
			
			// The check box mirrors whether a preference is stored, so a null preference shows as
			// unchecked.
			if(pref.SoundVote!=null)
			{
				comboSoundVote.SelectedItem = pref.SoundVote;
				this.checkVote.Checked = true;
			}
			else
				this.checkVote.Checked = false;

			if(pref.SoundStartVote!=null)
			{
				comboSoundStartVote.SelectedItem = pref.SoundStartVote;
				this.checkStartVote.Checked = true;
			}
			else
				this.checkStartVote.Checked = false;

			if(pref.SoundStopVote!=null)
			{
				comboSoundStopVote.SelectedItem = pref.SoundStopVote;
				this.checkStopVote.Checked = true;
			}
			else
				this.checkStopVote.Checked = false;

			if(pref.SoundOpenSlide!=null)
			{
				comboSoundOpenSlide.SelectedItem = pref.SoundOpenSlide;
				this.checkOpenSlide.Checked = true;
			}
			else
				this.checkOpenSlide.Checked = false;

		}
	
		void buttonImport_Click(object sender, EventArgs e)
		{
			OpenFileDialog browser = new OpenFileDialog();
            browser.CheckFileExists = true;     // Force check for existing Files
            browser.Filter = "WAV files (*.wav)|*.wav";  // Filter
            browser.DefaultExt = ".wav"; // Wav File extension
            if (browser.ShowDialog() == DialogResult.OK)
            {
                string filename = browser.FileName; //chemin absolu
                FileInfo i = new FileInfo(filename); //pour avoir infos du fichier
                try
                {
                    // The path is joined by plain concatenation, so the directory setting must end
                    // with a separator. If the copy fails, for example because the file already
                    // exists, the message is shown and the lists are not rebuilt.
                    File.Copy(browser.FileName, Config.PersonalSoundDirectory + i.Name); //copie dans local
                }
                catch(IOException ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                initSoundList();
            }
		}
		
		void play_Click(object sender, EventArgs e)
		{
			try
			{
				if(media==null)
				{
					if(comboBoxSoundList.SelectedItem!=null)
					{
						media = new EdiMediaSound(Config.PersonalSoundDirectory+((string)comboBoxSoundList.SelectedItem));
						// The sound is fully loaded before asynchronous playback starts.
						media.LoadSync();
						media.PlayOnceAsync();
					}
				}
				else
				{
					media.Stop();
					media = null;
				}
			}
			catch(Exception)
			{
				// Clearing media after a failure means the next click tries to load the sound
				// again instead of trying to stop it.
				MessageBox.Show(MessagesRes.BadSound1+((string)comboBoxSoundList.SelectedItem)+MessagesRes.BadSound2);
				media = null;
			}
		}
		
		void buttonOk_Click(object sender, EventArgs e)
		{
			Preferences pref = Preferences.getPreferences();
			
			// The default sound has no check box, so it is stored whenever something is selected.
			if(comboDefaultSound.SelectedItem!=null)
				pref.DefaultSound = (string)comboDefaultSound.SelectedItem;
			else
				pref.DefaultSound = null;
			
			// An event sound is stored only if its box is ticked and a file is selected; otherwise
			// null is stored, which unticks that box on the next load.
			if(this.checkVote.Checked)
			{
				if(comboSoundVote.SelectedItem!=null)
					pref.SoundVote = (string)comboSoundVote.SelectedItem;
				else
					pref.SoundVote = null;
			}
			else
				pref.SoundVote = null;
			
			if(this.checkStartVote.Checked)
			{
				if(comboSoundStartVote.SelectedItem!=null)
					pref.SoundStartVote = (string)comboSoundStartVote.SelectedItem;
				else
					pref.SoundStartVote = null;
			}
			else
				pref.SoundStartVote = null;
			
			if(this.checkStopVote.Checked)
			{
				if(comboSoundStopVote.SelectedItem!=null)
					pref.SoundStopVote = (string)comboSoundStopVote.SelectedItem;
				else
					pref.SoundStopVote = null;
			}
			else
				pref.SoundStopVote = null;
			
			if(this.checkOpenSlide.Checked)
			{
				if(comboSoundOpenSlide.SelectedItem!=null)
					pref.SoundOpenSlide = (string)comboSoundOpenSlide.SelectedItem;
				else
					pref.SoundOpenSlide = null;
			}
			else
				pref.SoundOpenSlide = null;
			
			// Saving comes after all five fields are set, so everything is written in one call.
			Preferences.SavePreferences();
			
			this.DialogResult = DialogResult.OK;
			this.Hide();
		}
		
		void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Hide();
		}
		
		void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
		{

		}
		
		void comboSoundVote_SelectedIndexChanged(object sender, EventArgs e)
		{

		}
		
		void checkVote_CheckedChanged(object sender, EventArgs e)
		{

		}
		
	}
}
