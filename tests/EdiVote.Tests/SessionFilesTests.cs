/*
 * Runs ShowSessionMgr sessions from start to finish in a temp program folder. Each test builds a
 * Session on the shared form and votes through Vote, which starts polling and waits until the
 * station has sent ten valid votes. It then checks saved, loaded, merged, exported or purged data
 * by comparing the Votes or Totals strings taken before and after. Jobs that open modal dialogs
 * run inside Answering, whose timer fills file dialogs through Pick or presses buttons through
 * Click while the job blocks. The constructor sets Config's directories, data source and renderer
 * before any session exists, and Dispose deletes the folder and fails the test if any message box
 * was seen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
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
    // Session files and results: every job on sessions of two questions voted by the Random station
    // (keypads 1-10), drawn through the real renderer over the PowerPoint stand-in.
    public class SessionFilesTests : IDisposable
    {
        /// <summary>
        /// Action listener for the renderer; every action is ignored and returns 0.
        /// </summary>
        class Listener : IEdiVoteActionListener
        {
            public int DoAction(string action) { return 0; }
        }

        /// <summary>
        /// Lets reflection reach private instance fields and methods of WinForms types.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// A new temp folder for each test instance; Config's directories are built under it, and
        /// Dispose deletes it whole.
        /// </summary>
        readonly string dir;
        readonly PowerPoint.Application app;
        /// <summary>
        /// The owner form given to every Session.Init; Answering skips it so that only dialogs get
        /// answered.
        /// </summary>
        readonly Form form = new Form();
        // Message boxes met while answering dialogs: none may show.
        readonly List<string> boxes = new List<string>();

        public SessionFilesTests()
        {
            // Format N turns the GUID into 32 hex digits, so each test instance gets a folder of
            // its own.
            dir = Path.Combine(Path.GetTempPath(), "sft" + Guid.NewGuid().ToString("N"));
            // The directories must be set before they are created and before any Session reads
            // them.
            Config.setDirectories(dir);
            Directory.CreateDirectory(Config.DataDirectory);
            Directory.CreateDirectory(Config.SessionDirectory);
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");   // the program's data, as the build copies it
            // Sessions read the station list from this copy, so it must be in place before the
            // first Session is built.
            File.Copy(Path.Combine(shipped, "DataSource.xml"), Config.DataDirectory + "DataSource.xml");
            app = new PowerPoint.Application();
            app.Presentations.Add(MsoTriState.msoTrue);
            // The renderer is registered with Config before slides are made, since the tests fetch
            // it back through Config.getRenderer.
            PowerPointCtl ctl = new PowerPointCtl(app, new Listener());
            Config.setRenderer(ctl);
            // Two slides of three answers each, with A marked correct; Voted votes every slide, so
            // the sessions here hold two questions.
            ctl.createSlide("QABV", "First?", 1, new[] { "A", "B", "C" }, new[] { true, false, false }, new[] { 1, 0, 0 }, null, false);
            ctl.createSlide("QABV", "Second?", 1, new[] { "A", "B", "C" }, new[] { true, false, false }, new[] { 1, 0, 0 }, null, false);
            // Criteria is static, so clearing it keeps a filter left by another test from changing
            // these results.
            Criteria.Clear();
        }

        public void Dispose()
        {
            Criteria.Clear();
            Directory.Delete(dir, true);
            // This runs after the folder is deleted and fails the test if a dialog job met any
            // message box; tests that expect a box clear the list themselves.
            Assert.Empty(boxes);
        }

        /// <summary>
        /// Config's renderer cast to the interface used for slide listing, selection and
        /// properties.
        /// </summary>
        static SolteMexRendererInterface Renderer { get { return (SolteMexRendererInterface)Config.getRenderer(); } }

        void Vote(Session session)
        {
            // Polls for at most 100 × 50 ms = 5 s and leaves early once the current question holds
            // ten valid votes, one for each keypad 1-10; stopVote must succeed whatever count was
            // reached.
            Assert.True(session.startVote(false, false));
            for (int i = 0; i < 100 && Count(session.CurrentQuestion) < 10; i++)
                Thread.Sleep(50);
            Assert.True(session.stopVote());
        }

        // Votes arrive on the station's thread under this lock.
        static int Count(QuestionEntry question)
        {
            lock (question) return question.getValidVoteNumber();
        }

        // A new session with each slide voted once.
        Session Voted(string name)
        {
            Session session = new Session();
            session.Init(form);
            // A result of 0 means the session started; the tests later open name.xls from the
            // session folder.
            Assert.Equal(0, session.startSession(true, name, null));
            foreach (string slide in Renderer.getSlideNameList())
            {
                // The slide must be in view before voting, so that the vote goes to that slide's
                // question.
                Renderer.selectPage(slide);
                Vote(session);
            }
            return session;
        }

        // Every stored vote, question by question, voter by voter.
        static string Votes(DataSession data)
        {
            StringBuilder text = new StringBuilder();
            // Voter keys are sorted, so two sessions with the same voters give the same string
            // whatever the dictionary's order.
            ArrayList keys = new ArrayList(data.GetVoters().Keys);
            keys.Sort();
            // Questions are numbered 1 to getVoteNumber, and each entry reads question number,
            // key, '=', vote; a vote of 2 by Random (3) on question 1 gives 1Random (3)=2;.
            for (int n = 1; n <= data.getVoteNumber(); n++)
                foreach (string key in keys)
                    text.Append(n).Append(key).Append('=').Append(data.GetVote(n).getVote(key)).Append(';');
            return text.ToString();
        }

        // The answer totals of every stored question.
        static string Totals(DataSession data)
        {
            StringBuilder text = new StringBuilder();
            for (int n = 1; n <= data.getVoteNumber(); n++)
                for (int a = 1; a <= 3; a++)
                    text.Append(data.GetVote(n).getValidVote(Convert.ToString(a))).Append(',');
            return text.ToString();
        }

        // Runs a job while a timer on this thread hands the newest open form to the answer;
        // message boxes are noted and closed.
        void Answering(Func<Form, bool> answer, Action job)
        {
            // A WinForms timer ticks on this thread, so it runs only while the job pumps messages,
            // as a modal dialog's loop does.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Walks the open forms from newest to oldest and handles only the first visible
                // one that is not the owner form, then breaks, so one form is handled per tick.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Form open = Application.OpenForms[i];
                    if (!open.Visible || open == form) continue;
                    // Message boxes are known by the form type's name, and their text is read from
                    // a private field so the test can check it later.
                    if (open.GetType().Name == "MessageBoxForm")
                    {
                        boxes.Add((string)open.GetType().GetField("msgbox_text", Any).GetValue(open));
                        open.Close();
                    }
                    else // posted, so a dialog the answer opens gets ticks of its own
                        open.BeginInvoke((MethodInvoker)delegate { answer(open); });
                    break;
                }
            };
            timer.Start();
            // The timer is disposed even when the job throws, so no later tick answers a form that
            // belongs to another test.
            try { job(); }
            finally { timer.Dispose(); }
        }

        // Answers an open or save file dialog with the file name.
        static bool Pick(Form open, string name)
        {
            // Returns false when the form's owner field holds no FileDialog, which tells callers
            // the form was not a file dialog.
            FieldInfo owner = open.GetType().GetField("owner", Any);
            FileDialog dialog = owner == null ? null : owner.GetValue(open) as FileDialog;
            if (dialog == null) return false;
            // Mono's dialog keeps its memory (last files, recent list) in the home folder: point it at temp.
            Type config = typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig+MWFConfigInstance");
            config.GetField("full_file_name", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Path.Combine(Path.GetTempPath(), "sft-mwf_config"));
            object vfs = typeof(FileDialog).GetField("vfs", Any).GetValue(dialog);
            object files = vfs.GetType().GetField("fileSystem", Any).GetValue(vfs);
            // The field may be missing on the file system object, so the redirect is applied only
            // when it exists.
            FieldInfo recent = files.GetType().GetField("recently_used_path", Any);
            if (recent != null) recent.SetValue(files, Config.SessionDirectory + "recently-used");
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = name;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(dialog, new object[] { null, EventArgs.Empty });
            return true;
        }

        static void Click(Form open, string text)
        {
            // Only the form's top-level controls are searched; a button inside a container is
            // never clicked.
            foreach (Control c in open.Controls)
                if (c is Button && c.Text == text) ((Button)c).PerformClick();
        }

        [Fact]
        public void SavedSessionResumedHoldsTheSameVotersAndVotesFromTheLastQuestion()
        {
            // The session named First has both questions voted, and its Votes string is the
            // reference for both reloads below.
            Session session = Voted("First");
            string votes = Votes(session.Data);
            Assert.Equal(0, session.stopSession());
            session.Close();

            Session resumed = new Session();
            resumed.Init(form);
            // With true, the last session is reopened without a dialog; current question number 2
            // shows that it resumes at the last stored question.
            resumed.restartSession(true);
            Assert.Equal(10, resumed.Data.GetVoters().Count);
            Assert.Equal(votes, Votes(resumed.Data));
            Assert.Equal(2, resumed.CurrentQuestion.getVoteNumber());
            resumed.stopSession();
            resumed.Close();

            // a chosen one, through the file dialog
            Session chosen = new Session();
            chosen.Init(form);
            // With false, a file is asked for, and Pick answers with First.xls.
            Answering(f => Pick(f, Config.SessionDirectory + "First.xls"), () => chosen.restartSession(false));
            Assert.Equal(votes, Votes(chosen.Data));
            chosen.Close();
        }

        [Fact]
        public void ModeThatDoesNotSaveWritesNothing()
        {
            Session session = new Session();
            session.Init(form);
            // This mode stores nothing: after one vote, stopSession returns -1 and the session
            // folder stays empty.
            Assert.True(session.ediVoteStartSession());
            Vote(session);
            Assert.Equal(10, session.Data.GetVote(1).getValidVoteNumber());
            Assert.Equal(-1, session.stopSession());
            session.Close();
            Assert.Empty(Directory.GetFiles(Config.SessionDirectory));
        }

        // The dialog's counts: voters per keypad, then global sharing voters.
        void StartSharing(Session session, int perKeypad, int global)
        {
            Answering(f =>
            {
                // The first two NumericUpDown controls, in control order, are taken as the
                // per-keypad count and the global count.
                List<NumericUpDown> counts = new List<NumericUpDown>();
                foreach (Control c in f.Controls)
                    if (c is NumericUpDown) counts.Add((NumericUpDown)c);
                counts[0].Value = perKeypad;
                counts[1].Value = global;
                Click(f, "OK");
                return true;
            }, () => session.startSharingSession());
        }

        [Fact]
        public void SharingSessionMakesOneVoterPerShare()
        {
            Session session = new Session();
            session.Init(form);
            // Three shares for each of the 10 keypads give 30 voters, each keyed by the keypad
            // name with -ShareN appended.
            StartSharing(session, 3, 0);
            Assert.Equal(30, session.Data.GetVoters().Count);
            Assert.True(session.Data.GetVoters().ContainsKey("Random (10)-Share3"));
            session.stopSession();

            // a global count makes that many voters for the whole base
            StartSharing(session, 0, 4);
            // With 0 per keypad and a global count of 4, the voters are only Share1 to Share4,
            // none tied to a keypad.
            Assert.Equal(new[] { "Share1", "Share2", "Share3", "Share4" }, Keys(session.Data));
            session.stopSession();
            session.Close();
        }

        static string[] Keys(DataSession data)
        {
            ArrayList keys = new ArrayList(data.GetVoters().Keys);
            keys.Sort();
            return (string[])keys.ToArray(typeof(string));
        }

        [Fact]
        public void SavedCopyLoadsWithoutStations()
        {
            Session session = Voted("Orig");
            string copy = Config.SessionDirectory + "Copy.xls";
            // saveSession asks for a path, and afterwards Config.LastSessionName holds the copy's
            // path.
            Answering(f => Pick(f, copy), () => session.saveSession());
            Assert.Equal(copy, Config.LastSessionName);
            string votes = Votes(session.Data);
            session.Close();

            Session loaded = new Session();
            loaded.Init(form);
            // The copy is read through the file dialog and must match the votes and current
            // question of the session it came from.
            Answering(f => Pick(f, copy), () => loaded.loadSession());
            Assert.Equal(votes, Votes(loaded.Data));
            Assert.Equal(2, loaded.CurrentQuestion.getVoteNumber());
            loaded.Close();
        }

        [Fact]
        public void StopWhilePausedEndsTheVote()
        {
            Session session = new Session();
            session.Init(form);
            Assert.Equal(0, session.startSession(true, "Pause", null));
            Assert.True(session.startVote(false, false));
            // A vote that is paused must still stop, and polling must then be off.
            Assert.True(session.pauseUnpauseVote());
            Assert.True(session.stopVote());
            Assert.False(session.isVotePolling());
            session.stopSession();
            session.Close();
        }

        [Fact]
        public void PurgeRemovesWhatItNames()
        {
            Session session = Voted("Purge");
            // Dropping the last vote removes question 2 and keeps question 1's ten votes.
            Assert.True(session.purgeLastVote());
            Assert.Equal(1, session.Data.getVoteNumber());
            Assert.Null(session.Data.GetVote(2));
            Assert.Equal(10, session.Data.GetVote(1).getValidVoteNumber());

            // Question 2 is voted again, then purgeVote(0) removes one question, so one remains.
            Renderer.selectPage(Renderer.getSlideNameList()[1]);
            Vote(session);
            Assert.True(session.purgeVote(0));
            Assert.Equal(1, session.Data.getVoteNumber());

            Assert.True(session.purgeAllVotes());
            Assert.Equal(0, session.Data.getVoteNumber());

            Vote(session);
            // purgeSession removes every question but keeps all ten voters.
            session.purgeSession();
            Assert.Equal(0, session.Data.getVoteNumber());
            Assert.Equal(10, session.Data.GetVoters().Count);
            session.stopSession();
            session.Close();
        }

        [Fact]
        public void DeleteLastVoteDropsTheCurrentQuestion()
        {
            Session session = Voted("Delete");
            // Every entry of question 2 begins with 2Random, so the text before the first such
            // entry is question 1's votes alone.
            string first = Votes(session.Data).Split(new[] { "2Random" }, StringSplitOptions.None)[0];
            Assert.True(session.deleteLastVote());
            Assert.Equal(1, session.Data.getVoteNumber());
            Assert.Equal(first, Votes(session.Data));
            session.stopSession();
            session.Close();
        }

        [Fact]
        public void LoadVoteMakesAStoredQuestionCurrent()
        {
            Session session = Voted("Load");
            // A positive number picks that stored question directly; loadVote(0) opens a list
            // instead, answered below by choosing index 1, the second question.
            Assert.True(session.loadVote(1));
            Assert.Same(session.Data.GetVote(1), session.CurrentQuestion);
            Answering(f =>
            {
                foreach (Control c in f.Controls)
                    if (c is ListBox) ((ListBox)c).SelectedIndex = 1;
                Click(f, "OK");
                return true;
            }, () => Assert.True(session.loadVote(0)));
            Assert.Same(session.Data.GetVote(2), session.CurrentQuestion);
            session.stopSession();
            session.Close();
        }

        [Fact]
        public void XmlExportImportedAgainGivesTheSameTotals()
        {
            Session session = Voted("Export");
            string totals = Totals(session.Data);
            string xml = Config.SessionDirectory + "Export.xml";
            // With a path, the export writes without a dialog, while the import asks for its file
            // through Pick.
            Assert.True(session.exportData(DataConvertType.XML, xml));
            Assert.True(session.purgeAllVotes());
            Answering(f => Pick(f, xml), () => Assert.True(session.importData(DataConvertType.XML)));
            // The same totals after purging and importing show that the XML keeps each answer's
            // valid count.
            Assert.Equal(totals, Totals(session.Data));
            session.stopSession();
            session.Close();
        }

        [Fact]
        public void ExcelExportHoldsTheTotals()
        {
            Session session = Voted("Exp");
            string xls = Config.SessionDirectory + "Out.xls";
            Answering(f => Pick(f, xls), () => Assert.True(session.exportData(DataConvertType.EXCEL)));
            ExcelManager excel = new ExcelManager();
            excel.openApplication(xls);
            for (int n = 1; n <= 2; n++)
                for (int a = 1; a <= 3; a++)
                    Assert.Equal(Convert.ToString(session.Data.GetVote(n).getValidVote(Convert.ToString(a))), excel.getCellInfo("SolteMexSession", 19 + a, 22 + n));
            excel.closeApplication();
            session.stopSession();
            session.Close();
        }

        // A demographic question answered by every voter, stored as a demographic vote is.
        static void Demographic(DataSession data, string name)
        {
            // Registers the property with values A and B, then gives answer 1 to voters with even
            // ids and answer 2 to the rest; AddVote must accept the entry.
            data.AddProperty(name, new[] { "A", "B" });
            Question q = new Question(name + "?");
            q.addAnswer(new Answer("A"));
            q.addAnswer(new Answer("B"));
            QuestionEntry entry = new QuestionEntry();
            entry.setQuestion(q);
            entry.setDemographicName(name);
            foreach (VoterEntry voter in data.GetVoters().Values)
                entry.addVote(voter.GetKey(), voter.GetId() % 2 == 0 ? "1" : "2");
            Assert.True(data.AddVote(entry));
        }

        [Fact]
        public void MergeAddsTheOtherSessionsVotes()
        {
            Session second = Voted("Second");
            // Second gains the demographic Team. Its Totals string still covers two questions: the
            // merged session counts four questions, and its totals are Main's followed by
            // Second's.
            Demographic(second.Data, "Team");
            string totals = Totals(second.Data);
            second.stopSession();
            second.Close();

            Session session = Voted("Main");
            string own = Totals(session.Data);
            // mergeSession asks for the other session's file and returns 0 on success.
            Answering(f => Pick(f, Config.SessionDirectory + "Second.xls"), () => Assert.Equal(0, session.mergeSession()));
            Assert.Equal(4, session.Data.getVoteNumber());
            Assert.Equal(own + totals, Totals(session.Data));
            Assert.True(session.Data.ContainsProperty("Team"));
            session.stopSession();
            session.Close();
        }

        [Fact]
        public void MergeDialogJoinsSessionsUnderPrefixedVoters()
        {
            // Each of the two sessions is exported to XML with a Team demographic, and its count
            // of answer 1 on question 1 is kept for the sum check.
            string[] files = { Config.SessionDirectory + "M1.xml", Config.SessionDirectory + "M2.xml" };
            int[] counts = new int[2];
            for (int i = 0; i < 2; i++)
            {
                Session one = Voted("M" + i);
                Demographic(one.Data, "Team");
                counts[i] = one.Data.GetVote(1).getValidVote("1");
                Assert.True(one.exportData(DataConvertType.XML, files[i]));
                one.stopSession();
                one.Close();
            }
            string merged = Config.SessionDirectory + "Merged.xml";
            int added = 0;
            Session session = new Session();
            // Answered tick by tick: Add... twice, each followed by a file dialog that gets M1 and
            // then M2; then Merge, whose file dialog, the third, gets Merged.xml; once that file
            // exists, Close ends the job.
            Answering(f =>
            {
                if (f is MergeSessionDlg)
                {
                    if (added < 2)
                        Click(f, "Add...");
                    else if (!File.Exists(merged))
                        Click(f, "Merge");
                    else
                        Click(f, "Close");
                    return true;
                }
                added++;
                return Pick(f, added == 3 ? merged : files[added - 1]);
            }, () => session.MergeSession());

            DataSession result = DataSession.ImportData(merged, new XmlWriteSession());
            // Ten voters come from each source, and those of the second are prefixed S2-.
            Assert.Equal(20, result.GetVoters().Count);
            Assert.True(result.GetVoters().ContainsKey("S2-Random (10)"));
            Assert.Equal(counts[0] + counts[1], result.GetVote(1).getValidVote("1"));
        }

        [Fact]
        public void MergeDialogRefusesAFileThatDoesNotImport()
        {
            string broken = Config.SessionDirectory + "Broken.xml";
            // Adding a file that does not import must raise one message box with exactly the text
            // checked below.
            System.IO.File.WriteAllText(broken, "not a session");
            bool added = false;
            Answering(f =>
            {
                if (f is MergeSessionDlg)
                {
                    // Add... first; then Merge while no message box has been seen, and Close once
                    // one has.
                    Click(f, !added ? "Add..." : boxes.Count == 0 ? "Merge" : "Close");
                    return true;
                }
                added = true;
                return Pick(f, broken);
            }, () => new Session().MergeSession());
            Assert.Equal(new[] { "Merge Session not possible!" }, boxes);
            // The expected box is cleared so that Dispose does not fail the test.
            boxes.Clear();
        }

        // The count shown for answer a on the slide in view.
        string Bar(int slide, int a)
        {
            // Slides are numbered from 1, and the shape names follow barN-value for answer N.
            return app.ActivePresentation.Slides[slide].Shapes["bar" + a + "-value"].TextFrame.TextRange.Text;
        }

        [Fact]
        public void BrowsingResultsRedrawsTheStoredCounts()
        {
            Session session = Voted("Browse");
            Renderer.selectPage(Renderer.getSlideNameList()[0]);
            Assert.True(session.loadVote(1));
            QuestionEntry stored = session.Data.GetVote(1);
            // Each browse method starts from a reset slide. Every bar must show the stored count ×
            // 10 then %; for example, 3 of the 10 voters shows 30%.
            foreach (Func<bool> browse in new Func<bool>[] { session.showCurrentResult, session.showNextResult, session.showPreviousResult })
            {
                Assert.True(session.resetResult(true));
                Assert.True(browse());
                for (int a = 1; a <= 3; a++)
                    Assert.Equal(stored.getValidVote(Convert.ToString(a)) * 10 + "%", Bar(1, a));
            }
            session.stopSession();
            session.Close();
        }

        [Fact]
        public void ResetAllSlidesClearsEveryResult()
        {
            Session session = Voted("Reset");
            string[] slides = Renderer.getSlideNameList();
            for (int n = 1; n <= 2; n++)
            {
                Renderer.selectPage(slides[n - 1]);
                session.loadVote(n);
                Assert.True(session.showCurrentResult());
            }
            Assert.True(session.resetAllSlides());
            // After resetAllSlides, no bar may still show its stored percentage.
            for (int n = 1; n <= 2; n++)
                for (int a = 1; a <= 3; a++)
                    Assert.NotEqual(session.Data.GetVote(n).getValidVote(Convert.ToString(a)) * 10 + "%", Bar(n, a));
            session.stopSession();
            session.Close();
        }

        [Fact]
        public void ResultsByCriteriaCountOnlyTheChosenVoters()
        {
            Session session = Voted("Criteria");
            Demographic(session.Data, "Team");
            Renderer.selectPage(Renderer.getSlideNameList()[0]);
            session.loadVote(1);
            Hashtable teamA = new Hashtable();
            foreach (DictionaryEntry voter in session.Data.GetVoters())
                if (((VoterEntry)voter.Value).GetProperty("Team") == "A") teamA.Add(voter.Key, voter.Value);
            QuestionEntry stored = session.Data.GetVote(1);
            // a voter of the group who gave no vote is left out of the group's total
            foreach (string key in teamA.Keys) { stored.clearVote(key); break; }
            Answering(f =>
            {
                foreach (Control c in f.Controls)
                    if (c is CheckedListBox) ((CheckedListBox)c).SetItemChecked(0, true);
                Click(f, "OK");
                return true;
            }, () => Assert.True(session.showResult(true, false, false)));
            Assert.Equal(new Criteria("Team", "A"), Criteria.getList()[0]);
            for (int a = 1; a <= 3; a++)
                Assert.Equal(stored.getValidVote(teamA, Convert.ToString(a)) * 25 + "%", Bar(1, a));

            // a live criteria steps through its values
            Criteria.Clear();
            // Only the property is named; showResult with live criteria then puts its first value,
            // A, into the static list.
            session.SetLiveCriteria("Team");
            Assert.True(session.showResult(false, true));
            Assert.Equal(new Criteria("Team", "A"), Criteria.getList()[0]);
            session.stopSession();
            session.Close();
        }

        [Fact]
        public void ComparisonChartAndLeaderboardShowTheStoredResults()
        {
            Session session = Voted("Boards");
            string[] slides = Renderer.getSlideNameList();
            PowerPointCtl ctl = (PowerPointCtl)Config.getRenderer();
            // A third slide of comparison type uses the two slides named by the properties set
            // next.
            ctl.createSlide("QAMSComparisonGraph", "Both?", 1, new[] { "A", "B", "C" }, null, null, null, false);
            Renderer.setProperty(RendererProperty.ComparisonSlideName1, slides[0]);
            Renderer.setProperty(RendererProperty.ComparisonSlideName2, slides[1]);
            Assert.True(session.CheckAndShowComparison(false));
            // the chart's workbook holds a row per answer and a column per question
            Microsoft.Office.Interop.Excel.Worksheet cells = app.ActivePresentation.Slides[3].Shapes["MSGraph"].Chart.ChartData.Workbook.Worksheets[1];
            for (int n = 1; n <= 2; n++)
                for (int a = 1; a <= 3; a++)
                    Assert.Equal(session.Data.GetVote(n).getValidVote(Convert.ToString(a)) / 10.0, Convert.ToDouble(cells.Cells[a + 1, n + 1].Value2), 3);

            // each row: rank, voter and score, highest first
            Assert.True(ctl.createScoringSlide("ScoreHitEdiVote", 10, null, null));
            session.CalculateScore(false);
            PowerPoint.Shapes rows = app.ActivePresentation.Slides[4].Shapes;
            for (int i = 1; i <= 10; i++)
            {
                string row = rows["Element" + i].TextFrame.TextRange.Text;
                Assert.StartsWith(i + ". ", row);
                // The voter key is what follows the first '. ', after the rank, and its stored
                // score must match the row's score text.
                Assert.Equal(session.Data.GetVoter(row.Substring(row.IndexOf(". ") + 2)).GetScore().ToString(), rows["Score" + i].TextFrame.TextRange.Text);
                if (i > 1) Assert.True(Convert.ToInt32(rows["Score" + (i - 1)].TextFrame.TextRange.Text) >= Convert.ToInt32(rows["Score" + i].TextFrame.TextRange.Text));
            }
            session.Close();
        }
    }
}
