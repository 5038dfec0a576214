/*
 * Edits four sound preferences (vote, start vote, stop vote and open slide) stored as renderer
 * properties. Each preference is one string. "No" maps to its No Sound box, "" to neither box
 * being checked, and any other value to the play box being checked with that file name selected.
 * Initialize refills the combo lists from the personal sound directory and maps the stored strings
 * onto the controls. OK maps the controls back and writes all four properties.
 */
namespace ShowSessionMgr
{
    using System;
    using System.Windows.Forms;
    using System.IO;

    public partial class PreferenceControl : UserControl
    {
        public PreferenceControl()
        {
            InitializeComponent();
        }

        //
        //	Initialize the sound lists
        //
        private void initSoundList()
        {
            // Clearing first stops repeated Initialize calls from adding the same files again.
            comboSoundVote.Items.Clear();
            comboSoundStartVote.Items.Clear();
            comboSoundStopVote.Items.Clear();
            comboSoundOpenSlide.Items.Clear();

            // If the directory is missing, GetFiles throws and Initialize stops there.
            DirectoryInfo di = new DirectoryInfo(JaldaDex.Config.PersonalSoundDirectory);
            FileInfo[] files = di.GetFiles();
            for (int i = 0; i < files.Length; i++)
            {
                // This is a case-sensitive substring test, so beep.wav is listed but BEEP.WAV is
                // not. The same names go into all four lists.
                if (files[i].Name.IndexOf(".wav") != -1)
                {
                    comboSoundVote.Items.Add(files[i].Name);
                    comboSoundStartVote.Items.Add(files[i].Name);
                    comboSoundStopVote.Items.Add(files[i].Name);
                    comboSoundOpenSlide.Items.Add(files[i].Name);
                }
            }
        }



        public void Initialize()
        {
            initSoundList();

            // Both boxes and the selection are reset first so an empty property leaves nothing
            // over from an earlier Initialize.
            this.checkVote.Checked = false;
            this.checkVoteNo.Checked = false;
            this.comboSoundVote.SelectedItem = null;
            string prop = JaldaDex.Config.getRenderer().getProperty(JaldaDex.RendererProperty.PreferenceSlideVoteOption);
            if (prop.Equals("No"))
            {
                this.checkVoteNo.Checked = true;
            }
            else if (! prop.Equals(""))
            {
                this.checkVote.Checked = true;
                // If the stored name, for example ding.wav, is not in the refilled list, the box
                // stays checked but the combo shows no selection.
                this.comboSoundVote.SelectedItem = prop;
            }

            this.checkStartVote.Checked = false;
            this.checkStartVoteNo.Checked = false;
            this.comboSoundStartVote.SelectedItem = null;
            prop = JaldaDex.Config.getRenderer().getProperty(JaldaDex.RendererProperty.PreferenceSoundStartVote);
            if (prop.Equals("No"))
            {
                this.checkStartVoteNo.Checked = true;
            }
            else if (!prop.Equals(""))
            {
                this.checkStartVote.Checked = true;
                this.comboSoundStartVote.SelectedItem = prop;
            }

            this.checkStopVote.Checked = false;
            this.checkStopVoteNo.Checked = false;
            this.comboSoundStopVote.SelectedItem = null;
            prop = JaldaDex.Config.getRenderer().getProperty(JaldaDex.RendererProperty.PreferenceSoundStopVote);
            if (prop.Equals("No"))
            {
                this.checkStopVoteNo.Checked = true;
            }
            else if (!prop.Equals(""))
            {
                this.checkStopVote.Checked = true;
                this.comboSoundStopVote.SelectedItem = prop;
            }

            this.checkOpenSlide.Checked = false;
            this.checkOpenSlideNo.Checked = false;
            this.comboSoundOpenSlide.SelectedItem = null;
            prop = JaldaDex.Config.getRenderer().getProperty(JaldaDex.RendererProperty.PreferenceSoundOpenVote);
            if (prop.Equals("No"))
            {
                this.checkOpenSlideNo.Checked = true;
            }
            else if (!prop.Equals(""))
            {
                this.checkOpenSlide.Checked = true;
                this.comboSoundOpenSlide.SelectedItem = prop;
            }


        }

        /// <summary>
        /// The mapping is the reverse of Initialize, and each property is written whatever its
        /// previous value.
        /// </summary>
        public void OK()
        {
            string prop="";
            // No Sound wins when both boxes are checked, and neither box checked writes "".
            if (this.checkVoteNo.Checked == true)
            {
                prop = "No";
            }
            else if (this.checkVote.Checked == true)
            {
                prop = (string) this.comboSoundVote.SelectedItem;
            }
            JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.PreferenceSlideVoteOption, prop);
            prop = "";
            if (this.checkStartVoteNo.Checked == true)
            {
                prop = "No";
            }
            else if (this.checkStartVote.Checked == true)
            {
                prop = (string)this.comboSoundStartVote.SelectedItem;
            }
            JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.PreferenceSoundStartVote, prop);
            prop = "";
            if (this.checkStopVoteNo.Checked == true)
            {
                prop = "No";
            }
            else if (this.checkStopVote.Checked == true)
            {
                prop = (string)this.comboSoundStopVote.SelectedItem;
            }
            JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.PreferenceSoundStopVote, prop);
            prop = "";
            if (this.checkOpenSlideNo.Checked == true)
            {
                prop = "No";
            }
            else if (this.checkOpenSlide.Checked == true)
            {
                prop = (string)this.comboSoundOpenSlide.SelectedItem;
            }
            JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.PreferenceSoundOpenVote, prop);

        }

        private void checkWeightFactor_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
