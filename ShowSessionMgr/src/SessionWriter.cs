/*
 * Declares the operations a session storage implementation must offer: opening, saving, clearing,
 * purging and closing a named file, then reading and writing session metadata, the voter list,
 * per-voter properties, votes, polls and per-voter columns such as scores, weights, names,
 * presences, valids, eliminations, categories and proxy votes. Most per-voter methods take a
 * VoterEntry array named sortedVoters, so a Write and its matching Read are given the same voter
 * ordering by the caller.
 */
using System;

namespace ShowSessionMgr
{
    public interface SessionWriter
    {
        // sessiÃ³n

        bool OpenWriter(String filename);

        void CloseWriter();

        void Clear();

        void Purge(int votersNumber, int votesNumber);

        void ShowHide();

        void SaveWriter(String filename);

        // MÃ‰TA

        bool WriteMetaData(String internalSessionName, int votersNumber, int propertiesNumber, int voteNumber, int maxTeamScoring, bool init);

        String GetInternalSessionName();

        int GetVotersNumber();

        int GetPropertiesNumber();

        String GetMessage(int col, int row);

        /// <summary>
        /// Takes the same column and row start as GetMessage, plus rowCount for how many entries
        /// are asked for.
        /// </summary>
        String[] GetMessages(int col, int row, int rowCount);

        String[] GetProxyVotes(int questionNumber, int rowCount);

        bool SetPropertiesNumber(int count);

        int GetVoteNumber();

        // LISTE

        //    - VOTANTS

        bool WriteVoterList(VoterEntry[] sortedVoters);

        VoterEntry[] ReadVoterList();

        bool WriteProperty(int index, String name, String[] values, VoterEntry[] sortedVoters);

        String ReadPropertyName(int index);

        String[] ReadPropertyValues(int index);

        /// <summary>
        /// Overload that also takes the voter ordering; the other takes only the property index.
        /// </summary>
        String[] ReadPropertyValues(int index, VoterEntry[] sortedVoters);

        // VOTES ET SONDAGES

        //    - VOTES

        bool WriteVote(QuestionEntry question, int num, VoterEntry[] sortedVoters, bool secretMode);

        QuestionEntry ReadVote(int index, VoterEntry[] sortedVoters);

        bool PurgeVote(int voteNumber, VoterEntry[] sortedVoters);

        void ClearCurrentVote(VoterEntry[] sortedVoters);

        //    - SONDAGE

        bool WriteDemo(QuestionEntry question, string properties, VoterEntry[] sortedVoters, bool secretMode);

        QuestionEntry ReadDemo(String properties, VoterEntry[] sortedVoters);

        //    - SCORES

        bool WriteScores(VoterEntry[] sortedVoters);

        bool ReadScores(VoterEntry[] sortedVoters);

        //    - WEIGHTS

        bool WriteWeights(VoterEntry[] sortedVoters);

        bool ReadWeights(VoterEntry[] sortedVoters);

        // MODIF

        //    - NOMS

        bool WriteNames(VoterEntry[] sortedVoters);

        bool ReadNames(VoterEntry[] sortedVoters);

        //    - PRESENCES

        bool WritePresences(VoterEntry[] sortedVoters);

        bool ReadPresences(VoterEntry[] sortedVoters);

        //    - VALIDS

        bool WriteValids(VoterEntry[] sortedVoters);

        bool ReadValids(VoterEntry[] sortedVoters);

        //    - ELIMINES
        
        bool WriteEliminates(VoterEntry[] sortedVoters);

        bool ReadEliminates(VoterEntry[] sortedVoters);

        // CALCULATE

        bool WriteCalculateValue(int number, String value);

        String ReadCalculateValue(int number);

        // GENERAL

        bool WriteSerialNumber(VoterEntry[] sortedVoters);

        bool WriteCategories(VoterEntry[] sortedVoters);

        bool ReadCategories(VoterEntry[] sortedVoters);

        bool WriteProxyVotes(VoterEntry[] sortedVoters);

        bool ReadProxyVotes(VoterEntry[] sortedVoters);
    }
}
