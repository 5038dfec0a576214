/*
 * Converts the current slide into a ranking slide and back, keeping every setting in the renderer
 * returned by Config.getRenderer(). Initialize reads the answer count and stored flags into the
 * controls. The combo and check box handlers then enable and fill up to ten weight spinners. OK
 * maps the slide code to its ranking form and writes item count, weights and flags back. Remove
 * maps the code back and resets those properties. The spinners are looked up by the names
 * "numericPrio1" to "numericPrio10" inside groupBox1, so those control names must stay in step
 * with the loops.
 */
using JaldaDex;
using System;
using System.Windows.Forms;

namespace WelvoNia
{
    public partial class SlideRankingCtl : UserControl
    {
        public SlideRankingCtl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer's combo items with the integers 1 to the number of answers, then
        /// selects the smaller of the stored digit count and that number; for example 5 digits with
        /// 3 answers selects 3. Selecting an item raises comboItem_SelectedIndexChanged, which
        /// fills the spinners, so the over-100 flag is set afterwards and its own handler can
        /// override them.
        /// </summary>
        public void Initialize()
        {
            int digitsNumber = Config.getRenderer().getDigitsNumber();

            String[] t = Config.getRenderer().getAnswers();
            int nRows = t.Length;

            comboItem.Items.Clear();
            for (int c = 0; c < nRows; ++c)
            {
                comboItem.Items.Add(c + 1);
                
            }
            if (digitsNumber > nRows)
            {
                comboItem.SelectedItem = nRows;
            }
            else
            {
                comboItem.SelectedItem = digitsNumber;
            }
            
            // Changing Checked raises checkOver100_CheckedChanged only when the value actually
            // differs from the current state.
            if (Config.getRenderer().getProperty(RendererProperty.RankingOver100).Equals(RendererValue.YES.ToString())) checkOver100.Checked = true;
            else checkOver100.Checked = false;

            checkDistribute.Visible = false;
        }

        /// <summary>
        /// Returns false after a message box when the slide has no code, or when its code is
        /// neither one of the five convertible codes nor already a ranking code. Ranking codes pass
        /// through the mapping unchanged.
        /// </summary>
        public bool OK()
        {
            String slideCode = Config.getRenderer().getSlideCode();
            if (String.IsNullOrEmpty(slideCode))
            {
                MessageBox.Show("This is not a EdiVote Slide!");
                return false;
            }
            System.Diagnostics.Trace.WriteLine("code " + slideCode);
            if (slideCode.Equals("QAMSHGraph"))
            {
                Config.getRenderer().ChangeSlideCode("MultiPrioHGraph");

            }
            else if (slideCode.Equals("QAMSVGraph"))
            {
                Config.getRenderer().ChangeSlideCode("MultiPrioVGraph");
            }
            else if (slideCode.Equals("QAMSPie"))
            {
                Config.getRenderer().ChangeSlideCode("MultiPrioPieGraph");

            }
            else if (slideCode.Equals("QABH"))
            {
                Config.getRenderer().ChangeSlideCode("MultiPrioH");

            }
            else if (slideCode.Equals("QABV"))
            {
                Config.getRenderer().ChangeSlideCode("MultiPrioV");
            }

            // Re-reads the code so the compatibility check tests what the renderer now stores
            // rather than the local copy.
            slideCode = Config.getRenderer().getSlideCode();
            System.Diagnostics.Trace.WriteLine("change code " + slideCode);
            if (!slideCode.Equals("MultiPrioHGraph")
                && !slideCode.Equals("MultiPrioVGraph")
                && !slideCode.Equals("MultiPrioPieGraph")
                && !slideCode.Equals("MultiPrioH")
                && !slideCode.Equals("MultiPrioV") )
            {
                MessageBox.Show("Slide not compatible! Slide not convertible in Ranking slide");
                return false;
            }

            int templateId = 0;
            try
            {
                // Convert.ToInt32 of a null SelectedItem gives 0, which leads to an empty weight
                // string below.
                templateId = System.Convert.ToInt32(comboItem.SelectedItem);
            }
            catch (Exception)
            {

            }
            int nDigits = templateId;

            string[] t = Config.getRenderer().getAnswers();
            // The expected field count follows the total number of answers, not the number of
            // ranked items chosen in the combo.
            Config.getRenderer().setProperty(RendererProperty.EXPECTED_DYNAFIELDS, System.Convert.ToString(t.Length)); // setting # of EXPECTED_DYNAFIELDS =# of answers

            Config.getRenderer().setProperty(RendererProperty.AnswerNumber, System.Convert.ToString(templateId));
            Config.getRenderer().setProperty(RendererProperty.SlidePresDigits, System.Convert.ToString(nDigits));


            // Joins the first templateId spinner values, each formatted with at least two digits
            // and separated by semicolons; spinners 3, 2 and 1 with templateId 3 give "03;02;01".
            // This is the format comboItem_SelectedIndexChanged splits again.
            string ss = "";
            for (int i = 0; i < 10; i++)
            {
                NumericUpDown iii = (NumericUpDown)groupBox1.Controls["numericPrio" + (i + 1)];
                if (i < templateId)
                {
                    try
                    {
                        if (i == 0)
                        {
                            ss += iii.Value.ToString("00");
                        }
                        else
                        {
                            ss += ";" + iii.Value.ToString("00");
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            Config.getRenderer().setProperty(RendererProperty.PrioWeights, ss);
            Config.getRenderer().setProperty(RendererProperty.PIPC_TYPELENGTH, "true");

            if (checkOver100.Checked)
            {
                Config.getRenderer().setProperty(RendererProperty.RankingOver100, RendererValue.YES.ToString());
            }
            else
            {
                Config.getRenderer().setProperty(RendererProperty.RankingOver100, RendererValue.NO.ToString());
            }

            // Reordering is enabled only when exactly three items are ranked and checkDistribute
            // is checked; every other case stores "false".
            if (templateId == 3 && checkDistribute.Checked)
            {
                Config.getRenderer().setProperty(RendererProperty.ReorderingElements, "true");
            }
            else
            {
                Config.getRenderer().setProperty(RendererProperty.ReorderingElements, "false");
            }

                return true;
        }

        private void comboItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            int templateId = 0;
            try
            {
                templateId = System.Convert.ToInt32(comboItem.SelectedItem);
            }
            catch (Exception)
            {

            }
            // If the stored property is null, Split throws, the catch leaves prios empty, and
            // every active spinner defaults to 1.
            string sprios = Config.getRenderer().getProperty(RendererProperty.PrioWeights);

            string[] prios = new string[0];
            try
            {
                prios = sprios.Split(';');
            }
            catch (Exception)
            {
            }
            // Active spinners take their stored weight by position, or 1 when it is missing or not
            // a number; for example "05;03" with three items gives 5, 3 and 1. When over-100 is
            // checked, each one is forced to 1 and disabled.
            for (int i = 0; i < templateId && i < 10; i++)
            {
                NumericUpDown iii = (NumericUpDown)groupBox1.Controls["numericPrio" + (i + 1)];
                iii.Enabled = !checkOver100.Checked;
                int val = 1;
                if (prios.Length > i)
                {
                    try
                    {
                        val = System.Convert.ToInt32(prios[i]);
                    }
                    catch (Exception)
                    {
                    }
                }
                iii.Value = checkOver100.Checked ? 1 : val;
            }
            // Spinners beyond the selected count are zeroed and disabled, so OK never includes
            // them in the weights.
            for (int i = templateId; i < 10; i++)
            {
                NumericUpDown iii = (NumericUpDown)groupBox1.Controls["numericPrio" + (i + 1)];
                iii.Enabled = false;
                iii.Value = 0;
            }
        }

        /// <summary>
        /// Reverses the code mapping used by OK, leaving any other code as it is. It then resets
        /// the digit count, answer number, weights and type-length flag. EXPECTED_DYNAFIELDS,
        /// RankingOver100 and ReorderingElements are not touched, and the method always returns
        /// true.
        /// </summary>
        public bool Remove()
        {
            String slideCode = Config.getRenderer().getSlideCode();

            if (slideCode.Equals("MultiPrioHGraph"))
            {
                Config.getRenderer().ChangeSlideCode("QAMSHGraph");
            }
            else if (slideCode.Equals("MultiPrioVGraph"))
            {
                Config.getRenderer().ChangeSlideCode("QAMSVGraph");
            }
            else if (slideCode.Equals("MultiPrioPieGraph"))
            {
                Config.getRenderer().ChangeSlideCode("QAMSPie");
            }
            else if (slideCode.Equals("MultiPrioH"))
            {
                Config.getRenderer().ChangeSlideCode("QABH");
            }
            else if (slideCode.Equals("MultiPrioV"))
            {
                Config.getRenderer().ChangeSlideCode("QABV");
            }

            Config.getRenderer().setProperty(RendererProperty.SlidePresDigits, "1");
            Config.getRenderer().setProperty(RendererProperty.AnswerNumber, "1");
            Config.getRenderer().setProperty(RendererProperty.PrioWeights, "");
            Config.getRenderer().setProperty(RendererProperty.PIPC_TYPELENGTH, "");
            return true;
        }

        private void checkOver100_CheckedChanged(object sender, EventArgs e)
        {
            int templateId = 0;
            try
            {
                templateId = System.Convert.ToInt32(comboItem.SelectedItem);
            }
            catch (Exception)
            {

            }


            // Only the first templateId spinners are affected. When the box is unchecked they are
            // re-enabled but keep the value 1; stored weights come back only when the combo
            // selection changes again.
            if (checkOver100.Checked)
            {
                
                for (int i = 0; i < templateId && i < 10; i++)
                {
                    NumericUpDown iii = (NumericUpDown)groupBox1.Controls["numericPrio" + (i + 1)];
                    iii.Value = 1;
                    iii.Enabled = false;
                }
            }
            else
            {
                for (int i = 0; i < templateId && i < 10; i++)
                {
                    NumericUpDown iii = (NumericUpDown)groupBox1.Controls["numericPrio" + (i + 1)];
                    iii.Enabled = true;
                }
            }
        }
    }
}
