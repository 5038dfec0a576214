/*
 * Lets the user pick session XML files, put them in order and merge them into one session saved
 * under a new file. The list box holds bare file names in merge order, while a hashtable maps each
 * name to its full path; add, delete, up and down keep the two in step. A merge imports each file
 * in list order, prefixes every voter key with the file's position, shifts voter ids by the number
 * of voters merged so far and folds each session into the first. A failed import or merge abandons
 * the whole result and shows a message.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using JaldaDex;

namespace ShowSessionMgr
{
    public partial class MergeSessionDlg : Form
    {
        /// <summary>
        /// Keyed by file name without its directory, so same-named files from different folders
        /// count as duplicates. The value is the full path read at merge time.
        /// </summary>
        Hashtable filenameList = new Hashtable();

        public MergeSessionDlg()
        {
            InitializeComponent();
            Text = "Merge Session";
        }

        private void buttonAddSession_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckFileExists = true;
            dlg.InitialDirectory = Config.SessionDirectory;
            dlg.Filter = "(*.xml)|*.xml";
            dlg.Multiselect = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                foreach (string filename in dlg.FileNames)
                {
                    FileInfo fi = new FileInfo(filename);
                    string file = fi.Name;

                    // A duplicate name only triggers a message; the other selected files are still
                    // added.
                    if (!filenameList.ContainsKey(file))
                    {
                        filenameList.Add(file, filename);
                        listSession.Items.Add(file);
                    }
                    else
                    {
                        MessageBox.Show("Session already added.");
                    }
                }
            }
        }

        private void buttonMerge_Click(object sender, EventArgs e)
        {
            if (listSession.Items.Count > 0)
            {
                DataSession resultSession = null;
                bool successful = true;

                for (int i = 0; i<listSession.Items.Count; i++)
                {
                    // The prefix comes from list position, e.g. the third entry gives "S3-", so
                    // reordering the list changes the keys.
                    string keyPrefix = "S" + (i + 1) + "-";

                    var file  = (string)listSession.Items[i];
                    var filename = (string)filenameList[file];

                    // read session
                    SessionWriter writer = new XmlWriteSession();
                    // A null import stops the loop and drops everything merged so far, because
                    // successful is false.
                    DataSession session = DataSession.ImportData(filename, writer);
                    if (session == null)
                    {
                        successful = false;
                        break;
                    }

                    VoterEntry[] entries = session.GetSortedVoters(false);
                    // Ids are shifted by the voters already merged; e.g. after sessions with 4 and
                    // 3 voters, ids in the third session grow by 7.
                    int offset = 0;
                    if (resultSession != null)
                    {
                        offset = resultSession.GetVoters().Count;
                    }

                    // fixing keys and Id of voters
                    for (int j = 0; j < entries.Length; j++)
                    {
                        entries[j].Session = file;
                        // The voter is removed under its old key and re-added under the prefixed
                        // key, so the session's lookup key matches the entry's new key.
                        session.RemoveVoter(entries[j].GetKey());
                        entries[j].SetKey(keyPrefix + entries[j].GetKey());
                        entries[j].SetId(entries[j].GetId() + offset);
                        session.AddVoter(entries[j].GetKey(), entries[j]);
                    }

                    // merging voter and update list
                    if (session != null)
                    {
                        // The first session read becomes the result; each later one is merged into
                        // it with its own prefix.
                        if (resultSession == null)
                        {
                            resultSession = session;
                            resultSession.UpdateKeys(keyPrefix);
                        }
                        else
                        {
                            if (!resultSession.MergeSession(keyPrefix, session))
                            {
                                successful = false;
                                break;
                            }
                        }
                    }
                }

                // save session
                if (successful && resultSession != null)
                {
                    SaveFileDialog dlg = new SaveFileDialog();
                    dlg.InitialDirectory = Config.SessionDirectory;
                    dlg.Filter = "(*.xml)|*.xml";
                    // The text box only suggests a file name; the user can still change it in the
                    // dialog.
                    dlg.FileName = textNewSessionName.Text;

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // Nothing is written if the save dialog is cancelled.
                        DataSession.ExportData(resultSession, dlg.FileName, new XmlWriteSession());
                    }
                }
                else
                {
                    // Reached when an import or merge step failed.
                    MessageBox.Show("Merge Session not possible!");
                }
            }
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            // Excludes index 0, which cannot move up, and -1, meaning no selection.
            if (listSession.SelectedIndex > 0)
            {
                int index = listSession.SelectedIndex;
                var item = (string)listSession.SelectedItem;
                // Removing by value is safe because names in the list are unique, guaranteed by
                // the hashtable check on add.
                listSession.Items.Remove(item);
                listSession.Items.Insert(index - 1, item);
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (listSession.SelectedItem != null)
            {
                object item = listSession.SelectedItem;
                listSession.Items.Remove(item);
                // Keeps the path map in step so the same file can be added again later.
                filenameList.Remove(item);
            }
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            // Skips when nothing is selected or the last item is selected.
            if (listSession.SelectedIndex!= -1 && listSession.SelectedIndex < listSession.Items.Count-1)
            {
                int index = listSession.SelectedIndex;
                var item = (string)listSession.SelectedItem;
                listSession.Items.Remove(item);
                listSession.Items.Insert(index+1, item);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Hide keeps the form instance and its list contents instead of disposing them.
            Hide();
        }

    }
}
