using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ExcelMgr;
using JaldaDex;
using Microsoft.Office.Core;
using PowerPointRenderer;
using ShowSessionMgr;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace EdiVote.Tests
{
    public class ShowSessionMgrTests
    {
        class Listener : IEdiVoteActionListener
        {
            public int DoAction(string action) { return 0; }
        }
        // A program folder in temp with the shipped data source (one Random station, keypads 1-10).
        static string NewProgramFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ssm" + Guid.NewGuid().ToString("N"));
            Config.setDirectories(dir);
            Directory.CreateDirectory(Config.DataDirectory);
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");   // the program's data, as the build copies it
            File.Copy(Path.Combine(shipped, "DataSource.xml"), Config.DataDirectory + "DataSource.xml");
            return dir;
        }

        [Fact]
        public void SessionTakesRandomVotesStoresThemAndDrawsTheResult()
        {
            string dir = NewProgramFolder();
            try
            {
                PowerPoint.Application app = new PowerPoint.Application();
                app.Presentations.Add(MsoTriState.msoTrue);
                PowerPointCtl ctl = new PowerPointCtl(app, new Listener());
                Config.setRenderer(ctl);
                ctl.createSlide("QABV", "Best?", 1, new[] { "A", "B", "C" }, new[] { true, false, false }, new[] { 1, 0, 0 }, null, false);

                Session session = new Session();
                session.Init(new Form());
                Assert.Equal(0, session.startSession(true, "Flow", null));
                // Ten voters, one for each keypad 1-10 of the shipped Random station.
                Assert.Equal(10, session.Data.GetVoters().Count);
                // startSession creates the session workbook, named after the session, in the
                // session folder.
                Assert.True(File.Exists(Config.SessionDirectory + "Flow.xls"));

                Assert.True(session.startVote(false, false));
                for (int i = 0; i < 100 && session.CurrentQuestion.getValidVoteNumber() < 10; i++)
                    Thread.Sleep(100);
                Assert.True(session.stopVote());
                QuestionEntry stored = session.Data.GetVote(1);
                Assert.Equal(10, stored.getValidVoteNumber());

                Assert.True(session.showResult(false, false));
                PowerPoint.Shapes shapes = app.ActivePresentation.Slides[1].Shapes;
                for (int i = 1; i <= 3; i++)
                    Assert.Equal(stored.getValidVote(Convert.ToString(i)) * 10 + "%", shapes["bar" + i + "-value"].TextFrame.TextRange.Text);

                Assert.Equal(0, session.stopSession());
                session.Close();
                // The saved workbook: question 1 in column 23, its answer totals in rows 20 to 22.
                ExcelManager excel = new ExcelManager();
                excel.openApplication(Config.SessionDirectory + "Flow.xls");
                // Row 2 of the question's column holds its label.
                Assert.Equal("Q1", excel.getCellInfo("SolteMexSession", 2, 23));
                for (int i = 1; i <= 3; i++)
                    Assert.Equal(Convert.ToString(stored.getValidVote(Convert.ToString(i))), excel.getCellInfo("SolteMexSession", 19 + i, 23));
                excel.closeApplication();
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void VoterKeysNameTheStationKeypadAndShare()
        {
            string dir = NewProgramFolder();
            try
            {
                Session session = new Session();
                session.Init(new Form());
                // startSharingSession hands the dialog's per-keypad count to this start.
                MethodInfo start = typeof(Session).GetMethod("startSession", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.Equal(0, start.Invoke(session, new object[] { true, "Shared", 2, 0, null }));
                Hashtable voters = session.Data.GetVoters();
                Assert.Equal(20, voters.Count);
                Assert.True(voters.ContainsKey("Random (3)-Share1") && voters.ContainsKey("Random (3)-Share2"));
                session.stopSession();

                // A plain start after the shared session gets plain keys again, so the share count
                // does not carry over.
                Assert.Equal(0, session.startSession(true, "Plain", null));
                Assert.True(session.Data.GetVoters().ContainsKey("Random (10)"));
                session.stopSession();
                session.Close();
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void VoteIsReplacedOnlyWhenRevisable()
        {
            QuestionEntry question = new QuestionEntry();
            question.Revisable = false;
            Assert.True(question.addVote("Random (1)", "1"));
            // On a question that is not revisable, a second vote is refused with false and the
            // first stays.
            Assert.False(question.addVote("Random (1)", "2"));
            Assert.Equal("1", question.getVote("Random (1)"));
            question.Revisable = true;
            question.addVote("Random (1)", "3");
            Assert.Equal("3", question.getVote("Random (1)"));
        }

        [Fact]
        public void ScoreIsVoterTimesQuestionTimesAnswerWeightDecreasedBySpeed()
        {
            DataSession data = new DataSession(SessionMode.NOSAVE, 0, 0);
            string[] keys = { "Random (1)", "Random (2)", "Random (3)" };
            foreach (string key in keys)
            {
                VoterEntry voter = new VoterEntry();
                voter.SetKey(key);
                voter.SetWeight(2);
                data.AddVoter(key, voter);
            }
            Question q = new Question("Capital?");
            q.setWeight(10);
            q.setNoVoteWeight(-1);
            Answer right = new Answer("Paris");
            right.setWeight(3);
            right.setRight(true);
            q.addAnswer(right);
            q.addAnswer(new Answer("Lyon"));
            QuestionEntry entry = new QuestionEntry();
            entry.setQuestion(q);
            // factor 5 after 1 s, 2 after 3 s: the table is read in seconds of the response time
            entry.SpeedDecreaseScoring = new SpeedDecreaseScoring();
            entry.SpeedDecreaseScoring.setStringHashtable("1-5!3-2");
            entry.addVote(keys[0], "1");
            entry.addRealTime(keys[0], 2000);
            entry.addVote(keys[1], "1");
            entry.addRealTime(keys[1], 4000);
            Assert.True(data.AddVote(entry));

            data.CalculateScore();
            // Voter weight 2 × question weight 10 × factor 5 (2000 ms is 2 s) × answer weight 3 =
            // 300.
            Assert.Equal(2 * 10 * 5 * 3, data.GetVoter(keys[0]).GetScore());
            // At 4000 ms, that is 4 s, the factor is 2: 2 × 10 × 2 × 3 = 120.
            Assert.Equal(2 * 10 * 2 * 3, data.GetVoter(keys[1]).GetScore());
            // A keypad without a vote gets the no-vote weight of -1, not scaled by its voter
            // weight of 2.
            Assert.Equal(-1, data.GetVoter(keys[2]).GetScore());
        }
    }
}
