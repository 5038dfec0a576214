/*
 * Holds one voting session in memory (voters keyed by string, demographic properties with their
 * allowed choices, and numbered votes) and mirrors it through a SessionWriter that stores it in a
 * session file. OpenSessionFile sets the writer. InitData or LoadData then writes or reads the
 * header, voter list and property columns, and AddVote, RemoveVote and PurgeVote keep the
 * in-memory tables and the writer in step after that. Voter arrays handed to the writer come from
 * GetSortedVoters, so per-voter rows follow one order. Scores, priority tallies and group
 * statistics are computed on demand from the stored votes and voter weights, and a criteria cursor
 * steps through property values for filtered views. Export, merge and import reuse the same writer
 * calls with another writer or another session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using JaldaDex;
using ExcelMgr;

using BaseStationMgr;

namespace ShowSessionMgr
{
	/// <summary>
	/// Description résumée de Session.
	/// </summary>
	public class DataSession
	{
        private string sessionName = "";
        /// <summary>
        /// Written as the session name in the writer's metadata header by InitData and
        /// exportMetaData.
        /// </summary>
        private string internalSessionName = "";
        /// <summary>
        /// NOSAVE makes OpenSessionFile, UpdateProperties and ReloadProperties return false early.
        /// SECRET makes AddVote pass true as the last WriteVote argument.
        /// </summary>
        private SessionMode mode = SessionMode.FULL;
		
        private int sharingNumberByKeypad;
        private int globalSharingNumber;
        /// <summary>
        /// Voter table keyed by the string given to AddVoter. AddVoter also stamps that key onto
        /// the VoterEntry, and votes inside each QuestionEntry are looked up by the same key.
        /// </summary>
        private Hashtable voters = new Hashtable();

        /// <summary>
        /// Property names in insertion order. A name's index plus one is its 1-based position in
        /// the writer's property columns, so reordering this list moves columns.
        /// </summary>
        protected ArrayList propertiesNames = new ArrayList();
        /// <summary>
        /// Maps a property name to the string[] of its allowed values. AddProperty(QuestionEntry)
        /// maps numeric answers into this array by index, so the order of the values matters.
        /// </summary>
        protected Hashtable propertiesChoices = new Hashtable();
        /// <summary>
        /// Maps a property name to the demographic QuestionEntry that set it. These questions are
        /// kept apart from the numbered votes and are written with WriteDemo on export.
        /// </summary>
        protected Hashtable properties = new Hashtable();
        /// <summary>
        /// Numbered votes keyed by boxed int starting at 1. Many loops read keys 1..voteNumber or
        /// 1..Count, so a gap in the numbering reads as a null entry.
        /// </summary>
        protected Hashtable votes = new Hashtable();
        /// <summary>
        /// Number of the current, latest vote. AddVote sets it to votes.Count after storing an
        /// entry, so without gaps it equals the highest key.
        /// </summary>
        protected int voteNumber;
        /// <summary>
        /// Sum of the points added through AddScoreGroupMaxPoint. It is truncated to int when
        /// written as metadata and when added to the team maximum, and PurgeAllVotes sets it back
        /// to 0.
        /// </summary>
        protected double scoreGroupsMaxPoint;

        /// <summary>
        /// Leaves mode at FULL and both sharing numbers at 0. ImportData uses this constructor, so
        /// OpenSessionFile is not refused as NOSAVE.
        /// </summary>
        public DataSession()
        {            
        }

        public DataSession(SessionMode mode,int sharingNumber,int globalSharingNumber) {
            this.mode = mode;
            this.sharingNumberByKeypad = sharingNumber;
            this.globalSharingNumber = globalSharingNumber;
        }    

        /// <summary>
        /// Closes the writer when the object is finalized and still holds one. The garbage
        /// collector runs this at an unspecified time on its own thread.
        /// </summary>
        ~DataSession() {
            CloseSessionFile();
        }

		public void setSessionName(String name) {
            this.sessionName = name;
        }

        public String getSessionName() {
            return sessionName;
        }

        public String InternalSessionName {
            get {
                return internalSessionName;
            }
            set
            {
                internalSessionName = value;
            }
        }

        public SessionMode Mode {
            get{
                return mode;
            }
            set {
                this.mode = value;
            }
        }

        /// <summary>
        /// Parses a bracketed location and asks the writer for message text. For two
        /// comma-separated parts such as "[3,2]", the first character of "[3" and the last
        /// character of "2]" are dropped, so GetMessage(3, 2) is read. For one part such as "[5]",
        /// both ends are dropped and GetMessages is called for question 5 with the current voter
        /// count.
        /// </summary>
        public String[] GetSessionMessages(String location)
        {
            String[] result = null;
            if ( writer != null )
            {
                // A location with more than two parts matches neither form and falls through to
                // the empty result.
                String [] ints = location.Split(',');
                int pos,posQuestion;
                if ( ints.Length == 2 ) {
                    pos = 1;
                    posQuestion = 1;
                    // A parse error or a writer failure is swallowed, and the method falls through
                    // to the next form or to the default result.
                    try{
                        posQuestion = Convert.ToInt32(ints[0].Substring(1));
                        pos = Convert.ToInt32 ( ints[1].Substring(0,ints[1].Length-1));
                        result = new string[1];
                        result[0] = writer.GetMessage(posQuestion, pos);
                        return result;
                    } catch (Exception ) {

                    }
                }

                if ( ints.Length == 1 ) {
                    posQuestion = 1;
                    try{
                        posQuestion = Convert.ToInt32 ( ints[0].Substring(1,ints[0].Length-2));
                        result = writer.GetMessages(40,posQuestion, voters.Count);
                        return result;
                    } catch (Exception ) {

                    }
                }
            }
            // Fallback for no writer, an unparsable location or any other part count. It is a
            // one-element array holding an empty string, so callers never receive null from this
            // method.
            result = new string[1];
            result[0] = "";
            return result ;
        }


        /// <summary>
        /// Returns null, not an empty array, when no writer is open. Otherwise the writer reads the
        /// proxy votes for the question, sized to the current voter count.
        /// </summary>
        public String[]GetProxyVotes(int questionNumber ) {
            String[] result = null;
            if ( writer != null )
            {
                result = writer.GetProxyVotes(questionNumber,voters.Count );
            }
            return result;
        }

        public int getSharingVoteNumber() {
            return sharingNumberByKeypad;
        }

        public int getGlobalSharingNumber() {
            return globalSharingNumber;
        }

        public Hashtable getPropertiesChoices() {
            return propertiesChoices;
        }

        /// <summary>
        /// Looks up the demographic question that AddVote or LoadData stored under the property
        /// name, and returns null when none was recorded.
        /// </summary>
        public QuestionEntry getPropertiesQuestion(String name)
        {
            if (properties.ContainsKey(name))
            {
                return (QuestionEntry) properties[name];
            }
            return null;
        }                
        #region File Mgt

        protected int questionNumber = 0 ;
        /// <summary>
        /// Set by OpenSessionFile and cleared by CloseSessionFile or SaveAndCloseSessionFile. Most
        /// methods skip their writer work when this is null, so the in-memory tables still change
        /// without an open file.
        /// </summary>
        protected SessionWriter writer = null;
        /// <summary>
        /// When true, OpenSessionFile(String) creates an ExcelWriteSession if no writer is set yet.
        /// </summary>
        protected bool excelFlag = true;
        /// <summary>
        /// In this class these three tables are only taken over from another session, in
        /// InitData(DataSession).
        /// </summary>
        protected Hashtable listProcessings = new Hashtable();
        protected Hashtable pairedWeightings  = new Hashtable();
        protected Hashtable riskProcessings = new Hashtable();
        /// <summary>
        /// Accumulated group bonus points keyed as "groupName-value". AddScoreGroup fills it,
        /// GetGroupScores reads it when no question is passed, and PurgeAllVotes replaces it.
        /// </summary>
        protected Hashtable scoreGroups = new Hashtable();

        public SessionWriter GetSessionWriter() {
            return writer;
        }

        /// <summary>
        /// Copies propertiesNames into a typed array in insertion order, which is the same order
        /// used for the 1-based property positions.
        /// </summary>
        public string[] GetPropertiesList() {
            string[] result = new String[propertiesNames.Count];
            for ( int loop = 0 ; loop < propertiesNames.Count ; loop++ ) {
                result[loop] = (String) propertiesNames[loop];
            }
            return result;
        }

        #region Criteria
        /// <summary>
        /// Criteria cursor. criteriaPos indexes propertiesNames and criteriaValue indexes that
        /// property's choices. A criteriaPos of -1 means the next step starts again at the first
        /// value. AddVote resets both.
        /// </summary>
        private int criteriaPos = -1;
        private int criteriaValue = -1;

        /// <summary>
        /// Only criteriaPos needs resetting, because the -1 check in both step methods sets
        /// criteriaValue again.
        /// </summary>
        public void resetCriteria() {
            criteriaPos = -1;
        }

        /// <summary>
        /// Steps forward through every (property, choice) pair and wraps around. With property A (2
        /// choices) and B (3 choices), the calls after a reset return A/0, A/1, B/0, B/1, B/2 and
        /// then A/0 again. Returns null when no property is defined.
        /// </summary>
        public Criteria getNextCriteria() {
            if ( propertiesNames.Count < 1 ) {
                return null;                
            }
            if ( criteriaPos == -1 ) {
                criteriaPos = 0;
                criteriaValue = 0;
            } else
            {
                // Moves within the current property. Past its last choice the cursor goes to the
                // first choice of the next property, wrapping to property 0 after the last one.
                criteriaValue ++ ;
                var datas = (string[]) propertiesChoices[(string) propertiesNames[criteriaPos]];
                if ( criteriaValue >= datas.Length ) {
                    criteriaPos ++;
                    if ( criteriaPos >= propertiesNames.Count ) {
                        criteriaPos = 0;
                    }
                    criteriaValue = 0;
                }
            }

            var name = (String) propertiesNames[criteriaPos];
            var values = (string[]) propertiesChoices[name];
            return new Criteria (name, values[criteriaValue] );
        }

        /// <summary>
        /// Mirror of getNextCriteria. The first call after a reset also yields the first property's
        /// first value. Later calls walk backward, moving from a property's first choice to the
        /// last choice of the previous property. From A/0 with A (2) and B (3), the next call gives
        /// B/2.
        /// </summary>
        public Criteria getPreviousCriteria() {
            if ( propertiesNames.Count < 1 ) {
                return null;                
            }
            if ( criteriaPos == -1 ) {
                criteriaPos = 0;
                criteriaValue = 0;
            } else
            {
                // Stepping below choice 0 moves to the previous property, wrapping to the last
                // one, and takes that property's final choice.
                criteriaValue -- ;
                if ( criteriaValue < 0 ) {
                    criteriaPos --;
                    if ( criteriaPos < 0 ) {
                        criteriaPos = propertiesNames.Count -1;
                    }
                    string[] datas = (string[]) propertiesChoices[(string)propertiesNames[criteriaPos]];
                    criteriaValue = datas.Length-1;
                }
            }

            string name = (string) propertiesNames[criteriaPos];
            var values = (string[]) propertiesChoices[name];
            return new Criteria (name, values[criteriaValue] );
        }
        #endregion
        /// <summary>
        /// Delegates to the writer, and does nothing while no file is open.
        /// </summary>
        public void ShowHide() {
            if ( writer != null ) {
                writer.ShowHide();
            }
        }

		/// <summary>
		/// Returns false only in NOSAVE mode. If a writer already exists, the filename is ignored
		/// and true is returned. Otherwise an Excel writer is created when excelFlag is set and is
		/// opened on the file.
		/// </summary>
		public bool OpenSessionFile (String filename) {
            if ( mode == SessionMode.NOSAVE ){
                return false;
            }
            if ( writer == null ) {
                if ( excelFlag ) {
                    writer = new ExcelWriteSession();
                }
                writer.OpenWriter(filename);
            }
            return true;
		}

		/// <summary>
		/// Replaces any current writer with the given one and opens it on the file. Returns false
		/// in NOSAVE mode or when OpenWriter fails. A null writer leaves the current writer in
		/// place and still returns true.
		/// </summary>
		public bool OpenSessionFile (String filename, SessionWriter writer) {
            System.Diagnostics.Trace.WriteLine("OpenSessionFile mode "+mode);
            if ( mode == SessionMode.NOSAVE ){
                return false;
            }
            if ( writer != null ) {
                this.writer = writer;
                bool bret = this.writer.OpenWriter(filename);
                if ( ! bret ) {
                    return false;
                }
            }
            return true;
		}

        /// <summary>
        /// Writes the whole session to another writer: exportMetaData writes the metadata, voters
        /// and properties, then each vote is written by its number. Any exception is traced, shown
        /// in a message box and reported as false.
        /// </summary>
        public bool export(String filename, SessionWriter writer)
        {
            try {
                // An Excel writer is opened here on the file. Other writer types are not opened by
                // this method and are saved under the filename at the end.
                if ( writer is ShowSessionMgr.ExcelWriteSession )
                    writer.OpenWriter(filename);

                exportMetaData(writer);

                VoterEntry [] voters = GetSortedVoters();

                // Votes are read by key 1..Count. A null entry at a number is traced and skipped
                // instead of being written.
                for ( int loop = 0 ; loop < votes.Count ; loop ++ ){
                    QuestionEntry qe = (QuestionEntry) votes[loop+1];
                    if ( qe != null ) {
                        // The last argument is the secret flag. Export passes false here whatever
                        // the session mode is.
                        writer.WriteVote(qe,loop+1, voters, false);                        
                    } else {
                        System.Diagnostics.Trace.WriteLine("export error : bad vote list");
                    }
                }
                // An Excel writer is saved in place with a null name and then closed. Other
                // writers receive the filename and are left open.
                if ( writer is ShowSessionMgr.ExcelWriteSession ) {
                    writer.SaveWriter(null);
                    writer.CloseWriter();
                } else {
                    writer.SaveWriter(filename);
                }
                return true;
            } catch (System.Exception e1) {
                System.Diagnostics.Trace.WriteLine("export "+e1.Message+","+e1.StackTrace);
                MessageBox.Show(MessagesRes.ExportProblem+e1.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the header, then the per-voter columns in a fixed sequence, then each property
        /// with its choices, followed by that property's demographic answers when a question is
        /// stored for it. The voter count in the header comes from the sorted array, so it matches
        /// the rows written. export and exportCurrentQuestion both use it.
        /// </summary>
        private void exportMetaData(SessionWriter writer)
        {
            VoterEntry[] voters = GetSortedVoters();

            writer.WriteMetaData(internalSessionName, voters.Length , propertiesNames.Count, voteNumber, (int) scoreGroupsMaxPoint, true);
            writer.WriteVoterList(voters);
            writer.WriteScores(voters);
            writer.WriteWeights(voters);
            writer.WriteNames(voters);
            writer.WritePresences(voters);
            writer.WriteValids(voters);
            writer.WriteEliminates(voters);
            writer.WriteCategories(voters);
            
            if (propertiesNames != null)
            {
                for (int loop = 0; loop < propertiesNames.Count; loop++)
                {
                    string prop = (string)propertiesNames[loop];
                    string[] choices = (string[])propertiesChoices[prop];
                    writer.WriteProperty(loop + 1, prop, choices, voters);
                    if (properties.ContainsKey(prop))
                    {
                        QuestionEntry q = (QuestionEntry)properties[prop];
                        writer.WriteDemo(q, prop, voters, false);
                    }
                }
                // Records the final property count on the writer once all property columns are
                // written.
                writer.SetPropertiesNumber(propertiesNames.Count);
            }
        }

        /// <summary>
        /// Exports the metadata and only the current vote, votes[voteNumber], written as vote 1.
        /// Exceptions are traced, shown in a message box and reported as false.
        /// </summary>
        public bool exportCurrentQuestion(String filename, SessionWriter writer)
        {
            try
            {
                this.exportMetaData(writer);                            
                QuestionEntry q = (QuestionEntry) votes[voteNumber];
                VoterEntry[] voters = GetSortedVoters();
                writer.WriteVote(q,1,voters, false);

                // The header is rewritten with the writer's own session name, voter count and
                // property count but a vote count of 1, so the exported file describes a session
                // with a single question.
                writer.WriteMetaData(writer.GetInternalSessionName(),writer.GetVotersNumber(),writer.GetPropertiesNumber(), 1, (int) scoreGroupsMaxPoint, true);

                if ( writer is ShowSessionMgr.ExcelWriteSession ) {
                    writer.SaveWriter(null);
                    writer.CloseWriter();
                } else {
                    writer.SaveWriter(filename);
                }
                return true;
            } catch (System.Exception e) {
                System.Diagnostics.Trace.WriteLine("exportCurrentQuestion "+e.Message+","+e.StackTrace+","+e.InnerException );
                MessageBox.Show(MessagesRes.ExportProblem+e.Message);
                return false;
            }
        }

        /// <summary>
        /// Registers a property or updates its choices. A new name with null values gets a single
        /// empty-string choice, every voter is given an empty value, and an open writer receives
        /// the new column at position Count. A new name with values, or an existing name, only
        /// replaces the choices array in memory and writes nothing.
        /// </summary>
        public void AddProperty(string name ,String[] values)
        {
            if (!propertiesNames.Contains(name))
            {
                propertiesNames.Add(name);
                if (values == null)
                {
                    // The one empty choice keeps the choices array non-null, so code that indexes
                    // or loops over it still works for a property with no defined values.
                    values = new string[1];
                    values[0] = "";
                    propertiesChoices.Add(name, values);
                    VoterEntry[] voters = GetSortedVoters();
                    for (int loop = 0; loop < voters.Length; loop++)
                    {
                        voters[loop].SetProperty(name, "");
                    }
                    if (writer != null)
                    {
                        // The new column's position is the new list length, so a property added
                        // third is written at position 3.
                        writer.WriteProperty(propertiesNames.Count, name, values, voters);
                        writer.SetPropertiesNumber(propertiesNames.Count);
                    }
                    return;
                }
                else
                {
                    // A new name with supplied values is added to the name list here without any
                    // writer call. It reaches the file later through InitData, UpdateProperties or
                    // the AddVote write.
                    propertiesChoices[name] = values;
                }
            }
            else
            {
                // An existing name just has its choices replaced. The name's position and the
                // voters' stored values are unchanged.
                propertiesChoices[name] = values;
            }
        }

        public bool ContainsProperty(string name)
        {
            return propertiesNames.Contains(name);
        }

        /// <summary>
        /// Replaces the entry stored under an existing key. Returns false and adds nothing when the
        /// key is unknown. Unlike AddVoter, this does not stamp the key onto the new entry.
        /// </summary>
        public bool UpdateVoter(string key , VoterEntry voter){
            if ( voters.Contains(key)){
                voters[key]=voter;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Refuses a duplicate key with false and keeps the first entry. Otherwise the key is
        /// stamped onto the entry, so lookups from the entry back into the vote tables use the same
        /// key.
        /// </summary>
        public bool AddVoter(String key ,VoterEntry voter){
            System.Diagnostics.Trace.WriteLine("AddVoter: "+key+","+voter.GetName()+","+voter.GetKeypadId());
            if ( voters.Contains(key)){
                return false;
            }
            voter.SetKey(key);
            voters.Add(key,voter);
            return true;
        }

        /// <summary>
        /// Only the voter table changes here. No vote or property table is touched.
        /// </summary>
        public bool RemoveVoter ( String key) {
            if ( voters.Contains(key)){
                voters.Remove(key);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the live table, not a copy, so MergeData and MergeSession read the other
        /// session's voters directly.
        /// </summary>
        public Hashtable GetVoters() {
            return voters;
        }
        

        /// <summary>
        /// Builds "NNN-question text" labels and sorts them as strings. Keys are zero-padded to
        /// three digits so that the string sort follows the vote number: 7 becomes "007-", 42
        /// becomes "042-" and 123 stays as it is. Keys with four or more digits are not padded.
        /// </summary>
        public string[] getVoteNumNameList()
        {
            IDictionaryEnumerator enumerator = votes.GetEnumerator();
            string[] result = new string[votes.Count];
            int pos = 0;
            while (enumerator.MoveNext())
            {
                QuestionEntry entry = (QuestionEntry)enumerator.Value;
                string prefix = Convert.ToString(enumerator.Key);

                if ( prefix.Length < 2 ) {
                    prefix = "00"+prefix;
                } else if ( prefix.Length < 3 ) {
                    prefix = "0"+prefix;
                }
                result[pos] = prefix + "-" + entry.getQuestion().getText();
                pos++;
            }
            Array.Sort(result);
            return result;
        }

        /// <summary>
        /// Returns the question texts ordered by QuestionEntry's own comparison through
        /// ArrayList.Sort, not by the hashtable's unspecified enumeration order.
        /// </summary>
        public string[] getVoteNameList()
        {
            IDictionaryEnumerator enumerator = votes.GetEnumerator();
            ArrayList names = new ArrayList();
            while (enumerator.MoveNext())
            {
                QuestionEntry entry = (QuestionEntry)enumerator.Value;
                names.Add(entry);
            }
            names.Sort();
            string[] result = new string[names.Count];
            for (int loop = 0; loop < names.Count; loop++)
            {
                result[loop] = ((QuestionEntry)names[loop]).getQuestion().getText();
            }
            return result;
        }

        /// <summary>
        /// Starts an empty vote list. With a writer open, it writes a fresh header with a vote
        /// count of 0, the voter list and every property column, and passes firstTime through to
        /// WriteMetaData. Voters and properties in memory are kept.
        /// </summary>
        public bool InitData(bool firstTime)
        {
            voteNumber= 0 ;
            votes = new Hashtable();
            VoterEntry[] voters = GetSortedVoters();
            if (writer != null)
            {
                // The header uses this.voters.Count because the local array above has the same
                // name as the field.
                writer.WriteMetaData(internalSessionName, this.voters.Count, propertiesNames.Count, voteNumber, (int)scoreGroupsMaxPoint, firstTime);
                writer.WriteVoterList(voters);
                if (propertiesNames != null)
                {
                    for (int loop = 0; loop < propertiesNames.Count; loop++)
                    {
                        string prop = (string)propertiesNames[loop];
                        string[] choices = (string[])propertiesChoices[prop];
                        writer.WriteProperty(loop + 1, prop, choices, voters);
                    }
                    writer.SetPropertiesNumber(propertiesNames.Count);
                }
            }
            return true;
        }

		/// <summary>
		/// Takes over temp's property, vote and processing tables by reference, so both sessions
		/// then share and change the same Hashtable and ArrayList objects. With a writer open, the
		/// writer is cleared and refilled with the header, voters and properties. Any exception
		/// shows a message box and returns false.
		/// </summary>
		public bool InitData (DataSession temp) {
            try
            {
                this.propertiesNames = temp.propertiesNames;
                this.propertiesChoices = temp.propertiesChoices;
                this.properties = temp.properties;

                this.votes = temp.votes;
                voteNumber = temp.voteNumber;

                this.listProcessings = temp.listProcessings;
                this.pairedWeightings = temp.pairedWeightings;
                this.riskProcessings = temp.riskProcessings;

                if (writer != null)
                {
                    writer.Clear();
                    writer.WriteMetaData(internalSessionName, this.voters.Count, propertiesNames.Count, voteNumber, (int)scoreGroupsMaxPoint, true);                    
                    VoterEntry[] voters = GetSortedVoters();
                    writer.WriteVoterList(voters);
                    if (propertiesNames != null)
                    {
                        for (int loop = 0; loop < propertiesNames.Count; loop++)
                        {
                            string prop = (string)propertiesNames[loop];
                            string[] choices = (string[])propertiesChoices[prop];
                            writer.WriteProperty(loop + 1, prop, choices, voters);
                        }
                        writer.SetPropertiesNumber(propertiesNames.Count);
                    }
                }
                // votes now refers to temp.votes, so each AddVote call finds its entry already
                // stored, by QuestionNumber or by value, and mainly writes it through the writer.
                // voteNumber ends as the table count.
                for (int count1 = 0; count1 < temp.votes.Count; count1++)
                {
                    AddVote((QuestionEntry)temp.votes[count1+1]);
                }
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(MessagesRes.InitDataProblem);
                return false;
            }
        }

        /// <summary>
        /// Copies the table's values into an array and sorts it with VoterEntry's own comparison.
        /// Methods here that pass voter arrays to the writer build them with this method, so rows
        /// written and rows read later follow the same order. Each call makes a new array holding
        /// the same VoterEntry objects.
        /// </summary>
        public VoterEntry[] GetSortedVoters()
        {
            VoterEntry[] result = new VoterEntry[voters.Count];
            object[] serialEntries = new object[voters.Count];
            voters.Values.CopyTo(serialEntries, 0);
            for (int loop = 0; loop < serialEntries.Length; loop++)
            {
                result[loop] = (VoterEntry)serialEntries[loop];
            }
            Array.Sort(result);
            return result;
        }

		/// <summary>
		/// Rebuilds the session from the open writer. Returns false with no writer, or when the
		/// file's voter count differs from the voter table after it is filled, and that second case
		/// also shows a message box. On success it reads the per-voter columns, property names and
		/// choices, demographic questions and numbered votes.
		/// </summary>
		public bool LoadData ( Hashtable currentVoters) 
		{
            Trace.WriteLine("!!! LoadData "+currentVoters+","+writer);
            if (writer == null)
            {
                return false;
            }

            // Voter, property and vote counts come from the file's header, and they bound the read
            // loops below.
            int votersNumber =  writer.GetVotersNumber();
            int propertiesNumber = writer.GetPropertiesNumber();
            voteNumber =   writer.GetVoteNumber();
            // A supplied table replaces the voter table outright. Without one, voters are read
            // from the file only if none are loaded yet, so an existing table is kept and must
            // match the file's count.
            if (currentVoters != null)
            {
                voters = currentVoters;
            }
            else
            {
                Trace.WriteLine("!!! LoadData " + voters.Count);

                if (voters.Count < 1)
                {
                    VoterEntry[] loaded = writer.ReadVoterList();
                    for (int loop = 0; loop < loaded.Length; loop++)
                    {
                        AddVoter(loaded[loop].GetKey(), loaded[loop]);
                    }
                }
            }

            // A count mismatch stops the load after the voters and voteNumber are set but before
            // any property or vote is read.
            if (votersNumber != voters.Count) 
			{
                System.Windows.Forms.MessageBox.Show(MessagesRes.SessionNotCompatible);
				return false;
			} 

            // The per-voter columns are read in the same order that exportMetaData and
            // UpdateProperties write them.
            VoterEntry[] entries = GetSortedVoters();
            writer.ReadScores(entries);
            writer.ReadWeights(entries);
            writer.ReadNames(entries);
            writer.ReadPresences(entries);
            writer.ReadValids(entries);
            writer.ReadEliminates(entries);
            writer.ReadCategories(entries);

            // The property tables are rebuilt from scratch. Positions are 1-based, matching the
            // writer's property columns.
            propertiesNames = new ArrayList();
            propertiesChoices = new Hashtable();
            properties = new Hashtable();

            for (int loop = 0; loop < propertiesNumber; loop++)
			{
                int prop = loop + 1;
                string propertieName = writer.ReadPropertyName(prop);
                propertiesNames.Add(propertieName);
                
                // When the writer holds a stored choice list, that list is used and the per-voter
                // read is still made with its return value discarded. Otherwise the choices come
                // from the per-voter read.
                string[] propertieValues = writer.ReadPropertyValues(prop);
                if ( propertieValues == null ) {
                    propertieValues = writer.ReadPropertyValues(prop, entries);
                } else {
                    writer.ReadPropertyValues(prop, entries);
                }
                System.Diagnostics.Trace.WriteLine("Add propertiesChoices "+propertieValues);
                if (propertieValues != null && propertieValues.Length >1 ) {
                    System.Diagnostics.Trace.WriteLine("Add propertiesChoices " + propertieName + "," + propertieValues[0]);
                }
                // Hashtable.Add throws if the file repeats a property name.
                propertiesChoices.Add(propertieName, propertieValues);

                QuestionEntry properties1 = writer.ReadDemo(propertieName, entries);
                if (properties1 != null)
                {
                    properties.Add(propertieName, properties1);
                }
			}

            // Votes 1..voteNumber are read from the file. A number already in the table keeps its
            // existing entry, and each new entry is stamped with its number before it is stored.
            for (int loop = 0; loop < voteNumber ; loop++) 
			{					
                int votePos = loop + 1;
                QuestionEntry entry = writer.ReadVote(votePos, entries);
                if ( ! votes.Contains(votePos) ) {
                    entry.setVoteNumber(votePos );
                    votes.Add(votePos, entry);
                }
			}
            return true;
        }


        /// <summary>
        /// Returns false, before changing anything, if merge has a voter key that this session
        /// lacks. Properties missing here are added with their choices and demographic question and
        /// written at merge's position. Then each merge vote is appended through AddVote in number
        /// order 1..Count.
        /// </summary>
        public bool MergeData( DataSession merge ) {
            Hashtable voters = merge.GetVoters();
            foreach ( String key in voters.Keys) {
                if ( ! this.voters.ContainsKey(key)) {
                    return false;
                }

            }
            // The sorted array is taken once, before any property is added. All column writes in
            // this method use it.
            VoterEntry[] entries = GetSortedVoters();

            for ( int loop = 0 ; loop < merge.propertiesNames.Count; loop ++ ) {

                bool find = false;
                // Plain Equals comparison on names, the same test ArrayList.Contains uses in
                // AddProperty.
                for ( int loop2 = 0 ; loop2 < propertiesNames.Count; loop2 ++ ) {
                    if ( propertiesNames[loop2].Equals(merge.propertiesNames[loop ])) {
                        find=true;
                    }
                }
                if ( ! find ) {
                    AddProperty((string)merge.propertiesNames[loop],(string[]) merge.propertiesChoices[(string) merge.propertiesNames[loop]] );
                    properties.Add(merge.propertiesNames[loop],merge.properties[merge.propertiesNames[loop]]);
                    if ( writer != null ) {
                        writer.WriteProperty(loop+1,(string)merge.propertiesNames[loop],(string[]) merge.propertiesChoices[(string) merge.propertiesNames[loop]], entries );
                        writer.SetPropertiesNumber(propertiesNames.Count);
                    }
                }
            }

            // Merge votes are read by key 1..Count, and AddVote gives each one a number after this
            // session's current votes unless it carries a positive QuestionNumber.
            for ( int loop = 0 ; loop < merge.votes.Count ; loop ++ ) {
                this.AddVote((QuestionEntry) merge.votes[loop+1]);
            }
            return true;
        }

        /// <summary>
        /// Merges another session's ballots into this session's existing questions. All checks run
        /// first: each merge vote number and each merge property must already exist here with the
        /// same answer count, otherwise false is returned with nothing changed. Then merge voters
        /// are added and each question merges the other's votes using keyPrefix.
        /// </summary>
        public bool MergeSession(string keyPrefix, DataSession merge)
        {
            Hashtable voteList = merge.votes;
            foreach (int key in voteList.Keys)
            {
                if (!votes.ContainsKey(key))
                {
                    return false;
                }
                QuestionEntry voteOrg = (QuestionEntry)votes[key];
                QuestionEntry voteMerge = (QuestionEntry)voteList[key];
                // Equal answer counts are the only compatibility test. Question text and weights
                // are not compared.
                if ( voteOrg.getQuestion().getAnswerCount() != voteMerge.getQuestion().getAnswerCount() ) {
                    return false;

                }
            }

            Hashtable mergeProperties = merge.properties;
            foreach (string key in mergeProperties.Keys)
            {
                if (!properties.ContainsKey(key))
                {
                    return false;
                }
                QuestionEntry voteOrg = (QuestionEntry)properties[key];
                QuestionEntry voteMerge = (QuestionEntry)mergeProperties[key];
                if (voteOrg.getQuestion().getAnswerCount() != voteMerge.getQuestion().getAnswerCount())
                {
                    return false;

                }
            }

            // AddVoter refuses keys that are already present, so a voter that already exists here
            // keeps its entry.
            Hashtable voters = merge.GetVoters();
            foreach (String key in voters.Keys)
            {
                VoterEntry merge1 = (VoterEntry)voters[key];
                this.AddVoter(key, merge1);
            }

            // Merging happens per question through QuestionEntry.MergeVotes, so this session's
            // vote numbering and voteNumber stay as they were.
            foreach (int key in voteList.Keys)
            {
                QuestionEntry voteOrg = (QuestionEntry)votes[key];
                QuestionEntry voteMerge = (QuestionEntry)voteList[key];
                voteOrg.MergeVotes(keyPrefix,voteMerge);
            }
            foreach (string key in mergeProperties.Keys)
            {
                QuestionEntry voteOrg = (QuestionEntry)properties[key];
                QuestionEntry voteMerge = (QuestionEntry)mergeProperties[key];
                voteOrg.MergeVotes(keyPrefix, voteMerge);
            }
            return true;
        }

        /// <summary>
        /// Passes the prefix to each numbered vote and each demographic question. Voter keys in the
        /// voter table are not changed here. Returns true.
        /// </summary>
        public bool UpdateKeys(String keyPrefix)
        {
            foreach (int key in votes.Keys)
            {
                QuestionEntry voteOrg = (QuestionEntry)votes[key];
                voteOrg.UpdateKeys(keyPrefix);
            }
            foreach (string key in properties.Keys)
            {
                QuestionEntry voteOrg = (QuestionEntry)properties[key];
                voteOrg.UpdateKeys(keyPrefix); 
            }
            return true;
        }

        /// <summary>
        /// Rewrites the per-voter columns and all property columns from memory. Returns false
        /// without writing in NOSAVE mode; otherwise a writer must be open.
        /// </summary>
        public bool UpdateProperties()
        {
            if (mode == SessionMode.NOSAVE)
            {
                return false;
            }
            VoterEntry[] entries = GetSortedVoters();

            writer.WriteScores(entries);
            writer.WriteWeights(entries);
            writer.WriteNames(entries);
            writer.WritePresences(entries);
            writer.WriteValids(entries);
            writer.WriteEliminates(entries);
            writer.WriteCategories(entries);

            int propSize = propertiesNames.Count;

            for (int loop = 0; loop < propertiesNames.Count; loop++)
            {
                string prop = (string)propertiesNames[loop];
                string[] choices = (string[])propertiesChoices[prop];
                writer.WriteProperty(loop + 1, prop, choices, entries);
            }
            writer.SetPropertiesNumber(propertiesNames.Count);
            return true;
        }


        /// <summary>
        /// The reverse of UpdateProperties: reads the per-voter columns back and rebuilds the
        /// property names and choices for as many positions as existed before the call. Demographic
        /// questions are cleared and, unlike in LoadData, not read back.
        /// </summary>
        public bool ReloadProperties()
        {
            if (mode == SessionMode.NOSAVE)
            {
                return false;
            }
            int propSize = propertiesNames.Count;
            VoterEntry[] entries = GetSortedVoters();


            writer.ReadScores(entries);
            writer.ReadWeights(entries);
            writer.ReadNames(entries);
            writer.ReadPresences(entries);
            writer.ReadValids(entries);
            writer.ReadEliminates(entries);
            writer.ReadCategories(entries);

            propertiesNames = new ArrayList();
            propertiesChoices = new Hashtable();
            properties = new Hashtable();

            // The loop count comes from the property count in memory before the call, not from the
            // writer's stored property number.
            for (int loop = 0; loop < propSize; loop++)
            {
                int prop = loop + 1;
                string propertieName = writer.ReadPropertyName(prop);
                propertiesNames.Add(propertieName);

                string[] propertieValues = writer.ReadPropertyValues(prop);
                if (propertieValues == null)
                {
                    propertieValues = writer.ReadPropertyValues(prop, entries);
                }
                else
                {
                    writer.ReadPropertyValues(prop, entries);
                }
                propertiesChoices.Add(propertieName, propertieValues);
            }
            return true;
        }

        /// <summary>
        /// Applies a demographic question's answers to the voters. When the property already has
        /// choices, a numeric answer n &gt; 0 selects choice n - 1, and a non-numeric answer is
        /// stored as it is and appended to the choices if new. With no choices yet, answers are
        /// stored as they are and their distinct non-empty values become the choices through
        /// AddProperty(name, values). Example with no choices: votes "Red", "Blue", "Red" give
        /// choices ["Red", "Blue"].
        /// </summary>
        private bool AddProperty(QuestionEntry question)
        {
            string prop = question.getDemographicName();
            // An empty array is registered in propertiesChoices when none exists. The name enters
            // propertiesNames only if at least one non-empty answer is collected later.
            String[] existingValues = (String[])propertiesChoices[prop];
            List<String> newValues = new List<string>();
            if (existingValues == null)
            {
                existingValues = new String[0];
                propertiesChoices.Add(prop, existingValues);
            }
            Trace.WriteLine(">> AddProperty Length " + existingValues.Length);

            // Voters are visited in sorted order, so values appended to the choices follow that
            // order.
            VoterEntry[] entries = GetSortedVoters();

            for (int loop = 0; loop < entries.Length; loop++)
            {
                string key = entries[loop].GetKey();
                try
                {
                    String vote = question.getVote(key);
                    if (String.IsNullOrEmpty(vote))
                    {
                        continue;
                    }
                    // Only checked against the choices that existed at entry or were appended in
                    // this loop.
                    if (existingValues.Length > 0)
                    {
                        try
                        {
                            // Example: with choices ["North", "South"], vote "2" stores "South"
                            // and vote "0" stores nothing. Vote "3" throws inside this try, so
                            // like a non-numeric vote it is stored as "3" and appended to the
                            // choices.
                            Int32 val = Convert.ToInt32(vote);
                            Trace.WriteLine(">> AddProperty" + existingValues.Length + "," + val);
                            if (val > 0)
                            {
                                entries[loop].SetProperty(prop, existingValues[val - 1]);
                            }
                        }
                        catch (Exception)
                        {
                            Trace.WriteLine("Vote not a int");
                            string newValue = vote;
                            entries[loop].SetProperty(prop, newValue);
                            if (!String.IsNullOrEmpty(newValue))
                            {

                                List<string> choices = new List<string>(existingValues);

                                if (!choices.Contains(newValue))
                                {
                                    choices.Add(newValue);
                                    existingValues = choices.ToArray();
                                    propertiesChoices[prop] = existingValues;
                                }
                            }
                        }
                    }
                    else
                    {
                        string newValue = vote;
                        entries[loop].SetProperty(prop, newValue);
                        if (!String.IsNullOrEmpty(newValue))
                        {
                            if (!newValues.Contains(newValue))
                            {
                                newValues.Add(newValue);
                            }
                        }
                    }

                    // For the JOKER CATEGORY property, the vote is also read as a 1-based index
                    // into the choices to set the voter's joker category. A non-numeric vote
                    // throws here and goes to the outer catch.
                    if ( prop.Equals("JOKER CATEGORY") ) {
                        int pos = Convert.ToInt32(vote);
                        entries[loop].SetJokerCategory(existingValues[pos-1]);
                    }  
                }
                catch (Exception e1)
                {
                    Trace.WriteLine(">> AddProperty" + e1.Message);
                    try
                    {
                        entries[loop].SetProperty(prop, question.getVote(key));
                    }
                    catch (Exception)
                    {

                    }
                }
            }

            Trace.WriteLine(">> AddProperty" + newValues.Count);
            // Values are collected only when the property had no choices at entry. This call
            // registers the name and those values as its choices.
            if (newValues.Count > 0)
            {
                String[] newTab = newValues.ToArray();
                AddProperty(prop, newTab);
            }
            return true;
        }

        #endregion

        #region Vote Modif
        /// <summary>
        /// Splits a multi-digit question with GetMultiVotes and appends each per-digit entry as a
        /// new vote. Returns false and adds nothing when the question allows zero digits.
        /// </summary>
        public bool AddMultiVotes(QuestionEntry currentQuestion) {
            QuestionEntry[] entries = GetMultiVotes(currentQuestion);
            if ( entries.Length == 0 ) {
                return false;
            }
            for ( int loop = 0 ; loop < entries.Length ; loop ++ ) {
                AddVote(entries[loop]);
            }
            return true;
        }

        /// <summary>
        /// Builds one QuestionEntry per digit position, each holding that digit of every voter's
        /// vote. With at most 3 digits, vote "312" gives "3", "1" and "2", while vote "31" leaves
        /// no vote in the third entry. maxDigits is read before the loop, so setting the digit
        /// count to 1 inside it does not shorten the loop.
        /// </summary>
        public QuestionEntry[] GetMultiVotes(QuestionEntry currentQuestion) {
			int maxDigits = currentQuestion.getQuestion().getMaxDigitsNumber();
            VoterEntry[] entries = GetSortedVoters();
            QuestionEntry[] result = new QuestionEntry[maxDigits];

			for (int loop = 0; loop < maxDigits; loop++) {					
                QuestionEntry qe = new QuestionEntry();
                result[loop] = qe;
                Question item = currentQuestion.getQuestion();
				item.setMaxDigitsNumber(1);
                qe.setQuestion(item);

                for (int loop2 = 0; loop2 < entries.Length; loop2++) {					
                    VoterEntry entry = entries[loop2];
                    String key = entry.GetKey();
                    String vote = currentQuestion.getVote(key);
                    if ( vote != null && !vote.Equals("")) {
                        if ( vote.Length > loop) {
                            qe.addVote(key,vote.Substring(loop,1));
                        }
                    }
			    }
            }
            return result;
        }

        /// <summary>
        /// Only the writer is affected. The in-memory vote table is left unchanged, and nothing
        /// happens without a writer.
        /// </summary>
        public void ClearCurrentVote()
        {
            if (writer != null)
            {
                VoterEntry[] voters = GetSortedVoters();
                writer.ClearCurrentVote(voters);
            }

        }

        /// <summary>
        /// Stores a question result and mirrors it to the writer. A question with a demographic
        /// name updates the properties instead of the numbered votes. Otherwise the entry is placed
        /// by its QuestionNumber when that is positive, appended after the current vote when it is
        /// new, or stored again at its own vote number when it is already present. Exceptions are
        /// traced and swallowed, and the result is true in every case.
        /// </summary>
        public bool AddVote(QuestionEntry currentQuestion) {
            // Any vote change makes the criteria cursor start again from its first value.
            criteriaPos = -1;
            criteriaValue = -1;
            VoterEntry[] entries = GetSortedVoters();
            try {
                System.Diagnostics.Trace.WriteLine("AddVote "+currentQuestion.getDemographicName());
                if (currentQuestion.getDemographicName() != null)
                {
                    string prop = currentQuestion.getDemographicName();
                    if (!properties.Contains(prop))
                    {
                        properties.Add(prop, currentQuestion);
                    }
                    else
                    {
                        properties[prop] = currentQuestion;
                    }
                    // AddProperty(QuestionEntry) may register the name. If it did not, the search
                    // below finds no position and nothing is written.
                    AddProperty(currentQuestion);
                    if (writer != null)
                    {
                        int position = 0;
                        for (int loop = 0; loop < propertiesNames.Count; loop++)
                        {
                            string name = (string)propertiesNames[loop];

                            if (name.Equals(prop))
                            {
                                position = loop + 1;
                                break;
                            }
                        }
                        if (position != 0)
                        {
                            string[] choices = (string[])propertiesChoices[prop];
                            writer.WriteProperty(position, prop, choices, entries);
                            writer.SetPropertiesNumber(propertiesNames.Count);
                        }
                    }
                }
                else
                {
                    // Serial numbers are saved to the writer only when the first vote of the
                    // session arrives.
                    if (voteNumber ==0 ) {
                        SaveSerialNumber();
                    }

                    System.Diagnostics.Trace.WriteLine("AddVote currentQuestion.QuestionNumber " + currentQuestion.QuestionNumber);
                    // A positive QuestionNumber fixes the slot. Example: with votes {1} and
                    // QuestionNumber 4, blank entries are added and written at 2 and 3, the entry
                    // goes to 4, and voteNumber ends as 4.
                    if ( currentQuestion.QuestionNumber > 0 )
                    {
                        voteNumber = currentQuestion.QuestionNumber;
                        
                        for (int prec = 1; prec < voteNumber; prec++) {
                            if ( ! votes.Contains(prec ) ) {
                                var blankQuestion = new QuestionEntry();
                                blankQuestion.setVoteNumber(prec);
                                if ( prec < 0) {
                                    System.Diagnostics.Trace.WriteLine("???");
                                }
                                votes.Add(prec, blankQuestion);
                                if (writer != null)
                                {
                                    if (mode == SessionMode.SECRET)
                                    {
                                        writer.WriteVote(blankQuestion, prec, entries, true);
                                    }
                                    else
                                    {
                                        writer.WriteVote(blankQuestion, prec, entries, false);
                                    }
                                }
                            }
                        }

                        // An existing slot is overwritten, including a blank entry added earlier
                        // for a gap.
                        if (!votes.Contains(voteNumber ))
                        {
                            if (voteNumber < 0)
                            {
                                System.Diagnostics.Trace.WriteLine("?????");
                            }
                            votes.Add(voteNumber, currentQuestion);
                        } else {
                            votes[voteNumber ] = currentQuestion;
                        }
                    } else
                    {
                        // Without a fixed number, a new entry takes voteNumber + 1. An entry
                        // already in the table, found through ContainsValue and so through Equals,
                        // keeps its recorded vote number and is stored again there.
                        if (!votes.ContainsValue(currentQuestion))
                        {
                            voteNumber++;
                            currentQuestion.setVoteNumber(voteNumber);
                            if (!votes.Contains(voteNumber))
                            {
                                if ( voteNumber < 0)
                                {
                                    System.Diagnostics.Trace.WriteLine("???????");
                                }
                                votes.Add(voteNumber, currentQuestion);
                            }
                            else
                            {
                                votes[voteNumber] = currentQuestion;
                            }
                        } else {
                            voteNumber = currentQuestion.getVoteNumber();
                            if ( votes.Contains(voteNumber))
                            {
                                votes[voteNumber] = currentQuestion;
                            }
                        }
                    }
                    
                    // SECRET mode passes true as the last WriteVote argument, and other modes pass
                    // false.
                    if (writer != null)
                    {
                        if (mode == SessionMode.SECRET)
                        {
                            writer.WriteVote(currentQuestion, voteNumber, entries, true);
                        }
                        else
                        {
                            writer.WriteVote(currentQuestion, voteNumber, entries, false);
                        }
                    }
                    // recalcul du nb de questions
                    voteNumber = votes.Count;
                 }
            }catch (System.Exception e1) {
                System.Diagnostics.Trace.WriteLine(">> DataSession 1" + e1.Message + Environment.NewLine + e1.StackTrace);
            }
            return true;
        }
        
        /// <summary>
        /// For a demographic question, the property's question, name and choices are removed and
        /// true is returned; voters keep their stored property values, and an unknown property
        /// gives false. For a numbered vote, later votes shift down by one: removing 2 from 1..4
        /// renumbers 3 to 2 and 4 to 3 and leaves voteNumber at 3. The writer is not updated here.
        /// </summary>
        public bool RemoveVote (QuestionEntry currentQuestion) {
            try
            {
                if (currentQuestion.getDemographicName() != null)
                {
                    string prop = currentQuestion.getDemographicName();
                    if (properties.Contains(prop))
                    {
                        properties.Remove(prop);                        
                        propertiesNames.Remove(prop) ;
                        propertiesChoices.Remove(prop) ;
                        return true;
                    }
                } else {
					int vote = currentQuestion.getVoteNumber();
                    if (vote != -1 && votes.ContainsKey(vote))
                    {
                        votes.Remove(vote);
                        // Each later entry is moved one key lower, and its stored vote number is
                        // updated to match.
                        for (int loop = vote + 1; loop < voteNumber + 1; loop++) {
                            QuestionEntry votetemp = (QuestionEntry)votes[loop];
                            if ( votetemp != null ) {
                                System.Diagnostics.Trace.WriteLine("RemoveVote error "+loop);
                                votetemp.setVoteNumber(loop-1);
                            }
                            // Key loop-1 was freed by the previous step, or by removing the vote
                            // itself, so the Add below does not collide. Removing key loop leaves
                            // it free for the next entry.
                            votes.Remove(loop);
                            if (loop-1 < 0)
                            {
                                System.Diagnostics.Trace.WriteLine("??????????");
                            }
                            votes.Add(loop-1,votetemp);
 
                        }
                        voteNumber--;
                        if (voteNumber < 0)
                        {
                            System.Diagnostics.Trace.WriteLine("voteNumber ??????????");
                        }
                    } 
                    return true;
                }
            } catch ( System.Exception e1 ) {
                System.Diagnostics.Trace.WriteLine(">> DataSession 2"+e1.Message+Environment.NewLine+e1.StackTrace);
            }
			return false;
		}

        /// <summary>
        /// Reads a joker question. Vote "1" marks the voter's joker as played, any other non-empty
        /// vote clears it, and an empty or missing vote leaves the flag unchanged.
        /// </summary>
        public bool AddJoker(QuestionEntry currentQuestion)
        {
            VoterEntry[] entries = GetSortedVoters();
            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                string key = entry.GetKey();
                string vote = currentQuestion.getVote(key);
                if (vote != null && !vote.Equals(""))
                {
                    if (vote.Equals("1"))
                    {
                        entry.PlayJoker(true);
                    }
                    else
                    {
                        entry.PlayJoker(false);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Records on the question whether each voter's joker counts. A played joker with at least
        /// one joker left uses up one and is recorded as true; otherwise false is recorded. Each
        /// voter gets an entry.
        /// </summary>
        public bool CheckJoker(QuestionEntry currentQuestion)
        {
            VoterEntry[] entries = GetSortedVoters();

            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                // A played joker with none left is recorded as false, and the count stays at 0.
                if (entry.HasJokerPlayed())
                {
                    if (entry.GetNumberOfJoker() > 0)
                    {
           	            entry.SetNumberOfJoker(entry.GetNumberOfJoker() -1); 
                        currentQuestion.addJoker(entry.GetKey(), true);
                    } else {
                        currentQuestion.addJoker(entry.GetKey(), false);
                    }

                }
                else
                {
                    currentQuestion.addJoker(entry.GetKey(), false);
                }
            }
            return true;
        }

        /// <summary>
        /// Clears the played flag on each voter. The remaining joker counts are not restored.
        /// </summary>
        public bool ResetJoker() {
            VoterEntry[] entries = GetSortedVoters();

            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                entry.PlayJoker(false);
            }
            return true;
        }
        #endregion
        #region Vote Info
        /// <summary>
        /// Highest vote number removed by PurgeVote so far; it starts at 0.
        /// </summary>
        int lastPurge = 0;
        bool eliminateReset = false;

        /// <summary>
        /// Only the latest vote can be purged, named by its number or by a voteNum below 1. lastPurge prevents
        /// purging a number lower than one already purged, which limits repeated purges once new
        /// votes have been added.
        /// </summary>
        public bool PurgeVote(int voteNum)
        {
            VoterEntry[] voters = GetSortedVoters();
            if ( (voteNum < 1 || voteNum == voteNumber) && votes.Contains(voteNumber) )
            {
                if (voteNumber < lastPurge)
                {
                    return false;
                }
                lastPurge = voteNumber;

                // The writer is told to purge before voteNumber is lowered, so it receives the
                // number of the vote being removed. The file is saved right after.
                votes.Remove(voteNumber);
                if (writer != null)
                {
                    writer.PurgeVote(voteNumber, voters);
                }
                voteNumber--;
                if (writer != null)
                {
                    writer.SaveWriter(null);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the votes, the group bonus points and each voter's adding score, in memory only.
        /// The writer is not told, and voter scores computed earlier stay until CalculateScore runs
        /// again.
        /// </summary>
        public bool PurgeAllVotes()
        {
            Trace.WriteLine(">> PurgeAllVotes()");
            votes.Clear();
            voteNumber = 0;
            scoreGroups = new Hashtable();
            scoreGroupsMaxPoint = 0;
            IDictionaryEnumerator enumerator = voters.GetEnumerator();
            while (enumerator.MoveNext())
            {
                string key = (String)enumerator.Key;
                VoterEntry entry = (VoterEntry)voters[key];
                entry.SetAddingScore(0);
            }
            return true;
        }

		/// <summary>
		/// Returns null for an absent number instead of throwing.
		/// </summary>
		public QuestionEntry GetVote (int voteNumber) {
            if ( votes.Contains(voteNumber )) {
                return (QuestionEntry) votes[voteNumber];
            }
            return null;
		}

        /// <summary>
        /// Returns the first entry whose question text equals the name. Hashtable enumeration order
        /// is unspecified, so when texts repeat, which entry is returned is not fixed.
        /// </summary>
        public QuestionEntry GetVote(string name)
        {
            IDictionaryEnumerator enumerator = votes.GetEnumerator();
            int size = votes.Count;
            while (enumerator.MoveNext())
            {
                QuestionEntry entry = (QuestionEntry)enumerator.Value ;
                if (entry.getQuestion().getText().Equals(name))
                {
                    return entry;
                }
            }
            return null;
        }
        
        /// <summary>
        /// The same first-match search, by slide name instead of question text.
        /// </summary>
        public QuestionEntry GetVoteFromSlide(string slideName)
        {
            Trace.WriteLine("GetVoteFromSlide " + slideName);

            IDictionaryEnumerator enumerator = votes.GetEnumerator();
            int size = votes.Count;
            while (enumerator.MoveNext())
            {
                QuestionEntry entry = (QuestionEntry)enumerator.Value;
                if (entry.SlideName.Equals(slideName))
                {
                    return entry;
                }
            }
            return null;
        }

        /// <summary>
        /// Two reserved labels pick the last or the next-to-last vote by number. Otherwise, or when
        /// that vote is missing, votes 1..voteNumber are scanned and the highest-numbered entry
        /// with the slide name wins, because later matches overwrite earlier ones.
        /// </summary>
        public QuestionEntry GetLastVoteBySlideName(string slideName)
        {
            QuestionEntry result = null;
            if ( slideName.Equals("-- Last Vote --") && getVoteNumber() > 0 ) {
                result = GetVote(getVoteNumber());
            }
            if (slideName.Equals("-- Penultimate Vote --") && getVoteNumber() > 1)
            {
                result = GetVote(getVoteNumber()-1);
            }
            if (result == null)
            {
                for (int loop1 = 0; loop1 < getVoteNumber(); loop1++)
                {
                    QuestionEntry entry = GetVote(loop1 + 1);
                    if (entry != null)
                    {
                        if (entry.SlideName.Equals(slideName))
                        {
                            result = entry;
                        }
                    } else
                    {
                        Trace.WriteLine("entry not found for " + (loop1) + " (" + slideName + ")");
                    }
                }
            }
            return result ;
        }

        /// <summary>
        /// Returns votes[voteNumber], which is null if that key is missing. Also returns null when
        /// no vote is recorded.
        /// </summary>
        public QuestionEntry GetLastVote() 
        {
            if ( voteNumber > 0 ) 
            {
                return (QuestionEntry) votes[voteNumber];
            }
			return null;
		}

        /// <summary>
        /// Collects the votes whose question category equals cat. Entries that throw, for example
        /// through a null category, are skipped. The result is sorted by QuestionEntry's
        /// comparison.
        /// </summary>
        public QuestionEntry[] GetCategoryVoteList(String cat)
        {
            IDictionaryEnumerator enumerator = votes.GetEnumerator();
            ArrayList names = new ArrayList();
            while (enumerator.MoveNext())
            {
                try 
                {
                    QuestionEntry entry = (QuestionEntry)enumerator.Value;
                    if (entry.getQuestion().getCategory().Equals(cat))
                    {
                        names.Add(entry);
                    }
                }
                catch (System.Exception )
                {
                    // ignore
                }
            }
            QuestionEntry[] result = new QuestionEntry[names.Count];
            for (int loop = 0; loop < names.Count; loop++)
            {
                result[loop] = (QuestionEntry)names[loop];
            }
            Array.Sort(result);
            return result;
        }

        /// <summary>
        /// Lists the keypad id of each voter in sorted voter order.
        /// </summary>
        public int[] GetNotRespondKeypadIdTable(QuestionEntry currentQuestion)
        {
            VoterEntry[] entries = GetSortedVoters();
            int[] result = new int[entries.Length];
            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                result[loop] = entry.GetKeypadId();
            }
            return result;
        }

        /// <summary>
        /// One slot per sorted voter, holding the vote string or null when the voter has none, so
        /// non-responders are the null slots.
        /// </summary>
        public String[] GetNotRespondVoteTable(QuestionEntry currentQuestion)
        {
            VoterEntry[] entries = GetSortedVoters();
            String[] result = new String[entries.Length];
            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                string key = entry.GetKey();
                String vote = currentQuestion.getVote(key);
                if (vote == null || vote.Equals(""))
                {
                    result[loop] = null;
                } else
                {
                    result[loop] = vote;
                }
            }
            return result;
        }

		#endregion
		#region File Mgt

		/// <summary>
		/// Closes and drops the writer. Most writer-dependent calls then skip their file work.
		/// </summary>
		public void CloseSessionFile()
		{
			if ( writer != null ) {
                writer.CloseWriter();

				writer = null;
			}
		}

		/// <summary>
		/// Asks the writer to purge using the current voter and vote counts. Memory is unchanged.
		/// </summary>
		public void PurgeSession  () {
            if ( writer != null ) {
                writer.Purge(voters.Count, voteNumber );
            }
		}

		public void SaveSessionFile (String filename) {
            if ( writer != null ) {
                writer.SaveWriter(filename);
            }
        }

		public void SaveSessionFile () {
            if ( writer != null ) {
                writer.SaveWriter(null);
            }
        }

		/// <summary>
		/// Saves before closing and then drops the writer, unlike CloseSessionFile, which only
		/// calls CloseWriter.
		/// </summary>
		public void SaveAndCloseSessionFile () {
            if ( writer != null ) {
                writer.SaveWriter(null);
                writer.CloseWriter();
				writer = null;
            }
        }
        #endregion
        #region Get simple list
        /// <summary>
        /// Counts the non-eliminated voters among GetSortedVoters in a first pass to size the
        /// array, then fills the array in a second pass, keeping sorted order.
        /// </summary>
        public VoterEntry[] GetNonEliminateSortedVoters(VoterEntry[] inputs)
        {
            VoterEntry[] voters = GetSortedVoters();
            int count = 0;

            for (int loop = 0; loop < voters.Length; loop++)
            {
                VoterEntry entry = voters[loop];
                if (!entry.GetEliminate())
                {
                    count++;
                }
            }

            VoterEntry[] result = new VoterEntry[count];
            count = 0;
            for (int loop = 0; loop < voters.Length; loop++)
            {
                VoterEntry entry = voters[loop];
                if (!entry.GetEliminate())
                {
                    result[count] = entry;
                    count++;
                }
            }
            return result;

        }

        /// <summary>
        /// With criteria false, this is a plain copy of GetSortedVoters. With criteria true, the
        /// voters that pass QuestionEntry.isValidByCriteria are packed to the front and the array
        /// is trimmed to their count, keeping sorted order.
        /// </summary>
        public VoterEntry[] GetSortedVoters(bool criteria)
        {
            VoterEntry[] voters = GetSortedVoters();
            VoterEntry[] result = new VoterEntry[voters.Length];
            int count = 0;
            for (int loop = 0; loop < voters.Length; loop++)
            {
                VoterEntry entry = voters[loop];
                if (criteria)
                {
                    if (QuestionEntry.isValidByCriteria(entry))
                    {
                        result[count] = entry;
                        count++;
                    }
                }
                else
                {
                    result[loop] = entry;
                }
            }
            if (criteria)
            {
                VoterEntry[] temp = new VoterEntry[count];
                for (int loop = 0; loop < count; loop++)
                {
                    temp[loop] = result[loop];
                }
                result = temp;
            }
            return result;
        }

		/// <summary>
		/// Returns a new table keyed by each voter's own key, filtered the same way when criteria
		/// is set.
		/// </summary>
		public Hashtable GetVoters (bool criteria) 
		{
            VoterEntry[] voters = GetSortedVoters();
            Hashtable result = new Hashtable();

            for (int loop = 0; loop < voters.Length; loop++)
            {
                VoterEntry entry = voters[loop];
                if (criteria)
                {
                    if ( QuestionEntry.isValidByCriteria(entry))
                    {
                        result.Add(entry.GetKey(),entry );
                    }
                } else
                {
                    result.Add(entry.GetKey(), entry);
                }
            }
            return result;
        }

        /// <summary>
        /// Text form of the filtered, sorted voters through VoterEntry.ToString.
        /// </summary>
        public string[] GetSortedVotersString(bool criteria)
        {
            VoterEntry[] voters = GetSortedVoters(criteria);
            string[] result = new string[voters.Length];
            for (int loop = 0; loop < voters.Length; loop++)
            {
                result[loop] = voters[loop].ToString();
            }
            return result;
        }

        /// <summary>
        /// Linear search by numeric id. Returns the first match in sorted order, or null.
        /// </summary>
        public VoterEntry GetVoter(int id)
        {
            VoterEntry[] entries = GetSortedVoters();
            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                if (entry.GetId() == id )
                {
                    return entry;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches both the keypad id and the channel of the voter's base station, so a voter is
        /// identified by the pair and not by keypad id alone.
        /// </summary>
        public VoterEntry GetVoter(int baseNum , int keypadNum)
        {
            VoterEntry[] entries = GetSortedVoters();
            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                if (entry.GetKeypadId() == keypadNum && entry.GetBaseStationInfo().Channel == baseNum )
                {
                    return entry;
                }
            }
            return null;
        }
        /// <summary>
        /// Tries the key directly, then falls back to a scan that matches either the voter's name
        /// or its stored key. A null key makes the Hashtable indexer throw; that is caught, so the
        /// scan still runs.
        /// </summary>
        public VoterEntry GetVoter (String key) {
            VoterEntry voter = null;
            try
            {
                voter = (VoterEntry)voters[key];
            }
            catch (Exception)
            {

            }
            if ( voter == null ) {
                VoterEntry[] entries = GetSortedVoters();
                for (int loop = 0; loop < entries.Length; loop ++ ) {
                    voter = entries[loop];
                    if ( voter.GetName()!= null && voter.GetName().Equals(key) || voter.GetKey() != null && voter.GetKey().Equals(key))
                    {
                        break;
                    }
                    voter = null;
                }
            }
            return voter;
        }

        /// <summary>
        /// First voter in sorted order whose property equals the value; null when there is none.
        /// </summary>
        public VoterEntry GetVoter(String property, String value)
        {
            VoterEntry voter = null;
            VoterEntry[] entries = GetSortedVoters();
            for (int loop = 0; loop < entries.Length; loop++)
            {
                voter = entries[loop];
                string valueValue = voter.GetProperty(property);
                if (valueValue != null && valueValue.Equals(value))
                {
                    return voter;
                }
            }
            return null;
        }

        /// <summary>
        /// The same search over an array the caller supplies, in that array's order.
        /// </summary>
        public VoterEntry GetVoter(VoterEntry[] entries, String property, String value)
        {
            VoterEntry voter = null;
            for (int loop = 0; loop < entries.Length; loop++)
            {
                voter = entries[loop];
                string valueValue = voter.GetProperty(property);
                if (valueValue != null && valueValue.Equals(value))
                {
                    return voter;
                }
            }
            return null;
        }

        /// <summary>
        /// All matching voters, in sorted order.
        /// </summary>
        public VoterEntry[] GetSortedVoters(String property, String value)
        {
            VoterEntry voter = null;
            ArrayList list = new ArrayList();
            VoterEntry[] entries = GetSortedVoters();
            for (int loop = 0; loop < entries.Length; loop++)
            {
                voter = entries[loop];
                string valueValue = voter.GetProperty(property);
                if (valueValue != null && valueValue.Equals(value))
                {
                    list.Add(voter);
                }
            }
            VoterEntry[] result = new VoterEntry[list.Count];
            list.CopyTo(result);
            return result;
        }

        public VoterEntry[] GetSortedVoters(VoterEntry[] entries, String property, String value)
        {
            VoterEntry voter = null;
            ArrayList list = new ArrayList();
            for (int loop = 0; loop < entries.Length; loop++)
            {
                voter = entries[loop];
                string valueValue = voter.GetProperty(property);
                if (valueValue != null && valueValue.Equals(value))
                {
                    list.Add(voter);
                }
            }
            VoterEntry[] result = new VoterEntry[list.Count];
            list.CopyTo(result);
            return result;
        }

        /// <summary>
        /// Keys come from one voter table and so are distinct, which keeps Hashtable.Add from
        /// throwing.
        /// </summary>
        public Hashtable GetVoters(String property, String value)
        {
            VoterEntry voter = null;
            Hashtable list = new Hashtable();
            VoterEntry[] entries = GetSortedVoters();
            for (int loop = 0; loop < entries.Length; loop++)
            {
                voter = entries[loop];
                string valueValue = voter.GetProperty(property);
                if (valueValue != null && valueValue.Equals(value))
                {
                    list.Add(voter.GetKey(),voter);
                }
            }
            return list;
        }

        /// <summary>
        /// With an array the caller supplies, a voter that appears twice makes Hashtable.Add throw.
        /// </summary>
        public Hashtable GetVoters(VoterEntry[] entries, String property, String value)
        {
            VoterEntry voter = null;
            Hashtable list = new Hashtable();
            for (int loop = 0; loop < entries.Length; loop++)
            {
                voter = entries[loop];
                string valueValue = voter.GetProperty(property);
                if (valueValue != null && valueValue.Equals(value))
                {
                    list.Add(voter.GetKey(),voter);
                }
            }
            return list;
        }



        #endregion
        #region GetScores
        public int getVoteNumber()
        {
            return voteNumber; 
        }

        /// <summary>
        /// Counts the votes 1..voteNumber that are neither preference-order nor rating questions.
        /// Missing entries and entries without a question are not counted.
        /// </summary>
        public int getScoringQuestionNumber()
        {
            int refer = 0;
            for ( int loop1 = 0;loop1 < voteNumber ; loop1++)
            {
                QuestionEntry entry = GetVote(loop1+1);
                if ( entry != null )
                {
                    Question question = entry.getQuestion();
                    if (question != null)
                    {
                        if (!question.GetPreferenceOrderVoting() && !question.GetRatingVote())
                        {
                            refer++;
                        }
                    }
                }
            }
            return refer;
        }

        /// <summary>
        /// Writes the current eliminate flags to the writer only. No voter is eliminated here.
        /// </summary>
        public void EliminateVoters()
        {
            if (writer != null)
            {
                VoterEntry[] voters = GetSortedVoters();
                writer.WriteEliminates(voters);
            } 

        }

        /// <summary>
        /// Returns an empty string without a writer.
        /// </summary>
        public String getCalculationValue(int index)
        {
            if (writer != null)
            {
                return writer.ReadCalculateValue(index);
            }
            return "";
        }

        /// <summary>
        /// Builds a session from a file. A default session in FULL mode opens the file on the given
        /// writer, and LoadData reads it with no current voters, so the voters come from the file.
        /// Returns null only when opening fails; LoadData's result does not change the return
        /// value.
        /// </summary>
        static public DataSession ImportData(string fullPath,SessionWriter writer)
        {
            DataSession result = new DataSession();

            // load data in a workbook
            bool bRet = result.OpenSessionFile(fullPath,writer);
            if (!bRet)
            {
                return null;
            }

            result.LoadData(null);

            // XLS file does not need a save action
            return result;
        }

        static public bool ExportData(DataSession data, string fullPath, SessionWriter writer)
        {
            return data.export(fullPath, writer);
        }

        static public bool ExportCurrentQuestion (DataSession data , string fullPath, SessionWriter writer)
        {
            return data.exportCurrentQuestion(fullPath, writer);
        }

        /// <summary>
        /// Writes the voters' serial numbers. Returns false when no writer is open.
        /// </summary>
        public bool SaveSerialNumber()
        {
            if (writer != null)
            {
                VoterEntry[] voters = GetSortedVoters();
                return writer.WriteSerialNumber(voters);
            }
            return false ;
        }

        /// <summary>
        /// Builds each voter's category by joining its non-empty property values in property order
        /// with "-". Example: Region "North" and Team "2" give "North-2", and an empty Team gives
        /// "North".
        /// </summary>
        public void EdiVoteInitVoterCategory()
        {
            Trace.WriteLine("EdiVoteInitVoterCategory " + propertiesNames.Count);
            VoterEntry[] voters = GetSortedVoters();
            for (int loop = 0; loop < voters.Length; loop++)
            {
                VoterEntry voter = voters[loop];
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int loop1 = 0; loop1 < propertiesNames.Count; loop1++)
                {
                    string cat = (String)propertiesNames[loop1];
                    string idx = voter.GetProperty(cat);
                    if (!String.IsNullOrEmpty(idx))
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append("-");
                        }
                        sb.Append(idx);
                    }
                }
                voter.SetCategory(sb.ToString());
            }

        }

        /// <summary>
        /// Splits each voter's category on "-" and returns the distinct parts sorted. A property
        /// value that itself contains "-" is split into separate parts. Voters with an empty
        /// category add nothing.
        /// </summary>
        public string[] GetVoterCategoryList()
        {
            ArrayList result = new ArrayList();
            VoterEntry[] voters = GetSortedVoters();
            for (int loop = 0; loop < voters.Length; loop++)
            {
                VoterEntry voter = voters[loop];
                if (voter.GetCategory().Length > 0)
                {
                    String[] list = voter.GetCategory().Split('-');
                    for (int loop1 = 0; loop1 < list.Length; loop1++)
                    {
                        if (!result.Contains(list[loop1]))
                        {
                            result.Add(list[loop1]);
                        }
                    }
                }
            }
            result.Sort();
            string[] cats = new string[result.Count];
            for (int loop = 0; loop < result.Count; loop++)
            {
                cats[loop] = (string)result[loop];
            }
            return cats;
        }

        /// <summary>
        /// Reads proxy votes into the sorted voters. Returns false without a writer.
        /// </summary>
        public bool ReadProxyVotes() {
            if ( writer != null ) {
                VoterEntry[] voters = GetSortedVoters() ;
                return writer.ReadProxyVotes(voters);
            }
            return false ;
        }

        /// <summary>
        /// Recomputes each voter's total over votes 1..voteNumber and writes the scores. An
        /// answered question adds voter weight × question weight × answer weight, with the question
        /// weight scaled by the speed factor when one is set; voter weight 2, question weight 3 and
        /// answer weight 1 add 6. The voter's adding score is added last. Returns 0.
        /// </summary>
        public int CalculateScore()
        {
            Trace.WriteLine("CalculateScore!!");
            VoterEntry[] voters = GetSortedVoters();
            for (int loop = 0; loop < voters.Length; loop++)
            {
                VoterEntry entry = voters[loop];
                entry.SetScore(0);
            }

            for (int loop3 = 0; loop3 < voters.Length; loop3++)
            {
                VoterEntry entry = voters[loop3];
                int weight = entry.GetWeight();
                string key = entry.GetKey();
                int jokerWeight = 1;

                // tempScore starts at 0 because the loop above reset the scores.
                int tempScore = entry.GetScore();

                for (int loop = 0; loop < voteNumber; loop++)
                {
                    try
                    {
                        // Set before each question, so after the loop LastScore holds the total
                        // before the last question plus the adding score.
                        entry.SetLastScore(tempScore + entry.GetAddingScore());
                        QuestionEntry questionEntry = (QuestionEntry)votes[loop + 1];
                        if (questionEntry.getQuestion() != null)
                        {
                            int questionWeight = questionEntry.getQuestion().getWeight();
                            if ( questionEntry.SpeedDecreaseScoring != null ) {
                                // The getRealTime value is divided by 1000 with integer division
                                // before the factor lookup, so 2999 becomes 2.
                                questionWeight = questionEntry.SpeedDecreaseScoring.getScoreFactor(questionEntry.getRealTime(key) / 1000)*questionWeight;
                            }
                            String vote = questionEntry.getVote(key);
                            
                            int tempValue1 = 1;
                            if (questionEntry.jokerIsValid(entry))
                            {
                                tempValue1 = jokerWeight;
                            }
                            if (!String.IsNullOrEmpty(vote))
                            {
                                int answerAdd = 0;
                                // SlotMachine questions scale the total built so far: answer
                                // weight 3 with tempScore 10 adds 20, taking the running total to
                                // 30.
                                if ( questionEntry.getQuestion().getName().Equals("SlotMachine")) {
                                    answerAdd = tempScore*(questionEntry.getQuestion().getAnswer(Convert.ToUInt16(vote)).getWeight() - 1);
                                } else 
                                    if (questionEntry.getQuestion().getMaxDigitsNumber() > 1)
                                {
                                    // Multi-digit questions score only when the whole vote equals
                                    // answer 1's text, using answer 1's weight. Any other vote
                                    // adds 0.
                                    if ( questionEntry.getQuestion().getAnswer(1) != null && vote.Equals(questionEntry.getQuestion().getAnswer(1).getText()))
                                    {
                                        int answerWeight = questionEntry.getQuestion().getAnswer(1).getWeight();
                                        answerAdd = weight * questionWeight * answerWeight*tempValue1;
                                    }
                                } else
                                {
                                    // A single-digit vote is parsed as the answer number. A
                                    // non-numeric vote throws, and the catch skips this question
                                    // for this voter.
                                    int answerWeight = questionEntry.getQuestion().getAnswer(Convert.ToUInt16(vote)).getWeight();
                                    answerAdd = weight * questionWeight * answerWeight*tempValue1 ;
                                }

                                // Voters with the right answer have the penalty subtracted, not
                                // going below 0: a computed 6 with penalty 4 gives 2, and with
                                // penalty 9 gives 0.
                                if ( questionEntry.hasRightVote(entry) &&  questionEntry.getPenality(key) > 0 ) {
                                    Trace.WriteLine("entry.getPenality(key) "+answerAdd+","+questionEntry.getPenality(key));
                                    answerAdd = Math.Max(0,answerAdd-(int)questionEntry.getPenality(key)) ;
                                }

                                // A positive per-voter score stored on the question replaces the
                                // computed amount, after the penalty step.
                                if (questionEntry.getScore(key) > 0) {
                                    answerAdd = (int) questionEntry.getScore(key);
                                    Trace.WriteLine("process for alpha num " + answerAdd);
                                }
                                
                                tempScore += answerAdd;
                            } else
                            {
                                // An unanswered question adds its no-vote weight, which can be
                                // negative.
                                tempScore += questionEntry.getQuestion().getNoVoteWeight();
                            }
                        }
                    } catch ( System.Exception e1 ) {
                        // A failing question is skipped for this voter, and the voter's remaining
                        // questions are still scored.
                        Trace.WriteLine("Problem in the calculate score routine "+e1.Message+e1.StackTrace);
                    }
                }
                tempScore += entry.GetAddingScore();
                entry.SetScore(tempScore);
                Trace.WriteLine("calculate score " + entry.GetKey() + ":" + entry.GetScore());
            }
            if (writer != null)
            {
                writer.WriteScores(voters);
            }
            return 0;
        }

        /// <summary>
        /// Scores only the given question, with the same formula as CalculateScore, and stores the
        /// result as each voter's score. Unlike CalculateScore, it adds no adding score, does not
        /// set LastScore, writes nothing to the writer, and lets any non-zero question score,
        /// including a negative one, replace the computed amount. Returns 0.
        /// </summary>
        public int CalculateScoreForQuestion(QuestionEntry entry)
        {
            Trace.WriteLine("CalculateScoreForQuestion " + entry);
            VoterEntry[] voters = GetSortedVoters();
            for (int loop = 0; loop < voters.Length; loop++)
            {
                VoterEntry voter = voters[loop];
                voter.SetScore(0);
            }

            for (int loop3 = 0; loop3 < voters.Length; loop3++)
            {
                VoterEntry voter = voters[loop3];
                int weight = voter.GetWeight();
                string key = voter.GetKey();
                int jokerWeight = 1;

                int tempScore = 0;

                try
                {
                    if (entry.getQuestion() != null)
                    {
                        int questionWeight = entry.getQuestion().getWeight();
                        Trace.WriteLine("CalculateScoreForQuestion questionWeight: "+questionWeight);
                        if (entry.SpeedDecreaseScoring != null)
                        {
                            questionWeight = entry.SpeedDecreaseScoring.getScoreFactor(entry.getRealTime(key) / 1000) * questionWeight;
                        }
                        String vote = entry.getVote(key);

                        int tempValue1 = 1;
                        if (entry.jokerIsValid(voter))
                        {
                            tempValue1 = jokerWeight;
                        }
                        if (!String.IsNullOrEmpty(vote))
                        {
                            int answerAdd = 0;
                            if (entry.getQuestion().getName().Equals("SlotMachine"))
                            {
                                answerAdd = tempScore * (entry.getQuestion().getAnswer(Convert.ToUInt16(vote)).getWeight() - 1);
                            }
                            else
                                if (entry.getQuestion().getMaxDigitsNumber() > 1)
                                {
                                    if (entry.getQuestion().getAnswer(1) != null && vote.Equals(entry.getQuestion().getAnswer(1).getText()))
                                    {
                                        int answerWeight = entry.getQuestion().getAnswer(1).getWeight();
                                        answerAdd = weight * questionWeight * answerWeight * tempValue1;
                                    }
                                }
                                else
                                {
                                    Trace.WriteLine("CalculateScoreForQuestion vote " + vote);
                                    int answerWeight = entry.getQuestion().getAnswer(Convert.ToUInt16(vote)).getWeight();
                                    Trace.WriteLine("CalculateScoreForQuestion answerWeight " + answerWeight);
                                    answerAdd = weight * questionWeight * answerWeight * tempValue1;
                                }
                            Trace.WriteLine("CalculateScoreForQuestion tempScore " + answerAdd);

                            if (entry.hasRightVote(voter) && entry.getPenality(key) > 0)
                            {
                                Trace.WriteLine("entry.getPenality(key) " + answerAdd + "," + entry.getPenality(key));
                                answerAdd = Math.Max(0, answerAdd - (int)entry.getPenality(key));
                            }

                            Trace.WriteLine("CalculateScoreForQuestion ? " + entry.getScore(key));
                            if ( entry.getScore(key) != 0) {
                                answerAdd = (int) entry.getScore(key);
                            }

                            tempScore += answerAdd;
                        }
                        else
                        {
                            tempScore += entry.getQuestion().getNoVoteWeight();
                        }
                    }
                }
                catch (System.Exception e1)
                {
                    Trace.WriteLine("Problem in the calculate score routine " + e1.Message + e1.StackTrace);
                }
                voter.SetScore(tempScore);
            }
            return 0;
        }

        /// <summary>
        /// Scores in sorted voter order. With criteria, only the voters that pass the filter are
        /// packed and the array is trimmed, so its indexes no longer match GetSortedVoters.
        /// </summary>
        public int[] GetScores(bool criteria)
        {
            VoterEntry[] voters = GetSortedVoters();
            int[] result = new int[voters.Length];
            int refer = 0;
            for (int loop1 = 0; loop1 < voters.Length; loop1++)
            {
                VoterEntry entry = voters[loop1];
                if (criteria)
                {
                    if (QuestionEntry.isValidByCriteria(entry))
                    {
                        result[refer] = entry.GetScore();
                        refer++;
                    }
                }
                else
                {
                    result[loop1] = entry.GetScore();
                }
            }
            if ( criteria ) {
                int[] result1 = new int[refer];
                for ( int loop = 0 ; loop < refer; loop ++ ) {
                    result1[loop]=result[loop];
                }
                result = result1;
            }
            return result;
        }

        /// <summary>
        /// Sum of the current voter scores. CalculateScore must run first for the totals to reflect
        /// the latest votes.
        /// </summary>
        public int GetTotalScore()
        {
            int result = 0;
            VoterEntry[] entries = GetSortedVoters();
            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                result += entry.GetScore();
            }
            return result;
        }

        /// <summary>
        /// Best possible total: for each vote, question weight × its highest answer weight, with
        /// the highest weight not going below 0. Weights 2 and 1 with answer weights {0, 5, 3} and
        /// {1, 1} give 2×5 + 1×1 = 11. Voter weights and speed factors are not included, and a
        /// failing vote is skipped.
        /// </summary>
        public int GetScoreMaximum ()
        {
            int result = 0;
            for ( int loop = 0 ; loop < voteNumber ; loop++ ){
                try {
                    QuestionEntry questionEntry = (QuestionEntry) votes[loop+1];
                    int questionWeight = questionEntry.getQuestion().getWeight();
                    Answer[] answers = questionEntry.getQuestion().getAnswers();
                    int max = 0;
                    for ( int loop1 = 0 ; loop1 < answers.Length ; loop1 ++ ) {
                        if ( max < answers[loop1].getWeight()) {
                            max = answers[loop1].getWeight();
                        }
                    }
                    result += questionWeight * max;

                } catch ( System.Exception e ) {
                    Trace.WriteLine("Problem in the calculate score routine "+e.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// Adds the group bonus maximum, truncated to int, to the individual maximum.
        /// </summary>
        public int GetTeamScoreMaximum()
        {
            int result = 0;
            result = GetScoreMaximum() + (int)scoreGroupsMaxPoint;
            return result;
        }


        /// <summary>
        /// Adapter for any voter table. Values are copied in the table's unspecified order, which
        /// does not matter because scores are summed per answer. No criteria filter is applied.
        /// </summary>
        public int [] GetPrioScores(QuestionEntry currentQuestion, Hashtable voters)
        {
            IDictionaryEnumerator enumerator = voters.GetEnumerator();
            VoterEntry[] entryList  = new VoterEntry[voters.Count];
            int count = 0;
            while (enumerator.MoveNext())
            {
                VoterEntry v = (VoterEntry)enumerator.Value;
                entryList[count] = v;
                count++;
            }
            return GetPrioScores(currentQuestion, false, entryList);
        }

        public int[] GetPrioScores(QuestionEntry currentQuestion, bool criteria)
        {
            VoterEntry[] entries = GetSortedVoters();
            return GetPrioScores(currentQuestion, criteria, entries);
        }
        /// <summary>
        /// Tallies a preference vote into one score per answer, at index answer - 1. A vote takes
        /// one of three forms: answer numbers separated by "*", a single digit, or a string of
        /// digits read one per rank. Without dynamic priority, each mention adds 1. With it, rank i
        /// adds weights[i] when a weights array exists (0 past its end) or max - i otherwise, max
        /// being the digit count; with max 3, vote "3*1" gives answer 3 three points and answer 1
        /// two.
        /// </summary>
        public int[] GetPrioScores(QuestionEntry currentQuestion, bool criteria, VoterEntry[] votersArray)
        {
            // One slot per answer. An answer number outside 1..answer count is only traced, in
            // each of the three forms.
            int[] result = new int[currentQuestion.getQuestion().getAnswerCount()];
            int max = currentQuestion.getQuestion().getMaxDigitsNumber();
            int [] weights = currentQuestion.getDynamicPrioWeights();
            Trace.WriteLine("votersArray.Length : " + votersArray.Length);
            for (int loop = 0; loop < votersArray.Length; loop++)
            {
                VoterEntry entry = votersArray[loop];
                if (criteria && !QuestionEntry.isValidByCriteria(entry))
                {
                    entry = null;
                }
                if (entry != null)
                {
                    string key = entry.GetKey();
                    String vote = currentQuestion.getVote(key);
                    if (vote != null && !vote.Equals(""))
                    {
                        Trace.WriteLine("Vote value : " + vote);
                        // A trailing "*" is removed first, so Split does not yield an empty last
                        // part: "2*3*" becomes "2" and "3".
                        if ( vote.IndexOf("*") != -1 ) {
                            if ( vote.EndsWith("*") ) {
                                vote = vote.Substring(0,vote.Length-1);
                            }
                            String [] ints = vote.Split('*');
                            for ( int loop1 = 0 ; loop1 < ints.Length ; loop1 ++ ) {
                                int val = -1 ;
                                try {
                                    // A part that fails to convert keeps val at -1 and is traced
                                    // as out of range.
                                    val = Convert.ToInt32(ints[loop1]);
                                } catch ( Exception)  
                                {
                                   Trace.WriteLine("Convert Error 1");
                                }
                                if (val < 1 || val > result.Length)
                                {
                                    Trace.WriteLine("Bad Prio value (1) " + val + "," + result.Length);
                                }
                                else
                                {
                                    // Dynamic priority weights by rank: the n-th part earns
                                    // weights[n] or max - n. Plain mode adds 1 per mention.
                                    if (currentQuestion.getDynamicPrio())
                                    {
                                        if (weights != null)
                                        {
                                            if (weights.Length > loop1)
                                            {
                                                result[val - 1] += weights[loop1];
                                            }
                                            else
                                            {
                                                result[val - 1] += 0;
                                            }
                                        }
                                        else
                                        {
                                            result[val - 1] += max - loop1;
                                        }
                                    }
                                    else
                                    {
                                        result[val - 1]++;
                                    }
                                }
                            }
                        } else { 
                            bool soft = false;
                            // The soft-scoring switch is read from the renderer configuration on
                            // every voter with a digit-form vote. The cast assumes the configured
                            // renderer implements SolteMexRendererInterface.
                            string val = ((JaldaDex.SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(JaldaDex.RendererProperty.SOFT_PRIO_SCORING);
                            // Only the exact lowercase string "true" turns soft scoring on. A null
                            // or any other value leads to the weighted forms below.
                            if (val != null && val.Equals("true"))
                            {
                                soft = true;
                            }
                           
                            Trace.WriteLine("getMaxDigitsNumber() : " + currentQuestion.getQuestion().getMaxDigitsNumber());

                            if (soft)
                            {
                                for (int loop1 = 0; loop1 < vote.Length; loop1++)
                                {
                                    int valAnswer = -1;
                                    try {
                                        valAnswer = Convert.ToInt32(vote.Substring(loop1, 1));
                                    } catch (Exception) 
                                    {
                                        Trace.WriteLine("Convert Error 3");
                                    }


                                    // Soft scoring depends only on the length of the ballot. One
                                    // choice earns 3. Two choices earn 2 then 1. Three choices
                                    // earn 1 each. Longer ballots earn nothing. A digit outside
                                    // 1..answer count only logs a message, as in the other forms.
                                    if (valAnswer < 1 || valAnswer > result.Length)
                                    {
                                        Trace.WriteLine("Bad Prio value (7) " + valAnswer + "," + result.Length);
                                    }
                                    else if (vote.Length == 1)
                                    {
                                        result[valAnswer - 1] += 3;
                                    } else if (vote.Length == 2)
                                    {
                                        if (loop1 == 0)
                                        {
                                            result[valAnswer - 1] += 2;
                                        }
                                        else
                                        {
                                            result[valAnswer - 1]++;
                                        }
                                    } else if (vote.Length == 3)
                                    {
                                        result[valAnswer - 1]++;
                                    }
                                }
 
                            } 
                            else if ( currentQuestion.getQuestion().getMaxDigitsNumber() == 1 )
                            {
                                int valAnswer = -1;
                                try {
                                    valAnswer = Convert.ToInt32(vote);
                                } catch (Exception) 
                                {
                                    Trace.WriteLine("Convert Error 2");
                                }

                                // With exactly ten answers, the digit 0 stands for answer 10, so a
                                // single digit can select it.
                                if (valAnswer == 0 && result.Length == 10)
                                {
                                    valAnswer = 10;
                                }

                                if (valAnswer < 1 || valAnswer > result.Length)
                                {                                   
                                    Trace.WriteLine("Bad Prio value (6) " + valAnswer + "," + result.Length);
                                } else {
                                    if ( currentQuestion.getDynamicPrio()) {
                                        if (weights != null)
                                        {
                                            if (weights.Length > 0)
                                            {
                                                result[valAnswer - 1] += weights[0];
                                            }
                                            else
                                            {
                                                result[valAnswer - 1] += 0;
                                            }
                                        }
                                        else
                                        {
                                            // A single digit counts as rank 0, so it adds
                                            // weights[0] or the full max.
                                            result[valAnswer - 1] += max;
                                        }
                                    } else {
                                        result[valAnswer - 1]++;
                                    }
                                }
                            }
                            else 
                            {
                                // Each character is one rank, the first one highest. With max 3
                                // and no weights array, vote "213" adds 3 to answer 2, 2 to answer
                                // 1 and 1 to answer 3.
                                for (int loop1 = 0; loop1 < vote.Length; loop1++)
                                {
                                    int valAnswer = -1;
                                    try
                                    {
                                        valAnswer = Convert.ToInt32(vote.Substring(loop1, 1));
                                    }
                                    catch (Exception)
                                    {
                                        Trace.WriteLine("Convert Error 3");
                                    }
                                    if (valAnswer == 0 && result.Length == 10)
                                    {
                                        valAnswer = 10;
                                    }
                                    if (valAnswer < 1 || valAnswer > result.Length)
                                    {
                                        Trace.WriteLine("Bad Prio value (2)" + valAnswer + "," + result.Length);
                                    }
                                    else
                                    {
                                        if (currentQuestion.getDynamicPrio())
                                        {
                                            if (weights != null)
                                            {
                                                Trace.WriteLine("weights : " + weights.Length);
                                                if (weights.Length > loop1)
                                                {
                                                    result[valAnswer - 1] += weights[loop1];
                                                }
                                                else
                                                {
                                                    result[valAnswer - 1] += 0;
                                                }
                                            }
                                            else
                                            {
                                                result[valAnswer - 1] += max - loop1;
                                            }
                                        }
                                        else
                                        {
                                            result[valAnswer - 1]++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Counts how often each answer appears at each rank, in result[rank, answer - 1]. It reads
        /// the same three vote forms as GetPrioScores, without weighting and without the ten-answer
        /// zero rule. Vote "31" adds 1 at [0, 2] and at [1, 0]. The array has one rank row per
        /// digit of the question.
        /// </summary>
        public double[,] GetPrioValues(QuestionEntry currentQuestion, bool criteria)
        {
            int max = currentQuestion.getQuestion().getMaxDigitsNumber();
            int size = currentQuestion.getQuestion().getAnswerCount();
            double[,] result = new double[max, size];

            VoterEntry[] entries = GetSortedVoters();
            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                if (criteria && !QuestionEntry.isValidByCriteria(entry))
                {
                    entry = null;
                }
                if (entry != null)
                {
                    string key = entry.GetKey();
                    String vote = currentQuestion.getVote(key);
                    if (vote != null && !vote.Equals(""))
                    {
                        if (vote.IndexOf("*") != -1)
                        {
                            if (vote.EndsWith("*"))
                            {
                                vote = vote.Substring(0, vote.Length - 1);
                            }
                            String[] ints = vote.Split('*');
                            for (int loop1 = 0; loop1 < ints.Length; loop1++)
                            {
                                int val = Convert.ToInt32(ints[loop1]);
                                if (val < 1 || val > size)
                                {
                                    Trace.WriteLine("Bad Prio value (3)" + val + "," + size);
                                }
                                else
                                    result[loop1, val - 1]++;
                            }
                        }
                        else
                            if (currentQuestion.getQuestion().getMaxDigitsNumber() == 1)
                            {
                                int val = Convert.ToInt32(vote);
                                if (val < 1 || val > size)
                                {
                                    Trace.WriteLine("Bad Prio value (5) " + val + "," + size);
                                }
                                else
                                    result[0, val - 1]++;

                            }
                            else
                            {
                                for (int loop1 = 0; loop1 < vote.Length; loop1++)
                                {
                                    int val = Convert.ToInt32(vote.Substring(loop1, 1));
                                    if (val < 1 || val > size)
                                    {
                                        Trace.WriteLine("Bad Prio value (4) " + val + "," + size);
                                    }
                                    else
                                        result[loop1, val - 1]++;
                                }
                            }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sums the current scores per choice of a property. Each voter adds its score to the slot
        /// of the choice equal to its property value.
        /// </summary>
        public double [] GetTotalGroupScores(string groupName)
        {
            string[] choices = (string[])propertiesChoices[groupName] ;
            double[] result = new double[choices.Length];
            VoterEntry[] entries = GetSortedVoters();
            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                string value = entry.GetProperty(groupName);
                // A voter whose value matches no choice adds to no slot.
                for (int loop1 = 0; loop1 < choices.Length; loop1++) {
                    if (value.Equals(choices[loop1]))
                    {
                            result[loop1] += entry.GetScore();

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The same per-choice sum using each voter's LastScore, as CalculateScore last set it.
        /// </summary>
        public double[] GetLastGroupScores(string groupName)
        {
            string[] choices = (string[])propertiesChoices[groupName];
            double[] result = new double[choices.Length];
            VoterEntry[] entries = GetSortedVoters();
            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                string value = entry.GetProperty(groupName);
                for (int loop1 = 0; loop1 < choices.Length; loop1++)
                {
                    if (value.Equals(choices[loop1]))
                    {
                        result[loop1] += entry.GetLastScore();

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Per-choice sum of what the current vote alone earns, using CalculateScore's formula
        /// without penalties or per-voter score overrides. A voter with no vote adds nothing, and a
        /// failing vote is traced and skipped for that voter.
        /// </summary>
        public double[] GetCurrentGroupScores(string groupName)
        {
            string[] choices = (string[])propertiesChoices[groupName];
            double[] result = new double[choices.Length];
            VoterEntry[] entries = GetSortedVoters();
 
            
            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                int weight = entry.GetWeight();
                string key = entry.GetKey();
                int jokerWeight = 1;

                string value = entry.GetProperty(groupName);
                for (int loop1 = 0; loop1 < choices.Length; loop1++) {
                    if (value.Equals(choices[loop1]))
                    {
                        try
                        {
                            // Current Vote / Last Vote
                            QuestionEntry questionEntry = (QuestionEntry)votes[voteNumber];

                            // The vote is read from votes[voteNumber] for each matching voter, so
                            // only the latest vote counts here.
                            int questionWeight = questionEntry.getQuestion().getWeight();
                            if (questionEntry.SpeedDecreaseScoring != null)
                            {
                                questionWeight = questionEntry.SpeedDecreaseScoring.getScoreFactor(questionEntry.getRealTime(key) / 1000) * questionWeight;
                            }
                            String vote = questionEntry.getVote(key);
                            int tempValue1 = 1;
                            if (questionEntry.jokerIsValid(entry))
                            {
                                tempValue1 = jokerWeight;
                            }
                            if (vote != null)
                            {
                                if (questionEntry.getQuestion().getMaxDigitsNumber() > 1)
                                {
                                    if (questionEntry.getQuestion().getAnswer(1) != null && vote.Equals(questionEntry.getQuestion().getAnswer(1).getText()))
                                    {
                                        int answerWeight = questionEntry.getQuestion().getAnswer(1).getWeight();
                                        result[loop1] += weight * questionWeight * answerWeight*tempValue1;
                                    }
                                }
                                else
                                {
                                    int answerWeight = questionEntry.getQuestion().getAnswer(Convert.ToUInt16(vote)).getWeight();
                                    result[loop1] += weight * questionWeight * answerWeight * tempValue1;
                                }
                            }

                        }
                        catch (System.Exception e1)
                        {
                            Trace.WriteLine("Problem in the calculate score routine " + e1.Message);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sums voter scores per choice of a property and counts the members of each choice. Voters
        /// with an empty or missing value are ignored. Normalizing rescales each choice to the size
        /// of the smallest non-empty group: totals 40 over 4 voters and 30 over 2 give min 2, so
        /// 40×2/4 = 20 and 30×2/2 = 30.
        /// </summary>
        public double[] GetGroupScores(string groupName, bool normalize, QuestionEntry question)
        {
            string[] choices = (string[])propertiesChoices[groupName];
            Trace.WriteLine("GetGroupScores" + choices.Length + "," + question);
            double[] result = new double[choices.Length];
            int[] values = new int[choices.Length];
            VoterEntry[] entries = GetSortedVoters();
            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                string value = entry.GetProperty(groupName);
                // Empty values are skipped before matching, so a property whose choices include ""
                // never collects those voters.
                if (!String.IsNullOrEmpty(value))
                {
                    for (int loop1 = 0; loop1 < choices.Length; loop1++)
                    {
                        if (value.Equals(choices[loop1]))
                        {
                            result[loop1] += entry.GetScore();
                            values[loop1]++;
                        }
                    }
                }
            }
            for (int loop = 0; loop < choices.Length; loop++)
            {
                Trace.WriteLine("GetGroupScores" + choices[loop] + "," + result[loop] + "," + values[loop] + "," + normalize);
            }

            if (normalize)
            {
                int min = int.MaxValue;
                for (int loop = 0; loop < values.Length; loop++)
                {
                    if ((values[loop] > 0) && (values[loop] < min))
                    {
                        min = values[loop];
                    }
                }
                // When no group has members, min stays at MaxValue and is set to 1, though no slot
                // is rescaled in that case.
                if (min == int.MaxValue)
                {
                    min = 1;
                }

                // Each non-empty group's total is multiplied by min and divided by its own member
                // count.
                for (int loop = 0; loop < result.Length; loop++)
                {
                    if (values[loop] > 0)
                    {
                        result[loop] = (result[loop] * min) / values[loop];
                    }
                }
            }

            // The question's own group scores take precedence. The accumulated AddScoreGroup
            // bonuses are added only when no question is given.
            if ((question != null) )
            {
                double[] moreScore = question.GetGroupScores(groupName, choices);
                for (int loop = 0; loop < moreScore.Length; loop++)
                {
                    result[loop] += moreScore[loop];
                }
            } else if ( scoreGroups.Count > 0) {
                Trace.WriteLine("special case teamGame");
                for (int loop = 0; loop < choices.Length; loop++)
                {
                    if (scoreGroups.Contains(groupName+"-"+choices[loop]))
                    {
                        double temp = (double)scoreGroups[groupName + "-" + choices[loop]];
                        Trace.WriteLine ("GetScoreGroup "+groupName+","+choices[loop]+","+temp);
                        result[loop] += temp;
                    }
                }
            }

            for (int loop = 0; loop < choices.Length; loop++)
            {
                Trace.WriteLine("GetGroupScores" + result[loop]);
            }
            return result;
        }

        /// <summary>
        /// Bonuses accumulate per "groupName-valueName" key, the same key GetGroupScores reads.
        /// Adding 5 and then 3 for "Team-Red" leaves 8.
        /// </summary>
        public void AddScoreGroup ( string groupName, string valueName, double score )
        {
            Trace.WriteLine("AddScoreGroup " + groupName + "," + valueName + "," + score);
            if ( scoreGroups.Contains(groupName+"-"+valueName ))
            {
                scoreGroups[groupName + "-" + valueName] = (double)scoreGroups[groupName + "-" + valueName] + score;
            } else {
                scoreGroups.Add(groupName + "-" + valueName,  0+score);
            }
        }

        /// <summary>
        /// Grows the bonus maximum that GetTeamScoreMaximum and the metadata header use.
        /// </summary>
        public void AddScoreGroupMaxPoint( double point) {
            scoreGroupsMaxPoint += point;
        }
        #endregion
        #region Get vote values list
        /// <summary>
        /// Response times for the current vote, one per voter in the given array. A getRealTime
        /// result of int.MaxValue means there is no real time, so the TimeSpan from getTime is
        /// rounded to whole milliseconds instead. TimeSpan.MaxValue there keeps int.MaxValue as the
        /// no-time marker. Without a current vote, all values are 0.
        /// </summary>
        public int[] GetTimes ( VoterEntry[] vs)
        {
            int[] result = new int[vs.Length];
            QuestionEntry currentQuestion = (QuestionEntry)votes[voteNumber];
            if (currentQuestion != null )
            {
                for (int loop = 0; loop < vs.Length; loop++)
                {
                    VoterEntry entry = vs[loop];
                    result[loop] = currentQuestion.getRealTime(entry.GetKey());
                    if (result[loop] == int.MaxValue)
                    {
                        TimeSpan time = currentQuestion.getTime(entry.GetKey());
                        if (time == TimeSpan.MaxValue)
                        {
                            result[loop] = int.MaxValue;
                        }
                        else
                        {
                            result[loop] = Convert.ToInt32(time.TotalMilliseconds);
                        }
                    }
                }
            }
            return result;        
        }


        /// <summary>
        /// Sums each voter's times over votes 1..voteNumber, with the same fallback as GetTimes. A
        /// question with no time at all sets that voter's slot to int.MaxValue. Missing vote
        /// numbers are skipped.
        /// </summary>
        public int[] GetCumulativeTimes ( VoterEntry[] vs)
        {
            int[] result = new int[vs.Length];
            for ( int loop1 = 0 ; loop1 < voteNumber ; loop1 ++ ) {
                try {
                    QuestionEntry currentQuestion = (QuestionEntry) votes[loop1+1];
                    if ( currentQuestion != null ) {
                        for ( int loop = 0 ; loop < vs.Length ; loop ++ ) {
                            VoterEntry entry = vs[loop];
                            int value = currentQuestion.getRealTime(entry.GetKey());
                            if (value == int.MaxValue ) {
                                TimeSpan time = currentQuestion.getTime(entry.GetKey());
                                if ( time == TimeSpan.MaxValue ) {
                                    result[loop] = int.MaxValue ;                                                    
                                } else {
                                   result[loop] += Convert.ToInt32(time.TotalMilliseconds) ; 
                                }                                
                            } else {
                                result[loop] += value;
                            }
                        }
                    }
                } catch ( System.Exception e1 ) {
                    Trace.WriteLine("Problem in the calculate time routine "+e1.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// Formats the cumulative time as minutes, seconds and thousandths. 125430 splits into 2
        /// minutes, 5 seconds and 430, shown as "02m05s430".
        /// </summary>
        public string GetCumulativeTimesString(string key)
        {
            int value = GetCumulativeTimes(key);
            int count10 = (value % 1000);
            int count1 = (value / 1000) % 60;
            int count2 = value / 1000 / 60;
            string result = count2.ToString("00") + "m" + count1.ToString("00") + "s" + count10.ToString("000");

            Trace.WriteLine("GetCumulativeTimesString " + value + "," + result);
            return result;
        }

        /// <summary>
        /// Single-voter form of GetCumulativeTimes, keyed by voter key.
        /// </summary>
        public int GetCumulativeTimes(string key)
        {
            int result = 0;
            for (int loop1 = 0; loop1 < voteNumber; loop1++)
            {
                try
                {
                    QuestionEntry currentQuestion = (QuestionEntry)votes[loop1 + 1];
                    if (currentQuestion != null)
                    {
                        int value = currentQuestion.getRealTime(key);
                        if (value == int.MaxValue)
                        {
                            TimeSpan time = currentQuestion.getTime(key);
                            if (time == TimeSpan.MaxValue)
                            {
                                result = int.MaxValue;
                            }
                            else
                            {
                                result += Convert.ToInt32(time.TotalMilliseconds);
                            }
                        }
                        else
                        {
                            result += value;
                        }
                    }
                }
                catch (System.Exception e1)
                {
                    Trace.WriteLine("Problem in the calculate time routine " + e1.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// Counts, per voter, the votes 1..voteNumber where hasRightVote is true. A missing vote
        /// number throws inside the try, and that vote is skipped.
        /// </summary>
        public int[] GetCumulativeRightAnswers(VoterEntry[] vs)
        {
            int[] result = new int[vs.Length];
            for (int loop1 = 0; loop1 < voteNumber; loop1++)
            {
                try
                {
                    QuestionEntry currentQuestion = (QuestionEntry)votes[loop1 + 1];
                    for (int loop = 0; loop < vs.Length; loop++)
                    {
                        VoterEntry entry = vs[loop];
                        if (currentQuestion.hasRightVote(entry))
                        {
                            result[loop]++;
                        }
                    }
                }
                catch (System.Exception e1)
                {
                    Trace.WriteLine("Problem in the calculate right number routine " + e1.Message);
                }
            }
            return result;
        }

        public double[] GetVoteValues(bool criteria)
        {
            VoterEntry[] entries = GetSortedVoters();
            double[] result = new double[entries.Length];
            QuestionEntry currentQuestion = (QuestionEntry)votes[voteNumber];
            int refer = 0;
            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                if (criteria)
                {
                    if (QuestionEntry.isValidByCriteria(entry))
                    {
                        result[refer] = Convert.ToDouble(currentQuestion.getVote(entry.GetKey()));
                        refer++;
                    }
                }
                else
                {
                    result[loop] = Convert.ToDouble(currentQuestion.getVote(entry.GetKey()));
                }
            }
            if (criteria)
            {
                double[] result1 = new double[refer];
                for (int loop = 0; loop < refer; loop++)
                {
                    result1[loop] = result[loop];
                }
                result = result1;
            }
            return result;
        }

        /// <summary>
        /// Scores each answer of the current vote by where its number appears in the vote string:
        /// answer n at position p adds (answer count - p) × answer n's weight. With 4 answers and
        /// vote "31", answer 3 at position 0 adds 4 × its weight and answer 1 at position 1 adds 3
        /// × its weight. A null vote adds nothing.
        /// </summary>
        public int [] GetMultiVoteScores (bool criteria)
        {
            QuestionEntry currentQuestion = (QuestionEntry)votes[voteNumber];
            int[] result = new int[currentQuestion.getQuestion().getAnswerCount()];
            VoterEntry[] entries = GetSortedVoters();
            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                bool passed = false;
                if (criteria)
                {
                    if (QuestionEntry.isValidByCriteria(entry))
                    {
                        passed = true;
                    }
                }
                else
                {
                    passed = true;
                }
                if (passed) 
                {
                    String val = currentQuestion.getVote(entry.GetKey());
                    if (val != null)
                    {
                        for (int loop1 = 0; loop1 < result.Length; loop1++)
                        {
                            try
                            {
                                // IndexOf finds the first position of the answer's number in the
                                // vote. Answers that are not present add nothing.
                                int pos = val.IndexOf((loop1 + 1).ToString());
                                if (pos != -1)
                                {
                                    int temp = (result.Length - pos) * currentQuestion.getQuestion().getAnswer(loop1 + 1).getWeight();
                                    result[loop1] += temp;
                                }
                            }
                            catch (System.Exception)
                            {
                                // system exception
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Average multi-vote value per answer of the current vote, taken from QuestionEntry.
        /// </summary>
        public double[] GetMultiRatingVoteScores(bool criteria)
        {
            QuestionEntry currentQuestion = (QuestionEntry)votes[voteNumber];
            double[] result = new double[currentQuestion.getQuestion().getAnswerCount()];
            for (int loop = 0; loop < result.Length; loop++)
            {
                result[loop] = currentQuestion.getAverageMultiVoteValue(loop + 1, criteria);
            }
            return result;
        }

        /// <summary>
        /// Counts how many voters placed each answer at each rank: result[answer - 1, rank]. An
        /// answer is counted only when 1 ≤ answer ≤ answer count.
        /// </summary>
        public int[,] GetMultiVoteTable(bool criteria)
        {
            QuestionEntry currentQuestion = (QuestionEntry)votes[voteNumber];
            VoterEntry[] entries = GetSortedVoters();
            int size = currentQuestion.getQuestion().getAnswerCount();
            // Columns are ranks, one per digit the question allows.
            int[,] result = new int[size, currentQuestion.getQuestion().getMaxDigitsNumber()];
            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                bool passed = false;
                if (criteria)
                {
                    if (QuestionEntry.isValidByCriteria(entry))
                    {
                        passed = true;
                    }
                }
                else
                {
                    passed = true;
                }
                if (passed) 
                {
                    String val = currentQuestion.getVote(entry.GetKey());
                    if (val != null)
                    {
                        if (val.IndexOf("*") != -1)
                        {
                            if (val.EndsWith("*"))
                            {
                                val = val.Substring(0, val.Length - 1);
                            }
                            String[] ints = val.Split('*');
                            for (int loop1 = 0; loop1 < ints.Length; loop1++)
                            {
                                int vote = Convert.ToInt32(ints[loop1]);
                                if (vote > 0 && vote <= size)
                                {
                                    result[vote - 1, loop1]++;
                                }
                            }
                        }
                        else
                        {
                            // Digit form: each character is one rank, and a non-digit character is
                            // skipped by the catch.
                            for (int loop1 = 0; loop1 < val.Length; loop1++)
                            {
                                try
                                {
                                    int vote = Convert.ToInt32(val.Substring(loop1, 1));
                                    if (vote > 0 && vote <= size)
                                    {
                                        result[vote - 1, loop1]++;
                                    }
                                }
                                catch (System.Exception)
                                {
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Crosses the last two votes, which must have equal answer counts; otherwise, or with
        /// fewer than two votes, it returns null. For each answer, the last vote's average,
        /// truncated, picks a column and the previous vote's average is stored there: averages 3.7
        /// and 2.5 set result[answer, 2] to 2.5. Averages are filled only for multi-digit questions
        /// and stay 0 otherwise.
        /// </summary>
        public double [,] GetMultiQuestionTable(string [] questionName, bool criteria)
        {
            double[,] result = null;
            if (voteNumber < 2)
            {
                return null;
            }
			
			int pos1 = voteNumber ;
			int pos2 = voteNumber-1 ;
            QuestionEntry entry1 = (QuestionEntry) votes[pos1];
			int size1 = entry1.getQuestion().getAnswerCount();
			double [] answers1 = new double[size1];
			if ( entry1.getQuestion().getMaxDigitsNumber() > 1 ) 
			{
				for (int loop1 = 0 ; loop1 < size1 ; loop1 ++ ) 
				{
					answers1[loop1] = entry1.getAverageMultiVoteValue(loop1+1,criteria);
				}
			}

			QuestionEntry entry2 = (QuestionEntry) votes[pos2];
			int size2 = entry2.getQuestion().getAnswerCount();
			if ( size1 != size2 ) 
			{
				return null ;
			}

			double [] answers2 = new double[size2];
			if ( entry2.getQuestion().getMaxDigitsNumber() > 1 ) 
			{
				for (int loop1 = 0 ; loop1 < size2 ; loop1 ++ ) 
				{
					answers2[loop1] = entry2.getAverageMultiVoteValue(loop1+1,criteria );
				}
			}

            // The table has ten columns whatever the question.
            result = new double[size1, 10];
            for (int loop = 0; loop < size1; loop++)
            {
                // An average below 1, including 0 for a single-digit question, leaves the row
                // empty.
                if ( ! (answers1[loop] < 1) )
                {
                    result[loop, (int) answers1[loop] - 1] = answers2[loop];
                }
            }
			return result ;
		}

        /// <summary>
        /// result[answer - 1, rate - 1] holds the current vote's multi-rating value for that answer
        /// and rate. Columns run up to the question's maximum rate.
        /// </summary>
        public double[,] GetMultiRatingTable(string[] questionName, bool criteria)
        {
            QuestionEntry entry = (QuestionEntry)votes[voteNumber];
            int size = entry.getQuestion().getAnswerCount();
            int max = entry.getQuestion().getMaxRate();
            double[,] result = new double[size, max];

            for (int loop = 0; loop < size; loop++)
            {
                for (int loop1 = 0; loop1 < max; loop1++)
                {
                    result[loop, loop1] = entry.getMultiRatingVoteValue(loop+1, loop1+1,criteria);
                }
            }
            return result;
        }

        /// <summary>
        /// Row 0 holds the answer numbers 1..n and row 1 each answer's rating score divided by the
        /// number of valid votes. With no valid votes, the double division gives NaN or infinity
        /// instead of throwing.
        /// </summary>
        public double[,] GetMultiRatingAverageTable(bool criteria)
        {
            QuestionEntry entry = (QuestionEntry)votes[voteNumber];
            int size = entry.getQuestion().getAnswerCount();
            double[,] result = new double[2, size];
            int useful = entry.getValidVoteNumber();

            for (int loop = 0; loop < size; loop++)
            {
                result[0, loop] = loop + 1;
                result[1, loop] = ((double) entry.getRatingScore(loop + 1, null))/ ((double)useful);
                
            }
            return result;
        }

        /// <summary>
        /// Row 0 is the previous vote's average rating per answer and row 1 the last vote's.
        /// Returns null with fewer than two votes or when the answer counts differ.
        /// </summary>
        public double[,] GetMultiRatingClusterAnalysisTable(bool criteria)
        {
            if (voteNumber < 2)
            {
                return null;
            }

            QuestionEntry entry1 = (QuestionEntry)votes[voteNumber - 1];
            int size1 = entry1.getQuestion().getAnswerCount();

            QuestionEntry entry2 = (QuestionEntry)votes[voteNumber];
            int size2 = entry2.getQuestion().getAnswerCount();
            if (size1 != size2 )
            {
                return null;
            }

            double[,] result = new double[2, size1];
            int useful1 = entry1.getValidVoteNumber();
            int useful2 = entry2.getValidVoteNumber();

            for (int loop = 0; loop < size1; loop++)
            {
                result[0, loop] = ((double)entry1.getRatingScore(loop + 1, null))/ ((double) useful1);
                result[1, loop] = ((double)entry2.getRatingScore(loop + 1, null)) / ((double)useful2);
            }
            return result;
        }

        /// <summary>
        /// One row per requested vote number, with columns sized by the first listed question's
        /// answer count. Each cell counts the votes for answer loop1 + 1 over this session's voter
        /// table, through the criteria filter when set.
        /// </summary>
        public double [,] GetClusterAnalysisTable(int [] questionNumbers, bool criteria)
        {
            double[,] result = null;
            int size2 = 0;
            if (voteNumber < 2)
            {
                return null;
            }

            for ( int loop = 0 ; loop < questionNumbers.Length ; loop ++ )
            {
                QuestionEntry entry = (QuestionEntry)votes[questionNumbers[loop]];

                // The column count is fixed by the first listed question, so later questions with
                // more answers are read only up to that count.
                if (result == null)
                {
                    size2 = entry.getQuestion().getAnswerCount();
                    result = new double[questionNumbers.Length, size2];
                }

                for (int loop1 = 0; loop1 < size2; loop1++)
                {
                    // Answer numbers are passed as the strings "1", "2" and so on.
                    if ( criteria ) {
                        result[loop, loop1] = entry.getValidByCriteriaVote(Convert.ToString(loop1 + 1), voters);
                    } else 
                    {
                        result[loop, loop1] = entry.getValidVote(voters, Convert.ToString(loop1 + 1));
                    }
                }
            }
            return result;
        }

        public double [] GetMultiQuestionArray(int [] questionNumberList, bool criteria)
		{
			double [] result = null;
			for ( int loop = 0 ; loop < questionNumberList.Length ; loop ++ )
			{
				QuestionEntry entry = (QuestionEntry) votes[questionNumberList[loop]];
				int size = entry.getQuestion().getAnswerCount();
				result = new double[size];
				for (int loop1 = 0 ; loop1 < size ; loop1 ++ ) {
					result[loop1] = entry.getAverageMultiVoteValue(loop1+1,criteria);
				}	
			}	
			return result ;
		}

        /// <summary>
        /// Finds the voter with the highest integer vote above 0 on the question. Non-numeric votes
        /// count as -1 and never win. Returns an empty string when no voter qualifies, and appends
        /// " (Vote:n)" to the voter text when voteDisplayed is set.
        /// </summary>
        public string getBestVoter(bool criteria, QuestionEntry currentQuestion, bool voteDisplayed)
        {
            VoterEntry[] entries = GetSortedVoters();

            int value = 0;
            string result = "";

            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                if (entry != null)
                {
                    string key = entry.GetKey();
                    string vote = currentQuestion.getVote(key);

                    if (criteria && !QuestionEntry.isValidByCriteria(entry))
                    {
                        // Voters outside the criteria filter are treated as having no vote.
                        vote = null;
                    }

                    if (vote != null && !vote.Equals(""))
                    {
                        int val = -1;
                        try {
                            val = Convert.ToInt32(vote);
                        } catch  (Exception)
                        {}
                        // Only a strictly greater value replaces the leader, so ties keep the
                        // earlier voter in sorted order.
                        if (val > value)
                        {
                            value = val;
                            if (voteDisplayed)
                            {
                                result = entry.ToString() + " (Vote:" + value + ")";
                            }
                            else
                            {
                                result = entry.ToString();
                            }
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// The same search, returning [voter text, vote], with the vote element empty unless
        /// voteDisplayed is set. Both elements stay null when no voter qualifies.
        /// </summary>
        public string[] getBestVoterAndVote(bool criteria, QuestionEntry currentQuestion, bool voteDisplayed)
        {
            VoterEntry[] entries = GetSortedVoters();

            int value = 0;
            string[] result = new string[2];

            for (int loop = 0; loop < entries.Length; loop++)
            {
                VoterEntry entry = entries[loop];
                if (entry != null)
                {
                    string key = entry.GetKey();
                    string vote = currentQuestion.getVote(key);

                    if (criteria && !QuestionEntry.isValidByCriteria(entry))
                    {
                        vote = null;
                    }

                    if (vote != null && !vote.Equals(""))
                    {
                        int val = Convert.ToInt32(vote);
                        if (val > value)
                        {
                            value = val;
                            if (voteDisplayed)
                            {
                                result[0] = entry.ToString();
                                result[1] = value.ToString(); 
                            }
                            else
                            {
                                result[0] = entry.ToString();
                                result[1] = "";
                            }
                        }
                    }
                }
            }
            return result;
        }
 
        #endregion
    }
}
