using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using InfoMantisService;

namespace BaseStationMgr.InfomantisBaseStation
{
    /// <summary>
    /// The InfoMantis (BYOPAD) station: votes given on phones through the InfoMantis service. Its
    /// id is its channel; the session binds each phone to one of its keypads. It joins a session
    /// of the service (ConnectInfo), publishes each question as its vote starts (CreatePublish)
    /// and reads back the phones' answers: their number while the vote runs (GetVoteNumbers),
    /// each one at the stop (GetVoteDetails).
    /// </summary>
    public class InfoMantisBaseStation : BasicBaseStation
    {
        private ServiceSession session;

        public InfoMantisBaseStation(int id) : base(id)
        {
        }

        public override bool IsConnected()
        {
            return session != null;
        }

        public override bool IsBaseReady()
        {
            return true;
        }

        public override int GetChannel()
        {
            return id;
        }

        /// <summary>
        /// Phones send their texts and answers as they are: the keypads' voting modes that the
        /// manager sets on every station at a vote's start change nothing here.
        /// </summary>
        public override void SetSmsFlag()
        {
        }

        public override void SetSoftKeyYesNoAbsFlag()
        {
        }

        public override void SelectMomentToMomentVoting(int count, MomentToMomentVotingResolution res)
        {
        }

        public override void SelectSpeedScoringVoting(int count)
        {
        }

        public void ConnectInfo(string session, string application)
        {
            this.session = ServiceSession.Open(session, application);
        }

        public void CreatePublish(int questionNumber, string question, string[] answers, bool revisable, string title)
        {
            session.Publish(questionNumber, question, answers, revisable, title);
        }

        /// <summary>
        /// Each answer to the published question.
        /// </summary>
        public DetailResult GetVoteDetails()
        {
            PhoneAnswer[] answers = session.GetAnswers();
            DetailResult result = new DetailResult();
            result.date = (answers.Length > 0 ? answers[0].Time : DateTime.Now).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            foreach (PhoneAnswer a in answers)
                result.add(a.Time.ToString("HH:mm:ss", CultureInfo.InvariantCulture), a.Device, a.Answer);
            return result;
        }

        /// <summary>
        /// The number of phones that answered the published question, and per answer or text the
        /// number of times it was given.
        /// </summary>
        public BaseQuickResult GetVoteNumbers()
        {
            PhoneAnswer[] answers = session.GetAnswers();
            FreeQuickResult result = new FreeQuickResult();
            result.votes = answers.Select(a => a.Device).Distinct().Count();
            foreach (IGrouping<string, PhoneAnswer> given in answers.GroupBy(a => a.Answer))
                result.Data[given.Key] = Convert.ToString(given.Count());
            return result;
        }
    }

    /// <summary>
    /// The answers of a question: date "yyyy-MM-dd", and per answer its time "HH:mm:ss", device
    /// and answer. The service binds no device to a keypad: the index is 0, and the session
    /// binds it.
    /// </summary>
    public class DetailResult
    {
        public string date;
        private ArrayList timeStamps = new ArrayList();
        private ArrayList devices = new ArrayList();
        private ArrayList answers = new ArrayList();

        public void add(string timeStamp, string device, string answer)
        {
            timeStamps.Add(timeStamp);
            devices.Add(device);
            answers.Add(answer);
        }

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
            return 0;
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
    /// Number of votes of a question and, per answer or text, how many times it was given (as a
    /// string), as the texting vote takes them.
    /// </summary>
    public class FreeQuickResult : BaseQuickResult
    {
        public Hashtable Data = new Hashtable();
    }
}
