/*
 * UI tests of slide authoring, driven through PowerPoint automation and WinForms. `StartProgram`
 * points the directories at a temp folder, opens a presentation with one blank slide and builds
 * the `EdiVote` program on it, so created slides land at index 2 and later. `Vote` runs a timed
 * vote with the Random station, and `Wait` pumps messages meanwhile so COM and WinForms timers
 * keep running. `AnswerDialogs` accepts each modal dialog the code opens, and must be stopped once
 * the test is done. Each test closes the session at the end, for most of them in `finally`. The
 * tests cover slide types, slide conversion, the properties dialog, the game panel, preferences,
 * parameters and language.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JaldaDex;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Slide = WelvoNia.Slide;
using WelvoNia;
using Xunit;

namespace EdiVote.Tests
{
    public class SlideAuthoringTests
    {
        /// <summary>
        /// The blank slide at index 1 stays untouched, so `CreateSlide` output starts at
        /// `deck.Slides[2]`.
        /// </summary>
        static WelvoNia.EdiVote StartProgram(out Presentation deck)
        {
            WelvoNiaTests.UseTempDirectories();
            Microsoft.Office.Interop.PowerPoint.Application ppt = new Microsoft.Office.Interop.PowerPoint.Application();
            deck = ppt.Presentations.Add(MsoTriState.msoTrue);
            deck.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            return new WelvoNia.EdiVote(ppt);
        }

        /// <summary>The Random station votes for 2 s between StartVote and StopVote; then the
        /// session's timer thread ends on its own pass.</summary>
        static Hashtable Vote(WelvoNia.EdiVote edivote)
        {
            // Between start and stop the Random station casts votes for about 2 s.
            edivote.StartVote();
            Wait(2000);
            edivote.StopVote();
            // The extra 1.1 s lets the session's timer thread finish its last pass before the
            // votes are read.
            Wait(1100);
            return edivote.Session.CurrentQuestion.GetVotes();
        }

        /// <summary>
        /// Unlike a plain sleep, this keeps the message loop turning every 20 ms, so UI timers and
        /// PowerPoint callbacks still run on this thread.
        /// </summary>
        static void Wait(int millis)
        {
            DateTime end = DateTime.Now.AddMilliseconds(millis);
            while (DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Answers every modal dialog the code opens: picks the last candidate of a
        /// list and clicks OK. Runs on the UI thread, where ShowDialog keeps pumping.</summary>
        static System.Windows.Forms.Timer AnswerDialogs()
        {
            // A Forms timer ticks only while messages are pumped, either by `Wait`'s `DoEvents` or
            // by the loop inside a dialog's `ShowDialog`.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                // The `ToList` snapshot is needed because setting `DialogResult` closes a modal
                // form, which changes `OpenForms` during the loop.
                foreach (Form f in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    foreach (ListBox list in f.Controls.OfType<ListBox>())
                    {
                        // Selects the last entry. On a `CheckedListBox`, that entry is also
                        // checked, so dialogs that read checked items get one.
                        list.SelectedIndex = list.Items.Count - 1;
                        if (list is CheckedListBox)
                        {
                            ((CheckedListBox)list).SetItemChecked(list.Items.Count - 1, true);
                        }
                    }
                    // Only a box labelled "Timer" is ticked, which is the preference that
                    // `DialogSetsVotingRightsAndPreferences` relies on.
                    foreach (CheckBox box in f.Controls.OfType<CheckBox>().Where(b => b.Text == "Timer"))
                    {
                        box.Checked = true;
                    }
                    // On a modal form, setting the result closes it and returns OK from its
                    // `ShowDialog`.
                    f.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            return timer;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches every descendant control. Taking `[0]` of an empty result throws, so a
            // missing control fails the test.
            return (T)parent.Controls.Find(name, true)[0];
        }

        static void CheckVotes(Hashtable votes, int answers)
        {
            Assert.Equal(10, votes.Count);
            // All ten Random keypads voted, each for an answer number from 1 to the count.
            Assert.All(votes.Values.Cast<object>(), v => Assert.InRange(Convert.ToInt32(v), 1, answers));
        }

        [Fact]
        public void EachTypeIsCreatedAndVoted()
        {
            Presentation deck;
            WelvoNia.EdiVote edivote = StartProgram(out deck);
            SlideCreation creation = new SlideCreation();
            Slide mtm = new Slide();
            mtm.Code = "MTMBar";
            // Only the `voted` types have their votes checked. The `other` types are still created
            // and voted on.
            Slide[] voted = { creation.GetSlideQABV(), creation.GetSlideQABH(), creation.GetSlideQAMSVGraph(), creation.GetSlideQAMSHGraph(), creation.GetSlideQAMSPie(),
                creation.GetSlideComparisonGraph(), creation.GetSlideQAMSVGraphDemoComp(), creation.GetSlideYesNoAbs(), creation.GetSlideBubble(), mtm };
            Slide[] other = { creation.GetSlideScoreHitEdiVote(), creation.GetSlideQABHAlpha(), creation.GetSlideQATexting(), creation.GetSlideAccessOnlineLists() };
            System.Windows.Forms.Timer dialogs = AnswerDialogs();
            edivote.StartShow();
            try
            {
                foreach (Slide type in voted.Concat(other))
                {
                    // Each created slide is named "S " plus its code, and the renderer's name
                    // property must follow it.
                    Assert.True(creation.CreateSlide(type, 4, "S " + type.Code, false), type.Code);
                    Assert.Equal("S " + type.Code, Config.getRenderer().getProperty(RendererProperty.Name));
                    // Not Pro: the type step of creation is refused.
                    Assert.Equal(EdiVoteSlideType.UNKNOWN, Config.getRenderer().EdiVoteSlideType);
                    Hashtable votes = Vote(edivote);
                    if (type.Code == "YesNoAbs+")
                    {
                        Assert.Equal(new[] { "Yes", "No", "Abs" }, Config.getRenderer().getAnswers());
                        // The newest slide is the last one in the deck.
                        Assert.Equal("YES", deck.Slides[deck.Slides.Count].Tags["PROPYESNOABS"]);
                    }
                    // `mtm` is matched by reference, because it is the only `Slide` built here
                    // rather than taken from `SlideCreation`.
                    if (type == mtm)
                    {
                        // Moment-to-moment bars take the keys 1 and 3.
                        Assert.All(votes.Values.Cast<object>(), v => Assert.Contains("" + v, new[] { "1", "3" }));
                    }
                    else if (voted.Contains(type))
                    {
                        CheckVotes(votes, Config.getRenderer().getAnswers().Length);
                    }
                }
            }
            finally
            {
                dialogs.Stop();
                edivote.Session.Close();
            }
        }

        [Fact]
        public void ConvertedSlideVotesOnItsOwnTexts()
        {
            Presentation deck;
            WelvoNia.EdiVote edivote = StartProgram(out deck);
            Microsoft.Office.Interop.PowerPoint.Slide slide = deck.Slides[1];
            slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 10, 10, 500, 40).TextFrame.TextRange.Text = "Title";
            slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 10, 60, 500, 40).TextFrame.TextRange.Text = "Which colour?";
            Microsoft.Office.Interop.PowerPoint.Shape list = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 10, 120, 500, 200);
            list.TextFrame.TextRange.Text = "Red\rGreen\rBlue";
            // "\r" separates paragraphs in a PowerPoint text range, so this is a bulleted list of
            // three answers.
            list.TextFrame.TextRange.ParagraphFormat.Bullet.Type = PpBulletType.ppBulletUnnumbered;
            System.Windows.Forms.Timer dialogs = AnswerDialogs();
            try
            {
                SlideCreation creation = new SlideCreation();
                // With the conversion flag on, count 0 and no name, the current slide is taken
                // over. The question comes from the second text box and the answers from the
                // bulleted paragraphs.
                Assert.True(creation.CreateSlide(creation.GetSlideQABV(), 0, null, true));
                Assert.Equal("Which colour?", Config.getRenderer().getQuestion());
                Assert.Equal(new[] { "Red", "Green", "Blue" }, Config.getRenderer().getAnswers());
                edivote.StartShow();
                CheckVotes(Vote(edivote), 3);
            }
            finally
            {
                dialogs.Stop();
                edivote.Session.Close();
            }
        }

        [Fact]
        public void PropertiesDialogOpensOnEachType()
        {
            Presentation deck;
            WelvoNia.EdiVote edivote = StartProgram(out deck);
            SlideCreation creation = new SlideCreation();
            Assert.True(creation.CreateSlide(creation.GetSlideQABV(), 4, "Q1", false));
            // Each slide type is paired with the name of the panel that the properties dialog must
            // show for it.
            var panels = new[] {
                Tuple.Create(EdiVoteSlideType.STANDARD, "slideStandardCtl1"), Tuple.Create(EdiVoteSlideType.ALPHANUMERIC, "slideFreeAlphaNumericCtl1"),
                Tuple.Create(EdiVoteSlideType.TEXTING, "slideTextingCtl1"), Tuple.Create(EdiVoteSlideType.YESNOABS, "slideYesNoAbsCtl1"),
                Tuple.Create(EdiVoteSlideType.COMPARISON, "slideComparisonCtl1"), Tuple.Create(EdiVoteSlideType.DELEGATE, "slideDelegateCtl1"),
                Tuple.Create(EdiVoteSlideType.BUBBLE, "slideBubble1") };
            foreach (var panel in panels)
            {
                Config.getRenderer().EdiVoteSlideType = panel.Item1;
                // Setting the type writes the enum's name into a tag on slide 2.
                Assert.Equal("" + panel.Item1, deck.Slides[2].Tags["PROPEDIVOTESLIDETYPE"]);
                using (SlideProperties dlg = new SlideProperties())
                {
                    dlg.Initialize(new string[0], new string[0]);
                    // Shown modelessly, so `Visible` reflects the panel that the dialog picked for
                    // the current type.
                    dlg.Show();
                    Assert.True(Find<Control>(dlg, panel.Item2).Visible, panel.Item2);
                }
            }
            edivote.Session.Close();
        }

        [Fact]
        public void ApplyWritesTheValuesTheNextVoteUses()
        {
            Presentation deck;
            WelvoNia.EdiVote edivote = StartProgram(out deck);
            SlideCreation creation = new SlideCreation();
            Assert.True(creation.CreateSlide(creation.GetSlideQABV(), 4, "Q1", false));
            Config.getRenderer().EdiVoteSlideType = EdiVoteSlideType.STANDARD;
            using (SlideProperties dlg = new SlideProperties())
            {
                dlg.Initialize(new string[0], new string[0]);
                dlg.Show();
                Find<CheckBox>(dlg, "checkPercentage").Checked = false;
                Find<CheckBox>(dlg, "checkNonAuto").Checked = true;
                // The "Game" in brackets does not survive, because the slide type is Standard.
                Find<TextBox>(dlg, "textSlideName").Text = "Q2(Game)";
                Find<Button>(dlg, "buttonApply").PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            // The name rule: the part in brackets becomes the type.
            Assert.Equal("Q2 (Standard)", Config.getRenderer().getProperty(RendererProperty.Name));
            Assert.Equal(EdiVoteSlideType.STANDARD, Config.getRenderer().EdiVoteSlideType);
            Assert.Equal("NO", Config.getRenderer().getProperty(RendererProperty.SlideRevisable));
            Assert.Equal("YES", Config.getRenderer().getProperty(RendererProperty.SLIDE_STATUS));   // "Non auto", as the dialog reads it back
            // A demographic picked is stored with its label on the slide; the blank entry clears both.
            foreach (string demo in new[] { "Team", "" })
            {
                using (SlideProperties dlg = new SlideProperties())
                {
                    dlg.Initialize(new[] { "Team" }, new string[0]);
                    dlg.Show();
                    // The blank entry is selected on the second pass, and that clears the
                    // demographic.
                    Find<ComboBox>(dlg, "comboDemo").SelectedItem = demo;
                    Find<Button>(dlg, "buttonApply").PerformClick();
                }
                Shapes shapes = deck.Slides[2].Shapes;
                Assert.Equal(demo, Config.getRenderer().getProperty(RendererProperty.DefaultCriteria));
                // The "CRITERIALABEL" shape is expected only while a demographic is set.
                Assert.Equal(demo != "", Enumerable.Range(1, shapes.Count).Any(i => shapes[i].Name == "CRITERIALABEL"));
            }
            edivote.StartShow();
            try
            {
                // The slide shows its results at the stop.
                Hashtable votes = Vote(edivote);
                Microsoft.Office.Interop.PowerPoint.Slide slide = deck.Slides[2];
                for (int i = 1; i <= 4; i++)
                {
                    // Counts the votes for answer i. With percentages unchecked, the second item
                    // of bar group i shows that count and no "%".
                    int count = votes.Values.Cast<object>().Count(v => Convert.ToInt32(v) == i);
                    string text = slide.Shapes["bargroup" + i].GroupItems[2].TextFrame.TextRange.Text;
                    Assert.DoesNotContain("%", text);
                    Assert.Contains("" + count, text);
                }
            }
            finally
            {
                edivote.Session.Close();
            }
        }

        [Fact]
        public void DialogSetsVotingRightsAndPreferences()
        {
            Presentation deck;
            WelvoNia.EdiVote edivote = StartProgram(out deck);
            // Saved as off first, so any timer on the next slide can only come from the dialog's
            // preference change.
            Preferences.getPreferences().Timer = false;
            Preferences.SavePreferences();
            SlideCreation creation = new SlideCreation();
            Assert.True(creation.CreateSlide(creation.GetSlideQABV(), 4, "Q1", false));
            int shapes = deck.Slides[2].Shapes.Count;
            Config.getRenderer().EdiVoteSlideType = EdiVoteSlideType.STANDARD;
            System.Windows.Forms.Timer dialogs = AnswerDialogs();
            try
            {
                using (SlideProperties dlg = new SlideProperties())
                {
                    dlg.Initialize(new string[0], new[] { "Board", "Staff" });
                    dlg.Show();
                    // This opens a modal dialog that `AnswerDialogs` answers with the last
                    // candidate, "Staff". The preferences dialog that follows gets its "Timer" box
                    // ticked.
                    Find<Button>(dlg, "buttonVotingRightsDefine").PerformClick();
                    Find<Button>(dlg, "buttonPrefs").PerformClick();
                    Find<Button>(dlg, "buttonApply").PerformClick();
                }
                Assert.Equal("<VotingRightsData><Right>Staff</Right></VotingRightsData>", Config.getRenderer().getProperty(RendererProperty.VoterRights));
                // The saved preferences give the next slide a timer.
                Assert.True(creation.CreateSlide(creation.GetSlideQABV(), 4, "Q2", false));
                // The single extra shape on slide 3 is the timer that the saved preference adds.
                Assert.Equal(shapes + 1, deck.Slides[3].Shapes.Count);
            }
            finally
            {
                dialogs.Stop();
                // Puts the in-memory preference back, so later code in this process starts with
                // the timer off.
                Preferences.getPreferences().Timer = false;
                edivote.Session.Close();
            }
        }

        [Fact]
        public void GamePanelWritesTheRightAnswers()
        {
            Presentation deck;
            WelvoNia.EdiVote edivote = StartProgram(out deck);
            SlideCreation creation = new SlideCreation();
            Assert.True(creation.CreateSlide(creation.GetSlideQABV(), 4, "Q1", false));
            SlideGameControlNew game = new SlideGameControlNew();
            game.Initialize();
            DataGridView grid = Find<DataGridView>(game, "dataGridView1");
            // One grid row per answer of the four-answer slide.
            Assert.Equal(4, grid.Rows.Count);
            // Row 1 is answer 2. Column 1 marks it right and column 2 sets its weight to "5",
            // which is stored as the number 5.
            grid.Rows[1].Cells[1].Value = true;
            grid.Rows[1].Cells[2].Value = "5";
            Assert.True(game.OK());
            Assert.Equal(new[] { false, true, false, false }, Config.getRenderer().getRights());
            Assert.Equal(5, Config.getRenderer().getWeights()[1]);
            // on a slide without answers the grid is empty, and OK saves none
            Assert.True(((PowerPointRenderer.PowerPointCtl)Config.getRenderer()).createSlide("Q", "Who?", 1, null, null, null, null, false));
            game.Initialize();
            Assert.Equal(0, grid.Rows.Count);
            Assert.True(game.OK());
            edivote.Session.Close();
        }

        [Fact]
        public void ParametersAndLanguageAreKept()
        {
            WelvoNiaTests.UseTempDirectories();
            Parameters p = new Parameters();
            p.DemoInfo = "Team";
            Assert.True(Parameters.SaveParameters(p));
            Assert.Equal("Team", Parameters.LoadParameters().DemoInfo);
            // The file ends in a newline, which `GetLanguage` must not return.
            File.WriteAllText(Config.DataDirectory + "EdiVoteLanguage.txt", "fr-FR\n");
            Assert.Equal("fr-FR", EdiVoteLanguage.GetLanguage(Config.DataDirectory));
            EdiVoteLanguage.SetLanguage(Config.DataDirectory, "fr-FR\n");
            // Applying the language sets the thread's UI culture.
            Language.Apply();
            Assert.Equal("fr-FR", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
            // Set back to en-US so tests that run later on this thread use English again.
            EdiVoteLanguage.SetLanguage(Config.DataDirectory, "en-US");
            Language.Apply();
        }

    }
}
