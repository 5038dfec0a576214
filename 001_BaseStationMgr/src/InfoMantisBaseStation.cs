using System;
using System.Collections;

namespace BaseStationMgr.InfomantisBaseStation
{
    /// <summary>
    /// The InfoMantis (BYOPAD) station: votes given on phones through an InfoMantis server. No
    /// such server is reached from here, so WelvoNiaStationMgr makes none of these and every call
    /// throws, as the stations do for what they have no means for.
    /// </summary>
    public class InfoMantisBaseStation : BasicBaseStation
    {
        public InfoMantisBaseStation(int id) : base(id)
        {
        }

        public void ConnectInfo(string session, string application)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public void CreatePublish(int questionNumber, string question, string[] answers, bool revisable, string title)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public DetailResult GetVoteDetails()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public BaseQuickResult GetVoteNumbers()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }
    }

    /// <summary>
    /// The answers of a question: date "yyyy-MM-dd", and per answer its time "HH:mm:ss", device,
    /// keypad index and answer.
    /// </summary>
    public class DetailResult
    {
        public string date;
        private ArrayList timeStamps = new ArrayList();
        private ArrayList devices = new ArrayList();
        private ArrayList indexes = new ArrayList();
        private ArrayList answers = new ArrayList();

        public int getSize()
        {
            return answers.Count;
        }

        public string getTimeStamp(int i)
        {
            return (string)timeStamps[i];
        }

        public string getDevices(int i)
        {
            return (string)devices[i];
        }

        public int getIndex(int i)
        {
            return (int)indexes[i];
        }

        public string getAnswer(int i)
        {
            return (string)answers[i];
        }
    }

    /// <summary>
    /// Number of votes of a question.
    /// </summary>
    public class BaseQuickResult
    {
        public int votes;
    }

    /// <summary>
    /// Number of votes of a free (texting) question and the texts.
    /// </summary>
    public class FreeQuickResult : BaseQuickResult
    {
        public Hashtable Data = new Hashtable();
    }
}
