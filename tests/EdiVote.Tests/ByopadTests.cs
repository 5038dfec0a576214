/*
 * Checks that answers sent from phones through the InfoMantis station are counted beside the
 * Random station's keypad votes while a slide show runs, and that they are stored as votes of that
 * station's keypads. The test writes preferences and a two-station data source into temporary
 * directories, builds a multiple-choice slide and a texting slide, and starts the show. It then
 * steps the show and drives the phone side through the ServiceSession found by the session's
 * internal name. Every check that waits on the session's refresh goes through Eventually.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using InfoMantisService;
using JaldaDex;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using ShowSessionMgr;
using WelvoNia;
using Xunit;

namespace EdiVote.Tests
{
    /// <summary>
    /// Votes given on phones (BYOPAD) through the InfoMantis station beside the Random station's
    /// keypads, in a slide show played through the PowerPoint stand-in.
    /// </summary>
    public class ByopadTests
    {
        /// <summary>
        /// Polls the condition up to 500 times, 20 ms apart, which is about 10 seconds, then
        /// returns one last evaluation, so a condition that turns true during the final sleep still
        /// passes.
        /// </summary>
        static bool Eventually(Func<bool> condition)
        {
            for (int i = 0; i < 500 && !condition(); i++) Thread.Sleep(20);
            return condition();
        }

        [Fact]
        public void PhoneAnswersCountShowAndAreStoredAsVotesOfTheStationsKeypads()
        {
            WelvoNiaTests.UseTempDirectories();
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Preferences.xml");
            // Copies the shipped preferences with RedByopadVoteCounter switched to true; the
            // Replace only matches the exact text "<RedByopadVoteCounter>false", and if that text
            // is absent the copy is unchanged.
            File.WriteAllText(Config.DataDirectory + "Preferences.xml", File.ReadAllText(shipped).Replace("<RedByopadVoteCounter>false", "<RedByopadVoteCounter>true"));
            // Two Random keypads: their texts and the phones' fit on the texting slide's lines at once.
            File.WriteAllText(Config.DataDirectory + "DataSource.xml", "<DataSourceInfo><BaseStations>"
                + "<BaseStation><Type>RandomBaseStation</Type><Range>1-2</Range><Channel>-2</Channel><On>true</On></BaseStation>"
                + "<BaseStation><Type>InfoMantis</Type><Range>1-5</Range><Channel>5</Channel><On>true</On></BaseStation>"
                + "</BaseStations></DataSourceInfo>");
            Microsoft.Office.Interop.PowerPoint.Application ppt = new Microsoft.Office.Interop.PowerPoint.Application();
            Presentation deck = ppt.Presentations.Add(MsoTriState.msoTrue);
            deck.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            WelvoNia.EdiVote edivote = new WelvoNia.EdiVote(ppt);
            SlideCreation creation = new SlideCreation();
            Assert.True(creation.CreateSlide(creation.GetSlideQABV(), 3, "Q1", false));
            // The texting slide's creation asks whether it is moderated: OK, not moderated.
            System.Windows.Forms.Timer notModerated = new System.Windows.Forms.Timer { Interval = 100 };
            // Every 100 ms the timer sets DialogResult OK on each open modal form, which closes
            // the question asked while the texting slide is created; it is stopped right after, so
            // it answers no later dialog.
            notModerated.Tick += (s, e) => System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.OK);
            notModerated.Start();
            Assert.True(creation.CreateSlide(creation.GetSlideQATexting(), 3, "Q2", false));
            notModerated.Stop();
            SlideShowView view = deck.SlideShowSettings.Run().View;
            Session session = edivote.Session;
            session.SleepTime = 100;                          // the phones' count is asked every 6 refresh passes
            Func<string, string> text = name => deck.Slides["Q1"].Shapes[name].TextFrame.TextRange.Text.Trim();
            try
            {
                view.Next();
                view.Next();                                  // Q1's start marker
                ServiceSession service = ServiceSession.Find(session.Data.InternalSessionName);
                Assert.Equal("Question", service.Question);
                Assert.Equal(new[] { "Choice 1", "Choice 2", "Choice 3" }, service.Answers);
                // The two Random keypads (range 1-2) vote with no input from the test; the phones
                // answer only after both are counted, so the totals below are exactly 2 + 3.
                Assert.True(Eventually(() => session.getVoteCounter() == 2));
                string[] given = { "Choice 2", "Choice 2", "Choice 3" };
                for (int i = 0; i < 3; i++)
                    service.Answer("phone-" + i, given[i], DateTime.Now);
                // Counter shows all 5 votes, the 2 keypads' and the 3 phones', while BCounter
                // shows only the 3 phone answers.
                Assert.True(Eventually(() => text("Counter") == "5"));
                Assert.Equal("3", text("BCounter"));
                view.Next();                                  // the stop marker
                QuestionEntry stored = session.Data.GetLastVoteBySlideName("Q1");
                // Phone answers are stored in the order given as keypads 1 to 3 of the InfoMantis
                // station, by answer number: phone-0's "Choice 2" becomes vote "2" of "Keypad 1
                // (5)".
                Assert.Equal(new[] { "2", "2", "3" }, Enumerable.Range(1, 3).Select(k => stored.getVote("Keypad " + k + " (5)")));
                for (int i = 1; i <= 3; i++)
                {
                    // 5 votes: 20 % each, the Random keypads' and the phones'
                    int count = Enumerable.Range(1, 2).Count(k => stored.getVote("Random (" + k + ")") == "" + i) + given.Count(g => g == "Choice " + i);
                    // For example, choice 2 has two phone votes; if one Random keypad also chose
                    // 2, count is 3 and its bar label must read 60%.
                    Assert.Equal(count * 20 + "%", deck.Slides["Q1"].Shapes["bargroup" + i].GroupItems[2].TextFrame.TextRange.Text.Trim());
                }

                while (view.Slide.Name != "Q2") view.Next();
                view.Next();                                  // Q2's start marker: a texting slide
                service.Answer("phone-0", "Hello there", DateTime.Now);
                service.Answer("phone-1", "Good idea", DateTime.Now);
                // The texting slide keeps its shown answers in the tags ANSWER1 to ANSWER10; the
                // check only needs both texts to appear in some tag.
                Func<string[]> shown = () => Enumerable.Range(1, 10).Select(i => deck.Slides["Q2"].Tags["ANSWER" + i]).ToArray();
                Assert.True(Eventually(() => shown().Contains("Hello there") && shown().Contains("Good idea")));
                view.Next();
            }
            finally
            {
                // The session is closed even when an assertion fails, so its refresh does not run
                // on past the test.
                session.Close();
            }
        }
    }
}
