/*
 * Runs the base station manager through its voting modes. Each test builds a manager the way a
 * session does, with buffering on and all five events subscribed. It then adds stations from the
 * data file, as a keyboard form, or as a device plugged in by serial number. Before waiting for
 * votes it sets a digit pattern, then a voting mode, then starts polling. Every complete vote
 * reaches one shared listener, which records it as "keypad=value" together with the id of the
 * thread that delivered it. Keys reach the keyboard station's form by invoking the form's
 * protected key handlers through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseStationMgr;
using JaldaDex;
using ReplyPlusAPI;
using Xunit;

namespace EdiVote.Tests
{
    public class BaseStationMgrTests
    {
        // Complete votes received by the manager's listener, "keypad=value", and their threads.
        List<string> votes = new List<string>();
        /// <summary>
        /// Thread ids of the recorded votes, so a test can check that every vote came on one thread
        /// and which thread that was.
        /// </summary>
        HashSet<int> voteThreads = new HashSet<int>();

        // The manager as Session makes it: buffering on, the five events subscribed.
        WelvoNiaStationMgr NewManager()
        {
            WelvoNiaStationMgr mgr = new WelvoNiaStationMgr();
            mgr.Buffering = true;
            // Events whose VoteComplete is false are skipped, so the list holds only finished
            // votes and each vote appears once.
            mgr.BaseStationDataReceived += (s, ev) =>
            {
                if (!ev.VoteComplete) return;
                // The handler runs on a thread other than the test's, which the first test
                // asserts, while the test reads the list through Votes(), so both sides take the
                // same lock.
                lock (votes)
                {
                    votes.Add(ev.KeypadId + "=" + ev.Value);
                    voteThreads.Add(Thread.CurrentThread.ManagedThreadId);
                }
            };
            // The remaining events get empty handlers so the manager sees them subscribed, as in a
            // session, while recording nothing.
            mgr.BaseStationConnected += (s, ev) => { };
            mgr.BaseStationDisconnected += (s, ev) => { };
            mgr.BaseStationTimestamp += (s, ev) => { };
            mgr.BaseStationBatteryLevel += (s, ev) => { };
            return mgr;
        }

        // Session.setPattern
        static void SetPattern(WelvoNiaStationMgr mgr, string pattern)
        {
            // Order matters: the digits are set, then every key is locked, then only the pattern's
            // keys are unlocked; with "5-7", keys 5, 6 and 7 stay open.
            mgr.SetDigitPattern(pattern);
            mgr.LockAllKeys();
            mgr.UnLockKeys(pattern);
        }

        List<string> WaitVotes(int count)
        {
            // Polls every 50 ms for at most 200 rounds, about 10 seconds. On timeout it returns
            // what it has instead of failing, so the caller's assertion shows the shortfall.
            for (int i = 0; i < 200 && Votes().Count < count; i++)
                Thread.Sleep(50);
            // The extra 100 ms gives any vote beyond the expected count time to arrive, so
            // exact-list assertions also catch surplus votes.
            Thread.Sleep(100);
            return Votes();
        }

        List<string> Votes()
        {
            lock (votes)
            {
                // A copy is returned so callers can enumerate it while the listener thread keeps
                // adding.
                return new List<string>(votes);
            }
        }

        static void Type(Form form, string keys)
        {
            foreach (char c in keys)
            {
                // Enter is sent as a KeyDown for Keys.Return and then also falls through to a
                // KeyPress of '\r'; every other character goes only as a KeyPress.
                if (c == '\r')
                    form.GetType().GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(form, new object[] { new KeyEventArgs(Keys.Return) });
                // OnKeyDown and OnKeyPress are protected, so they are looked up on the form's
                // runtime type with NonPublic and Instance flags.
                form.GetType().GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { new KeyPressEventArgs(c) });
                // Lets the form handle pending messages after each key, before the next key is
                // sent.
                Application.DoEvents();
            }
        }

        static Form HostOf(IBaseStation station)
        {
            // Reads the private field host declared on KeyboardBaseStation; reflection throws if
            // the station is not of that type.
            return (Form)typeof(KeyboardBaseStation).GetField("host", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(station);
        }

        [Fact]
        public void RandomStationFromTheDataFileVotesOncePerKeypadOnTheWorkerThread()
        {
            // A unique temp directory per run keeps the copied data file apart from other runs;
            // finally deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "edivote-" + Guid.NewGuid().ToString("N"));
            // DataDirectory is derived from dir here and has to be created before the data file is
            // copied into it.
            Config.setDirectories(dir);
            Directory.CreateDirectory(Config.DataDirectory);
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");   // the program's data, as the build copies it
            // DataDirectory is joined to the file name by plain concatenation, so it has to end
            // with a separator.
            File.Copy(Path.Combine(shipped, DataSourceInfo.FileName), Config.DataDirectory + DataSourceInfo.FileName);

            WelvoNiaStationMgr mgr = NewManager();
            try
            {
                HashSet<int> stationThreads = new HashSet<int>();
                // Each station in the data file is added; its id has to equal the channel it was
                // listed with.
                foreach (BaseStationInfo info in DataSourceInfo.LoadXml().GetBaseStationList())
                {
                    IBaseStation station = mgr.AddBaseStation(info, null);
                    Assert.Equal(info.Channel, station.GetId());
                    ((BasicBaseStation)station).BaseStationDataReceived += (s, ev) => { lock (stationThreads) stationThreads.Add(Thread.CurrentThread.ManagedThreadId); };
                }
                // The first station holds keypads 1 to 10, which is why ten votes are awaited for
                // each mode below.
                Assert.Equal(new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }, mgr.BaseStations[0].GetKeypads());

                // The pattern is set before the voting mode, and both before polling starts, the
                // same order every test follows.
                SetPattern(mgr, "1-4");
                mgr.SelectSingleDigitVoting(true);
                mgr.StartPolling();
                List<string> got = WaitVotes(10);
                Assert.Equal(10, got.Count);
                // Each keypad 1 to 10 needs exactly one vote whose value is one character taken
                // from "1234": "7=3" passes, while "7=34" fails the length check and "7=5" fails
                // the character check.
                for (int k = 1; k <= 10; k++)
                    Assert.Single(got, v => v.StartsWith(k + "=") && "1234".Contains(v.Substring(v.IndexOf('=') + 1)) && v.Length == v.IndexOf('=') + 2);
                // All votes came on one thread.
                Assert.Single(voteThreads);
                // That thread is not the test thread.
                Assert.DoesNotContain(Thread.CurrentThread.ManagedThreadId, voteThreads);
                // It is also none of the threads on which a station raised its own data event, so
                // delivery is handed to a separate worker.
                Assert.DoesNotContain(stationThreads, t => voteThreads.Contains(t));

                // "*" (any key), several digits
                lock (votes) votes.Clear();
                // "*" opens every key, and votes of 1 to 3 digits are accepted; polling from the
                // first round is still on, so RestartPolling is used rather than StartPolling.
                SetPattern(mgr, "*");
                mgr.SelectMultipleDigitVoting(1, 3);
                mgr.RestartPolling();
                got = WaitVotes(10);
                Assert.Equal(10, got.Count);
                foreach (string v in got)
                    Assert.Matches("^[0-9]+=[0-9*]+$", v);
                mgr.StopPolling();

                // a rating from 5 to 7, two digits a keypad
                lock (votes) votes.Clear();
                // A rating of exactly two digits, each from 5 to 7: "10=57" matches, while "10=58"
                // or "10=5" does not.
                SetPattern(mgr, "5-7");
                mgr.SelectMultipleDigitVoting(2, 2);
                mgr.SetRatingVote(true);
                mgr.StartPolling();
                got = WaitVotes(10);
                Assert.Equal(10, got.Count);
                foreach (string v in got)
                    Assert.Matches("^[0-9]+=[5-7]{2}$", v);
                mgr.StopPolling();
            }
            finally
            {
                // Dispose runs before the data directory is deleted.
                mgr.Dispose();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void KeyboardFormTurnsTypedDigitsAndEnterIntoVotes()
        {
            WelvoNiaStationMgr mgr = NewManager();
            try
            {
                // A keyboard station with channel -1 covering keypads 1 to 3; its form serves as
                // the keypads.
                IBaseStation station = mgr.AddBaseStation(new BaseStationInfo { Type = BaseStationTypes.KeyboardBaseStation, Channel = -1, Range = "1-3" }, null);
                SetPattern(mgr, "*");
                mgr.SelectMultipleDigitVoting(1, 5);
                mgr.StartPolling();
                // Polling is expected to have shown the form.
                Form form = HostOf(station);
                Assert.True(form.Visible);

                // "12" then Enter gives keypad 1 the vote 12, and "3" then a space gives keypad 2
                // the vote 3, so each finished vote is expected to move on to the next keypad.
                Type(form, "12\r3 ");
                Assert.Equal(new List<string> { "1=12", "2=3" }, WaitVotes(2));
                // The form's votes list box shows both votes.
                Assert.Equal(2, ((ListBox)form.Controls["votes"]).Items.Count);
                // The keypad selector has moved to index 2, the third keypad, after two votes.
                Assert.Equal(2, ((ComboBox)form.Controls["keypads"]).SelectedIndex);
                mgr.StopPolling();
                // Stopping polling hides the form again.
                Assert.False(form.Visible);
            }
            finally
            {
                mgr.Dispose();
            }
        }

        [Fact]
        public void G3StationDeliversTheVotesHandedToItsBase()
        {
            // The device is plugged in under the same serial and channel that the station info
            // uses below, so the station finds it.
            ReplyPlusAPIControl.Base device = ReplyPlusAPIControl.Plug("G3-0001", 7);
            WelvoNiaStationMgr mgr = NewManager();
            try
            {
                IBaseStation station = mgr.AddBaseStation(new BaseStationInfo { Type = BaseStationTypes.WelvaDexG3BaseStation, SerialNumber = "G3-0001", Channel = 7, Range = "1-3" }, null);
                Assert.Equal(7, station.GetId());
                SetPattern(mgr, "1-4");
                mgr.SelectSingleDigitVoting(true);
                mgr.StartPolling();
                // records the station cannot read are skipped, and the votes after them still come
                lock (device) { device.Votes.Enqueue("1|2"); device.Votes.Enqueue("1|x|0|0|4|5||"); }
                // After the unreadable records, keypad 1 votes 3 and keypad 3 votes 4, so only
                // those two votes are expected, in that order.
                device.KeypadVote(1, "3");
                device.KeypadVote(3, "4");
                Assert.Equal(new List<string> { "1=3", "3=4" }, WaitVotes(2));
            }
            finally
            {
                // StopPolling sits in finally so the station's polling ends even when an assertion
                // fails.
                mgr.StopPolling();
                mgr.Dispose();
            }
        }

        [Fact]
        public void MultiDigitVotesEndKeyDigitCountPreferenceOrderAndPattern()
        {
            WelvoNiaStationMgr mgr = NewManager();
            try
            {
                // Four keypads, with the keyboard form standing in for them.
                IBaseStation station = mgr.AddBaseStation(new BaseStationInfo { Type = BaseStationTypes.KeyboardBaseStation, Channel = -1, Range = "1-4" }, null);
                Form form = HostOf(station);
                SetPattern(mgr, "1-4");
                // Votes of 2 to 3 digits; with preference order on, a digit already chosen is
                // ignored.
                mgr.SelectMultipleDigitVoting(2, 3);
                mgr.SelectPrefrenceOrderVoting(true);
                mgr.StartPolling();
                // keypad 1: the end key before 2 digits, 7 (out of the pattern) and a repeated
                // choice are ignored; keypad 2: the third digit ends the vote
                Type(form, "1\r712\r");
                // Three digits reach the maximum, so keypad 2's vote ends without Enter.
                Type(form, "432");
                Assert.Equal(new List<string> { "1=12", "2=432" }, WaitVotes(2));
                mgr.StopPolling();

                // With preference order off, the repeated digit in "11" is kept as a vote.
                mgr.SelectPrefrenceOrderVoting(false);
                mgr.StartPolling();
                Type(form, "11\r");
                // The votes list is not cleared between rounds, so the expected list grows; the
                // third vote comes from keypad 1 again after polling restarts.
                Assert.Equal(new List<string> { "1=12", "2=432", "1=11" }, WaitVotes(3));
            }
            finally
            {
                mgr.StopPolling();
                mgr.Dispose();
            }
        }

        [Fact]
        public void RevisableVotesChangeOnlyWhenAllowed()
        {
            ReplyPlusAPIControl.Base device = ReplyPlusAPIControl.Plug("G3-0002", 8);
            WelvoNiaStationMgr mgr = NewManager();
            try
            {
                mgr.AddBaseStation(new BaseStationInfo { Type = BaseStationTypes.WelvaDexG3BaseStation, SerialNumber = "G3-0002", Channel = 8, Range = "1-2" }, null);
                SetPattern(mgr, "1-4");
                mgr.SelectSingleDigitVoting(true);
                // With revisions off, keypad 1's second vote, 2, is expected to be dropped in
                // favour of its first, 1.
                mgr.SetRevisable(false);
                mgr.StartPolling();
                device.KeypadVote(1, "1");
                device.KeypadVote(1, "2");
                // The result is not checked here; the full list is asserted after the second
                // round.
                WaitVotes(1);
                mgr.StopPolling();

                mgr.SetRevisable(true);
                // With revisions on, keypad 2's vote 3 and its revision 4 are both delivered.
                mgr.StartPolling();
                device.KeypadVote(2, "3");
                device.KeypadVote(2, "4");
                Assert.Equal(new List<string> { "1=1", "2=3", "2=4" }, WaitVotes(3));
            }
            finally
            {
                mgr.StopPolling();
                mgr.Dispose();
            }
        }
    }
}
