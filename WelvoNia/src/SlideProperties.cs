/*
 * Loads the current slide's settings from Config.getRenderer() into the form's controls, lets the
 * user pick a slide type, and writes the settings back when Apply is clicked. Initialize must run
 * before the form is shown, because Load and the type handler read demoList and the voting-rights
 * button uses voterCategories. Load records the slide's type in oldType, and Apply branches on it.
 * Texting, yes/no/abstain, comparison, delegate and bubble slides hide the type combo, and Apply
 * hands them to their own control's OK. For the other types, picking an item shows that type's
 * control; Apply removes the old type's data if the type changed, calls the new control's OK, and
 * writes the shared settings only when OK returns true.
 */
using JaldaDex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace WelvoNia
{
    public partial class SlideProperties : Form
    {
        /// <summary>
        /// Extra demographic names from the caller. Load adds them to comboDemo after the
        /// renderer's own, and the standard and team-game controls receive them.
        /// </summary>
        private string[] demoList;
        /// <summary>
        /// Passed to the voting-rights dialog as its list of categories.
        /// </summary>
        private string[] voterCategories;
        /// <summary>
        /// The slide's type as read in Load. Apply uses it to pick the right OK path and to tell
        /// whether the type has changed.
        /// </summary>
        private EdiVoteSlideType oldType = EdiVoteSlideType.UNDEFINED;

        public SlideProperties()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the caller's lists. The form reads them later from Load and from the button
        /// handlers, so this call must come before ShowDialog.
        /// </summary>
        public void Initialize(string[] demoList, string[] voterCategories)
        {
            this.demoList = demoList;
            this.voterCategories = voterCategories;
        }

        private void SlideProperties_Load(object sender, EventArgs e)
        {
            // Combo indices follow the order items are added here: Standard 0, Game 1, Demographic
            // 2, Ranking 3, Rating 4, Team game 5. The index numbers used below depend on this
            // order.
            comboSlideType.Items.Clear();
            comboSlideType.Items.Add(EdiVoteRes.SlideTypeStandard);
            // Only the Standard item is added for every product. The other five appear only when
            // productIsPro returns true, so the combo holds either 1 or 6 items.
            Security security = new Security();
            if (security.productIsPro())
            {
                comboSlideType.Items.Add(EdiVoteRes.SlideTypeGame);
                comboSlideType.Items.Add(EdiVoteRes.SlideTypeDemo);
                comboSlideType.Items.Add(EdiVoteRes.SlideTypeRanking);
                comboSlideType.Items.Add(EdiVoteRes.SlideTypeRating);
                comboSlideType.Items.Add(EdiVoteRes.SlideTypeTeamGame);
            }
            // All type controls start hidden. Only the branch below that matches the slide's type
            // makes one visible.
            slideStandardCtl1.Visible = false;
            slideGameControl1.Visible = false;
            slideGameControlNew1.Visible = false;
            slideDemoCtl1.Visible = false;
            slideRankingCtl1.Visible = false;
            slideRatingCtl1.Visible = false;
            slideTeamGame1.Visible = false;
            slideTextingCtl1.Visible = false;
            slideFreeAlphaNumericCtl1.Visible = false;

            slideDemoCtl1.Visible = false;
            slideComparisonCtl1.Visible = false;
            slideYesNoAbsCtl1.Visible = false;
            slideDelegateCtl1.Visible = false;
            slideBubble1.Visible = false;
            // The combo is re-enabled and shown on each load, since the texting, yes/no/abstain,
            // comparison, delegate and bubble branches may hide or disable it.
            comboSlideType.Enabled = true;
            comboSlideType.Visible = true;

            // Setting SelectedIndex below raises comboSlideType_SelectedIndexChanged, which shows
            // and initializes the matching control. Types with no combo item instead show their
            // control directly.
            EdiVoteSlideType type = Config.getRenderer().EdiVoteSlideType;
            oldType = type;
            Trace.WriteLine("SlideProperties_Load " + type);
            if (type == EdiVoteSlideType.STANDARD)
            {
                // Index 0 always exists, so the Standard type needs no bounds check.
                comboSlideType.SelectedIndex = 0;
            }
            else if (type == EdiVoteSlideType.GAME)
            {
                // For a Game slide, index 1 selects the Game item, whose handler shows
                // slideGameControlNew1 rather than slideGameControl1.
                selectSlideType(1);
            }
            else if (type == EdiVoteSlideType.DEMOGRAPHIC)
            {
                selectSlideType(2);
            }
            else if (type == EdiVoteSlideType.RANKING)
            {
                selectSlideType(3);
            }
            else if (type == EdiVoteSlideType.RATING)
            {
                selectSlideType(4);
            }
            else if (type == EdiVoteSlideType.ALPHANUMERIC)
            {
                // An alphanumeric slide gets a combo holding only its own item, so the user cannot
                // switch it to another type. Index 0 then selects that item.
                comboSlideType.Items.Clear();
                comboSlideType.Items.Add(EdiVoteRes.SlideTypeALPHANUMERIC);
                comboSlideType.SelectedIndex = 0;
            }
            else if (type == EdiVoteSlideType.TEAMGAME)
            {
                Trace.WriteLine("comboSlideType.SelectedIndex = 5");
                selectSlideType(5);

            }
            else if (type == EdiVoteSlideType.TEXTING)
            {
                // The combo stays enabled here but hidden. Apply never reads it for this type,
                // because the texting branch returns first.
                comboSlideType.Visible = false;
                slideTextingCtl1.Visible = true;
                slideTextingCtl1.Initialize();
            }
            else if (type == EdiVoteSlideType.YESNOABS)
            {
                // Yes/no/abstain, delegate and bubble slides hide and disable the combo and
                // initialize their own control. Apply sends them to that control's OK.
                comboSlideType.Visible = false;
                comboSlideType.Enabled = false;
                slideYesNoAbsCtl1.Visible = true;
                slideYesNoAbsCtl1.Initialize();
            }
            else if (type == EdiVoteSlideType.COMPARISON)
            {
                comboSlideType.Visible = false;
                slideComparisonCtl1.Visible = true;
                slideComparisonCtl1.Initialize();
            }
            else if (type == EdiVoteSlideType.DELEGATE)
            {
                comboSlideType.Visible = false;
                comboSlideType.Enabled = false;
                slideDelegateCtl1.Visible = true;
                slideDelegateCtl1.Initialize();
            }
            else if (type == EdiVoteSlideType.BUBBLE)
            {
                comboSlideType.Visible = false;
                comboSlideType.Enabled = false;
                slideBubble1.Visible = true;
                slideBubble1.Initialize();
            }
            // Nbre de décimale
            int decimalNum = 0;
            // A missing or non-numeric property leaves decimalNum at 0. Convert.ToInt32 of a null
            // string gives 0, and a format error is caught.
            try
            {
                decimalNum = Convert.ToInt32(Config.getRenderer().getProperty(RendererProperty.PercentageDecimalNumber));
            }
            catch (Exception) { }
            // NumericUpDown.Value accepts only numbers from Minimum to Maximum, which the designer
            // sets to 0 to 3 for this control.
            numericDecimal.Value = decimalNum;

            // son
            initSoundList();
            // The stored sound name both ticks checkVote and picks the file in the list that
            // initSoundList just rebuilt from the personal sound directory. An empty or missing
            // value leaves the box unticked.
            string sound = Config.getRenderer().getProperty(RendererProperty.PreferenceSlideVoteOption);
            if (!String.IsNullOrEmpty(sound))
            {
                checkVote.Checked = true;
                comboSoundVote.SelectedItem = sound;
            }
            // refresh time
            int refreshTime = 0;
            try
            {
                refreshTime = Convert.ToInt32(Config.getRenderer().getProperty(RendererProperty.RefreshTime));
            }
            catch (Exception) { }
            // A refresh time of 0, including a missing property, leaves the box unticked and the
            // control at its default of 1. A positive value must also lie within the control's
            // range of 1 to 60.
            if (refreshTime > 0)
            {
                checkRefreshTime.Checked = true;
                numericRefreshTime.Value = refreshTime;
            }
            else
            {
                checkRefreshTime.Checked = false;
            }
            //pollname
            string pollName = Config.getRenderer().getProperty(RendererProperty.Name);
            textSlideName.Text = pollName;
            // revisable
            if (Config.getRenderer().getProperty(RendererProperty.SlideRevisable).Equals(
                    RendererValue.YES.ToString()))
            {
                // The property is compared with the name of RendererValue.YES; any other stored
                // text leaves the box unticked. The non-auto and percentage boxes below follow the
                // same rule.
                checkRevisable.Checked = true;
            }
            else
            {
                checkRevisable.Checked = false;
            }
            if (Config.getRenderer().getProperty(RendererProperty.SLIDE_STATUS).Equals(
               RendererValue.YES.ToString()))
            {
                checkNonAuto.Checked = true;
            }
            else
            {
                checkNonAuto.Checked = false;
            }
            // percentage
            if (Config.getRenderer().getProperty(RendererProperty.BarValueType).Equals(RendererValue.YES.ToString()))
            {
                checkPercentage.Checked = true;
            }
            else
            {
                checkPercentage.Checked = false;
            }

            // demographie
            comboDemo.Items.Clear();
            // The blank first entry gives a choice other than a demographic name: Apply clears the
            // demographic with it.
            comboDemo.Items.Add("");
            // Holds a blank entry, then the renderer's demographic names, then any names from
            // demoList not already listed. For example, renderer names {A, B} and demoList {B, C}
            // give "", A, B, C.
            string[] demoNameList = Config.getRenderer().getDemographies();
            for (int i = 0; i < demoNameList.Length; i++)
            {
                comboDemo.Items.Add(demoNameList[i]);
            }
            for (int i = 0; i < demoList.Length; i++)
            {
                if (!comboDemo.Items.Contains(demoList[i]))
                {
                    comboDemo.Items.Add(demoList[i]);
                }
            }
            // Selects the slide's current demographic. A name not in the list leaves the blank
            // entry unselected too.
            string oneDemo = Config.getRenderer().getProperty(RendererProperty.DefaultCriteria);
            if (!String.IsNullOrEmpty(oneDemo))
            {
                comboDemo.SelectedItem = oneDemo;
            }
            // nonvote
            string[] slideNameList = Config.getRenderer().getSlideNameList();
            // Lists the renderer's slide names so a no-vote slide can be chosen. A stored
            // NoVoteSlide value ticks checkNonVote and selects that name.
            comboNonVote.Items.Clear();
            foreach (string one in slideNameList)
            {
                comboNonVote.Items.Add(one);
            }
            pollName = Config.getRenderer().getProperty(RendererProperty.NoVoteSlide);
            if (!String.IsNullOrEmpty(pollName))
            {
                checkNonVote.Checked = true;
                comboNonVote.SelectedItem = pollName;
            }
            else
            {
                checkNonVote.Checked = false;
            }
            string uid = Config.getRenderer().getSlideCode();

            // Voting rights
            string votingRights = Config.getRenderer().getProperty(RendererProperty.VoterRights);
            // The text holds either XML that contains "VotingRightsData" or a dash-separated list.
            // buttonVotingRightsDefine_Click tells the two apart.
            textVotingRights.Text = votingRights;
            System.Diagnostics.Trace.WriteLine("Slide propretioes Load End");

        }

        /// <summary>
        /// The Pro-only types have no item when the product is not Pro: such a slide then opens
        /// with no type selected, and Apply leaves it as it is.
        /// </summary>
        private void selectSlideType(int index)
        {
            if (index < comboSlideType.Items.Count)
            {
                comboSlideType.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Shows the control for the chosen type and initializes it. The same control's OK is
        /// called later by Apply.
        /// </summary>
        private void comboSlideType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when Items.Clear in Load resets the selection. There is then
            // nothing to show.
            if (comboSlideType.SelectedItem == null)
            {
                return;
            }
            string type = (String)comboSlideType.SelectedItem;
            // Hides every control the combo can select before showing one. The yes/no/abstain and
            // delegate controls are not in this list, because no combo item leads to them.
            slideStandardCtl1.Visible = false;
            slideGameControl1.Visible = false;
            slideGameControlNew1.Visible = false;
            slideDemoCtl1.Visible = false;
            slideRankingCtl1.Visible = false;
            slideRatingCtl1.Visible = false;
            slideFreeAlphaNumericCtl1.Visible = false;
            slideTeamGame1.Visible = false;
            slideTextingCtl1.Visible = false;
            slideComparisonCtl1.Visible = false;
            slideBubble1.Visible = false;
            Trace.WriteLine("comboSlideType_SelectedIndexChanged " + type);
            // Matching uses the localized item text from EdiVoteRes, so these strings must stay
            // the same as those added in Load.
            if (type.Equals(EdiVoteRes.SlideTypeStandard))
            {
                slideStandardCtl1.Visible = true;
                slideStandardCtl1.Initialize(demoList);
            }
            else if (type.Equals(EdiVoteRes.SlideTypeGame))
            {
                slideGameControlNew1.Visible = true;
                slideGameControlNew1.Initialize();
            }
            else if (type.Equals(EdiVoteRes.SlideTypeDemo))
            {
                slideDemoCtl1.Visible = true;
                slideDemoCtl1.Initialize();
            }
            else if (type.Equals(EdiVoteRes.SlideTypeRanking))
            {
                slideRankingCtl1.Visible = true;
                slideRankingCtl1.Initialize();
            }
            else if (type.Equals(EdiVoteRes.SlideTypeRating))
            {
                slideRatingCtl1.Visible = true;
                slideRatingCtl1.Initialize();
            }
            else if (type.Equals(EdiVoteRes.SlideTypeALPHANUMERIC))
            {
                slideFreeAlphaNumericCtl1.Visible = true;
                slideFreeAlphaNumericCtl1.Initialize();
            }
            else if (type.Equals(EdiVoteRes.SlideTypeTeamGame))
            {
                slideTeamGame1.Visible = true;
                slideTeamGame1.Initialize(demoList);
            }
        }

        /// <summary>
        /// Types that have their own control finish here through that control's OK and skip the
        /// shared settings below. The other types go through the combo's selection.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Texting, comparison, bubble and delegate slides close with OK as soon as their
            // control's OK returns, whatever it returns.
            if (oldType == EdiVoteSlideType.TEXTING)
            {
                slideTextingCtl1.OK();
                DialogResult = DialogResult.OK;
                return;
            }

            // Yes/no/abstain is the only dedicated type that also saves the demographic choice. It
            // uses the same rules as the demographic step near the end of this method.
            if (oldType == EdiVoteSlideType.YESNOABS)
            {
                slideYesNoAbsCtl1.OK();
                DialogResult = DialogResult.OK;
                if (!String.IsNullOrEmpty((String)comboDemo.SelectedItem))
                {
                    Config.getRenderer().setProperty(RendererProperty.DefaultCriteria, (String)comboDemo.SelectedItem);
                    Parameters p = Parameters.LoadParameters();
                    Config.getRenderer().addShape(RendererShapeName.CRITERIALABEL, null, p.DemoInfo);

                }
                else
                {
                    // The blank entry clears the demographic.
                    if (comboDemo.SelectedItem != null) Config.getRenderer().setProperty(RendererProperty.DefaultCriteria, "");
                    // When nothing is selected, the stored criteria is kept but the criteria label
                    // shape is still deleted. The -1 argument is passed to deleteShape unchanged.
                    Config.getRenderer().deleteShape(RendererShapeName.CRITERIALABEL, -1);
                }
                return;
            }

            if (oldType == EdiVoteSlideType.COMPARISON)
            {
                slideComparisonCtl1.OK();
                DialogResult = DialogResult.OK;
                return;
            }
            if (oldType == EdiVoteSlideType.BUBBLE)
            {
                slideBubble1.OK();
                DialogResult = DialogResult.OK;
                return;
            }

            if (oldType == EdiVoteSlideType.DELEGATE)
            {
                slideDelegateCtl1.OK();
                DialogResult = DialogResult.OK;
                return;
            }

            // A slide whose Pro-only type has no combo item lands here with nothing selected.
            // Apply then does nothing and the dialog stays open.
            if (comboSlideType.SelectedItem == null)
            {
                return;
            }
            // rc stays false unless the chosen control's OK succeeds. Only then are the shared
            // settings written, the results reset and the dialog closed.
            bool rc = false;
            String type = (String)comboSlideType.SelectedItem;
            Trace.WriteLine("type " + type);
            if (type.Equals(EdiVoteRes.SlideTypeStandard))
            {
                // Changing the type first calls RemoveOldData, which removes the previous type's
                // data through that type's control, before the new control's OK writes its own.
                if (oldType != EdiVoteSlideType.STANDARD)
                {
                    RemoveOldData();
                }
                // The slide's type and its label change only when OK returns true. On false the
                // dialog stays open, though RemoveOldData may already have run.
                rc = slideStandardCtl1.OK();
                if (rc)
                {
                    Config.getRenderer().EdiVoteSlideType = EdiVoteSlideType.STANDARD;
                    Config.getRenderer().addLabel(EdiVoteRes.SlideTypeStandard);
                }
            }
            else if (type.Equals(EdiVoteRes.SlideTypeGame))
            {
                if (oldType != EdiVoteSlideType.GAME)
                {
                    RemoveOldData();
                }
                rc = slideGameControlNew1.OK();
                if (rc)
                {
                    Config.getRenderer().EdiVoteSlideType = EdiVoteSlideType.GAME;
                    Config.getRenderer().addLabel(EdiVoteRes.SlideTypeGame);
                }
            }
            else if (type.Equals(EdiVoteRes.SlideTypeDemo))
            {
                if (oldType != EdiVoteSlideType.DEMOGRAPHIC)
                {
                    RemoveOldData();
                }
                rc = slideDemoCtl1.OK();
                if (rc)
                {
                    Config.getRenderer().EdiVoteSlideType = EdiVoteSlideType.DEMOGRAPHIC;
                    Config.getRenderer().addLabel(EdiVoteRes.SlideTypeDemo);
                }
            }
            else if (type.Equals(EdiVoteRes.SlideTypeRanking))
            {
                if (oldType != EdiVoteSlideType.RANKING)
                {
                    RemoveOldData();
                }
                rc = slideRankingCtl1.OK();
                if (rc)
                {
                    Config.getRenderer().EdiVoteSlideType = EdiVoteSlideType.RANKING;
                    Config.getRenderer().addLabel(EdiVoteRes.SlideTypeRanking);
                }
            }
            else if (type.Equals(EdiVoteRes.SlideTypeRating))
            {
                if (oldType != EdiVoteSlideType.RATING)
                {
                    RemoveOldData();
                }
                rc = slideRatingCtl1.OK();
                if (rc)
                {
                    Config.getRenderer().EdiVoteSlideType = EdiVoteSlideType.RATING;
                    Config.getRenderer().addLabel(EdiVoteRes.SlideTypeRating);
                }
            }
            else if (type.Equals(EdiVoteRes.SlideTypeALPHANUMERIC))
            {
                // Alphanumeric Apply neither removes data nor changes the stored type or label. It
                // only calls the control's OK and then writes the shared settings.
                rc = slideFreeAlphaNumericCtl1.OK();
            }
            else if (type.Equals(EdiVoteRes.SlideTypeTeamGame))
            {
                if (oldType != EdiVoteSlideType.TEAMGAME)
                {
                    RemoveOldData();
                }
                rc = slideTeamGame1.OK();
                if (rc)
                {
                    Config.getRenderer().EdiVoteSlideType = EdiVoteSlideType.TEAMGAME;
                    Config.getRenderer().addLabel(EdiVoteRes.SlideTypeTeamGame);
                }
            }
            Trace.WriteLine("rc " + rc);
            if (rc)
            {
                // nb decimal
                int decimalNum = 0;
                try
                {
                    // The control holds a whole number from 0 to 3, so the cast keeps the value as
                    // it is.
                    decimalNum = (int)numericDecimal.Value;
                }
                catch (Exception) { }
                Trace.WriteLine("decimalNum " + decimalNum);
                Config.getRenderer().setProperty(RendererProperty.PercentageDecimalNumber, Convert.ToString(decimalNum));
                // son
                String sound = "";
                // An unticked box stores the empty string, which Load reads back as no sound. A
                // ticked box with no file selected stores null.
                if (checkVote.Checked)
                {
                    sound = (string)comboSoundVote.SelectedItem;
                }
                Config.getRenderer().setProperty(RendererProperty.PreferenceSlideVoteOption, sound);
                // refreshTime
                if (checkRefreshTime.Checked)
                {
                    // A refresh time marks the slide RUNNING. For example, ticking the box with 10
                    // stores "10" and RUNNING.
                    int refreshTime = (int)numericRefreshTime.Value;
                    Config.getRenderer().setProperty(RendererProperty.RefreshTime,
                        refreshTime.ToString());
                    Config.getRenderer().setProperty(RendererProperty.SLIDE_MODE,
                        Convert.ToString(RendererValue.RUNNING));
                }
                else
                {
                    // With no refresh time, the mode is STARTED, except for slide codes that begin
                    // with "MTM", which stay RUNNING.
                    Config.getRenderer().setProperty(RendererProperty.RefreshTime, null);
                    String slideCode = Config.getRenderer().getSlideCode();
                    if (!slideCode.StartsWith("MTM"))
                    {
                        Config.getRenderer().setProperty(RendererProperty.SLIDE_MODE,
                            Convert.ToString(RendererValue.STARTED));
                    }
                    else
                    {
                        Config.getRenderer().setProperty(RendererProperty.SLIDE_MODE,
                            Convert.ToString(RendererValue.RUNNING));
                    }
                }

                //slide name
                String slideName = textSlideName.Text;
                String oldSlideName = Config.getRenderer().getProperty(RendererProperty.Name);
                // An empty name box builds the name from the stored name and the type. For
                // example, a stored "Q1" with type Standard gives "Q1 (Standard)".
                if (String.IsNullOrEmpty(slideName))
                {
                    slideName = oldSlideName + " (" + type + ")";
                }
                else
                {
                    // A name holding only one of the two brackets is kept as typed.
                    if ((slideName.IndexOf("(") != -1) && (slideName.IndexOf(")") != -1))
                    {
                        // Keeps the text before "(" without its trailing spaces, then appends the
                        // current type. For example, "Q1 (Standard)" and "Q1(Standard)" with type
                        // Game both give "Q1 (Game)".
                        slideName = slideName.Substring(0, slideName.IndexOf("(")).TrimEnd() + " (" + type + ")";
                    }
                }
                // Any exception from setting the name is treated as a name clash. The message is
                // shown and the previous name is written back.
                try
                {
                    Config.getRenderer().setProperty(RendererProperty.Name, slideName);
                }
                catch (Exception)
                {
                    MessageBox.Show("Name '" + slideName + "' already exist. Use default One");
                    Config.getRenderer().setProperty(RendererProperty.Name, oldSlideName);
                }
                //revisable
                if (checkRevisable.Checked)
                {
                    // Revisable, non-auto and percentage are each stored as the name of YES or NO,
                    // which Load compares against.
                    Config.getRenderer().setProperty(RendererProperty.SlideRevisable,
                        RendererValue.YES.ToString());
                }
                else
                {
                    Config.getRenderer().setProperty(RendererProperty.SlideRevisable,
                        RendererValue.NO.ToString());
                }
                // non auto
                if (checkNonAuto.Checked)
                {
                    Config.getRenderer().setProperty(RendererProperty.SLIDE_STATUS,
                        RendererValue.YES.ToString());
                }
                else
                {
                    Config.getRenderer().setProperty(RendererProperty.SLIDE_STATUS,
                        RendererValue.NO.ToString());
                }
                // percentage 
                if (checkPercentage.Checked)
                {
                    Config.getRenderer().setProperty(RendererProperty.BarValueType,
                        Convert.ToString(RendererValue.YES));
                }
                else
                {
                    Config.getRenderer().setProperty(RendererProperty.BarValueType,
                        Convert.ToString(RendererValue.NO));

                }
                // demographie 
                if (!String.IsNullOrEmpty((String)comboDemo.SelectedItem))
                {
                    // A non-empty demographic sets DefaultCriteria and adds a criteria label shape
                    // built from the saved Parameters' DemoInfo.
                    Config.getRenderer().setProperty(RendererProperty.DefaultCriteria, (String)comboDemo.SelectedItem);
                    Parameters p = Parameters.LoadParameters();
                    Config.getRenderer().addShape(RendererShapeName.CRITERIALABEL, null, p.DemoInfo);
                }
                else
                {
                    // The blank entry clears the demographic.
                    if (comboDemo.SelectedItem != null) Config.getRenderer().setProperty(RendererProperty.DefaultCriteria, "");
                    // When nothing is selected, DefaultCriteria is left as it was, but the label
                    // shape is still deleted.
                    Config.getRenderer().deleteShape(RendererShapeName.CRITERIALABEL, -1);

                }
                // NonVote 
                if (checkNonVote.Checked)
                {
                    // A ticked box with no slide chosen leaves the stored no-vote slide as it was.
                    if (comboNonVote.SelectedItem != null)
                    {
                        Config.getRenderer().setProperty(RendererProperty.NoVoteSlide,
                            (String)comboNonVote.SelectedItem);
                    }
                }
                else
                {
                    // Unticking stores the empty string, which Load reads as no no-vote slide.
                    Config.getRenderer().setProperty(RendererProperty.NoVoteSlide, "");
                }
                // Voting rights Category
                string votingRights = textVotingRights.Text;
                // Saves the text unchanged, whether it is XML or a dash-separated list.
                Config.getRenderer().setProperty(RendererProperty.VoterRights, votingRights);
               
            }
            if (rc)
            {
                // Results are reset only after a successful Apply, once all settings are written.
                Config.getRenderer().resetResult(true);
                DialogResult = DialogResult.OK;
            }

        }

        /// <summary>
        /// Uses oldType to choose which control removes its data. An old type of alphanumeric,
        /// undefined or any type with its own control removes nothing.
        /// </summary>
        private void RemoveOldData()
        {
            if (oldType == EdiVoteSlideType.STANDARD)
            {
                slideStandardCtl1.Remove();
            }
            else if (oldType == EdiVoteSlideType.GAME)
            {
                slideGameControlNew1.Remove();
            }
            else if (oldType == EdiVoteSlideType.DEMOGRAPHIC)
            {
                slideDemoCtl1.Remove();
            }
            else if (oldType == EdiVoteSlideType.RANKING)
            {
                slideRankingCtl1.Remove();
            }
            else if (oldType == EdiVoteSlideType.RATING)
            {
                slideRatingCtl1.Remove();
            }
            else if (oldType == EdiVoteSlideType.TEAMGAME)
            {
                slideTeamGame1.Remove();
            }
        }

        /// <summary>
        /// Copies a chosen audio file into the personal sound directory and then rebuilds the sound
        /// list.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.CheckFileExists = true;
            // The filter shows .mp3 and .wav files. CheckFileExists makes the dialog refuse a name
            // that does not exist.
            openFileDialog.Filter = "Audio Files (WAV;MP3) | *.mp3; *.wav";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    String fileName = openFileDialog.FileName;
                    FileInfo fileInfo = new FileInfo(fileName);
                    // The target path is the directory text joined directly to the file name, so
                    // Config.PersonalSoundDirectory must end with a path separator. The final
                    // argument overwrites a file of the same name.
                    File.Copy(openFileDialog.FileName, Config.PersonalSoundDirectory + fileInfo.Name, true);
                }
                catch (Exception err)
                {
                    Trace.WriteLine("Copy Sound file Error " + err.Message);
                }
                // Runs even after a failed copy. Rebuilding clears the list, so any earlier sound
                // selection is lost.
                initSoundList();
            }
        }

        /// <summary>
        /// Fills comboSoundVote with the file names found in the personal sound directory, and
        /// clears its current selection first.
        /// </summary>
        private void initSoundList()
        {
            comboSoundVote.Items.Clear();
            DirectoryInfo di = new DirectoryInfo(Config.PersonalSoundDirectory);
            FileInfo[] fsi = di.GetFiles();
            for (int i = 0; i < fsi.Length; i++)
            {
                // The test is a case-insensitive substring match, so a name such as "beep.WAV" is
                // listed, and so is "beep.wav.old".
                if (fsi[i].Name.ToLower().IndexOf(".wav") != -1)
                {
                    comboSoundVote.Items.Add(fsi[i].Name);
                }
                else if (fsi[i].Name.ToLower().IndexOf(".mp3") != -1)
                {
                    comboSoundVote.Items.Add(fsi[i].Name);
                }
            }
        }

        private void buttonPrefs_Click(object sender, EventArgs e)
        {
            PreferencesDlg dlg = new PreferencesDlg();
            dlg.ShowDialog();
        }

        /// <summary>
        /// Opens the voting-rights dialog with the current text and replaces the text with the
        /// dialog's XML after OK.
        /// </summary>
        private void buttonVotingRightsDefine_Click(object sender, EventArgs e)
        {
            EdiVoteVotingRightsListDlg dlg = new EdiVoteVotingRightsListDlg(voterCategories);
            if (textVotingRights.Text.Length > 0)
            {
                // Text containing "VotingRightsData" goes to the dialog as XML. Any other text is
                // split on '-', so "A-B" gives {"A", "B"}.
                if (textVotingRights.Text.IndexOf("VotingRightsData") != -1)
                {
                    dlg.XMLVotingRights = textVotingRights.Text;
                }
                else
                {
                    string[] votingRightsList = new string[] { };
                    votingRightsList = textVotingRights.Text.Split('-');
                    dlg.VotingRights = votingRightsList;
                }
            }
            else
            {
                dlg.VotingRights = new string[] { };
            }

            // Cancel leaves the text unchanged. After OK, a null XMLVotingRights clears the text,
            // which Apply then stores as empty voting rights.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.XMLVotingRights != null)
                {
                    textVotingRights.Text = dlg.XMLVotingRights;
                }
                else
                {
                    textVotingRights.Text = "";
                }
            }
        }
    }
}
