/*
 * Tests JaldaDex helpers: sample statistics, saving and loading the hot-key list, the hot-key
 * dialog, and the message filter that turns a key press into a named action. The hot-key list
 * tests first point Config's directories at a fresh temporary folder, so the saved list is written
 * there.
 */
using System;
using System.IO;
using System.Windows.Forms;
using JaldaDex;
using Xunit;

namespace EdiVote.Tests
{
    public class JaldaDexTests
    {
        /// <summary>
        /// Each call makes a new unique folder name, points Config at it and creates its data
        /// directory.
        /// </summary>
        static string UseTempDirectories()
        {
            string dir = Path.Combine(Path.GetTempPath(), "edivote-" + Guid.NewGuid().ToString("N"));
            Config.setDirectories(dir);
            Directory.CreateDirectory(Config.DataDirectory);
            return dir;
        }

        [Fact]
        public void StatisticsOfASample()
        {
            double[] sample = { 2, 4, 4, 4, 5, 5, 7, 9 };
            Assert.Equal(5.0, EdiMath.GetAverage(sample), 6);
            // Variance divides by n, not n - 1: the squared deviations from the mean 5 are 9, 1,
            // 1, 1, 0, 0, 4, 16, summing to 32, and 32 / 8 = 4 (n - 1 would give about 4.57); the
            // standard deviation is its square root, 2.
            Assert.Equal(4.0, EdiMath.GetVariance(sample), 6);
            Assert.Equal(2.0, EdiMath.GetStdev(sample), 6);
        }

        [Fact]
        public void HotKeyListSavedAndLoadedBack()
        {
            UseTempDirectories();
            HotKeyMgr mgr = new HotKeyMgr();
            mgr.addHotKey(new HotKeyInfo { Control = true, Key = "R", KeyLabel = "Ctrl+R", Action = "ReVoteHotKey", ActionText = "Revote" });
            mgr.addHotKey(new HotKeyInfo { Key = "F7", KeyLabel = "F7", Action = "ToggleHotKey", ActionText = "Toggle" });
            Assert.True(HotKeyMgr.SaveXml(mgr));

            HotKeyMgr loaded = HotKeyMgr.LoadXml();
            Assert.Equal(2, loaded.HotKeys.Length);
            Assert.True(loaded.HotKeys[0].Control);
            // A label comes back with a leading space, and an action with no hot key gives an
            // empty string.
            Assert.Equal(" F7", loaded.getHotKeyLabel("ToggleHotKey"));
            Assert.Equal("", loaded.getHotKeyLabel("Unknown"));
        }

        [Fact]
        public void HotKeyDialogRelabelsAndSaves()
        {
            UseTempDirectories();
            HotKeyMgr mgr = new HotKeyMgr();
            mgr.addHotKey(new HotKeyInfo { Control = true, Key = "R", KeyLabel = "Ctrl+R", Action = "ReVoteHotKey", ActionText = "Revote" });
            HotKeyMgr.SaveXml(mgr);

            using (HotKeyDlg dlg = new HotKeyDlg())
            {
                dlg.Show();
                Control box = dlg.Controls.Find("groupBox1", false)[0];
                // Row 1 shows the saved action's text followed by " :"; row 2 holds no hot key, so
                // its Ctrl box is disabled.
                Assert.Equal("Revote :", box.Controls["action1"].Text);
                Assert.False(box.Controls["ctrl2"].Enabled);
                ((CheckBox)box.Controls["shift1"]).Checked = true;
                // Ticking Shift rebuilds the label at once from the Ctrl and Shift boxes and the
                // key.
                Assert.Equal("Ctrl+Shift+R", box.Controls["keylabel1"].Text);
                ((Button)dlg.Controls.Find("SaveButton", false)[0]).PerformClick();
            }
            HotKeyInfo saved = HotKeyMgr.LoadXml().HotKeys[0];
            Assert.True(saved.Shift);
            Assert.Equal("Ctrl+Shift+R", saved.KeyLabel);
        }

        [Fact]
        public void HotKeyRaisesTheActionOfARegisteredCombination()
        {
            using (Form form = new Form())
            {
                HotKey hotKey = new HotKey(form);
                string raised = null;
                hotKey.HotKeyPress += (sender, args) => raised = args.Action;
                hotKey.RegisterHotKey(Keys.F9, 0, "F9HotKey");
                // 0x0100 is the Windows key-down message; the key code goes in WParam, and F9 was
                // registered with no modifiers (0).
                Message press = Message.Create(form.Handle, 0x0100, (IntPtr)(int)Keys.F9, IntPtr.Zero);
                // The filter returns true for a registered combination, after raising HotKeyPress
                // with its action.
                Assert.True(hotKey.PreFilterMessage(ref press));
                Assert.Equal("F9HotKey", raised);

                hotKey.Clear();
                raised = null;
                // After Clear the same press is not taken and no event is raised.
                Assert.False(hotKey.PreFilterMessage(ref press));
                Assert.Null(raised);
            }
        }
    }
}
