// Stand-in for the InfoMantis phone-voting (BYOPAD) service, the server behind
// BaseStationMgr.InfomantisBaseStation.InfoMantisBaseStation; no such server is reached from here.
// Only what the station asks of it, in process: a session opened by name (Open), the question
// published in it (Publish) and the answers phones gave to that question (GetAnswers). No phone
// reaches it either: whoever plays the phones finds the session by name (Find) and hands it each
// answer as a phone sends it (Answer).
using System;
using System.Collections.Generic;

namespace InfoMantisService
{
    /// <summary>
    /// One answer as a phone sends it: the device, an answer's text (or its own text for a free
    /// question) and the time it was given.
    /// </summary>
    public class PhoneAnswer
    {
        public string Device;
        public string Answer;
        public DateTime Time;
    }

    /// <summary>
    /// A session of the service: the program that opened it, the question published last and the
    /// phone answers given to it.
    /// </summary>
    public class ServiceSession
    {
        private static Dictionary<string, ServiceSession> sessions = new Dictionary<string, ServiceSession>();

        public string Name;
        public string Application;
        public int QuestionNumber;
        public string Question;
        public string[] Answers;
        public bool Revisable;
        public string Title;
        private List<PhoneAnswer> phoneAnswers = new List<PhoneAnswer>();

        /// <summary>
        /// The session of this name, opened the first time a program asks for it.
        /// </summary>
        public static ServiceSession Open(string name, string application)
        {
            lock (sessions)
            {
                ServiceSession session;
                if (!sessions.TryGetValue(name, out session))
                {
                    session = new ServiceSession();
                    session.Name = name;
                    sessions[name] = session;
                }
                session.Application = application;
                return session;
            }
        }

        /// <summary>
        /// The session of this name, or null when no program opened it.
        /// </summary>
        public static ServiceSession Find(string name)
        {
            lock (sessions)
            {
                ServiceSession session;
                sessions.TryGetValue(name, out session);
                return session;
            }
        }

        /// <summary>
        /// Phones answer this question from now on; the answers to the one before are dropped.
        /// </summary>
        public void Publish(int number, string question, string[] answers, bool revisable, string title)
        {
            lock (this)
            {
                QuestionNumber = number;
                Question = question;
                Answers = answers;
                Revisable = revisable;
                Title = title;
                phoneAnswers.Clear();
            }
        }

        /// <summary>
        /// A phone answers the published question.
        /// </summary>
        public void Answer(string device, string answer, DateTime time)
        {
            lock (this)
            {
                PhoneAnswer a = new PhoneAnswer();
                a.Device = device;
                a.Answer = answer;
                a.Time = time;
                phoneAnswers.Add(a);
            }
        }

        /// <summary>
        /// The answers to the published question, in the order they came.
        /// </summary>
        public PhoneAnswer[] GetAnswers()
        {
            lock (this)
            {
                return phoneAnswers.ToArray();
            }
        }
    }
}
