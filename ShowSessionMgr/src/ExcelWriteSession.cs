/*
 * Stores a voting session in an Excel workbook through a JaldaDex.ExcelInterface and reads it back
 * into VoterEntry and QuestionEntry objects, one cell or block at a time. OpenWriter or the
 * filename constructor opens or creates the workbook. Writers then fill fixed row and column
 * positions of the session sheet; each batch is bracketed by startWriteSession and
 * stopWriteSession, and a failed write shows a message box instead of throwing. Voter rows follow
 * the order of the sortedVoters array, so reads and writes must use the same sort. The fullMode
 * flag, set only by ReadWeights, gates the message-sheet reads, the proxy-vote lookup and the
 * copies of the voter list to those sheets.
 */
using System;
using System.Text;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using JaldaDex;

namespace ShowSessionMgr {
    /// <summary>
    /// Session sheet map: row 1 holds metadata label/value pairs and calculated values, and row 2
    /// holds labels. Rows 3 to 14 hold per-question details, rows 20 to 29 per-answer counts, rows
    /// 30 to 39 answer or property value lists, and voter i (from 0) sits in row 40+i. Columns 1 to
    /// 12 hold per-voter fields, column 12+index holds property index, and column 22+num holds
    /// question num, so question 1 lands in column 23.
    /// </summary>
    public class ExcelWriteSession : SessionWriter {
        /// <summary>
        /// Rows 20 to 29 (KEYENTRY) carry one line per answer key, K1 to K9 then K0. Rows 30 to 39
        /// (ANSWERENTRY) carry answer descriptions or allowed property values. Voter rows begin at
        /// row 40 (STARTENTRY).
        /// </summary>
        private static int KEYENTRY = 20;
        private static int ANSWERENTRY = 30;
        private static int STARTENTRY = 40;
        /// <summary>
        /// Voter rows on the proxy-vote sheet start at row 2, under the row of question-number
        /// headers.
        /// </summary>
        private static int PROXYSTARTENTRY = 2;
        /// <summary>
        /// Offsets that are added up to give column positions: property index sits at column
        /// MAXINFOS+index and question num at MAXPROPERTIES+MAXINFOS+num, so properties 1 to 10 use
        /// columns 13 to 22. Purge also uses them to size its blank block.
        /// </summary>
        private static int MAXPROPERTIES = 10;
        private static int MAXINFOS = 12;
        /// <summary>
        /// Row positions inside a question column: label Qn in row 2, text in 3, timestamp in 4,
        /// question weight in 5, properties string in 12, and category in 14.
        /// </summary>
        private static int LABELPOS = 2;
        private static int QUESTIONPOS = 3;
        private static int TIMESTAMPPOS = 4;
        private static int QWPOS = 5;
        private static int PROPERTIESPOS = 12;
        private static int ANSPROPPOS = 13;
        private static int CATPOS = 14;
        private static int CALCULATEPOS = 9;
        private static int CALCULATENUMBER = 100;
        /// <summary>
        /// Per-voter columns for rows 40 and below; column 1 holds the voter id and column 2 the
        /// key, both written by WriteVoterList.
        /// </summary>
        private static int SERIALNUMBERPOS = 3;
        private static int CURRENTVOTEPOS = 4;
        private static int WEIGHTPOS = 5;
        private static int SCOREPOS = 6;
        private static int NAMEPOS = 7;
        private static int PRESENCEPOS = 8;
        private static int VALIDPOS = 9;
        private static int ELIMINATEPOS = 10;
        private static int CATEGORYPOS = 11;
        private static int PROXYPOS = 12;

        /// <summary>
        /// createSessionSheet makes only the first of these sheets; apart from the diagnostic reads
        /// in GetProxyVotes, the other two are touched only when fullMode is set.
        /// </summary>
        private static string sessionSheetName = "SolteMexSession";
        private static string sessionProxyVoteSheetName = "SolteMexProxyVotes";
        private static string sessionMessageSheetName = "SolteMexMessages";
        /// <summary>
        /// Null until a workbook is opened, and set back to null by CloseWriter. Clear, Purge,
        /// ShowHide, SaveWriter and CloseWriter return early when it is null; the other members
        /// dereference it directly.
        /// </summary>
        private JaldaDex.ExcelInterface excel;
        /// <summary>
        /// False at construction and set true only by ReadWeights; nothing here clears it.
        /// </summary>
        private bool fullMode;

        /// <summary>
        /// Leaves excel null, so OpenWriter must run before any member that dereferences it.
        /// </summary>
        public ExcelWriteSession() {
            InitSecurity();
        }

        /// <summary>
        /// With a filename, this starts a new workbook, saves it under that exact name and builds
        /// the session sheet. Unlike OpenWriter, it adds no directory or extension. With null,
        /// excel stays null.
        /// </summary>
        public ExcelWriteSession(String filename) {
            if (filename != null) {
                excel = new ExcelMgr.ExcelManager();
                excel.createNewApplication();
                excel.saveFile(filename);
                createSessionSheet();
            }
            InitSecurity();
        }

        private void InitSecurity() {
        }

        /// <summary>
        /// Runs CloseWriter when the object is finalized; thanks to CloseWriter's null check, this
        /// does nothing after an explicit close.
        /// </summary>
        ~ExcelWriteSession() {
            CloseWriter();
        }

        /// <summary>
        /// Replaces excel with a new manager without closing a previous one, then opens or creates
        /// a workbook, hides it and returns true.
        /// </summary>
        public bool OpenWriter(String filename) {
            excel = new ExcelMgr.ExcelManager();
            // The directory of the default session file is created first, whatever filename is
            // given.
            FileInfo fileInfo = new FileInfo(Config.SessionDirectory + Config.SessionFile);
            DirectoryInfo dirInfo = fileInfo.Directory;
            if (!dirInfo.Exists) {
                dirInfo.Create();
            }
            // A null filename means the default session file: it is opened if it exists, otherwise
            // created, saved and given the session sheet.
            if (filename == null) {
                if (!fileInfo.Exists) {
                    excel.createNewApplication();
                    excel.saveFile(Config.SessionDirectory + Config.SessionFile);
                    createSessionSheet();
                } else {
                    excel.openApplication(Config.SessionDirectory + Config.SessionFile);
                }
            }
            else {
                // A name without ".xls" is taken as a bare name, so "meeting" becomes
                // SessionDirectory + "meeting.xls"; a name that contains ".xls" is used as given.
                if (filename.IndexOf(".xls") == -1) {
                    filename = Config.SessionDirectory + filename + ".xls";
                }
                fileInfo = new FileInfo(filename);
                // An existing file is opened without rebuilding its sheets; only a new file goes
                // through createSessionSheet.
                if (fileInfo.Exists) {
                    excel.openApplication(filename);
                } else {
                    excel.createNewApplication();
                    excel.saveFile(filename);
                    createSessionSheet();
                }
            }
            excel.setVisible(false);
            return true;
        }

        /// <summary>
        /// Adds the session sheet, then calls deleteAllButThis with the same name. Each call has
        /// its own try, so a failure in the first, written to the trace, does not stop the second.
        /// </summary>
        private void createSessionSheet() {
            try {
                excel.createNewSheet(sessionSheetName);
            }
            catch (Exception x) {
                System.Diagnostics.Trace.WriteLine(">> " + x.Message);
            }
            try {
                excel.deleteAllButThis(sessionSheetName);
            }
            catch (Exception x) {
                System.Diagnostics.Trace.WriteLine(">> " + x.Message);
            }
        }

        /// <summary>
        /// excel is nulled whether closing succeeds or fails, so a later call returns at once, and
        /// a close failure is shown to the user instead of thrown. GC.Collect then forces a
        /// collection right after the reference is dropped.
        /// </summary>
        public void CloseWriter() {
            if (excel == null) {
                return;
            }
            try {
                excel.closeApplication();
                excel = null;
            }
            catch (Exception x) {
                MessageBox.Show(MessagesRes.ExcelCloseProblem + x.Message);
                excel = null;
            }
            GC.Collect();
        }

        /// <summary>
        /// Clears the session sheet only; the other sheets and the file on disk are left as they
        /// are.
        /// </summary>
        public void Clear() {
            if (excel == null) {
                return;
            }
            excel.clearSheet(sessionSheetName);
        }

        /// <summary>
        /// Writes a block of empty strings from row 2, column 2, so row 1 metadata and the column 1
        /// ids and labels survive. The block is voters+40 rows by votes+22 columns: 100 voters and
        /// 5 votes give 140 by 27, reaching row 141 and column 28, past the last voter row 139 and
        /// question 5's column 27.
        /// </summary>
        public void Purge(int votersNumber, int votesNumber) {
            if (excel == null) {
                return;
            }
            String[,] columns = new String[votersNumber+STARTENTRY, votesNumber+MAXPROPERTIES+MAXINFOS];
            for (int i=0; i<columns.GetLength(0); i++) {
                for (int j=0; j<columns.GetLength(1); j++) {
                    columns [i,j] = "";
                }
            }
            excel.setSheetInfo(sessionSheetName,columns, 2, 2);
        }

        /// <summary>
        /// Flips the workbook's visibility from its current state.
        /// </summary>
        public void ShowHide() {
            if (excel == null) {
                return;
            }
            excel.setVisible(!excel.getVisible());
        }

        /// <summary>
        /// null saves to the file already open, and a name saves under that name. On failure,
        /// MessagesRes.ExcelRisk is shown as the text, with the exception message and stack trace
        /// as the caption, and nothing is rethrown, so callers such as WriteVote get no signal.
        /// </summary>
        public void SaveWriter(String filename) {
            if (excel == null) {
                return;
            }
            try {
                if (filename != null) {
                    excel.saveFile(filename);
                } else {
                    excel.saveFile();
                }
            }
            catch (Exception x) {
                MessageBox.Show(MessagesRes.ExcelRisk,
                           x.Message
                           + Environment.NewLine
                           + Environment.NewLine
                           + x.StackTrace);
            }
        }

        /// <summary>
        /// Lays out row 1 as label/value pairs: voter count in column 2, property count in 4,
        /// current vote in 6 and session name in 8. The getters below read those same cells. It
        /// then writes the column labels in row 2 and the row labels in column 1. There is no null
        /// check on excel.
        /// </summary>
        public bool WriteMetaData(String internalSessionName, int votersNumber, int propertiesNumber, int voteNumber, int maxTeamScoring, bool init) {
            excel.startWriteSession();
            try {
                excel.setCellInfo(sessionSheetName, 1, 1, "Voters");
                excel.setCellInfo(sessionSheetName, 1, 2, Convert.ToString(votersNumber));
                excel.setCellInfo(sessionSheetName, 1, 3, "Demographics");
                excel.setCellInfo(sessionSheetName, 1, 4, Convert.ToString(propertiesNumber));
                excel.setCellInfo(sessionSheetName, 1, 5, "CurrentVote");
                excel.setCellInfo(sessionSheetName, 1, 6, Convert.ToString(voteNumber));
                excel.setCellInfo(sessionSheetName, 1, 7, "Session");
                excel.setCellInfo(sessionSheetName, 1, 8, internalSessionName);
                excel.setCellInfo(sessionSheetName, LABELPOS, SERIALNUMBERPOS, "SERIAL#");
                excel.setCellInfo(sessionSheetName, LABELPOS, CURRENTVOTEPOS, "CURRENT VOTE");
                excel.setCellInfo(sessionSheetName, LABELPOS, WEIGHTPOS, "WEIGHT");
                excel.setCellInfo(sessionSheetName, LABELPOS, SCOREPOS, "SCORE");
                excel.setCellInfo(sessionSheetName, LABELPOS, NAMEPOS, "NAME");
                excel.setCellInfo(sessionSheetName, LABELPOS, PRESENCEPOS, "PRESENCE");
                excel.setCellInfo(sessionSheetName, LABELPOS, VALIDPOS, "VALID");
                excel.setCellInfo(sessionSheetName, LABELPOS, ELIMINATEPOS, "ELIM");
                excel.setCellInfo(sessionSheetName, LABELPOS, CATEGORYPOS, "CATEGORY");
                excel.setCellInfo(sessionSheetName, LABELPOS, PROXYPOS, "PROXY VOTES");
                excel.setCellInfo(sessionSheetName, LABELPOS, 1, "Label");
                excel.setCellInfo(sessionSheetName, QUESTIONPOS, 1, "Question Text");
                excel.setCellInfo(sessionSheetName, TIMESTAMPPOS, 1, "Time Stamp");
                excel.setCellInfo(sessionSheetName, QWPOS, 1, "Score");
                // Rows 6 to 11 of column 1 are labels only.
                excel.setCellInfo(sessionSheetName, 6, 1, "Number of answers");
                excel.setCellInfo(sessionSheetName, 7, 1, "Registered delegates");
                excel.setCellInfo(sessionSheetName, 8, 1, "Present delegates");
                excel.setCellInfo(sessionSheetName, 9, 1, "Present delegates");
                excel.setCellInfo(sessionSheetName, 10, 1, "Given votes");
                excel.setCellInfo(sessionSheetName, 11, 1, "Valid votes");
                excel.setCellInfo(sessionSheetName, PROPERTIESPOS, 1, "Properties");
                excel.setCellInfo(sessionSheetName, ANSPROPPOS, 1, "Answers Properties");
                excel.setCellInfo(sessionSheetName, CATPOS, 1, "Category");
                // Labels rows 20 to 29 K1 to K9; for i = 9 the label would be K10, so it is
                // replaced by K0.
                for (int i=0; i<10; i++) {
                    String letter = "K" + (i+1);
                    if (i == 9) {
                        letter = "K0";
                    }
                    excel.setCellInfo(sessionSheetName, KEYENTRY+i, 1, letter);
                }
            }
            catch (Exception) {
                MessageBox.Show("Risk to loose results. Verify that your Excel Session is always available. If not restart the last session.");
            }
            // stopWriteSession sits outside the try, so it runs even after a failed write, and
            // every start keeps its matching stop; the other writers follow the same pattern.
            excel.stopWriteSession();
            return true;
        }

        /// <summary>
        /// Outside fullMode this returns an empty string without touching Excel, and an empty cell
        /// read back as null also becomes an empty string. Both arguments go to getCellInfo
        /// unchanged, in the order given.
        /// </summary>
        public String GetMessage(int col, int row) {
            if (fullMode) {
                String text = excel.getCellInfo(sessionMessageSheetName, col, row);
                if (text == null) {
                    text = "";
                }
                return text;
            } else {
                return "";
            }
        }

        /// <summary>
        /// Reads rowCount cells of one column from the message sheet and flattens them into an
        /// array. A null block gives an empty array, as does running outside fullMode.
        /// </summary>
        public String[] GetMessages(int col, int row, int rowCount) {
            if (fullMode) {
                String[,] texts = excel.getSheetInfo(sessionMessageSheetName, col, row, rowCount, 1);
                String[] tab = null;
                if (texts == null) {
                    tab = new String[0];
                } else {
                    tab = new String[rowCount];
                    for (int i=0; i<rowCount; i++) {
                        tab[i] = texts[i,0];
                    }
                }
                return tab;
            } else {
                return new String[0];
            }
        }

        /// <summary>
        /// The three reads of row 1, columns 1 to 3, only feed the trace; their values are
        /// overwritten before use. Outside fullMode the result is null.
        /// </summary>
        public String[] GetProxyVotes(int questionNumber, int rowCount) {
            Trace.WriteLine("!!! GetProxyVotes " + questionNumber + "," + rowCount + "," + fullMode);
            String text = excel.getCellInfo(sessionProxyVoteSheetName, 1, 1);
            Trace.WriteLine("!!! GetProxyVotes test " + text + "," + sessionProxyVoteSheetName);
            text = excel.getCellInfo(sessionProxyVoteSheetName, 1, 2);
            Trace.WriteLine("!!! GetProxyVotes test " + text + "," + sessionProxyVoteSheetName);
            text = excel.getCellInfo(sessionProxyVoteSheetName, 1, 3);
            Trace.WriteLine("!!! GetProxyVotes test " + text + "," + sessionProxyVoteSheetName);
            String []tab = null;
            if (fullMode) {
                // Row 1 from column 3 onward holds question numbers, after the "Q Number >" label
                // that WriteVoterList puts in column 2. The scan moves right until a numeric
                // header equals questionNumber, or until a null or empty cell ends the row. A
                // header that does not parse leaves questNumber at -1 and is passed over. With
                // headers 4 and 7 and a request for 7, the scan stops at column 4.
                int column = 3;
                text = excel.getCellInfo(sessionProxyVoteSheetName, 1, column);
                int questNumber = -1;
                Trace.WriteLine("!!! GetProxyVotes question ? " + text);
                while ((text != null) && (!text.Equals(""))) {
                    try {
                        questNumber = Convert.ToInt32(text);
                    }
                    catch (Exception) {}
                    if (questNumber == questionNumber) {
                        break;
                    }
                    questNumber = -1;
                    column += 1;
                    text = excel.getCellInfo(sessionProxyVoteSheetName, 1, column);
                    Trace.WriteLine("!!! GetProxyVotes question ? " + text);
                }
                Trace.WriteLine("!!! GetProxyVotes " + questNumber + "," + column);
                // Only a matched column is read: rowCount cells from row 2 down, one per voter in
                // the proxy sheet's row order. No match, or a null block, returns null.
                if (questNumber != -1) {
                    String[,] texts = excel.getSheetInfo(sessionProxyVoteSheetName, PROXYSTARTENTRY, column, rowCount, 1);
                    if (texts != null) {
                        tab = new String[rowCount];
                        for (int i=0; i<rowCount; i++) {
                            tab[i] = texts[i,0];
                        }
                    }
                }
            }
            return tab;
        }

        /// <summary>
        /// Voter count comes from row 1, column 2, as written by WriteMetaData. Convert.ToInt32
        /// returns 0 for null and throws FormatException for empty or non-numeric text.
        /// </summary>
        public int GetVotersNumber() {
            return Convert.ToInt32(excel.getCellInfo(sessionSheetName, 1, 2));
        }

        /// <summary>
        /// Session name from row 1, column 8.
        /// </summary>
        public String GetInternalSessionName() {
            return excel.getCellInfo(sessionSheetName, 1, 8);
        }

        /// <summary>
        /// Property count from row 1, column 4.
        /// </summary>
        public int GetPropertiesNumber() {
            return Convert.ToInt32(excel.getCellInfo(sessionSheetName, 1, 4));
        }

        /// <summary>
        /// Overwrites the property count in row 1, column 4, outside any write session, and returns
        /// true.
        /// </summary>
        public bool SetPropertiesNumber(int count) {
            excel.setCellInfo(sessionSheetName, 1, 4, Convert.ToString(count));
            return true;
        }

        /// <summary>
        /// Current vote number from row 1, column 6, the cell that WriteVote and PurgeVote update.
        /// </summary>
        public int GetVoteNumber() {
            return Convert.ToInt32(excel.getCellInfo(sessionSheetName, 1, 6));
        }

        /// <summary>
        /// Voter i goes to row 40+i, with id in column 1 and key in column 2. The array order
        /// decides the rows, so later reads must pass voters in the same order. In fullMode the
        /// same pairs also go to row 2 of the proxy sheet and row 40 of the message sheet.
        /// </summary>
        public bool WriteVoterList(VoterEntry[] sortedVoters) {
            String[,] idKey = new String[sortedVoters.Length, 2];
            for (int i=0; i<sortedVoters.Length; i++) {
                idKey[i,0] = Convert.ToString(sortedVoters[i].GetId());
                idKey[i,1] = sortedVoters[i].GetKey();
            }
            excel.startWriteSession();
            try {
                excel.setSheetInfo(sessionSheetName, idKey, STARTENTRY, 1);
                if (fullMode) {
                    excel.setCellInfo(sessionProxyVoteSheetName, 1, 1, "Voters");
                    excel.setCellInfo(sessionProxyVoteSheetName, 1, 2, "Q Number >");
                    excel.setSheetInfo(sessionProxyVoteSheetName, idKey, PROXYSTARTENTRY, 1);
                    excel.setSheetInfo(sessionMessageSheetName, idKey, STARTENTRY, 1);
                }
            }
            catch (Exception) {
                MessageBox.Show("Risk to loose results. Verify that your Excel Session is always available. If not restart the last session.");
            }
            excel.stopWriteSession();
            // Each per-column writer opens its own write session after this one has closed,
            // filling columns 5 to 11 in turn; serial numbers (column 3) are not written here.
            WriteWeights(sortedVoters);
            WriteScores(sortedVoters);
            WriteNames(sortedVoters);
            WritePresences(sortedVoters);
            WriteValids(sortedVoters);
            WriteEliminates(sortedVoters);
            WriteCategories(sortedVoters);
            return true;
        }

        /// <summary>
        /// Builds new VoterEntry objects that hold only id and key, taken from row 40 onward, for
        /// as many rows as the stored voter count. The other fields need the per-column Read
        /// methods.
        /// </summary>
        public VoterEntry[] ReadVoterList() {
            int voterNumber = GetVotersNumber();
            String[,] voters = excel.getSheetInfo(sessionSheetName, STARTENTRY, 1, voterNumber, 2);
            VoterEntry[] tab = new VoterEntry[voterNumber];
            for (int i=0; i<voterNumber; i++) {
                tab[i] = new VoterEntry();
                tab[i].SetId(Convert.ToInt32(voters[i,0]));
                tab[i].SetKey(voters[i,1]);
            }
            return tab;
        }

        /// <summary>
        /// Property index uses column 12+index: its name goes in row 2, its allowed values from row
        /// 30 down, and each voter's value from row 40 down, so index 3 writes column 15. A voter
        /// without the property gets an empty cell. ReadPropertyValues reads only rows 30 to 39, so
        /// at most ten values make the round trip.
        /// </summary>
        public bool WriteProperty(int index, String name, String[] values, VoterEntry[] sortedVoters) {
            String[,] datas = new String[sortedVoters.Length, 1];
            for (int i=0; i<sortedVoters.Length; i++) {
                VoterEntry voterEntry = sortedVoters[i];
                String value = voterEntry.GetProperty(name);
                if (value == null) {
                    value = "";
                }
                datas[i, 0] = value;
            }
            String[,] useValues = new String[values.Length, 1];
            for (int i=0; i<values.Length; i++) {
                useValues[i, 0] = values[i];
            }
            excel.startWriteSession();
            try {
                excel.setCellInfo(sessionSheetName, LABELPOS, MAXINFOS + index, name);
                excel.setSheetInfo(sessionSheetName, useValues, ANSWERENTRY, MAXINFOS + index);
                excel.setSheetInfo(sessionSheetName, datas, STARTENTRY, MAXINFOS + index);
            }
            catch (Exception) {
                MessageBox.Show("Risk to loose results. Verify that your Excel Session is always available. If not restart the last session.");
            }
            excel.stopWriteSession();
            return true;
        }
        /// <summary>
        /// Returns the header written by WriteProperty, or "Property n" when that cell is empty.
        /// </summary>
        public String ReadPropertyName(int index) {
            String name = excel.getCellInfo(sessionSheetName, LABELPOS, MAXINFOS + index);
            if (name.Equals("")) {
                name = "Property " + index;
            }
            return name;
        }
        /// <summary>
        /// Returns null for every index; the overload that takes voters does the work.
        /// </summary>
        public String[] ReadPropertyValues(int index) {
            return null;
        }
        /// <summary>
        /// Allowed values come from rows 30 to 39, but only when row 30 is non-empty, and blanks
        /// among them are skipped. Each voter's cell from row 40 is stored back into that voter
        /// under the property name.
        /// </summary>
        public String[] ReadPropertyValues(int index, VoterEntry[] sortedVoters) {
            ArrayList propertyValues = new ArrayList();
            String[,] values = excel.getSheetInfo(sessionSheetName, ANSWERENTRY, MAXINFOS + index, 10, 1);
            if (!values[0,0].Equals("")) {
                for (int i=0; i<10; i++) {
                    if (!values[i,0].Equals("")) {
                        propertyValues.Add(values[i,0]);
                    }
                }
            }
            String[,] datas = excel.getSheetInfo(sessionSheetName, STARTENTRY, MAXINFOS + index, sortedVoters.Length, 1);
            bool collectValues = false;
            // With no allowed values found, the distinct non-empty voter values are collected in
            // first-seen order: voters M, F, M give M, F.
            if (propertyValues.Count < 1) {
                collectValues = true;
            }
            String name = ReadPropertyName(index);
            for (int i=0; i<sortedVoters.Length; i++) {
                sortedVoters[i].SetProperty(name, datas[i, 0]);
                if (collectValues && !datas[i,0].Equals("")) {
                    if (!propertyValues.Contains(datas[i,0])) {
                        propertyValues.Add(datas[i,0]);
                    }
                }
            }
            String[] reValues = new String[propertyValues.Count];
            for (int j=0; j<propertyValues.Count; j++) {
                reValues[j] = (String)propertyValues[j];
            }
            return reValues;
        }

        /// <summary>
        /// Blanks rows 20 to 29 of the weight (5) and current-vote (4) columns, plus each voter's
        /// current-vote cell: the cells WriteVote refreshes. These writes have no write session and
        /// no try.
        /// </summary>
        public void ClearCurrentVote(VoterEntry[] sortedVoters) {
            String[,] weights = new String[10, 1];
            for (int j=0; j<10; j++) {
                weights[j, 0] = "";
            }
            String[,] currentVote = new String[sortedVoters.Length, 1];
            for (int i=0; i<sortedVoters.Length; i++) {
                currentVote[i, 0] = "";
            }
            excel.setSheetInfo(sessionSheetName, weights, KEYENTRY, WEIGHTPOS);
            excel.setSheetInfo(sessionSheetName, weights, KEYENTRY, CURRENTVOTEPOS, CellStyle.NONE);
            excel.setSheetInfo(sessionSheetName, currentVote, STARTENTRY, CURRENTVOTEPOS, CellStyle.NONE);
        }

        /// <summary>
        /// Builds three blocks before touching Excel. weights holds getValidVote for each answer
        /// key "1" to "10". totals holds the summed weight of present voters whose vote equals that
        /// key. datas holds each voter's vote or, for moment-to-moment questions, the completed
        /// string. Without a Question, or with more than ten answers, the two count blocks stay
        /// filled with null.
        /// </summary>
        public bool WriteVote(QuestionEntry question, int num, VoterEntry[] sortedVoters, bool secretMode) {
            int validNumber = question.getValidVoteNumber();
            String[,] weights = new String[10, 1];
            if (question.getQuestion() != null) {
                int answerNumber = question.getQuestion().getAnswerCount();
                if (answerNumber <= 10) {
                    for (int i=0; i<answerNumber; i++) {
                        String answer = Convert.ToString(i+1);
                        if (i == 9) {
                            answer = "10";
                        }
                        if (i < answerNumber) {
                            weights[i, 0] = Convert.ToString(question.getValidVote(answer));
                        } else {
                            weights[i, 0] = "";
                        }
                    }
                }
            }
            String[,] totals = new String[10, 1];
            if (question.getQuestion() != null) {
                int answerNumber = question.getQuestion().getAnswerCount();
                if (answerNumber <= 10) {
                    for (int i=0; i<answerNumber; i++) {
						string answer = Convert.ToString(i + 1);
						if (i == 9) {
							answer = "10";
						}
						// For key "2", present voters with weights 3 and 1 who chose "2" give "4";
						// absent voters add nothing, whatever they voted.
						int count = 0;
                        for (int j=0; j<sortedVoters.Length; j++) {
                            VoterEntry entry = sortedVoters[j];
                            if (entry.GetPresence()) {
                                int weight = entry.GetWeight();
                                String key = entry.GetKey();
                                if (question.getVote(key) == answer) {
                                    count = count + weight;
                                }
                            }
                        }
                        if (i < answerNumber) {
                            totals[i, 0] = Convert.ToString(count);
                        } else {
                            weights[i, 0] = "";
                        }
                    }
                }
            }
            String[,] datas = new String[sortedVoters.Length, 1];
            for (int i=0; i<sortedVoters.Length; i++) {
                String key = sortedVoters[i].GetKey();
                if (question.isMomentToMoment()) {
                    datas[i, 0] = question.getMomentToMomentCompletedString(key);
                } else {
                    datas[i, 0] = question.getVote(key);
                }
            }
            System.Diagnostics.Trace.WriteLine("Start WriteVote " + DateTime.Now);
            excel.startWriteSession();
            try {
                // Row 1, column 6 becomes num. The question column 22+num then gets label Qn and
                // the timestamp, plus category, text, weight, answers and properties when a
                // Question is attached.
                excel.setCellInfo(sessionSheetName, 1, 6, Convert.ToString(num));
                excel.setCellInfo(sessionSheetName, LABELPOS, MAXPROPERTIES + MAXINFOS + num, "Q" + Convert.ToString(num));
                excel.setCellInfo(sessionSheetName, TIMESTAMPPOS, MAXPROPERTIES + MAXINFOS + num, getInternalFormat(question.getTimeStamp()));
                if (question.getQuestion() != null) {
                    excel.setCellInfo(sessionSheetName, CATPOS, MAXPROPERTIES + MAXINFOS + num, question.getQuestion().getCategory());
                    excel.setCellInfo(sessionSheetName, QUESTIONPOS, MAXPROPERTIES + MAXINFOS + num, question.getQuestion().getText());
                    excel.setCellInfo(sessionSheetName, QWPOS, MAXPROPERTIES + MAXINFOS + num, Convert.ToString(question.getQuestion().getWeight()));
                    Answer[] answers = question.getQuestion().getAnswers();
                    if (answers.Length <= 10) {
                        for (int i=0; i<answers.Length; i++) {
                            // Answer cells take the form text/X/weight for a right answer and
                            // text/-/weight otherwise, for example Yes/X/2; ReadVote splits on "/"
                            // to undo this.
                            String answer = (answers[i]).getText() + "/";
                            if (answers[i].isRight()) {
                                answer = answer + "X";
                            } else {
                                answer = answer + "-";
                            }
                            answer = answer + "/" + Convert.ToString(answers[i].getWeight());
                            excel.setCellInfo(sessionSheetName, ANSWERENTRY + i, MAXPROPERTIES + MAXINFOS + num, answer);
                        }
                    }
                    excel.setCellInfo(sessionSheetName, PROPERTIESPOS, MAXPROPERTIES + MAXINFOS + num, question.getQuestionPropertiesString());
                }
                // Counts go to rows 20 to 29 of both the question column and the current-vote
                // column, and totals go to the weight column. In secretMode the per-voter votes
                // are not written to either column.
                excel.setSheetInfo(sessionSheetName, weights, KEYENTRY, MAXPROPERTIES + MAXINFOS + num, CellStyle.NONE);
                excel.setSheetInfo(sessionSheetName, totals, KEYENTRY, WEIGHTPOS);
                if (!secretMode) {
                    excel.setSheetInfo(sessionSheetName, datas, STARTENTRY, MAXPROPERTIES + MAXINFOS + num, CellStyle.NONE);
                }
                excel.setSheetInfo(sessionSheetName, weights, KEYENTRY, CURRENTVOTEPOS, CellStyle.NONE);
                if (!secretMode) {
                    excel.setSheetInfo(sessionSheetName, datas, STARTENTRY, CURRENTVOTEPOS, CellStyle.NONE);
                }
            }
            catch (Exception) {
                MessageBox.Show("Risk to loose results. Verify that your Excel Session is always available. If not restart the last session.");
            }
            excel.stopWriteSession();
            System.Diagnostics.Trace.WriteLine("Stop WriteVote " + DateTime.Now);
            // After every vote the workbook is saved to its current file, outside the write
            // session.
            SaveWriter(null);
            return true;
        }

        /// <summary>
        /// Returns null unless row 2 of column 22+index holds exactly "Q"+index, which is how a
        /// purged or never-written question shows. Text, category and weight are read in one try,
        /// and a failure there is ignored, so the question is still returned. The timestamp is not
        /// read back.
        /// </summary>
        public QuestionEntry ReadVote(int index, VoterEntry[] sortedVoters) {
            String internalData = excel.getCellInfo(sessionSheetName, LABELPOS, MAXPROPERTIES + MAXINFOS + index);
            if (!("Q" + Convert.ToString(index)).Equals(internalData)) {
                return null;
            } else {
                QuestionEntry questionEntry = new QuestionEntry();
                Question question = new Question();
                try {
                    internalData = excel.getCellInfo(sessionSheetName, QUESTIONPOS, MAXPROPERTIES + MAXINFOS + index);
                    question.setText(internalData);
                    internalData = excel.getCellInfo(sessionSheetName, CATPOS, MAXPROPERTIES + MAXINFOS + index);
                    question.setCategory(internalData);
                    internalData = excel.getCellInfo(sessionSheetName, QWPOS, MAXPROPERTIES + MAXINFOS + index);
                    question.setWeight(Convert.ToInt32(internalData));
                }
                catch (Exception) {}
                questionEntry.setQuestion(question);
                String[,] answers = excel.getSheetInfo(sessionSheetName, ANSWERENTRY, MAXPROPERTIES + MAXINFOS + index, 10, 1);
                for (int i=0; i<10; i++) {
                     if (!answers[i,0].Equals("")) {
                        try {
                            // An answer label may itself contain "/", so when there are more than
                            // three pieces, all but the last two are joined again. A/B/-/1 gives
                            // label A/B, not right, weight 1. A cell that fails to parse is
                            // dropped without notice.
                            String[] frags = answers[i, 0].Split('/');
                            if (frags.Length == 3) {
                                Answer answer = new Answer(frags[0]);
                                if (frags[1].Equals("X")) {
                                    answer.setRight(true);
                                }
                                answer.setWeight(Convert.ToInt32(frags[2]));
                                question.addAnswer(answer);
                            } else {
                                String label = frags[0];
                                for (int j=1; j<frags.Length-2; j++) {
                                    label = label + "/" + frags[j];
                                }
                                Answer answer = new Answer(label);
                                if (frags[frags.Length-2].Equals("X")) {
                                    answer.setRight(true);
                                }
                                answer.setWeight(Convert.ToInt32(frags[frags.Length-1]));
                                question.addAnswer(answer);
                            }
                        }
                        catch (Exception) {
                        }
                    }
                }
                String properties = excel.getCellInfo(sessionSheetName, PROPERTIESPOS, MAXPROPERTIES + MAXINFOS + index);
                questionEntry.setQuestionPropertiesString(properties);
                // Voter cells from row 40 become votes under each voter's key; empty cells, and
                // any cell containing "=", are skipped.
                answers = excel.getSheetInfo(sessionSheetName, STARTENTRY, MAXPROPERTIES + MAXINFOS + index, sortedVoters.Length, 1);
                for (int i=0; i<sortedVoters.Length; i++) {
                    String key = sortedVoters[i].GetKey();
                    if (!answers[i,0].Equals("") && (answers[i,0].IndexOf("=")==-1)) {
                        questionEntry.addVote(key, answers[i,0]);
                    }
                }
                return questionEntry;
            }
        }

        public bool WriteDemo(QuestionEntry question, String properties, VoterEntry[] sortedVoters, bool secretMode) {
            return true;
        }

        public QuestionEntry ReadDemo(String properties, VoterEntry[] sortedVoters) {
            return null;
        }

        /// <summary>
        /// Sets the current vote back to voteNumber-1 and blanks column 22+voteNumber from row 2
        /// down with voters+39 cells. With 50 voters, rows 2 to 90 are cleared, covering the label,
        /// details, counts, answers and voter rows 40 to 89. The blank label then makes ReadVote
        /// return null for that number.
        /// </summary>
        public bool PurgeVote(int voteNumber, VoterEntry[] sortedVoters) {
            String[,] columns = new String[sortedVoters.Length+STARTENTRY-1, 1];
            for (int i=0; i<sortedVoters.Length+STARTENTRY-1; i++) {
                columns[i,0] = "";
            }
            excel.startWriteSession();
            try {
                excel.setCellInfo(sessionSheetName, 1, 6, Convert.ToString(voteNumber-1));
                excel.setSheetInfo(sessionSheetName,columns, 2, MAXPROPERTIES + MAXINFOS + voteNumber);
            }
            catch (Exception) {
                MessageBox.Show("Verify that your Excel Session is always available!");
            }
            excel.stopWriteSession();
            return true;
        }

        /// <summary>
        /// Scores go to column 6 from row 40, one per voter in array order. Like the other column
        /// writers, it returns true even when the write fails.
        /// </summary>
        public bool WriteScores(VoterEntry[] sortedVoters) {
            String[,] scores = new String[sortedVoters.Length,1];
            for (int i=0; i<sortedVoters.Length; i++) {
                scores[i,0] = Convert.ToString(sortedVoters[i].GetScore());
            }
            excel.startWriteSession();
            try {
                excel.setSheetInfo(sessionSheetName,scores, STARTENTRY, SCOREPOS);
            }
            catch (Exception) {
                MessageBox.Show("Verify that your Excel Session is always available!");
            }
            excel.stopWriteSession();
            return true;
        }

        /// <summary>
        /// Reads column 6 back in the same voter order; each cell has to parse as an int.
        /// </summary>
        public bool ReadScores(VoterEntry[] sortedVoters) {
            String[,] scores = excel.getSheetInfo(sessionSheetName, STARTENTRY, SCOREPOS, sortedVoters.Length,1);
            for (int i=0; i<sortedVoters.Length; i++) {
                sortedVoters[i].SetScore(Convert.ToInt32(scores[i,0]));
            }
            return true;
        }

        /// <summary>
        /// Weights go to column 5 from row 40, in voter order.
        /// </summary>
        public bool WriteWeights(VoterEntry[] sortedVoters) {
            String[,] weights = new String[sortedVoters.Length,1];
            for (int i=0; i<sortedVoters.Length; i++) {
                weights[i,0] = Convert.ToString(sortedVoters[i].GetWeight());
            }
            excel.startWriteSession();
            try {
                excel.setSheetInfo(sessionSheetName,weights, STARTENTRY, WEIGHTPOS);
            }
            catch (Exception) {
                MessageBox.Show("Risk to loose results. Verify that your Excel Session is always available. If not restart the last session.");
            }
            excel.stopWriteSession();
            return true;
        }

        /// <summary>
        /// Besides loading weights from column 5, this is the only place that turns fullMode on, so
        /// access to the proxy-vote and message sheets depends on ReadWeights having run.
        /// </summary>
        public bool ReadWeights(VoterEntry[] sortedVoters) {
            String[,] weights = excel.getSheetInfo(sessionSheetName, STARTENTRY, WEIGHTPOS, sortedVoters.Length,1);
            for (int i=0; i<sortedVoters.Length; i++) {
                sortedVoters[i].SetWeight(Convert.ToInt32(weights[i,0]));
            }
            fullMode = true;
            return true;
        }

        /// <summary>
        /// Names go to column 7 from row 40, in voter order.
        /// </summary>
        public bool WriteNames(VoterEntry[] sortedVoters) {
            String[,] names = new String[sortedVoters.Length,1];
            for (int i=0; i<sortedVoters.Length; i++) {
                names[i,0] = sortedVoters[i].GetName();
            }
            excel.startWriteSession();
            try {
                excel.setSheetInfo(sessionSheetName,names, STARTENTRY, NAMEPOS);
            }
            catch (Exception) {
                MessageBox.Show("Risk to loose results. Verify that your Excel Session is always available. If not restart the last session.");
            }
            excel.stopWriteSession();
            return true;
        }

        /// <summary>
        /// Reads names from column 7 in the same voter order.
        /// </summary>
        public bool ReadNames(VoterEntry[] sortedVoters) {
            String[,] names = excel.getSheetInfo(sessionSheetName, STARTENTRY, NAMEPOS, sortedVoters.Length,1);
            for (int i=0; i<sortedVoters.Length; i++) {
                sortedVoters[i].SetName(names[i,0]);
            }
            return true;
        }

        /// <summary>
        /// Presence is stored as "Y" or "N" in column 8.
        /// </summary>
        public bool WritePresences(VoterEntry[] sortedVoters) {
            String[,] presences = new String[sortedVoters.Length,1];
            for (int i=0; i<sortedVoters.Length; i++) {
                if (sortedVoters[i].GetPresence() == true) {
                    presences[i,0] = "Y";
                } else {
                    presences[i,0] = "N";
                }
            }
            excel.startWriteSession();
            try {
                excel.setSheetInfo(sessionSheetName,presences, STARTENTRY, PRESENCEPOS);
            }
            catch (Exception) {
                MessageBox.Show("Verify that your Excel Session is always available!");
            }
            excel.stopWriteSession();
            return true;
        }

        /// <summary>
        /// Only an exact "Y" counts as present; "N", an empty cell or any other text counts as
        /// absent.
        /// </summary>
        public bool ReadPresences(VoterEntry[] sortedVoters) {
            String[,] presences = excel.getSheetInfo(sessionSheetName, STARTENTRY, PRESENCEPOS, sortedVoters.Length,1);
            for (int i=0; i<sortedVoters.Length; i++) {
                if (presences[i,0].Equals("Y")) {
                    sortedVoters[i].SetPresence(true);
                } else {
                    sortedVoters[i].SetPresence(false);
                }
            }
            return true;
        }

        /// <summary>
        /// Validity is stored as "Y" or "N" in column 9.
        /// </summary>
        public bool WriteValids(VoterEntry[] sortedVoters) {
            String[,] valids = new String[sortedVoters.Length,1];
            for (int i=0; i<sortedVoters.Length; i++) {
                if (sortedVoters[i].GetValid() == true) {
                    valids[i,0] = "Y";
                } else {
                    valids[i,0] = "N";
                }
            }
            excel.startWriteSession();
            try {
                excel.setSheetInfo(sessionSheetName,valids, STARTENTRY, VALIDPOS);
            }
            catch (Exception) {
                MessageBox.Show("Risk to loose results. Verify that your Excel Session is always available. If not restart the last session.");
            }
            excel.stopWriteSession();
            return true;
        }

        /// <summary>
        /// Only an exact "Y" reads as valid.
        /// </summary>
        public bool ReadValids(VoterEntry[] sortedVoters) {
            String[,] valids = excel.getSheetInfo(sessionSheetName, STARTENTRY, VALIDPOS, sortedVoters.Length,1);
            for (int i=0; i<sortedVoters.Length; i++) {
                if (valids[i,0].Equals("Y")) {
                    sortedVoters[i].SetValid(true);
                } else {
                    sortedVoters[i].SetValid(false);
                }
            }
            return true;
        }

        /// <summary>
        /// The eliminate flag is stored as "Y" or "N" in column 10.
        /// </summary>
        public bool WriteEliminates(VoterEntry[] sortedVoters) {
            String[,] eliminates = new String[sortedVoters.Length,1];
            for (int i=0; i<sortedVoters.Length; i++) {
                if (sortedVoters[i].GetEliminate() == true) {
                    eliminates[i,0] = "Y";
                } else {
                    eliminates[i,0] = "N";
                }
            }
            excel.startWriteSession();
            try {
                excel.setSheetInfo(sessionSheetName, eliminates, STARTENTRY, ELIMINATEPOS);
            }
            catch (Exception) {
                MessageBox.Show("Risk to loose results. Verify that your Excel Session is always available. If not restart the last session.");
            }
            excel.stopWriteSession();
            return true;
        }

        /// <summary>
        /// Only an exact "Y" reads as eliminated.
        /// </summary>
        public bool ReadEliminates(VoterEntry[] sortedVoters) {
            String[,] eliminates = excel.getSheetInfo(sessionSheetName, STARTENTRY, ELIMINATEPOS, sortedVoters.Length,1);
            for (int i=0; i<sortedVoters.Length; i++) {
                if (eliminates[i,0].Equals("Y")) {
                    sortedVoters[i].SetEliminate(true);
                } else {
                    sortedVoters[i].SetEliminate(false);
                }
            }
            return true;
        }

        /// <summary>
        /// Calculated value number 1 goes in row 1, column CALCULATEPOS, right after the session
        /// name, so higher numbers use columns 10, 11 and so on; a failed write returns false
        /// instead of throwing.
        /// </summary>
        public bool WriteCalculateValue(int number, String value) {
            try {
                excel.setCellInfo(sessionSheetName, 1, CALCULATEPOS + number - 1, value);
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Reads the cell that WriteCalculateValue writes. A cell still holding the placeholder
        /// "Cal"+number, such as Cal2 in column 10, returns an empty string. Any failure returns
        /// null, including a null cell, which makes Equals throw.
        /// </summary>
        public String ReadCalculateValue(int number) {
            try {
                String internalTest = excel.getCellInfo(sessionSheetName, 1, CALCULATEPOS + number - 1);
                if (internalTest.Equals("Cal" + number)) {
                    return "";
                } else {
                    return internalTest;
                }
            }
            catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Keypad serial numbers go to column 3 from row 40, in voter order.
        /// </summary>
        public bool WriteSerialNumber(VoterEntry[] sortedVoters) {
            String[,] sn = new String[sortedVoters.Length,1];
            for (int i=0; i<sortedVoters.Length; i++) {
                sn[i,0] = sortedVoters[i].GetKeypadSerialNumber();
            }
            excel.startWriteSession();
            try {
                excel.setSheetInfo(sessionSheetName, sn, STARTENTRY, SERIALNUMBERPOS);
            }
            catch (Exception) {
                MessageBox.Show("Risk to loose results. Verify that your Excel Session is always available. If not restart the last session.");
            }
            excel.stopWriteSession();
            return true;
        }

        /// <summary>
        /// Categories go to column 11 from row 40, in voter order.
        /// </summary>
        public bool WriteCategories(VoterEntry[] sortedVoters) {
            String[,] cat = new String[sortedVoters.Length,1];
            for (int i=0; i<sortedVoters.Length; i++) {
                cat[i,0] = sortedVoters[i].GetCategory();
            }
            excel.startWriteSession();
            try {
                excel.setSheetInfo(sessionSheetName, cat, STARTENTRY, CATEGORYPOS);
            }
            catch (Exception) {
                MessageBox.Show("Risk to loose results. Verify that your Excel Session is always available. If not restart the last session.");
            }
            excel.stopWriteSession();
            return true;
        }

        /// <summary>
        /// Reads categories from column 11 in the same voter order.
        /// </summary>
        public bool ReadCategories(VoterEntry[] sortedVoters) {
            String[,] cat = excel.getSheetInfo(sessionSheetName, STARTENTRY, CATEGORYPOS, sortedVoters.Length,1);
            for (int i=0; i<sortedVoters.Length; i++) {
                sortedVoters[i].SetCategory(cat[i,0]);
            }
            return true;
        }

        public bool WriteProxyVotes(VoterEntry[] sortedVoters) {
            return true;
        }

        /// <summary>
        /// Reads column 12 of the session sheet, not the proxy-vote sheet. Each voter gets its
        /// proxy text, or an empty string, and the result is true when at least one voter has one.
        /// </summary>
        public bool ReadProxyVotes(VoterEntry[] sortedVoters) {
            bool hasProxyVote = false;
            String[,] proxyVotes = excel.getSheetInfo(sessionSheetName, STARTENTRY, PROXYPOS, sortedVoters.Length,1);
            for (int i=0; i<sortedVoters.Length; i++) {
                if (!string.IsNullOrEmpty(proxyVotes[i,0])) {
                    sortedVoters[i].SetProxyVote(proxyVotes[i,0]);
                    hasProxyVote = true;
                } else {
                    sortedVoters[i].SetProxyVote("");
                }
            }
            return hasProxyVote;
        }

        /// <summary>
        /// Builds day/month/year-hour:minute:second with no zero padding, so day 5, month 3, hour
        /// 9, minute 7 and second 3 give 5/3/, then the year, then -9:7:3. ReadVote does not parse
        /// it back.
        /// </summary>
        private String getInternalFormat(DateTime date) {
            StringBuilder text = new StringBuilder();
            text.Append(date.Day);
            text.Append("/");
            text.Append(date.Month);
            text.Append("/");
            text.Append(date.Year);
            text.Append("-");
            text.Append(date.Hour);
            text.Append(":");
            text.Append(date.Minute);
            text.Append(":");
            text.Append(date.Second);
            return text.ToString();
        }
    }
}
