/*
 * Creates and converts audience-voting slides through the renderer returned by
 * JaldaDex.Config.getRenderer(). The GetSlide methods each return a fresh Slide descriptor whose
 * Code is the key that CreateSlide passes down. CreateSlide either converts the current content or
 * builds default answers for the code and hands them to createSlide, which picks a renderer call
 * and layout by code prefix. After a successful build, AddSlideObjects adds the optional shapes
 * and counters chosen in the user's preferences, and AddSlideType tags the slide with its kind.
 * The textingModerated field carries the moderation choice from the options dialog in CreateSlide
 * to createSlide, so those two steps must run in that order.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using JaldaDex;

namespace WelvoNia
{
    public class SlideCreation
    {
    
    /// <summary>
    /// Set only when the texting options dialog closes with OK; otherwise it keeps its last value
    /// (false before any dialog), and createSlide copies it to the TextingModerated property.
    /// </summary>
    private Boolean textingModerated;

    /// <summary>
    /// Each GetSlide method below builds a new Slide with a display name, description and preview
    /// image; only Code affects how CreateSlide and AddSlideType treat the slide.
    /// </summary>
    public Slide GetSlideQABV()
    {
        Slide slide = new Slide();
        slide.Name = "Individual Vertical Bars";
        slide.Code = "QABV";
        slide.Description = "This slide is used for displaying both the questions and the answers of a multiple choice question using individually movable vertical bars.";
        slide.Image = "Vertical.png";
        return slide;
    }

    public Slide GetSlideQABH()
    {
        Slide slide = new Slide();
        slide.Name = "Individual Horizontal Bars";
        slide.Code = "QABH";
        slide.Description = "This slide is used for displaying both the questions and the answers of a multiple choice question using individually movable horizontal bars.";
        slide.Image = "Horizontal Bars.png";
        return slide;
    }

    /// <summary>
    /// Codes starting with QAMS other than QAMSComparisonGraph fall to createSlide's general branch
    /// and are tagged STANDARD by AddSlideType.
    /// </summary>
    public Slide GetSlideQAMSVGraph()
    {
        Slide slide = new Slide();
        slide.Name = "Vertical";
        slide.Code = "QAMSVGraph";
        slide.Description = "Microsoft Graph: This slide is used for displaying both the questions and the answers of a multiple choice question using vertical bars.</";
        slide.Image = "EdiVoteMSV.JPG";
        return slide;
    }

    public Slide GetSlideQAMSHGraph()
    {
        Slide slide = new Slide();
        slide.Name = "Horizontal";
        slide.Code = "QAMSHGraph";
        slide.Description = "Microsoft Graph: This slide is used for displaying both the questions and the answers of a multiple choice question using horizontal bars.</";
        slide.Image = "EdiVoteMSH.JPG";
        return slide;
    }

    public Slide GetSlideQAMSPie()
    {
        Slide slide = new Slide();
        slide.Name = "Pie Chart";
        slide.Code = "QAMSPie";
        slide.Description = "Microsoft Graph: This slide can be used either both as a question and answer slide or just to display the answer when using a question slide. Results are displayed as a pie-chart.";
        slide.Image = "EdiVoteMSP.JPG";
        return slide;
    }

    /// <summary>
    /// Comparison slides are always created with layout 1 and get no preference objects from
    /// AddSlideObjects.
    /// </summary>
    public Slide GetSlideComparisonGraph()
    {
        Slide slide = new Slide();
        slide.Name = "Comparison";
        slide.Code = "QAMSComparisonGraph";
        slide.Description = "Microsoft Graph: This slide is used for comparison between two other votes.";
        slide.Image = "Comparison.png";
        return slide;
    }

    /// <summary>
    /// Shares its preview image with the QAMSVGraph descriptor; only the Code tells the two apart.
    /// </summary>
    public Slide GetSlideQAMSVGraphDemoComp()
    {
        Slide slide = new Slide();
        slide.Name = "Demographic Breakdown";
        slide.Code = "QAMSVGraphDemoComp";
        slide.Description = "Microsoft Graph: This slide is used for displaying the demographic vote comparison.";
        slide.Image = "EdiVoteMSV.JPG";
        return slide;
    }


    /// <summary>
    /// The Score prefix sends this code to createScoringSlide, which skips both AddSlideObjects and
    /// AddSlideType.
    /// </summary>
    public Slide GetSlideScoreHitEdiVote()
    {
        Slide slide = new Slide();
        slide.Name = "Score Board";
        slide.Code = "ScoreHitEdiVote";
        slide.Description = "This slide is used for displaying a Scoreboard ordered by Points.";
        slide.Image = "Scoreboard.png";
        return slide;
    }



    /// <summary>
    /// This code forces layout 10 in createSlide and gets Right/Wrong as its default answers.
    /// </summary>
    public Slide GetSlideQABHAlpha()
    {
        Slide slide = new Slide();
        slide.Name = "Free Numeric Input Slide";
        slide.Code = "QABHAlpha";
        slide.Description = "This slide is used for set a demographic value or a a right answer.";
        slide.Image = "FreeAlphaNumeric.png";
        return slide;
    }

    public Slide GetSlideQATexting()
    {
        Slide slide = new Slide();
        slide.Name = "Texting";
        slide.Code = "QATexting";
        slide.Description = "Texting Slide: This slide is used for texting vote in moderated or unmoderated mode.";
        slide.Image = "Texting.png";
        return slide;
    }

    /// <summary>
    /// The trailing plus is part of the code, and CreateSlide, createSlide and AddSlideType all
    /// match on it.
    /// </summary>
    public Slide GetSlideYesNoAbs()
    {
        Slide slide = new Slide();
        slide.Name = "YesNoAbs";
        slide.Code = "YesNoAbs+";
        slide.Description = "Texting Slide: This slide is used for a special Yes/No/Abs vote.";
        slide.Image = "YesNoAbs.png";
        return slide;
    }

    /// <summary>
    /// The Delegate code goes through createSlide's general branch, and AddSlideType tags it
    /// DELEGATE.
    /// </summary>
    public Slide GetSlideAccessOnlineLists()
    {
        Slide slide = new Slide();
        slide.Name = "Candidate Election";
        slide.Code = "Delegate";
        slide.Description = "This slide is used to prepare a delegate Voting. It creates up to 999 Options where the audience is used to Vote one.";
        slide.Image = "Delegate.png";    
        return slide;
    }

    /// <summary>
    /// Bubble is handled like the comparison slide: layout 1, a slide type tag and no preference
    /// objects.
    /// </summary>
    public Slide GetSlideBubble()
    {
        Slide slide = new Slide();
        slide.Name = "Scatter Diagram";
        slide.Code = "Bubble";
        slide.Description = "Microsoft Graph: This slide is used for displaying the three votes comparison.";
        slide.Image = "Bubble.png";
        return slide;
    }

    /// <summary>
    /// When convertFlag is true, numberOfChoice and slideName are ignored and the current content
    /// is converted instead of building a new slide.
    /// </summary>
    public bool CreateSlide(Slide slide, int numberOfChoice, string slideName, bool convertFlag)
    {
        string slideType = slide.Code;
        if (convertFlag)
        {
            return convertSlide(slideType);
        }
        else
        {
            // Each branch below picks default answer texts by code prefix; only the final branch
            // uses numberOfChoice.
            string pQuestion = EdiVoteRes.Question;
            string[] pAnswers = null;
            // Codes starting with MTM get a fixed two-answer set, True then False.
            if (slideType.StartsWith("MTM"))
            {
                pAnswers = new string[2];
                pAnswers[0] = EdiVoteRes.True;
                pAnswers[1] = EdiVoteRes.False;
            }
            else if (slideType.StartsWith("QABHAlpha"))
            {
                pAnswers = new string[2];
                pAnswers[0] = EdiVoteRes.Right;
                pAnswers[1] = EdiVoteRes.Wrong;
            }
            else if (slideType.StartsWith("QATexting"))
            {
                pAnswers = new string[8];
                for (int j = 0; j < pAnswers.Length; j++)
                {
                    pAnswers[j] = "Statement " + j;
                }
                TextingVoteOptionsDlg optionsDlg = new TextingVoteOptionsDlg();
                if (optionsDlg.ShowDialog() == DialogResult.OK)
                {
                    textingModerated = optionsDlg.Moderated;
                }
            }
             else if (slideType.StartsWith("YesNoAbs+"))
            {
                pAnswers = new string[3];
                pAnswers[0] = EdiVoteRes.Yes;
                pAnswers[1] = EdiVoteRes.No;
                pAnswers[2] = EdiVoteRes.Abs;
            }
            else
            {
                // For numberOfChoice 3 this yields Choice 1, Choice 2 and Choice 3 (the resource
                // text plus a space and a 1-based number); 0 gives an empty array, and a negative
                // count makes the array allocation throw.
                pAnswers = new string[numberOfChoice];
                for (int i = 0; i < numberOfChoice; i++)
                {
                    pAnswers[i] = EdiVoteRes.Choice + " " + (i + 1);
                }
            }

            // Returns false without side effects if no renderer is configured.
            Boolean resultCreateSlide = createSlide(slideType, pQuestion, pAnswers, slideName);

            // These flag properties are applied whether or not the slide was created, as long as a
            // renderer exists.
            if (slideType.StartsWith("YesNoAbs+") && JaldaDex.Config.getRenderer() != null)
            {
                JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.ENABLEFLAGRIGHT, "1");
                JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.ENABLEFLAGWRONG, "3");
                JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.YESNOABS, JaldaDex.RendererValue.YES.ToString());
            }

                return resultCreateSlide;
        }
    }

    /// <summary>
    /// Every answer starts with zeroed right-answer flags and is marked non-numeric before being
    /// handed to the renderer.
    /// </summary>
    private Boolean createSlide(string code, string question, string[] answers, string slideName)
    {
        if (JaldaDex.Config.getRenderer() != null)
        {
            int[] rightList = new int[answers.Length];
            Boolean[] isNumeric = new Boolean[answers.Length];
            for (int i = 0; i < answers.Length; i++)
            {
                rightList[i] = 0;
                isNumeric[i] = false;
            }

            Boolean resultCreateSlide = false;
            // Yes/No/Abs bars show raw vote counts, while all other codes show percentages.
            if (code.StartsWith("YesNoAbs+"))
            {
                JaldaDex.Config.getRenderer().setBarPreferences(JaldaDex.RendererBarValueType.Number, JaldaDex.RendererBarPosition.BARPREFERENCEVOTECOUNTER, false, true);
            }
            else
            {
                JaldaDex.Config.getRenderer().setBarPreferences(JaldaDex.RendererBarValueType.Percent, JaldaDex.RendererBarPosition.BARPREFERENCEVOTECOUNTER, false, true);
            }

            if (code.StartsWith("Score"))
            {
                // Scoreboard
                resultCreateSlide = JaldaDex.Config.getRenderer().createScoringSlide(code,
                    answers.Length, null, null);
            }
            else if (code.StartsWith("QAMSComparisonGraph"))
            {
                // Comparison slides use layout 1 and are tagged even if creation returned false.
                resultCreateSlide = JaldaDex.Config.getRenderer().createSlide(code, question,
                    1, answers, isNumeric, rightList, null, true);
                this.AddSlideType(code);
            }
            else if (code.StartsWith("Bubble"))
            {
                resultCreateSlide = JaldaDex.Config.getRenderer().createSlide(code, question,
                    1, answers, isNumeric, rightList, null, true);
                this.AddSlideType(code);
            }
            else
            {
                // Layout 1 is the default; more than ten answers switches to 2, and QABHAlpha
                // overrides both with 10, so 12 choices give 2 and QABHAlpha with two answers
                // gives 10.
                int layout = 1;
                if (answers.Length > 10)
                {
                    layout = 2;
                }
                if (code.StartsWith("QABHAlpha"))
                {
                    layout = 10;
                }
                System.Diagnostics.Trace.WriteLine("createSlide " + layout);
                resultCreateSlide = JaldaDex.Config.getRenderer().createSlide(code, question,
                    layout, answers, isNumeric, rightList, null, true);
                // Preference objects and the type tag are added only after a successful build, and
                // their own return values are not used.
                if (resultCreateSlide)
                {
                    AddSlideObjects(code);
                    AddSlideType(code);
                    if (code.StartsWith("QATexting"))
                    {
                        // The moderation flag comes from the dialog shown in CreateSlide, so
                        // calling this directly uses whatever value the field already holds.
                        if (textingModerated)
                        {
                            JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.TextingModerated, RendererValue.YES.ToString());
                        }
                        else
                        {
                            JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.TextingModerated, RendererValue.NO.ToString());
                        }
                    }
                }
            }
            // The renderer's current Name is read first so it can be restored if renaming throws;
            // this step also runs when creation failed.
            string slideTitle = JaldaDex.Config.getRenderer().getProperty(JaldaDex.RendererProperty.Name);
            if (String.IsNullOrEmpty(slideName))
            {
                // With no name given, the title is suffixed with the standard type label in
                // parentheses, so a title T becomes "T (label)".
                slideName = slideTitle + " (" + EdiVoteRes.SlideTypeStandard + ")" ;
            }
            try
            {
                JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.Name, slideName);
            }
            catch (System.Exception exc) 
            {
                // Any exception from setting the new name falls back to writing the previous
                // title.
                JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.Name, slideTitle);
            }

            return resultCreateSlide;
        }
        return false;
    }

    /// <summary>
    /// Picks the question text, then the answer text, from candidates the renderer extracts from
    /// the current slide, asking the user only when more than one candidate exists.
    /// </summary>
    private Boolean convertSlide(string code)
    {
        Object pQuestion = "";
        Object pAnswers = "";

        ArrayList potentialQuestionList = JaldaDex.Config.getRenderer().extractPotentialQuestionList();
        // With several candidates a selection dialog decides, and a null selection cancels the
        // conversion; with none, conversion stops with false.
        if (potentialQuestionList.Count > 1)
        {
            ShapeSelection shapeSelection = new ShapeSelection(EdiVoteResourcesFile.MORETHANONEQUESTION, potentialQuestionList, true);
            shapeSelection.ShowDialog();

            pQuestion = shapeSelection.getSelection();
            if (pQuestion == null)
            {
                return false;
            }
        }
        else if (potentialQuestionList.Count == 1)
        {
            pQuestion = (String)potentialQuestionList[0];
        }
        else
        {
            return false;
        } 

        ArrayList potentialAnswerList = JaldaDex.Config.getRenderer().extractPotentialAnswerList();
        // The same rule applies to answers, except that cancelling the dialog also shows a message
        // that conversion is impossible.
        if (potentialAnswerList.Count > 1)
        {
            ShapeSelection shapeSelection = new ShapeSelection(EdiVoteResourcesFile.MORETHANONEANSWER, potentialAnswerList, true);
            shapeSelection.ShowDialog();

            pAnswers = shapeSelection.getSelection();
            if (pAnswers == null)
            {
                MessageBox.Show(EdiVoteResourcesFile.CONVERTIMPOSSIBLE);
                return false;
            }

            
        }
        else if (potentialAnswerList.Count == 1)
        {
            pAnswers = (String)potentialAnswerList[0];
        }
        else
        {
            return false;
        }

        // Answers are separated by semicolons, with at most 20 parts; for example "Red;Green;Blue"
        // gives three answers, and any text past the 19th separator stays in the last part.
        string[] ans = ((String)pAnswers).Split(new char[] { ';' }, 20);

        Boolean[] isNumeric = new Boolean[ans.Length];
        for (int i = 0; i < ans.Length; i++) isNumeric[i] = false;

        // MTM codes discard the extracted answers and use two generic labels joined to a number
        // with no space.
        if (code.StartsWith("MTM"))
        {
            ans = new string[2];
            for (int j = 0; j < 2; j++)
            {
                ans[j] = EdiVoteRes.Choice + (j + 1);
            }
        }

        JaldaDex.Config.getRenderer().setBarPreferences(JaldaDex.RendererBarValueType.Percent, JaldaDex.RendererBarPosition.BARPREFERENCEVOTECOUNTER, false, true);

        {
            int resultConvertSlide = JaldaDex.Config.getRenderer().ConvertSlide(code, (String)pQuestion, ans, isNumeric, true);
            // A result of 1 means the slide was already converted; 0 means success, in which case
            // the type tag is added first and the result of AddSlideObjects is returned; any other
            // value is a failure.
            if (resultConvertSlide == 1)
            {
                MessageBox.Show(EdiVoteResourcesFile.CONVERTALREADYDONE);
                return false;
            }
            else if (resultConvertSlide == 0)
            {
                this.AddSlideType(code);
                return this.AddSlideObjects(code);
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Adds optional display objects to the current slide according to the saved preferences,
    /// falling back to a default Preferences object when none can be loaded.
    /// </summary>
    private Boolean AddSlideObjects(string code)
    {
        System.Diagnostics.Trace.WriteLine("AddSlideObjects");
        try
        {
            Preferences preferences = Preferences.LoadPreferences();
            if (preferences == null)
            {
                preferences = new Preferences();
            }
            if (preferences.Timer)
            {
                // The timer is named Clock, with a value of 10 and its flag set to true.
                JaldaDex.Config.getRenderer().addTimer("Clock", 10, true);
            }
            if (preferences.Counter)
            {
                // Counters are all added with -1 as their second argument, here and for the
                // hardware and BYOD counters below.
                JaldaDex.Config.getRenderer().addCounter("Num", -1);
            }
            if (preferences.VoteStatus)
            {
                JaldaDex.Config.getRenderer().addShape(RendererShapeName.VOTESTATUS, null, null);
            }
            if (preferences.CorrectNumber)
            {
                JaldaDex.Config.getRenderer().addShape(RendererShapeName.CORRECTNUMBER, null, null);
            }
            if (preferences.CorrectPercentage)
            {
                JaldaDex.Config.getRenderer().addShape(RendererShapeName.CORRECTPERCENT, null, null);
            }

            if (preferences.StdDev)
            {
                JaldaDex.Config.getRenderer().addShape(RendererShapeName.STANDARDDEVIATION, null, null);
            }
            if (preferences.Variance)
            {
                JaldaDex.Config.getRenderer().addShape(RendererShapeName.VARIANCE, null, null);
            }
            if (preferences.Average)
            {
                JaldaDex.Config.getRenderer().addShape(RendererShapeName.AVERAGE, null, null);
            }

            if (preferences.VoteReceived)
            {
                JaldaDex.Config.getRenderer().addShape(RendererShapeName.RECEIVEDVOTES, null, null);
            }
            if (preferences.RightAnswer)
            {
                JaldaDex.Config.getRenderer().addShape(RendererShapeName.RIGHTANSWER, null, null);
            }
            if (preferences.NonVoteNumber)
            {
                JaldaDex.Config.getRenderer().addShape(RendererShapeName.NONVOTENUMBER, null, null);
            }
            if (preferences.NonVotePercentage)
            {
                JaldaDex.Config.getRenderer().addShape(RendererShapeName.NONVOTEPERCENT, null, null);
            }

            if (preferences.BlueVoteCounter)
            {
                JaldaDex.Config.getRenderer().addCounter("NumHard", -1);
            }
            if (preferences.RedByopadVoteCounter)
            {
                JaldaDex.Config.getRenderer().addCounter("NumByopad", -1);
            }

            // MTM slides set the pre-processing property to after the vote, while all other codes
            // set it to before the vote and also turn on result animation.
            if (!code.StartsWith("MTM"))
            {
                JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.PRETRAITVAR , System.Convert.ToString(RendererValue.BEFOREVOTE) );
                JaldaDex.Config.getRenderer().setResultAnimation(true);
            }
            else
            {
                JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.PRETRAITVAR, System.Convert.ToString(RendererValue.AFTERVOTE));
            }

            // properties of the slide
            JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.SlideAutoDisplayResult, RendererValue.YES.ToString());
            // The WITHPOINTS property follows the WeightFactor preference, and YES or NO is always
            // written.
            if (preferences.WeightFactor)
            {
                JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.WITHPOINTS, RendererValue.YES.ToString());
            }
            else
            {
                JaldaDex.Config.getRenderer().setProperty(JaldaDex.RendererProperty.WITHPOINTS, RendererValue.NO.ToString());
            }
        }
        catch (Exception exc)
        {
            // Any exception ends with false, but objects already added before it stay on the
            // slide.
            return false;
        }
        return true;
    }

    /// <summary>
    /// Only acts when the product check reports Pro; otherwise it changes nothing and still returns
    /// true.
    /// </summary>
    private Boolean AddSlideType(string code)
    {
        try
        {
            Security security = new Security();
            
            if (security.productIsPro())
            {
                // MTM is matched by prefix, while every other code below must match exactly; any
                // unmatched code, such as QABV or QAMSPie, is tagged STANDARD.
                if (code.StartsWith("MTM"))
                {
                    JaldaDex.Config.getRenderer().EdiVoteSlideType = JaldaDex.EdiVoteSlideType.MTM;
                    JaldaDex.Config.getRenderer().addLabel(EdiVoteRes.SlideTypeMTM);
                }
                else if (code.Equals("QABHAlpha"))
                {
                    JaldaDex.Config.getRenderer().EdiVoteSlideType = JaldaDex.EdiVoteSlideType.ALPHANUMERIC;
                    JaldaDex.Config.getRenderer().addLabel(EdiVoteRes.SlideTypeALPHANUMERIC);
                }
                else if (code.Equals("QATexting"))
                {
                    JaldaDex.Config.getRenderer().EdiVoteSlideType = JaldaDex.EdiVoteSlideType.TEXTING;
                    JaldaDex.Config.getRenderer().addLabel(EdiVoteRes.SlideTypeTexting);
                }
                else if (code.Equals("YesNoAbs+"))
                {
                    JaldaDex.Config.getRenderer().EdiVoteSlideType = JaldaDex.EdiVoteSlideType.YESNOABS;
                    JaldaDex.Config.getRenderer().addLabel(EdiVoteRes.SlideTypeYesNoAbs);
                }
                else if (code.Equals("QAMSComparisonGraph"))
                {
                    JaldaDex.Config.getRenderer().EdiVoteSlideType = JaldaDex.EdiVoteSlideType.COMPARISON;
                    JaldaDex.Config.getRenderer().addLabel(EdiVoteRes.SlideTypeComparison);
                }
                else if (code.Equals("Bubble"))
                {
                    JaldaDex.Config.getRenderer().EdiVoteSlideType = JaldaDex.EdiVoteSlideType.BUBBLE;
                    JaldaDex.Config.getRenderer().addLabel(EdiVoteRes.SlideTypeBubble);
                }
                else if (code.Equals("Delegate"))
                {
                    JaldaDex.Config.getRenderer().EdiVoteSlideType = JaldaDex.EdiVoteSlideType.DELEGATE;
                    JaldaDex.Config.getRenderer().addLabel(EdiVoteRes.SlideTypeDelegate);
                }
                else
                {
                    JaldaDex.Config.getRenderer().EdiVoteSlideType = JaldaDex.EdiVoteSlideType.STANDARD;
                    JaldaDex.Config.getRenderer().addLabel(EdiVoteRes.SlideTypeStandard);
                }
            }
        }
        catch (Exception exc)
        {
            // Exceptions from the product check or the renderer are turned into false; a type
            // already set before the failure is not undone.
            return false;
        }
        return true;
    }

    }
}
