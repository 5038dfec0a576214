/*
 * Declares the contract for a remote backup peer: it is named by a client name and receives
 * session creation, file opening, voter and property changes, and per-question vote events.
 */
using System;

namespace ShowSessionMgr
{
    public interface IRemoteBackup
    {
        void StopBackup();
        string ClientName { set; get;}

        void SendMessage(String msg);
        /// <summary>
        /// The session takes a mode plus both a local and a global sharing number.
        /// </summary>
        void CreateSession(SessionMode mode, int sharingNumber, int globalSharingNumber);

        void OpenSessionFile(String filename);

        void AddVoter(String key, VoterEntry voter);
        void UpdateVoter(String key, VoterEntry voter);
        void AddProperty(string name, string[] values);

        void AddMultiVotes(QuestionEntry question);
        void AddVote(QuestionEntry question);
        void RemoveVote(QuestionEntry question);
        void AddJoker(QuestionEntry question);
        void UpdateProperties();

    }

}
