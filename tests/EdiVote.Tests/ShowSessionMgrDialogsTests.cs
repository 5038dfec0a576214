/*
 * Tests ShowSessionMgr dialogs alone or around a running session. NewSession builds a temp program
 * folder holding the shipped data source plus any extra station XML, a one-slide deck, optional
 * settings made through a dialog, and a started session; End stops and closes the session, then
 * deletes the folder. Tests start a vote, wait with WaitVotes for the station's votes, and compare
 * what a dialog, slide, device or backup program shows with the session's stored votes. Modal
 * dialogs are driven from a timer inside their own message loop, and the backup test runs a second
 * session in another application domain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JaldaDex;
using Microsoft.Office.Core;
using PowerPointRenderer;
using ReplyPlusAPI;
using ShowSessionMgr;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace EdiVote.Tests
{
    public class ShowSessionMgrDialogsTests
    {
        class Listener : IEdiVoteActionListener
        {
            public int DoAction(string action) { return 0; }
        }

        // A program folder in temp with the shipped data source (one Random station, keypads
        // 1-10) and the given stations added, a deck with one slide of the given type, the given
        // settings made, and a session started on them.
        static Session NewSession(out string dir, out PowerPoint.Application app, string slideType, string stations = "", Action settings = null)
        {
            // Config must point at the new folder before the data source is written and before the
            // renderer and session read it.
            dir = Path.Combine(Path.GetTempPath(), "ssd" + Guid.NewGuid().ToString("N"));
            Config.setDirectories(dir);
            Directory.CreateDirectory(Config.DataDirectory);
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");   // the program's data, as the build copies it
            string source = File.ReadAllText(Path.Combine(shipped, "DataSource.xml"));
            // Extra stations are inserted just before the closing BaseStations tag, so an empty
            // string leaves the shipped list as it is.
            File.WriteAllText(Config.DataDirectory + "DataSource.xml", source.Replace("</BaseStations>", stations + "</BaseStations>"));
            app = new PowerPoint.Application();
            app.Presentations.Add(MsoTriState.msoTrue);
            PowerPointCtl ctl = new PowerPointCtl(app, new Listener());
            Config.setRenderer(ctl);
            ctl.createSlide(slideType, "Best?", 1, new[] { "A", "B", "C" }, new[] { true, false, false }, new[] { 1, 0, 0 }, null, false);
            // Settings run after the renderer is set and before the session starts, so the session
            // started below sees what they save.
            if (settings != null)
                settings();
            Session session = new Session();
            session.Init(new Form());
            Assert.Equal(0, session.startSession(true, "S", null));
            return session;
        }

        static void WaitVotes(Session session, int count)
        {
            // Waits at most 100 × 100 ms = 10 s; a count of 0 returns at once.
            for (int i = 0; i < 100 && session.CurrentQuestion.getValidVoteNumber() < count; i++)
                Thread.Sleep(100);
        }

        static void End(Session session, string dir)
        {
            session.stopSession();
            session.Close();
            // The folder is deleted only after the session has been stopped and closed.
            Directory.Delete(dir, true);
        }
        [Fact]
        public void EachDialogConstructsWithItsResources()
        {
            // The Session is not initialised; each dialog must still construct from its arguments
            // alone and is disposed right after the check.
            Session session = new Session();
            Hashtable choices = new Hashtable();
            choices["Sex"] = new string[] { "M", "F" };
            Func<Control>[] dialogs =
            {
                () => new NonResponderDlg(),
                () => new TestTool(session),
                () => new SendMessageBox(session, new string[] { "1", "2" }),
                () => new SessionDlgBox(),
                () => new SoundProperties(),
                () => new PreferenceControl(),
                () => new HotBackupDlg(),
                () => new MergeSessionDlg(),
                () => new TextingVoteManager(session, new TextingVote(true, false)),
                () => new CriteriaForm(choices, true, true),
                () => new SelectList(new string[] { "1. Q1" }),
                () => new SharingSession(10),
                () => new ProgressForm(20),
                () => new DelegateVoting(session),
                () => new TextingAddCategory(),
                () => new TextingCategory(),
            };
            foreach (Func<Control> create in dialogs)
            {
                using (Control dialog = create())
                {
                    Assert.NotNull(dialog);
                }
            }
        }

        [Fact]
        public void NonResponderListLeavesTheCallersListWhole()
        {
            List<string> voters = new List<string> { "A", "B", "C" };
            using (NonResponderDlg dlg = new NonResponderDlg())
            {
                // After B votes and the vote stops, the caller's list still has three names, the
                // total reads 2/3, slot 2 holds C and slot 3 shows -.
                dlg.StartVote(voters);
                dlg.AddVote("B");
                dlg.StopVote();
                Assert.Equal(3, voters.Count);
                Assert.Equal("2/3", dlg.Controls["labelTotal"].Text);
                Assert.Equal("C", dlg.Controls["NonResponder2"].Text);
                Assert.Equal("-", dlg.Controls["NonResponder3"].Text);
            }
        }

        [Fact]
        public void WithoutLicenceOnlyTheNormalSessionCanBeChosen()
        {
            using (SessionDlgBox dlg = new SessionDlgBox())
            {
                // Secret must leave DialogResult at None; only Normal closes with OK and FULL
                // mode.
                dlg.Show();
                ((Button)dlg.Controls["buttonSecret"]).PerformClick();
                Assert.Equal(DialogResult.None, dlg.DialogResult);
                ((Button)dlg.Controls["buttonNormal"]).PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal(SessionMode.FULL, dlg.getMode());
            }
        }

        [Fact]
        public void TestToolShowsTheVoteOfEachKeypadOfTheStation()
        {
            string dir;
            PowerPoint.Application app;
            Session session = NewSession(out dir, out app, "QABV");
            string[] shown = null;
            string[] votes = null;
            // The tool is modal: the steps run from a timer inside its message loop.
            System.Windows.Forms.Timer steps = new System.Windows.Forms.Timer { Interval = 100 };
            steps.Tick += (s, e) =>
            {
                steps.Stop();
                TestTool tool = Application.OpenForms.OfType<TestTool>().Single();
                Assert.True(session.startVote(false, false));
                // getVoteCounter is polled for up to 10 s until ten votes have come in.
                for (int i = 0; i < 100 && session.getVoteCounter() < 10; i++)
                    Thread.Sleep(100);
                session.stopVote();
                session.showResult(false, false);
                // Key 0 reads as no vote, as on the renderer's test page: the box keeps its number.
                votes = Enumerable.Range(1, 10).Select(k => session.CurrentQuestion.getVote("Random (" + k + ")")).Select((v, i) => v == "0" ? Convert.ToString(i + 1) : v).ToArray();
                // There are eleven boxes for ten keypads; the eleventh is expected to keep its own
                // number, 11.
                shown = Enumerable.Range(1, 11).Select(k => tool.Controls.Find("textBox" + k, true)[0].Text).ToArray();
                tool.Close();
            };
            steps.Start();
            // OpenTestTool blocks until the tick closes the tool, and the check comes after End so
            // the folder is removed even if it fails.
            session.OpenTestTool();
            End(session, dir);
            Assert.Equal(votes.Concat(new[] { "11" }), shown);
        }

        [Fact]
        public void NonResponderTableListsTheKeypadsThatHaveNotVoted()
        {
            string dir;
            PowerPoint.Application app;
            Session session = NewSession(out dir, out app, "QABV");
            // The first call shows the table and the second hides it. Before any vote, Random (1)
            // is listed first; after ten votes the total reads 0/10 and slot 1 shows -.
            session.OpenNonResponderBox();
            Form table = Application.OpenForms.OfType<NonResponderDlg>().Last();
            Assert.True(session.startVote(false, false));
            Assert.Equal("Random (1)", table.Controls["NonResponder1"].Text);
            WaitVotes(session, 10);
            session.stopVote();
            Assert.Equal("0/10", table.Controls["labelTotal"].Text);
            Assert.Equal("-", table.Controls["NonResponder1"].Text);
            session.OpenNonResponderBox();
            Assert.False(table.Visible);
            End(session, dir);
        }

        [Fact]
        public void MessageToAllKeypadsReachesTheKeypadsOnTheG3Base()
        {
            // The returned device for serial G3-0009 on channel 7 records each message as
            // keypad:text in Messages.
            ReplyPlusAPIControl.Base device = ReplyPlusAPIControl.Plug("G3-0009", 7);
            string dir;
            PowerPoint.Application app;
            // The added station matches the device's serial and channel, and range 1-2 gives it
            // keypads 1 and 2.
            Session session = NewSession(out dir, out app, "QABV",
                "<BaseStation><Type>WelvaDexG3BaseStation</Type><SerialNumber>G3-0009</SerialNumber><Range>1-2</Range><Channel>7</Channel><On>true</On></BaseStation>");
            using (SendMessageBox box = new SendMessageBox(session, new[] { "Random (1)", "Keypad 2 (7)" }))
            {
                // "All keypads" is the default: the Random station's keypads cannot display it.
                box.Show();
                box.Controls.Find("textMessageText", true)[0].Text = "Hello";
                ((Button)box.Controls.Find("buttonSend", true)[0]).PerformClick();
            }
            End(session, dir);
            Assert.Equal(new List<string> { "1:Hello", "2:Hello" }, device.Messages);
        }

        [Fact]
        public void TextingVotesShowOnTheSlideNewestFirst()
        {
            string dir;
            PowerPoint.Application app;
            Session session = NewSession(out dir, out app, "QATexting");
            Assert.True(session.startVote(false, false));
            // A count of 0 returns at once; the loop below waits up to 5 s for nine displayed
            // texts.
            WaitVotes(session, 0);
            TextingVote texting = session.CurrentQuestion.getTextingVote();
            for (int i = 0; i < 50 && texting.DisplayedVotes.Count < 9; i++)
                Thread.Sleep(100);
            session.stopVote();
            PowerPoint.Slide slide = app.ActivePresentation.Slides[1];
            // Tags ANSWER1 to ANSWER10 must hold the first nine texts received, newest first, and
            // the tenth tag stays -.
            string[] shown = Enumerable.Range(1, 10).Select(i => slide.Tags["ANSWER" + i]).ToArray();
            string[] expected = texting.Votes.Take(9).Select(v => v.Text).Reverse().ToArray();
            End(session, dir);
            Assert.Equal(expected.Concat(new[] { "-" }), shown);
        }

        [Fact]
        public void TheOldestTextLeavesAFullSlideWhenTheNextComes()
        {
            TextingVote texting = new TextingVote(true, false);
            TextingData[] texts = Enumerable.Range(1, 10).Select(i => new TextingData { Text = "T" + i }).ToArray();
            foreach (TextingData text in texts)
                texting.addDisplayedVote(text);
            // Ten texts go into a display that holds nine, which pushes out T1: the display lists
            // T10 down to T2, T1 is marked Old, and no text waits undisplayed.
            Assert.Equal(texts.Skip(1).Reverse(), texting.DisplayedVotes);
            Assert.True(texts[0].Old);
            Assert.Empty(texting.NonDisplayedVotes);
        }

        // The backup program: a session of its own, in another application domain, serving the
        // backup that HotBackupDlg's settings file sets.
        public class BackupProgram : MarshalByRefObject
        {
            Session session;
            public void Start(string dir, int port)
            {
                Config.setDirectories(dir);
                Directory.CreateDirectory(Config.DataDirectory);
                // The settings file names this program as the server on loopback at the given port
                // and is saved before Init.
                HotBackupData.SaveXml(Config.DataDirectory, new HotBackupData { IP = "127.0.0.1", Port = port, Server = true });
                session = new Session();
                session.Init(null);
                // A second start on the same settings does not throw.
                session.Init(null);
            }
            public string[] Votes(int question, int keypads)
            {
                // Returns the stored votes of Random (1) up to Random (keypads) as a string array
                // that is copied across the domain boundary.
                QuestionEntry entry = session.Data.GetVote(question);
                return Enumerable.Range(1, keypads).Select(k => entry.getVote("Random (" + k + ")")).ToArray();
            }
        }

        [Fact]
        public void BackupProgramOnLoopbackReceivesTheVotesOfAQuestion()
        {
            // Binding to port 0 lets the system pick a free port, which is read and then released
            // for the backup server.
            System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string backupDir = Path.Combine(Path.GetTempPath(), "ssb" + Guid.NewGuid().ToString("N"));
            // Config is static, so the backup session gets its own domain, keeping its directories
            // apart from this session's.
            AppDomain domain = AppDomain.CreateDomain("backup", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                BackupProgram backup = (BackupProgram)domain.CreateInstanceAndUnwrap(typeof(BackupProgram).Assembly.FullName, typeof(BackupProgram).FullName);
                backup.Start(backupDir, port);

                string dir;
                PowerPoint.Application app;
                Session session = NewSession(out dir, out app, "QABV", "", () =>
                {
                    using (HotBackupDlg dlg = new HotBackupDlg())
                    {
                        dlg.Show();
                        // The dialog is filled with the loopback address and the chosen port and
                        // confirmed before the session starts, so votes go to the backup program.
                        dlg.Controls.Find("ipAddress", true)[0].Text = "127.0.0.1";
                        dlg.Controls.Find("textPort", true)[0].Text = Convert.ToString(port);
                        ((Button)dlg.Controls.Find("buttonOk", true)[0]).PerformClick();
                    }
                });
                Assert.True(session.startVote(false, false));
                WaitVotes(session, 10);
                Assert.True(session.stopVote());
                string[] votes = Enumerable.Range(1, 10).Select(k => session.CurrentQuestion.getVote("Random (" + k + ")")).ToArray();
                End(session, dir);
                // The backup's question 1 must hold the same vote for each keypad as this session.
                Assert.Equal(votes, backup.Votes(1, 10));
            }
            finally
            {
                // The domain is unloaded before its folder is deleted, whether or not the test
                // passed.
                AppDomain.Unload(domain);
                Directory.Delete(backupDir, true);
            }
        }

        [Fact]
        public void StartSoundChosenInTheDialogPlaysAtVoteStart()
        {
            string dir;
            PowerPoint.Application app;
            try
            {
                Session session = NewSession(out dir, out app, "QABV", "", () =>
                {
                    Directory.CreateDirectory(Config.PersonalSoundDirectory);
                    // A WAV file of one second of silence at 8 kHz, 8 bits.
                    using (BinaryWriter wav = new BinaryWriter(File.Create(Config.PersonalSoundDirectory + "gong.wav")))
                    {
                        // RIFF size is 36 plus the data length; the fmt chunk is 16 bytes: PCM 1,
                        // one channel, 8000 Hz, 8000 bytes per second, block align 1, 8 bits; the
                        // data is 8000 samples of 128, the 8-bit midpoint.
                        wav.Write("RIFF".ToCharArray()); wav.Write(36 + 8000); wav.Write("WAVEfmt ".ToCharArray());
                        wav.Write(16); wav.Write((short)1); wav.Write((short)1); wav.Write(8000); wav.Write(8000); wav.Write((short)1); wav.Write((short)8);
                        wav.Write("data".ToCharArray()); wav.Write(8000); wav.Write(Enumerable.Repeat((byte)128, 8000).ToArray());
                    }
                    using (SoundProperties dlg = new SoundProperties())
                    {
                        dlg.Show();
                        ((CheckBox)dlg.Controls.Find("checkStartVote", true)[0]).Checked = true;
                        ((ComboBox)dlg.Controls.Find("comboSoundStartVote", true)[0]).SelectedItem = "gong.wav";
                        ((Button)dlg.Controls.Find("buttonOk", true)[0]).PerformClick();
                    }
                });
                Assert.True(session.startVote(false, false));
                // The private media field is read right after startVote, and its url must be the
                // file chosen in the dialog.
                object media = typeof(Session).GetField("media", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(session);
                session.stopVote();
                End(session, dir);
                Assert.Equal(Config.PersonalSoundDirectory + "gong.wav", typeof(EdiMediaSound).GetField("url", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(media));
            }
            finally
            {
                // Preferences are shared through a static getter, so the start sound is cleared
                // even when the test fails.
                Preferences.getPreferences().SoundStartVote = null;
            }
        }
    }
}
