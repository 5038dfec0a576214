/*
 * Exercises the controller and its dialogs mostly through direct calls, with no slide show
 * running. Each test points Config at a fresh temporary folder, recreates the data subfolders and
 * copies DataSource.xml, and where needed builds a deck with one voting slide.
 * ActionsReachTheSession feeds named actions through EdiVoteActionListener in the order a show
 * meets them, checking the session after each. The other tests check the slide-type combo under
 * the GAME type, and that Security reports no pro product with no licence file or with a written
 * one.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JaldaDex;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using ShowSessionMgr;
using WelvoNia;
using Xunit;

namespace EdiVote.Tests
{
    public class WelvoNiaTests
    {
        /// <summary>
        /// This is internal so other test classes can reuse it. It creates the data subfolders
        /// empty and copies only DataSource.xml; nothing in this class deletes the folder.
        /// </summary>
        internal static void UseTempDirectories()
        {
            Config.setDirectories(Path.Combine(Path.GetTempPath(), "edivote-" + Guid.NewGuid().ToString("N")));
            Directory.CreateDirectory(Config.DataDirectory);
            foreach (string folder in Directory.GetDirectories(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data")))
                Directory.CreateDirectory(Config.DataDirectory + Path.GetFileName(folder));   // the program's folders (Sounds)
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "DataSource.xml"), Config.DataDirectory + "DataSource.xml");
        }

        /// <summary>
        /// PowerPoint (the stand-in) with a deck holding one voting slide made by the renderer,
        /// and the program's controller attached to it.
        /// </summary>
        static WelvoNia.EdiVote StartProgram(out Presentation deck)
        {
            UseTempDirectories();
            Microsoft.Office.Interop.PowerPoint.Application ppt = new Microsoft.Office.Interop.PowerPoint.Application();
            deck = ppt.Presentations.Add(MsoTriState.msoTrue);
            deck.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            WelvoNia.EdiVote edivote = new WelvoNia.EdiVote(ppt);
            SlideCreation creation = new SlideCreation();
            // The slide lands at index 2, after the blank one. BarTexts reads four bar groups from
            // it, as many as the 4 passed here.
            Assert.True(creation.CreateSlide(creation.GetSlideQABV(), 4, "Q1", false));
            return edivote;
        }

        /// <summary>
        /// The session's polling thread marks the vote as polling once it runs.
        /// </summary>
        static bool Eventually(Func<bool> condition)
        {
            // This makes up to 300 checks 10 ms apart, about three seconds, and the condition is
            // evaluated once more at the end.
            for (int i = 0; i < 300 && !condition(); i++)
            {
                System.Threading.Thread.Sleep(10);
            }
            return condition();
        }

        /// <summary>
        /// Stops the vote and lets the session's timer thread end on its own pass (one second),
        /// so no later start or close has to abort it.
        /// </summary>
        static void StopVote(EdiVoteActionListener listener)
        {
            listener.DoAction("StopVotePPT");
            // The extra 100 ms over one second is margin so the timer pass has surely finished.
            System.Threading.Thread.Sleep(1100);
        }

        static string[] BarTexts(Presentation deck)
        {
            // Slides are indexed from 1, so index 2 is the voting slide after the blank one.
            Microsoft.Office.Interop.PowerPoint.Slide slide = deck.Slides[2];
            return Enumerable.Range(1, 4).Select(i => slide.Shapes["bargroup" + i].GroupItems[2].TextFrame.TextRange.Text).ToArray();
        }

        [Fact]
        public void ActionsReachTheSession()
        {
            Presentation deck;
            WelvoNia.EdiVote edivote = StartProgram(out deck);
            Session session = edivote.Session;
            EdiVoteActionListener listener = new EdiVoteActionListener(edivote);
            try
            {
                // This opens both the session and its data session, and every later action relies
                // on both being open.
                listener.DoAction("BeginShowPPT");
                Assert.True(session.SessionIsOpened());
                Assert.NotNull(session.getDataSession());

                listener.DoAction("StartVotePPT");
                Assert.True(Eventually(session.isVotePolling));
                StopVote(listener);
                Assert.False(session.isVotePolling());

                // The simulation replaces the question: the counter shows its votes alone.
                listener.DoAction("SpaceBarHotKey");
                // The counter must be exactly 10, with none of the votes from the earlier polling
                // carried over.
                Assert.Equal(10, session.getVoteCounter());

                // The results show at the stop: the first F7 hides them, the second shows them.
                listener.DoAction("ToggleHotKey");
                listener.DoAction("ToggleHotKey");
                // With counts out of 10, every bar shows a multiple of ten percent, so each text
                // ends in "0%".
                Assert.All(BarTexts(deck), t => Assert.EndsWith("0%", t));

                listener.DoAction("ReVoteHotKey");
                Assert.True(Eventually(session.isVotePolling));
                StopVote(listener);

                listener.DoAction("NonResponderTableHotKey");
                Assert.Contains(System.Windows.Forms.Application.OpenForms.Cast<Form>(), f => f is NonResponderDlg && f.Visible);
                // The second press closes the table again, so no visible dialog is left open.
                listener.DoAction("NonResponderTableHotKey");

                listener.DoAction("ShowEndPPT");
                Assert.False(session.SessionIsOpened());
                Assert.Null(session.getDataSession());

                listener.DoAction("BeginShowPPT");
                // ClosePPT on a freshly opened session must clear it just as ShowEndPPT did.
                listener.DoAction("ClosePPT");
                Assert.False(session.SessionIsOpened());
                Assert.Null(session.getDataSession());
            }
            finally
            {
                session.Close();
            }
        }

        [Fact]
        public void PropertiesDialogKeepsProTypesClosed()
        {
            Presentation deck;
            WelvoNia.EdiVote edivote = StartProgram(out deck);
            // The type is set before the dialog is built, so Initialize sees GAME.
            Config.getRenderer().EdiVoteSlideType = EdiVoteSlideType.GAME;
            using (SlideProperties dlg = new SlideProperties())
            {
                dlg.Initialize(new string[0], new string[0]);
                dlg.Show();
                ComboBox types = (ComboBox)dlg.Controls.Find("comboSlideType", false)[0];
                // Only one type stays listed, and none is preselected.
                Assert.Equal(1, types.Items.Count);
                Assert.Null(types.SelectedItem);
            }
            edivote.Session.Close();
        }

        [Fact]
        public void ProductIsNotProWithoutALicence()
        {
            UseTempDirectories();
            Assert.False(new Security().productIsPro());
            // A licence file with fixed content is written, and productIsPro must still return
            // false.
            File.WriteAllText(Config.DataDirectory + Security.LicenceFile, "bm90IGEgbGljZW5jZQ==");
            Assert.False(new Security().productIsPro());
        }
    }
}
