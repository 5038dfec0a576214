/*
 * Tests the roster imports, the editing of roster properties and their XML form, and how a session
 * uses a roster and a delegate list. The helpers make a temporary program folder with the shipped
 * templates, write five-voter workbooks through Excel, build a one-slide session on a plugged G3
 * base and feed keypad votes to it. Answering runs a job while a WinForms timer fills in file
 * dialogs and closes message boxes by reflection, collecting the box texts so a test can count the
 * errors shown. Criteria is static and is cleared once the test that sets it ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ExcelMgr;
using JaldaDex;
using Microsoft.Office.Core;
using PowerPointRenderer;
using ReplyPlusAPI;
using ShowSessionMgr;
using WelvoNia;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace EdiVote.Tests
{
    public class RosterTests
    {
        /// <summary>
        /// The renderer takes an action listener; this one does nothing and returns 0 for every
        /// action.
        /// </summary>
        class Listener : IEdiVoteActionListener
        {
            public int DoAction(string action) { return 0; }
        }

        /// <summary>
        /// Binding flags that reach private instance members, used below to read WinForms dialog
        /// internals.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Voter r (1 to 5) takes Names[r - 1] and Teams[r - 1], so Ann, Cid and Eve are Red.
        /// </summary>
        static readonly string[] Names = { "Ann", "Bob", "Cid", "Dan", "Eve" };
        static readonly string[] Teams = { "Red", "Blue", "Red", "Blue", "Red" };

        // A program folder in temp with the shipped roster templates in its data folder.
        internal static string NewProgramFolder()
        {
            // Config's data and session directories both sit under this unique folder, which each
            // test deletes in finally.
            string dir = Path.Combine(Path.GetTempPath(), "ros" + Guid.NewGuid().ToString("N"));
            Config.setDirectories(dir);
            Directory.CreateDirectory(Config.DataDirectory);
            Directory.CreateDirectory(Config.SessionDirectory);
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");   // the program's data, as the build copies it
            foreach (string t in new[] { "Roster.xlt", "EdiVoteRoster.xlt" })
                File.Copy(Path.Combine(shipped, t), Config.DataDirectory + t);
            return dir;
        }

        // A workbook through Excel: the header at headerRow, then the five voters below it.
        static string Workbook(string name, int headerRow, string[] header, Func<int, string[]> voter)
        {
            // Row 0 holds the header and rows 1 to 5 the voters; voter(r) is called once per cell,
            // so it must give the same row each time.
            string[,] cells = new string[6, header.Length];
            for (int c = 0; c < header.Length; c++) cells[0, c] = header[c];
            for (int r = 1; r <= 5; r++)
                for (int c = 0; c < header.Length; c++) cells[r, c] = voter(r)[c];
            ExcelManager excel = new ExcelManager();
            excel.createNewApplication();
            // The block goes to the first sheet with its header at headerRow, column 1, so the
            // voters fill the five rows below.
            excel.setSheetInfo(excel.GetSheetList()[0], cells, headerRow, 1);
            string file = Config.SessionDirectory + name;
            excel.saveFile(file);
            excel.closeApplication();
            return file;
        }

        // The layout of EdiVoteRoster.xlt, which the session's import reads too.
        internal static string Layout2(string name)
        {
            // Voter r gets keypad r, weight r + 1 and base channel 7: keypad 3 is Cid, weight 4,
            // team Red.
            return Workbook(name, 1, new[] { "KeypadID", "Name", "Weight", "Team", "Basechannel" },
                r => new[] { "" + r, Names[r - 1], "" + (r + 1), Teams[r - 1], "7" });
        }

        // Runs a job while a timer answers its file dialog with the file and closes its message boxes.
        internal static List<string> Answering(string file, Action job)
        {
            List<string> boxes = new List<string>();
            // A WinForms timer ticks on the UI thread while the job waits in its modal dialog
            // loop, so each tick can act on the open dialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Copied into an ArrayList, since closing a form changes OpenForms while it is
                // enumerated.
                foreach (Form open in new ArrayList(Application.OpenForms))
                {
                    if (!open.Visible) continue;
                    // A message box is found by its form type name; its text is read from a
                    // private field and kept before the box is closed.
                    if (open.GetType().Name == "MessageBoxForm")
                    {
                        boxes.Add((string)open.GetType().GetField("msgbox_text", Any).GetValue(open));
                        open.Close();
                        continue;
                    }
                    // A file dialog's form holds the FileDialog in its private owner field; forms
                    // without one are skipped.
                    FieldInfo owner = open.GetType().GetField("owner", Any);
                    FileDialog dialog = owner == null ? null : owner.GetValue(open) as FileDialog;
                    if (dialog == null) continue;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = file;
                    // Puts the file name in the dialog's name box and runs its private open/save
                    // button handler, as a click on the button would.
                    typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(dialog, new object[] { null, EventArgs.Empty });
                }
            };
            timer.Start();
            try { job(); }
            finally { timer.Dispose(); }
            // The texts of the closed boxes, in the order they appeared; empty when none did.
            return boxes;
        }

        // A deck with one slide and a session on one G3 base (keypads 1-5, channel 7).
        internal static Session NewSession(ReplyPlusAPIControl.Base device, string code, string[] answers)
        {
            // The data source lists one G3 station for keypads 1-5 on channel 7, tied to the
            // plugged base by its serial.
            File.WriteAllText(Config.DataDirectory + "DataSource.xml", "<DataSourceInfo><BaseStations><BaseStation><Type>WelvaDexG3BaseStation</Type><SerialNumber>"
                + device.Serial + "</SerialNumber><Range>1-5</Range><Channel>7</Channel><On>true</On></BaseStation></BaseStations></DataSourceInfo>");
            PowerPoint.Application app = new PowerPoint.Application();
            app.Presentations.Add(MsoTriState.msoTrue);
            PowerPointCtl ctl = new PowerPointCtl(app, new Listener());
            Config.setRenderer(ctl);
            // One slide with the question "Best?", where only the first answer is marked true.
            ctl.createSlide(code, "Best?", 1, answers, new[] { true, false, false }, new[] { 1, 0, 0 }, null, false);
            Session session = new Session();
            session.Init(new Form());
            // The test requires startSession to return 0; the session is named S, which
            // ReportMgrTests uses to find its shared workbook.
            Assert.Equal(0, session.startSession(true, "S", null));
            return session;
        }

        internal static void Votes(Session session, ReplyPlusAPIControl.Base device, params string[] votes)
        {
            // Keypad k + 1 votes votes[k]; the base stamps each vote with the seconds since it was
            // plugged.
            Assert.True(session.startVote(false, false));
            for (int k = 0; k < votes.Length; k++)
                device.KeypadVote(k + 1, votes[k]);
            // Waits up to 100 times 100 ms (10 s) for the session to count every vote, so stopVote
            // runs after all of them are in.
            for (int i = 0; i < 100 && session.getVoteCounter() < votes.Length; i++)
                Thread.Sleep(100);
            Assert.True(session.stopVote());
        }

        [Fact]
        public void RosterImportsFromEachLayout()
        {
            string dir = NewProgramFolder();
            try
            {
                RosterMgr roster = new RosterMgr();
                // Layout 2 takes KeypadID and Basechannel as the entry's keypad and base, leaving
                // Name, Weight and Team as properties.
                Assert.True(roster.ImportFromTemplate2(Layout2("r2.xls")));
                Assert.Equal(new[] { "Name", "Weight", "Team" }, roster.Properties);
                RosterEntry[] e = roster.Entries;
                Assert.Equal(Names, e.Select(r => r.GetProperty("Name")));
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, e.Select(r => r.KeypadNumber));
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, e.Select(r => r.Id));
                Assert.Equal(7, e[4].BaseNumber);
                Assert.Equal("Blue", e[3].GetProperty("Team"));

                // Layout 1 has its header on row 6 and gives keypads 11 to 15.
                string r1 = Workbook("r1.xls", 6, new[] { "Keypad ID", "name", "team" }, r => new[] { "" + (10 + r), Names[r - 1], Teams[r - 1] });
                Assert.True(roster.ImportFromTemplate(r1));
                // A second template import replaces both columns and entries: only name and team
                // remain, and the keypads are 11 to 15 alone.
                Assert.Equal(new[] { "name", "team" }, roster.Properties);
                Assert.Equal(new[] { 11, 12, 13, 14, 15 }, roster.Entries.Select(r => r.KeypadNumber));
                Assert.Equal(Teams, roster.Entries.Select(r => r.GetProperty("team")));

                roster = new RosterMgr();
                // The generic import reads the header at the given row and column and keeps every
                // column, Keypad ID included, as a property.
                Assert.True(roster.ImportExcel(r1, 6, 1));
                Assert.Equal(new[] { "Keypad ID", "name", "team" }, roster.Properties);
                Assert.Equal(Names, roster.Entries.Select(r => r.GetProperty("name")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ImportHeadersMustMatchTheirLayoutAndAnImportAgainKeepsItsColumns()
        {
            string dir = NewProgramFolder();
            try
            {
                RosterMgr roster = new RosterMgr();
                // Layout 2 headers with a lowercase "name", which both template imports reject.
                string lower = Workbook("bad.xls", 1, new[] { "KeypadID", "name", "Weight", "Team", "Basechannel" }, r => new[] { "" + r, "x", "1", "T", "7" });
                string r1 = Workbook("r1.xls", 6, new[] { "Keypad ID", "name", "team", "Dept" }, r => new[] { "" + r, Names[r - 1], Teams[r - 1], "D" + r });
                // The two failed imports and the two good ones run under Answering; two message
                // boxes come up in all.
                List<string> boxes = Answering(null, () =>
                {
                    Assert.False(roster.ImportFromTemplate2(lower));
                    Assert.False(roster.ImportFromTemplate(lower));
                    Assert.True(roster.ImportFromTemplate(r1));
                    Assert.True(roster.ImportFromTemplate(r1));
                });
                Assert.Equal(2, boxes.Count);
                // Importing the same file twice keeps one copy of each column.
                Assert.Equal(new[] { "name", "team", "Dept" }, roster.Properties);
                Assert.Equal("D4", roster.Entries[3].GetProperty("Dept"));

                // The generic import adds a second file's rows and columns to the roster.
                roster = new RosterMgr();
                // Unlike the template imports, the generic one adds: five rows from each file give
                // 10 entries even though both files use keypads 1 to 5, and entry 8 is Dan from r1
                // with Dept D4.
                Assert.True(roster.ImportExcel(Layout2("r2.xls"), 1, 1));
                Assert.Empty(Answering(null, () => Assert.True(roster.ImportExcel(r1, 6, 1))));
                Assert.Equal(10, roster.Entries.Length);
                Assert.Equal("Dan", roster.Entries[8].GetProperty("name"));
                Assert.Equal("D4", roster.Entries[8].GetProperty("Dept"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ShippedTemplatesOpenAndImportEmpty()
        {
            string dir = NewProgramFolder();
            try
            {
                RosterMgr roster = new RosterMgr();
                // Both shipped templates open, and importing them gives their columns with no
                // voters.
                Assert.True(roster.OpenTemplate());
                Assert.True(roster.OpenTemplate2());
                Assert.True(roster.ImportFromTemplate(Config.DataDirectory + "Roster.xlt"));
                Assert.Equal(new[] { "name", "team" }, roster.Properties);
                Assert.True(roster.ImportFromTemplate2(Config.DataDirectory + "EdiVoteRoster.xlt"));
                Assert.Equal(new[] { "Name", "Weight", "Team" }, roster.Properties);
                Assert.Empty(roster.Entries);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PropertiesAreRenamedRemovedListedAndKeptAsXml()
        {
            string dir = NewProgramFolder();
            try
            {
                RosterMgr roster = new RosterMgr();
                Assert.True(roster.ImportFromTemplate2(Layout2("r2.xls")));
                // Renaming keeps the column's values; removing drops the property from every
                // entry, which then reads null.
                roster.RenameProperty("Team", "Group");
                roster.RemoveProperty("Weight");
                Assert.Equal(new[] { "Name", "Group" }, roster.Properties);
                // The distinct values of the column in order of first appearance: Red before Blue.
                Assert.Equal(new[] { "Red", "Blue" }, roster.GetPropertyValue("Group"));
                Assert.Null(roster.Entries[0].GetProperty("Weight"));

                RosterXml xml = new RosterXml();
                // Round trip through an XML string; the loaded copy is processed with
                // ProcessHashtable before its properties and entries are compared.
                xml.Init(roster.Properties, roster.Entries);
                RosterXml back = RosterXml.LoadXmlString(RosterXml.GetXmlString(xml));
                back.ProcessHashtable();
                Assert.Equal(roster.Properties, back.Properties);
                Assert.Equal(Names, back.Entries.Select(r => r.GetProperty("Name")));
                Assert.Equal(Teams, back.Entries.Select(r => r.GetProperty("Group")));
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, back.Entries.Select(r => r.KeypadNumber));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SessionTakesTheRosterIntoItsVotersAndResultsByCriteria()
        {
            string dir = NewProgramFolder();
            // A serial of its own, so this session's vote queue is not shared with another test's
            // base.
            ReplyPlusAPIControl.Base device = ReplyPlusAPIControl.Plug("G3-0101", 7);
            Session session = NewSession(device, "QABV", new[] { "A", "B", "C" });
            try
            {
                string file = Layout2("roster.xls");
                bool imported = false;
                // The import's file dialog is answered with the roster workbook, and no message
                // box may appear.
                Assert.Empty(Answering(file, () => imported = session.importRoster()));
                Assert.True(imported);
                VoterEntry[] voters = session.Data.GetSortedVoters(false);
                Assert.Equal(Names, voters.Select(v => v.GetName()));
                // Weights come from the Weight column, r + 1 for voter r.
                Assert.Equal(new[] { 2, 3, 4, 5, 6 }, voters.Select(v => v.GetWeight()));
                Assert.Contains("Team", session.Data.GetPropertiesList());
                Assert.Equal("Red", voters[4].GetProperty("Team"));

                Votes(session, device, "1", "2", "1", "1", "3");
                // With Team = Red, GetVoters(true) keeps keypads 1, 3 and 5, who voted 1, 1 and 3:
                // 3 valid votes, 2 of them for answer 1. Criteria is static, so finally clears it
                // before other tests run.
                Criteria.Add(new Criteria("Team", "Red"));
                Hashtable red = session.Data.GetVoters(true);
                Assert.Equal(new[] { "Ann", "Cid", "Eve" }, red.Values.Cast<VoterEntry>().Select(v => v.GetName()).OrderBy(n => n));
                QuestionEntry stored = session.Data.GetVote(1);
                Assert.Equal(3, stored.getValidVoteNumber(red));
                Assert.Equal(2, stored.getValidVote(red, "1"));
                Assert.True(session.showResult(true, false));
            }
            finally
            {
                Criteria.Clear();
                session.stopSession();
                session.Close();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DelegateListRoundTripsAndTheDelegateSlideIsVoted()
        {
            string dir = NewProgramFolder();
            ReplyPlusAPIControl.Base device = ReplyPlusAPIControl.Plug("G3-0102", 7);
            Session session = NewSession(device, "Delegate", new[] { "Ann", "Bob", "Cid" });
            try
            {
                // A delegate vote is three digits naming the delegate's number: two votes for 002
                // (Bob) and one for 003 (Cid).
                Votes(session, device, "002", "002", "003");
                session.showDelegateVoting();
                DelegateVoting window = Application.OpenForms.OfType<DelegateVoting>().Single();
                ListBox list = window.Controls.OfType<ListBox>().Single();
                // Each line is number: name: votes received, so Ann, with no votes, shows 0.
                Assert.Equal(new[] { "1: Ann: 0", "2: Bob: 2", "3: Cid: 1" }, list.Items.Cast<string>());

                string file = Config.SessionDirectory + "delegates.xml";
                Assert.True(window.saveList(file));
                DelegateInfo info = DelegateInfo.Load(file);
                Assert.Equal(new[] { "Ann", "Bob", "Cid" }, info.Delegates.Select(d => d.Name));
                info.addDelegate(new ShowSessionMgr.Delegate { Name = "Dan" });
                DelegateInfo.Save(info, file);
                Assert.True(window.loadList(file));
                // Loading the list sets the slide's answers to "number: name" for each delegate,
                // Dan added as number 4.
                Assert.Equal(new[] { "1: Ann", "2: Bob", "3: Cid", "4: Dan" }, Config.getRenderer().getAnswers());

                // a list of 101 delegates: the second block's last column is short
                for (int i = 5; i <= 101; i++)
                    info.addDelegate(new ShowSessionMgr.Delegate { Name = "D" + i });
                // 101 delegates in all; the last is still read back as answer 101.
                DelegateInfo.Save(info, file);
                Assert.True(window.loadList(file));
                Assert.Equal("101: D101", Config.getRenderer().getAnswers()[100]);
                // The window is disposed here, while the session is stopped and closed in finally.
                window.Dispose();
            }
            finally
            {
                session.stopSession();
                session.Close();
                Directory.Delete(dir, true);
            }
        }
    }
}
