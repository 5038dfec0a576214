using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ShowSessionMgr;
using Xunit;

namespace EdiVote.Tests
{
    public class ShowSessionMgrDialogsTests
    {
        [Fact]
        public void EachDialogConstructsWithItsResources()
        {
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
                dlg.Show();
                ((Button)dlg.Controls["buttonSecret"]).PerformClick();
                Assert.Equal(DialogResult.None, dlg.DialogResult);
                ((Button)dlg.Controls["buttonNormal"]).PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal(SessionMode.FULL, dlg.getMode());
            }
        }
    }
}
