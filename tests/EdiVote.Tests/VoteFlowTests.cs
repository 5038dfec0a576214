/*
 * Drives whole slide shows through the PowerPoint interop types. Each test builds a fresh deck in
 * its own temporary folder, lets SlideCreation add numbered voting slides after a blank first
 * slide, runs the show and steps it with Next to start and stop votes. Assertions compare what the
 * session stored, as QuestionEntry counts, with the text, chart cells or fill colour of the
 * slide's shapes, or with the exported XML. The helpers share the static root field, so StartShow
 * must run before End. Parallel test runs are off, so that field and Config's folders serve one
 * test at a time.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using JaldaDex;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using ShowSessionMgr;
using WelvoNia;
using Xunit;
using Forms = System.Windows.Forms;

namespace EdiVote.Tests
{
    /// <summary>
    /// A vote during a slide show, played through the PowerPoint stand-in: what the slide, the
    /// session and the renderer write and read under one name.
    /// </summary>
    public class VoteFlowTests
    {
        /// <summary>
        /// A deck whose voting slides (Q1, Q2, ...) are made by the program, the program attached,
        /// and the slide show running on its first (blank) slide.
        /// </summary>
        static string root;

        /// <summary>
        /// Returns the running show's view, and the out parameters give the controller and the deck
        /// so a test can reach the session and read shapes. Each code becomes one slide, named Q1,
        /// Q2 and so on in argument order, and each is created with the value 3. So "QABV" alone
        /// yields the blank slide plus Q1.
        /// </summary>
        static SlideShowView StartShow(out WelvoNia.EdiVote edivote, out Presentation deck, params string[] codes)
        {
            // A GUID in N format (32 hex digits, no dashes) gives each test its own folder, which
            // End deletes recursively.
            root = Path.Combine(Path.GetTempPath(), "voteflow-" + Guid.NewGuid().ToString("N"));
            Config.setDirectories(root);
            // The folder is created first because File.Copy does not create missing directories.
            Directory.CreateDirectory(Config.DataDirectory);
            // Only the top-level files of the build output's data folder are copied; its
            // subfolders are not.
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data")))
                File.Copy(file, Config.DataDirectory + Path.GetFileName(file));   // the program's data source and preferences
            Microsoft.Office.Interop.PowerPoint.Application ppt = new Microsoft.Office.Interop.PowerPoint.Application();
            deck = ppt.Presentations.Add(MsoTriState.msoTrue);
            deck.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            // The controller is attached before any slide is created, and its Session is what the
            // tests drive later.
            edivote = new WelvoNia.EdiVote(ppt);
            SlideCreation creation = new SlideCreation();
            for (int i = 0; i < codes.Length; i++)
            {
                WelvoNia.Slide kind = new WelvoNia.Slide();
                kind.Code = codes[i];
                // A false return from CreateSlide fails the test here at setup, rather than later
                // when a shape lookup misses.
                Assert.True(creation.CreateSlide(kind, 3, "Q" + (i + 1), false));
            }
            // Run starts on slide 1, the blank one, so the loop in Vote has to step forward to
            // reach Q1.
            return deck.SlideShowSettings.Run().View;
        }

        /// <summary>Clicks on to the slide, then on its start marker; waits for the Random station's 10 votes.</summary>
        static void Vote(SlideShowView view, Session session, string slide)
        {
            while (view.Slide.Name != slide) view.Next();
            // Once the named slide is showing, one more Next reaches its start marker, and the
            // next Next in the tests reaches the stop marker.
            view.Next();
            // A count that never becomes exactly 10 fails after Eventually gives up, roughly five
            // seconds.
            Assert.True(Eventually(() => session.getVoteCounter() == 10));
        }

        static bool Eventually(Func<bool> condition)
        {
            // This makes up to 500 checks 10 ms apart. The condition is evaluated once more after
            // the loop, so the result reflects the final state even when the loop ran out.
            for (int i = 0; i < 500 && !condition(); i++) Thread.Sleep(10);
            return condition();
        }

        static string Text(Presentation deck, string slide, string shape)
        {
            Shapes shapes = deck.Slides[slide].Shapes;
            // Names that start with "bar" map into a group. For "bar2-value", shape[3] is '2', so
            // the text comes from GroupItems[2] of "bargroup2". Other names are looked up
            // directly, and Trim drops surrounding whitespace before the text is compared.
            return (shape.StartsWith("bar") ? shapes["bargroup" + shape[3]].GroupItems[2] : shapes[shape]).TextFrame.TextRange.Text.Trim();
        }

        static void End(WelvoNia.EdiVote edivote)
        {
            // The session is closed first, and then the whole tree under root is removed,
            // including any session export written there.
            edivote.Session.Close();
            Directory.Delete(root, true);
        }

        [Fact]
        public void StopMarkerShowsTheRecordedCountsAndTheSessionFileHoldsEveryVote()
        {
            WelvoNia.EdiVote edivote;
            Presentation deck;
            SlideShowView view = StartShow(out edivote, out deck, "QABV");
            Session session = edivote.Session;
            try
            {
                Vote(view, session, "Q1");
                // The counter shape shows the votes received as the session's timer pushes them.
                Assert.True(Eventually(() => Text(deck, "Q1", "Counter") == "10"));
                view.Next();                                  // the stop marker
                QuestionEntry stored = session.Data.GetLastVoteBySlideName("Q1");
                // The loop below expects each bar to read its count times 10 plus a percent sign,
                // which is the share of 10 votes: 4 votes for answer 1 read "40%".
                Assert.Equal(10, stored.getValidVoteNumber());
                // The slide says "show the results at the stop" and the session reads it so.
                for (int i = 1; i <= 3; i++)
                    Assert.Equal(stored.getValidVote(i.ToString()) * 10 + "%", Text(deck, "Q1", "bar" + i + "-value"));
                edivote.ToggleResult();                       // F7 hides the shown results
                // NotEqual only proves that the text changed, not what the bar shows while hidden.
                Assert.NotEqual(stored.getValidVote("1") * 10 + "%", Text(deck, "Q1", "bar1-value"));
                edivote.ToggleResult();
                // The second toggle must bring back exactly the stored percentage.
                Assert.Equal(stored.getValidVote("1") * 10 + "%", Text(deck, "Q1", "bar1-value"));

                string file = Path.Combine(Config.SessionDirectory, "session.xml");
                // SessionDirectory may not exist yet under the fresh root, so it is created before
                // exporting.
                Directory.CreateDirectory(Config.SessionDirectory);
                Assert.True(session.exportData(DataConvertType.XML, file));
                XmlDocument saved = new XmlDocument();
                saved.Load(file);
                // Each vote yields two elements named Vote, the outer one and its inner value, so
                // halving the count gives 10.
                Assert.Equal(10, saved.GetElementsByTagName("Vote").Count / 2);   // <Vote><Key/><Vote/></Vote>
                view.Exit();                                  // the show's session is a no-save one
                // Once the show has exited, the data session is expected to be cleared rather than
                // kept.
                Assert.Null(session.getDataSession());
            }
            finally
            {
                End(edivote);
            }
        }

        [Fact]
        public void ChartAndYesNoAbstainSlidesShowTheRecordedCounts()
        {
            WelvoNia.EdiVote edivote;
            Presentation deck;
            // The two codes give Q1 and Q2 in this order, and both are voted in turn below.
            SlideShowView view = StartShow(out edivote, out deck, "QAMSVGraph", "YesNoAbs+");
            Session session = edivote.Session;
            try
            {
                Vote(view, session, "Q1");
                view.Next();
                QuestionEntry chart = session.Data.GetLastVoteBySlideName("Q1");
                // The values are read from the first worksheet of the chart's embedded workbook.
                // Answer i sits in row i + 1, column 2.
                Microsoft.Office.Interop.Excel.Worksheet cells = deck.Slides["Q1"].Shapes["MSGraph"].Chart.ChartData.Workbook.Worksheets[1];
                // Each cell must hold the count divided by 10 to three decimals, so 7 votes give
                // 0.7. Value2 is converted with the invariant culture so the machine's decimal
                // separator cannot change the read.
                for (int i = 1; i <= 3; i++)
                    Assert.Equal(chart.getValidVote(i.ToString()) / 10.0, Convert.ToDouble(cells.Cells[i + 1, 2].Value2, CultureInfo.InvariantCulture), 3);

                Vote(view, session, "Q2");
                // The slide's YESNOABS mark makes the session take 1-3 only.
                view.Next();
                QuestionEntry yesNo = session.Data.GetLastVoteBySlideName("Q2");
                // On this slide the bars show plain counts, with no percent sign.
                for (int i = 1; i <= 3; i++)
                    Assert.Equal(yesNo.getValidVote(i.ToString()).ToString(), Text(deck, "Q2", "bar" + i + "-value"));
                int yes = yesNo.getValidVote("1"), no = yesNo.getValidVote("2");
                // The yes percentage leaves abstentions out and truncates: 6 yes and 3 no give 600
                // / 9 = 66, shown as "66%". With no yes or no votes it is "0%".
                Assert.Equal((yes + no > 0 ? yes * 100 / (yes + no) : 0) + "%", Text(deck, "Q2", "YESNOABSYESPERCENT"));

                // With no rule set, 40 % yes is not enough.
                Config.getRenderer().setProperty(RendererProperty.YNANotApproved, "Rejected");
                // The votes are rebuilt by hand. getGivenVoteNumber is read before each add, so
                // the first four voters get "1" and the rest get "2"; with ten voters that is 4
                // yes and 6 no.
                yesNo.clearAllVotes();
                foreach (string key in session.Data.GetVoters().Keys)
                    yesNo.forceAddVote(key, yesNo.getGivenVoteNumber() < 4 ? "1" : "2");
                // showCurrentResult must return true, which means Q2 was redrawn from the edited
                // entry, before its text is read.
                Assert.True(session.showCurrentResult());
                Assert.Equal("Rejected", Text(deck, "Q2", "YESNOABSNOTAPPROVED"));
            }
            finally
            {
                End(edivote);
            }
        }

        [Fact]
        public void StatusShapeFollowsTheVote()
        {
            WelvoNia.EdiVote edivote;
            Presentation deck;
            SlideShowView view = StartShow(out edivote, out deck, "QABV");
            try
            {
                // This first Next moves from the blank slide to Q1. The status shape is added
                // while Q1 is showing, and its colour is read from Q1.
                view.Next();
                Config.getRenderer().addShape(RendererShapeName.VOTESTATUS, null, null);
                Func<int> colour = () => deck.Slides["Q1"].Shapes["VOTESTATUS"].Fill.ForeColor.RGB;
                // grey holds the colour before the vote starts; the last assertion only needs the
                // stopped colour to differ from it.
                int grey = colour();
                view.Next();
                Assert.Equal(0x00FF00, colour());             // started: green
                view.Next();
                Assert.Equal(0x0000FF, colour());             // stopped: red (BGR)
                Assert.NotEqual(grey, colour());
            }
            finally
            {
                End(edivote);
            }
        }

        [Fact]
        public void HotKeySavedInTheDialogWorksInTheNextShow()
        {
            WelvoNia.EdiVote edivote;
            Presentation deck;
            SlideShowView view = StartShow(out edivote, out deck, "QABV");
            try
            {
                // The first show is ended so that the settings saved in the dialog are picked up
                // by the next Run.
                view.Exit();
                // The non-responder table (the sixth shipped key) moves from Ctrl+F2 to F3.
                using (HotKeyDlg dlg = new HotKeyDlg())
                {
                    dlg.Show();
                    // The group box is found among the dialog's direct controls only, and its
                    // checkbox and combo are then taken by key.
                    Forms.Control box = dlg.Controls.Find("groupBox1", false)[0];
                    ((Forms.CheckBox)box.Controls["ctrl6"]).Checked = false;
                    box.Controls["comboKey6"].Text = "F3";
                    ((Forms.Button)dlg.Controls.Find("SaveButton", false)[0]).PerformClick();
                }
                // Run starts a new show, and that new show is where the saved F3 key must take
                // effect.
                deck.SlideShowSettings.Run();
                // The renderer's private hotkeys field is read by reflection so the test can feed
                // messages to the filter directly. Renaming that field breaks this line at run
                // time.
                HotKey keys = (HotKey)typeof(PowerPointRenderer.PowerPointCtl).GetField("hotkeys", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Config.getRenderer());
                // A message with F3's key code in WParam and no window handle.
                Forms.Message f3 = Forms.Message.Create(IntPtr.Zero, 0x0100, (IntPtr)(int)Forms.Keys.F3, IntPtr.Zero);
                // A true return means the filter handled the key. The first F3 must open the
                // non-responder dialog, and the same message again must hide it.
                Assert.True(keys.PreFilterMessage(ref f3));
                Assert.Contains(Forms.Application.OpenForms.Cast<Forms.Form>(), f => f is NonResponderDlg && f.Visible);
                Assert.True(keys.PreFilterMessage(ref f3));
                Assert.DoesNotContain(Forms.Application.OpenForms.Cast<Forms.Form>(), f => f is NonResponderDlg && f.Visible);
            }
            finally
            {
                End(edivote);
            }
        }
    }
}
