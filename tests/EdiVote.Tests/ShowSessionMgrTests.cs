/*
 * Tests the session manager and its vote data. Most tests run inside a fresh temp program folder
 * holding the shipped data source; `Config.setDirectories` points the process-wide `Config` paths
 * there, and each of these tests deletes the folder in `finally`. The first test starts PowerPoint
 * and registers a renderer on `Config`, then runs a session from start to saved workbook: votes,
 * stored totals, drawn bars and Excel cells. The last five tests build a `DataSession` in `NOSAVE`
 * mode in memory. They check demographic choices, tallies, criteria filtering, ranked ballots,
 * vote revision and weighted, speed-reduced scores.
 */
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
        /// <summary>
        /// Stub action listener that `PowerPointCtl` needs; it answers every action with 0.
        /// </summary>
        class Listener : IEdiVoteActionListener
        {
            public int DoAction(string action) { return 0; }
        }
        // A program folder in temp with the shipped data source (one Random station, keypads 1-10).
        static string NewProgramFolder()
        {
            // The `"N"` format gives 32 hex digits with no dashes, so each call gets its own
            // folder and tests never share data or session files.
            string dir = Path.Combine(Path.GetTempPath(), "ssm" + Guid.NewGuid().ToString("N"));
            // Sets global state, so `Config.DataDirectory` and `Config.SessionDirectory` must be
            // read only after this call.
            Config.setDirectories(dir);
            Directory.CreateDirectory(Config.DataDirectory);
            // `BaseDirectory` is the test assembly's output folder.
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
                // Needs PowerPoint installed, because this is COM automation of the real
                // application.
                PowerPoint.Application app = new PowerPoint.Application();
                app.Presentations.Add(MsoTriState.msoTrue);
                PowerPointCtl ctl = new PowerPointCtl(app, new Listener());
                // The renderer is registered before the session starts, so the session's drawing
                // goes through `ctl`.
                Config.setRenderer(ctl);
                // The slide has three answers, A, B and C, with the first one flagged in the
                // boolean array.
                ctl.createSlide("QABV", "Best?", 1, new[] { "A", "B", "C" }, new[] { true, false, false }, new[] { 1, 0, 0 }, null, false);

                Session session = new Session();
                session.Init(new Form());
                // 0 means the start succeeded. The shipped data source declares ten keypads, so
                // ten voters are registered.
                Assert.Equal(0, session.startSession(true, "Flow", null));
                Assert.Equal(10, session.Data.GetVoters().Count);
                Assert.True(File.Exists(Config.SessionDirectory + "Flow.xls"));
                // a calculated value is kept beside the session's name, not over it
                SessionWriter writer = session.Data.GetSessionWriter();
                string internalName = writer.GetInternalSessionName();
                // The internal name is read first, so that the check after the write shows it is
                // unchanged.
                Assert.True(writer.WriteCalculateValue(1, "42"));
                Assert.Equal("42", session.Data.getCalculationValue(1));
                Assert.Equal(internalName, writer.GetInternalSessionName());

                Assert.True(session.startVote(false, false));
                // Waits at most 100 × 100 ms = 10 s, and leaves early once all ten Random keypads
                // have a valid vote.
                for (int i = 0; i < 100 && session.CurrentQuestion.getValidVoteNumber() < 10; i++)
                    Thread.Sleep(100);
                Assert.True(session.stopVote());
                // After `stopVote`, the question is read back from the session data as question 1,
                // not from `CurrentQuestion`.
                QuestionEntry stored = session.Data.GetVote(1);
                Assert.Equal(10, stored.getValidVoteNumber());

                Assert.True(session.showResult(false, false));
                PowerPoint.Shapes shapes = app.ActivePresentation.Slides[1].Shapes;
                for (int i = 1; i <= 3; i++)
                    Assert.Equal(stored.getValidVote(Convert.ToString(i)) * 10 + "%", shapes["bar" + i + "-value"].TextFrame.TextRange.Text);
                // with no renderer the result is not drawn, and nothing fails
                Config.setRenderer(null);
                Assert.True(session.showResult(false, false));
                // The renderer is put back because it is global and `stopSession` follows.
                Config.setRenderer(ctl);

                Assert.Equal(0, session.stopSession());
                session.Close();
                // The saved workbook: question 1 in column 23, its answer totals in rows 20 to 22.
                ExcelManager excel = new ExcelManager();
                excel.openApplication(Config.SessionDirectory + "Flow.xls");
                // Row 2, column 23 holds the question label; answer i's total sits in row 19 + i,
                // so rows 20 to 22.
                Assert.Equal("Q1", excel.getCellInfo("SolteMexSession", 2, 23));
                for (int i = 1; i <= 3; i++)
                    Assert.Equal(Convert.ToString(stored.getValidVote(Convert.ToString(i))), excel.getCellInfo("SolteMexSession", 19 + i, 23));
                excel.closeApplication();
            }
            finally
            {
                // Recursive delete in `finally`, so the folder goes even when an assert fails.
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
                // Ten keypads × 2 shares = 20 voters, keyed as "Random (n)-ShareK".
                Assert.Equal(20, voters.Count);
                Assert.True(voters.ContainsKey("Random (3)-Share1") && voters.ContainsKey("Random (3)-Share2"));
                session.stopSession();

                // A plain start on the same `Session` object gives unsuffixed keys again.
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
        public void StartThatCannotConnectItsStationsLeavesNoSessionOpen()
        {
            string dir = NewProgramFolder();
            try
            {
                // a G3 base that is not plugged in
                File.WriteAllText(Config.DataDirectory + "DataSource.xml", "<DataSourceInfo><BaseStations><BaseStation><Type>WelvaDexG3BaseStation</Type>"
                    + "<SerialNumber>G3-absent</SerialNumber><Range>1-3</Range><Channel>9</Channel><On>true</On></BaseStation></BaseStations></DataSourceInfo>");
                Session session = new Session();
                session.Init(new Form());
                // -1 reports the failed connection, and the session is not left open.
                Assert.Equal(-1, session.startSession(true, "Absent", null));
                Assert.False(session.SessionIsOpened());
                session.Close();
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DemographicAnswersBecomeTheChoicesOfANewProperty()
        {
            DataSession data = new DataSession(SessionMode.NOSAVE, 0, 0);
            QuestionEntry entry = new QuestionEntry();
            entry.setQuestion(new Question("Team?"));
            // A demographic question: each voter's answer becomes that voter's value for the
            // "Team" property.
            entry.setDemographicName("Team");
            foreach (string key in new[] { "Random (1)", "Random (2)" })
            {
                VoterEntry voter = new VoterEntry();
                data.AddVoter(key, voter);
                entry.addVote(key, key == "Random (1)" ? "Red" : "Blue");
            }
            Assert.True(data.AddVote(entry));
            string[] choices = (string[])data.getPropertiesChoices()["Team"];
            // The test does not rely on the order of the choices, so they are sorted before the
            // comparison.
            Array.Sort(choices);
            Assert.Equal(new[] { "Blue", "Red" }, choices);
            Assert.Equal("Blue", ((VoterEntry)data.GetVoters()["Random (2)"]).GetProperty("Team"));
        }

        [Fact]
        public void TalliesCountRightAnswersFilteredValuesAndRanks()
        {
            DataSession data = new DataSession(SessionMode.NOSAVE, 0, 0);
            string[] keys = { "Random (1)", "Random (2)", "Random (3)" };
            for (int i = 0; i < 3; i++)
            {
                VoterEntry voter = new VoterEntry();
                voter.SetId(i + 1);
                voter.SetProperty("Team", i == 1 ? "Blue" : "Red");
                data.AddVoter(keys[i], voter);
            }
            // Adds one question entry with the three given answers, in `keys` order, and asserts
            // that it was stored.
            Func<Question, string[], QuestionEntry> vote = (q, values) =>
            {
                QuestionEntry entry = new QuestionEntry();
                entry.setQuestion(q);
                for (int i = 0; i < 3; i++) entry.addVote(keys[i], values[i]);
                Assert.True(data.AddVote(entry));
                return entry;
            };
            Question capital = new Question("Capital?", new[] { "Paris", "Lyon" });
            // "Paris", answer key "1", is the right one.
            capital.getAnswers()[0].setRight(true);
            vote(capital, new[] { "1", "2", "1" });
            vote(capital, new[] { "2", "2", "1" });
            // Voter 1 answered 1 then 2, so 1 right. Voter 2 answered 2 and 2, so 0 right. Voter 3
            // answered 1 and 1, so 2 right.
            Assert.Equal(new[] { 1, 0, 2 }, data.GetCumulativeRightAnswers(data.GetSortedVoters()));

            // with the criteria on, the values of the voters that pass it, in voter order
            vote(new Question("Age?"), new[] { "5", "7", "9" });
            // `Criteria` is static, so it is cleared in `finally`; otherwise later tests would
            // also be filtered.
            Criteria.Add(new Criteria("Team", "Red"));
            try
            {
                // Red is voters 1 and 3, so their "Age?" answers 5 and 9 are returned and Blue
                // voter 2's 7 is left out.
                Assert.Equal(new[] { 5.0, 9.0 }, data.GetVoteValues(true));
            }
            finally
            {
                Criteria.Clear();
            }

            // a ranked ballot: answer 4 of 3 is skipped, the last answer is counted
            Question ranked = new Question("Order?", new[] { "A", "B", "C" });
            // Two digits per ballot, so the table has two columns, one per ballot position.
            ranked.setMaxDigitsNumber(2);
            vote(ranked, new[] { "3*1", "4*2", "" });
            int[,] table = data.GetMultiVoteTable(false);
            // Rows are answers A to C and columns are ballot positions. "3*1" puts C at position 1
            // and A at position 2. "4*2" skips 4 and puts B at position 2. The empty ballot adds
            // nothing.
            Assert.Equal(new[,] { { 0, 1 }, { 0, 1 }, { 1, 0 } }, table);
        }

        [Fact]
        public void VoteIsReplacedOnlyWhenRevisable()
        {
            QuestionEntry question = new QuestionEntry();
            question.Revisable = false;
            Assert.True(question.addVote("Random (1)", "1"));
            // A second vote on a non-revisable entry returns false and the first vote stays.
            Assert.False(question.addVote("Random (1)", "2"));
            Assert.Equal("1", question.getVote("Random (1)"));
            question.Revisable = true;
            // Once revisable, the same voter's new vote replaces the old one.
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
            // "seconds-factor" pairs separated by "!".
            entry.SpeedDecreaseScoring.setStringHashtable("1-5!3-2");
            entry.addVote(keys[0], "1");
            entry.addRealTime(keys[0], 2000);
            entry.addVote(keys[1], "1");
            entry.addRealTime(keys[1], 4000);
            Assert.True(data.AddVote(entry));

            data.CalculateScore();
            // Voter weight 2 × question weight 10 × speed factor × answer weight 3. Voter 1 took
            // 2000 ms = 2 s, past 1 s, so the factor is 5 and the score is 300.
            Assert.Equal(2 * 10 * 5 * 3, data.GetVoter(keys[0]).GetScore());
            // 4000 ms = 4 s, past 3 s, so the factor is 2 and the score is 120.
            Assert.Equal(2 * 10 * 2 * 3, data.GetVoter(keys[1]).GetScore());
            // Voter 3 cast no vote, so the score is the question's no-vote weight, -1.
            Assert.Equal(-1, data.GetVoter(keys[2]).GetScore());
        }
    }
}
