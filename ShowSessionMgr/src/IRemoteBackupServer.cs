/*
 * Declares a listener for incoming backup sessions, questions and stop events, and a server
 * contract for adding or removing named connections.
 */
using System;

namespace ShowSessionMgr
{
    public interface ServerBackupListener
    {
       void NewBackupSession(DataSession data);
       void NewBackupQuestion(QuestionEntry question);
       void StopBackup();

    }

    public interface IRemoteBackupServer
    {
        bool AddConnection(String name, String IP);
        bool RemoveConnection(String name);
    }

}
