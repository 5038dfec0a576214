/*
 * Edits the rating settings of the current slide through the renderer returned by
 * Config.getRenderer(). Initialize loads the stored minimum, maximum and distribute settings into
 * the combo boxes, check box and up-down. OK converts the slide code to a rating variant and
 * writes the chosen values back, while Remove converts the code back and clears those properties.
 * The init flag is set only while Initialize runs, and it stops the minimum combo's change handler
 * from rebuilding the maximum list mid-load. Initialize should run before the user edits, because
 * it fills the combo item lists.
 */
using System;
using System.Windows.Forms;

using System.Diagnostics;
using JaldaDex;

namespace WelvoNia
{
    public partial class SlideRatingCtl : UserControl
    {
        /// <summary>
        /// True only during Initialize. UpdateRange returns early while it is set, so selections
        /// made in code don't rebuild or clear the maximum list.
        /// </summary>
        private bool init;

        public SlideRatingCtl()
        {
            InitializeComponent();
        }
        public void Initialize()
        {
            init=true;
            // The minimum list is always 0..9, whatever values are stored.
            comboScaleMin.Items.Clear();
            for (int i = 0; i <= 9; i++)
                comboScaleMin.Items.Add(i);

            // A stored value that fails to convert leaves the default of 0, because the exception
            // is swallowed.
            int scaleMin = 0;
            try
            {

                scaleMin = Convert.ToInt32( Config.getRenderer().getProperty(RendererProperty.MinRating));
            }
            catch (Exception e)
            { 
            }
            // The maximum list runs from one above the minimum up to 10, but only up to 9 when the
            // minimum is 0. For example, minimum 3 gives 4..10 and minimum 0 gives 1..9.
            // UpdateRange applies the same rule.
            int maxScaleRel = 10;
            if(scaleMin==0)
                maxScaleRel=9;
            comboScaleMax.Items.Clear();
            for (int i = scaleMin+1; i <= maxScaleRel; i++)
                comboScaleMax.Items.Add(i);

            int scaleMax = 1;
            try
            {

                scaleMax = Convert.ToInt32(Config.getRenderer().getProperty(RendererProperty.SlideMaxRate));
            }
            catch (Exception e)
            { 
            }
            Trace.WriteLine("SlideRatingCtl " + scaleMin + "," + scaleMax);
            
            try
            {
                // The maximum is selected before the minimum. Because init is still true,
                // selecting the minimum does not trigger a rebuild that would clear the maximum
                // just set.
                comboScaleMax.SelectedItem =scaleMax;
                comboScaleMin.SelectedItem = scaleMin;
            }
            catch (Exception e)
            {
            }

            Trace.WriteLine("RATINGDISTRIBUTE "+Config.getRenderer().getProperty(RendererProperty.RatingDistribute));
            // Only the exact string "true" turns distribution on. The up-down then gets the stored
            // count (default 1), which must lie within its range; the designer sets Maximum to 9.
            // Setting Checked raises checkDistribue_CheckedChanged, which switches the enabled
            // controls.
            if (Config.getRenderer().getProperty(RendererProperty.RatingDistribute).Equals("true"))
            {
                int size = 1;
            try
            {
                size = Convert.ToInt32(Config.getRenderer().getProperty(RendererProperty.RatingDistributeValue));
            }
            catch (Exception e)
            { 
            }
            checkDistribue.Checked = true; 
            numericDistribute.Value=size;
            }
            else
            {
                checkDistribue.Checked = false;
            }
            init = false;
        }

       public bool OK()
       {
           // An empty slide code aborts with a message and returns false, leaving the renderer
           // properties untouched.
           String code = Config.getRenderer().getSlideCode();
           if (String.IsNullOrEmpty(code))
           {
               System.Windows.Forms.MessageBox.Show("This is not a PelraTia Slide!");
               return false;
           }
           Trace.WriteLine("code " + code);

           {
               // Each of the five question codes is swapped for its rating equivalent. The code is
               // then re-read, so a slide already in rating form passes the check below, and any
               // other code is rejected before properties change.
               if (code.Equals("QAMSHGraph"))
				{
					Config.getRenderer().ChangeSlideCode("MultiRatingHGraph");
				}
				else if (code.Equals("QAMSVGraph"))
				{
					Config.getRenderer().ChangeSlideCode("MultiRatingVGraph");
				}
				else if (code.Equals("QAMSPie"))
				{
					Config.getRenderer().ChangeSlideCode("MultiRatingPieGraph");
				}
				else if (code.Equals("QABH"))
				{
					Config.getRenderer().ChangeSlideCode("MultiRatingH");
				}
				else if (code.Equals("QABV"))
				{
					Config.getRenderer().ChangeSlideCode("MultiRatingV");
				}
				code = Config.getRenderer().getSlideCode();
                Trace.WriteLine("change code " + code);
				
				if (!code.Equals("MultiRatingHGraph") && 
                    !code.Equals("MultiRatingVGraph") &&  
                    !code.Equals("MultiRatingPieGraph") &&    
                    !code.Equals("MultiRatingH") && 
                    !code.Equals("MultiRatingV")) 
				{
					System.Windows.Forms.MessageBox.Show("Slide not compatible! Slide not convertible in Rating slide");
					return false;
				}
           }



           // An unselected combo yields 0, since Convert.ToInt32 turns a null item into 0.
           int scaleMin=0;
           try
           {
               scaleMin=Convert.ToInt32(comboScaleMin.SelectedItem);
           }
           catch (Exception ex)
           {
           } 

           int scaleMax=0;
           try
           {

               scaleMax = Convert.ToInt32(comboScaleMax.SelectedItem);
           }
           catch (Exception ex)
           { 
           }
           Config.getRenderer().setProperty(RendererProperty.MinRating, Convert.ToString(scaleMin));
           Config.getRenderer().setProperty(RendererProperty.SlideMaxRate, Convert.ToString(scaleMax));

           string[] answers = Config.getRenderer().getAnswers();
           // Answer quantity and question quantity are both set to the number of answers.
           Config.getRenderer().setProperty(RendererProperty.PropAnswerQuantity, Convert.ToString(answers.Length));
           Config.getRenderer().setProperty(RendererProperty.PropQuestionQuantity, Convert.ToString(answers.Length));
           Config.getRenderer().setProperty(RendererProperty.Rating, "true");

           // With distribution on, the combo values just written are overridden so that the scale
           // becomes 1 to the answer count. For example, 4 answers gives MinRating 1 and
           // SlideMaxRate 4. This is why the check box handler disables both combos.
           if(checkDistribue.Checked)
           {
               Config.getRenderer().setProperty(RendererProperty.RatingDistribute,"true");
               int size=1;
            try
            {
               size = (int)numericDistribute.Value; 
            }
            catch (Exception ex)
            { 
            }
            Config.getRenderer().setProperty(RendererProperty.RatingDistributeValue, size.ToString());                      
           Config.getRenderer().setProperty(RendererProperty.MinRating, Convert.ToString(1));
           Config.getRenderer().setProperty(RendererProperty.SlideMaxRate, Convert.ToString(answers.Length));
           }
           else
           {
               // Empty strings mark distribution as off, so a later Initialize leaves the box
               // unchecked.
               Config.getRenderer().setProperty(RendererProperty.RatingDistribute,"");
               Config.getRenderer().setProperty(RendererProperty.RatingDistributeValue, "");
           }

           return true;
       }

       public bool Remove()
       {
           // Reverses the mapping in OK. A code outside the five rating codes is left as is, but
           // the rating properties are still reset and the result is always true.
           String code = Config.getRenderer().getSlideCode();
           if (code.Equals("MultiRatingHGraph"))
           {
               Config.getRenderer().ChangeSlideCode("QAMSHGraph");
           }
           else if (code.Equals("MultiRatingVGraph"))
           {
               Config.getRenderer().ChangeSlideCode("QAMSVGraph");
           }
           else if (code.Equals("MultiRatingPieGraph"))
           {
               Config.getRenderer().ChangeSlideCode("QAMSPie");
           }
           else if (code.Equals("MultiRatingH"))
           {
               Config.getRenderer().ChangeSlideCode("QABH");
           }
           else if (code.Equals("MultiRatingV"))
           {
               Config.getRenderer().ChangeSlideCode("QABV");
           }

           Config.getRenderer().setProperty(RendererProperty.MinRating, "");
           Config.getRenderer().setProperty(RendererProperty.SlideMaxRate, "");
           // The quantities are reset to "1" rather than cleared.
           Config.getRenderer().setProperty(RendererProperty.PropAnswerQuantity, "1");
           Config.getRenderer().setProperty(RendererProperty.PropQuestionQuantity, "1");
           Config.getRenderer().setProperty(RendererProperty.Rating, "");
           Config.getRenderer().setProperty(RendererProperty.RatingDistribute, "");
           Config.getRenderer().setProperty(RendererProperty.RatingDistributeValue, "");

           return true;
       }

       /// <summary>
       /// Rebuilds the maximum list after the minimum changes, and keeps the old maximum only if it
       /// still lies in the new range. For example, old maximum 5 with new minimum 6 gives items
       /// 7..10 and clears the selection. Old maximum 10 with new minimum 0 gives 1..9 and also
       /// clears it.
       /// </summary>
       void UpdateRange()
       {
           if (this.comboScaleMin.SelectedItem == null)
               return;
           
           if (this.init)
               return;
           
           int scaleMin = 0;
           try
           {
               scaleMin = Convert.ToInt32(comboScaleMin.SelectedItem);
           }
           catch (Exception ex)
           {
           }
           int oldMaxScale = 0;    
           if (comboScaleMax.SelectedItem != null)
           {
                try
           {

                    oldMaxScale = Convert.ToInt32(comboScaleMax.SelectedItem);

           }
           catch (Exception ex)
           {
           }
           }
           Trace.WriteLine("oldMaxScale " + oldMaxScale );

           int maxScaleRel = 10;
           if (scaleMin == 0)
               maxScaleRel = 9;
           comboScaleMax.Items.Clear();
           for (int i = scaleMin + 1; i <= maxScaleRel; i++)
               comboScaleMax.Items.Add(i);
           if (oldMaxScale > 0 && oldMaxScale > scaleMin && oldMaxScale <=maxScaleRel)
               comboScaleMax.SelectedItem = oldMaxScale;
           else
               comboScaleMax.SelectedIndex = -1;          
       }

        private void comboScaleMin_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateRange();
        }

        private void comboScaleMax_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Distribution replaces the manual scale, so the two combos are enabled only when the
        /// up-down is not, and the other way round.
        /// </summary>
        private void checkDistribue_CheckedChanged(object sender, EventArgs e)
        {
            if(checkDistribue.Checked)
            {
            comboScaleMin.Enabled=false;
            comboScaleMax.Enabled=false;
            numericDistribute.Enabled=true;
            }
            else
            {
            comboScaleMin.Enabled=true;
            comboScaleMax.Enabled=true;
            numericDistribute.Enabled=false;
            }

        }


    }
}
