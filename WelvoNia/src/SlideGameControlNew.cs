/*
 * Edits a quiz slide's answers and scoring settings, which are kept by the renderer returned from
 * Config. Initialize copies the renderer's question, answers, right flags, weights and string
 * properties into the grid and controls, and OK validates the controls and writes them back.
 * Remove resets the slide's rights and weights and clears its scoring properties. The quest field
 * is built in Initialize and reused by OK, so Initialize must run first. Several values are stored
 * in changed form: the color as a packed integer, the speed decrease in thousandths, and the
 * no-vote weight negated.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using JaldaDex;


namespace WelvoNia
{
    public partial class SlideGameControlNew : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Question built by Initialize; OK clears its answers and refills them from the grid,
        /// keeping its text and weight for updateSlide.
        /// </summary>
        Question quest;
        
        public SlideGameControlNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls Config.getRenderer() again on every access and casts the result, so each read or
        /// write below goes to whatever renderer Config returns at that moment.
        /// </summary>
        private SolteMexRendererInterface Renderer
        {
            get { return (SolteMexRendererInterface)Config.getRenderer(); }
        }
        
        /// <summary>
        /// Initialize the control by loading data from the renderer
        /// </summary>
        public void Initialize()
        {
            // -1 means no right-answer color; it stays -1 when the property is empty or not an
            // integer, since the conversion error is swallowed.
            int iColor = -1;
            String colStr = Renderer.getProperty(RendererProperty.RightAnswerColor);
            if (!String.IsNullOrEmpty(colStr))
            {
                try
                {
                    iColor = Convert.ToInt32(colStr);
                }
                catch (Exception) { }
            }
            if (iColor >= 0)
            {
                checkRightColor.Checked = true;
                // Unpacks R + G*256 + B*65536; for example 1971210 gives R = 1971210 % 65536 % 256
                // = 10, G = 1971210 / 256 % 256 = 20, B = 1971210 / 65536 = 30.
                buttonRightColor.BackColor = System.Drawing.Color.FromArgb(255, iColor % 65536 % 256, iColor / 256 % 256, iColor / 65536);
            }
            else
            {
                checkRightColor.Checked = false;
            }
            string question = Renderer.getQuestion();
            string[] answers = Renderer.getAnswers();
            bool[] rights = Renderer.getRights();
            int[] weights = Renderer.getWeights();
            if (question != null && answers != null)
            {
                Trace.WriteLine(question + "," + answers.Length);
                this.quest = new Question(question);
                // rights and weights are indexed by the answer position, so they must be at least
                // as long as answers.
                for (int t = 0; t < answers.Length; t++)
                {
                    Trace.WriteLine("add ans " + answers[t]);
                    Answer ans = new Answer(answers[t]);
                    ans.setRight(rights[t]);
                    ans.setWeight(weights[t]);
                    this.quest.addAnswer(ans);
                }
            }
            // Every answer is put in the grid, as OK rebuilds the answers from the grid rows alone.
            int n = this.quest.getAnswerCount();
            dataGridView1.Rows.Clear();
            for (int t = 0; t < n; t++)
            {
                // Question answers are numbered from 1, while grid rows start at 0.
                Answer ans = quest.getAnswer(t + 1);
                Trace.WriteLine("fill ans " + t + ',' + ans);
                DataGridViewRow row = new DataGridViewRow();
                // The three values match the Answer, Correct and Points columns that OK reads back
                // by cell index 0, 1 and 2.
                object[] vals = {ans.getText(), ans.isRight(), ans.getWeight().ToString() };
                dataGridView1.Rows.Add(vals);
            }

            int noVoteFrac = 0;
            try
            {
                // The property holds the no-vote weight as a negative number and the box shows its
                // opposite, so a stored "-20" shows as 20; a missing or bad value shows 0.
                noVoteFrac = -Convert.ToInt32(Renderer.getProperty(RendererProperty.NoVoteWeight));
            }
            catch (Exception)
            {
            }
            this.numericNoVote.Value = noVoteFrac;

            // -1 turns speed scoring off unless the stored decrease parses to zero or more.
            int speedScoringDecrease = -1;
            try
            {
                speedScoringDecrease = Convert.ToInt32(Renderer.getProperty(RendererProperty.SpeedScoring));
            }
            catch (Exception)
            {
            }
            Trace.WriteLine("speedScoring ? " + speedScoringDecrease);
            if (speedScoringDecrease >= 0)
            {
                this.checkSpeedScoring.Checked = true;
                this.groupSpeedScoring.Enabled = true;
                // The stored integer is in thousandths, so 1500 shows as 1.5 in the current
                // culture's number format.
                this.textSpeedScoringDecrease.Text = "" + speedScoringDecrease / 1000.0f;
                int speedScoringEvery = 0;
                try
                {
                    speedScoringEvery = Convert.ToInt32(Renderer.getProperty(RendererProperty.SpeedScoringTime));
                }
                catch (Exception)
                {
                }
                this.numericSpeedScoringEvery.Value = speedScoringEvery;
                int speedScoringDelay = 0;
                try
                {
                    speedScoringDelay = Convert.ToInt32(Renderer.getProperty(RendererProperty.SpeedScoringDelay));
                }
                catch (Exception)
                {
                }
                this.numericSpeedScoringDelay.Value = speedScoringDelay;
            }
            else
            {
                this.checkSpeedScoring.Checked = false;
                this.groupSpeedScoring.Enabled = false;
            }
            // Only an exact match with the YES value ticks the box; otherwise it keeps its current
            // state.
            if (Renderer.getProperty(RendererProperty.MultipleChoice).Equals(Convert.ToString(RendererValue.YES)))
            {
                this.checkMultiChoice.Checked = true;
            }
        }

        /// <summary>
        /// The dialog opens on the button's current color, and only an OK result changes it; the
        /// button's BackColor is where the chosen color is kept until OK reads it.
        /// </summary>
        private void buttonRightColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AnyColor = false;
            colorDialog.SolidColorOnly = true;
            colorDialog.Color = this.buttonRightColor.BackColor;
            DialogResult res = colorDialog.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                this.buttonRightColor.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// To be called when the OK button of the control is clicked
        /// </summary>
        public bool OK()
        {
            // Packs the color as R + G*256 + B*65536, the reverse of Initialize: R=10, G=20, B=30
            // gives 1971210.
            if (checkRightColor.Checked)
            {
                Color color = this.buttonRightColor.BackColor;
                int iColor = color.R + color.G * 256 + color.B * 256 * 256;
                Renderer.setProperty(RendererProperty.RightAnswerColor, Convert.ToString(iColor));
            }
            else if (checkRightColor.Enabled)
            {
                // A disabled checkbox leaves the stored color untouched; an enabled, unticked one
                // writes -1 so Initialize shows no color.
                Renderer.setProperty(RendererProperty.RightAnswerColor, Convert.ToString(-1));
            }

            // The grid is the only source of answers, and users cannot add or delete rows, so
            // every row was filled by Initialize with a string, a bool and a weight string, which
            // the casts below rely on.
            this.quest.clearAnswers();
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++) // each row corresponds to one answer
            {
                DataGridViewRow row = this.dataGridView1.Rows[i];
                Answer answer = new Answer();
                String text = (String)row.Cells[0].Value;
                answer.setText(text);
                answer.setFraction(100); // default percentage
                bool right = (bool)row.Cells[1].Value;
                answer.setRight(right);
                text = (String)row.Cells[2].Value;
                // An empty or non-numeric Points cell gives weight 0 instead of failing.
                int weight = 0;
                try
                {
                    weight = Convert.ToInt32(text);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Row weight conversion error");
                }
                answer.setWeight(weight);
                // addAnswer returning false is treated as a duplicate answer; the user is told and
                // OK returns false before the slide is updated.
                bool ok = this.quest.addAnswer(answer);
                if (!ok)
                {
                    MessageBox.Show(this, PelraTiaRes.ANSWERALREADYEXISTS, PelraTiaRes.MSGTITLE);
                    return false;
                }
            } // each row corresponds to one answer

            string[] answers = new string[quest.getAnswerCount()];
            bool[] rights = new bool[quest.getAnswerCount()];
            int[] weights = new int[quest.getAnswerCount()];
            int rightAnswers = 0;
            for (int i = 0; i < quest.getAnswerCount(); i++)
            {
                Answer answer = quest.getAnswer(i + 1);
                answers[i] = answer.getText();
                rights[i] = answer.isRight();
                weights[i] = answer.getWeight();
                // The count of right answers becomes maxNumeric when multiple choice is on.
                if (answer.isRight()) rightAnswers++;
            }
            if (rights.Length > 0) Trace.WriteLine(rights[answers.Length - 1]);
            Renderer.updateSlide(quest.getText(), quest.getWeight(), answers, rights, weights, false);

            if (checkSpeedScoring.Checked)
            {
                // -1 marks "not parsed"; the text is first read with a dot separator, and only if
                // that fails or gives a negative value is it read again with a comma.
                float decreasePerHundred = -1;
                String str = this.textSpeedScoringDecrease.Text;
                str = str.Replace(",", ".");
                try
                {
                    decreasePerHundred = Convert.ToSingle(str);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("First speed scoring decrease conversion error");
                }
                if (decreasePerHundred < 0)
                {
                    str = str.Replace(".", ",");
                    try
                    {
                        decreasePerHundred = Convert.ToSingle(str);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("Second speed scoring decrease conversion error");
                    }
                }
                // Negative input is rejected just like unreadable input.
                if (decreasePerHundred < 0)
                {
                    MessageBox.Show(this, PelraTiaRes.SPEEDSCORINGVALUEBADFORMAT, PelraTiaRes.MSGTITLE);
                    return false;
                }
                // Stored in thousandths and truncated: 1.5 becomes 1500, 0.0015 becomes 1.
                Renderer.setProperty(RendererProperty.SpeedScoring, Convert.ToString((int)(decreasePerHundred * 1000)));
                Renderer.setProperty(RendererProperty.SpeedScoringTime, Convert.ToString(this.numericSpeedScoringEvery.Value));
                Renderer.setProperty(RendererProperty.SpeedScoringDelay, Convert.ToString(this.numericSpeedScoringDelay.Value));
                // Negated back to the stored form, so 20 in the box is written as -20.
                Renderer.setProperty(RendererProperty.NoVoteWeight, Convert.ToString(-this.numericNoVote.Value));
            }
            else
            {
                // Empty strings make each conversion in Initialize fail, which shows speed scoring
                // as off with zeroed values.
                Renderer.setProperty(RendererProperty.SpeedScoring, "");
                Renderer.setProperty(RendererProperty.SpeedScoringTime, "");
                Renderer.setProperty(RendererProperty.SpeedScoringDelay, "");
                Renderer.setProperty(RendererProperty.NoVoteWeight, "");
            }
            if (checkMultiChoice.Checked)
            {
                Renderer.setProperty(RendererProperty.MultipleChoice, Convert.ToString(RendererValue.YES));
                // With multiple choice the number of selectable answers equals the number marked
                // right; without it only one answer may be chosen.
                Renderer.setProperty(RendererProperty.maxNumeric, Convert.ToString(rightAnswers));
                Renderer.setProperty(RendererProperty.rightAnswer, "1");
                Renderer.setProperty(RendererProperty.numAnswer, Convert.ToString(answers.Length));
            }
            else
            {
                Renderer.setProperty(RendererProperty.MultipleChoice, Convert.ToString(RendererValue.NO));
                Renderer.setProperty(RendererProperty.maxNumeric, "1");
                Renderer.setProperty(RendererProperty.rightAnswer, "1");
                Renderer.setProperty(RendererProperty.numAnswer, Convert.ToString(answers.Length));
            }
            return true; // everything's fine
        }

        /// <summary>
        /// To be called when a slide is removed
        /// </summary>
        public bool Remove()
        {
            // remove values
            string question = Renderer.getQuestion();
            // Keeps the question and answer texts, but writes every right flag as false and every
            // weight as 0, with a question weight of 0; quest is not used, so this works without
            // Initialize.
            string[] answers = Renderer.getAnswers();
            bool[] rights = new bool[answers.Length];
            int[] weights = new int[answers.Length];
            for (int i = 0; i < answers.Length; i++)
            {
                rights[i] = false;
                weights[i] = 0;
            }
            Renderer.updateSlide(question, 0, answers, rights, weights, false);
            Renderer.setProperty(RendererProperty.RightAnswerColor, Convert.ToString(-1));
            Renderer.setProperty(RendererProperty.SpeedScoring, "");
            Renderer.setProperty(RendererProperty.SpeedScoringTime, "");
            Renderer.setProperty(RendererProperty.SpeedScoringDelay, "");
            Renderer.setProperty(RendererProperty.NoVoteWeight, "");
            Renderer.setProperty(RendererProperty.MultipleChoice, Convert.ToString(RendererValue.NO));
            return true;
        }

        private void checkSpeedScoring_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking resets the group to the same defaults as the designer (decrease 0, every
            // 1, delay 0, no vote 0). Because Initialize sets Checked, this handler also runs
            // while loading whenever the state changes.
            this.groupSpeedScoring.Enabled = this.checkSpeedScoring.Checked;
            if (!this.checkSpeedScoring.Checked)
            {
                this.textSpeedScoringDecrease.Text = "0";
                this.numericSpeedScoringEvery.Value = 1;
                this.numericSpeedScoringDelay.Value = 0;
                this.numericNoVote.Value = 0;
            }
        }

        private void checkMultiChoice_CheckedChanged(object sender, EventArgs e)
        {
            this.groupSpeedScoring.Enabled = this.checkSpeedScoring.Checked;
            if (!this.checkSpeedScoring.Checked)
            {
                this.textSpeedScoringDecrease.Text = "0";
                this.numericSpeedScoringEvery.Value = 1;
                this.numericSpeedScoringDelay.Value = 0;
                this.numericNoVote.Value = 0;
            }
        }
    }
}
