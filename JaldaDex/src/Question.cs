using System;
using System.Collections;

namespace JaldaDex
{
    /// <summary>
    /// One question of a voting slide: its text, weight, category and answers. Answers are
    /// numbered from 1, as the keypads send them.
    /// </summary>
    [Serializable]
    public class Question
    {
        private string text = "";
        private string name = "";
        private string category = "";
        private int weight = 0;
        private int noVoteWeight = 0;
        private int maxDigitsNumber = 1;
        private int minDigitsNumber = 1;
        private int maxRate = 0;
        private string lowRange = "";
        private string highRange = "";
        private bool preferenceOrderVoting = false;
        private bool ratingVote = false;
        private string[] votingRights = new string[0];
        private ArrayList answers = new ArrayList();

        public string FreeVote { get; set; }

        public Question()
        {
        }

        public Question(string text)
        {
            setText(text);
        }

        public Question(string text, string[] answers) : this(text)
        {
            foreach (string a in answers)
                addAnswer(new Answer(a));
        }

        public string getText() { return text; }
        public void setText(string t) { text = t; }
        public string getName() { return name; }
        public void setName(string n) { name = n; }
        public string getCategory() { return category; }
        public void setCategory(string c) { category = c; }
        public int getWeight() { return weight; }
        public void setWeight(int w) { weight = w; }
        public int getNoVoteWeight() { return noVoteWeight; }
        public void setNoVoteWeight(int w) { noVoteWeight = w; }
        public int getMaxDigitsNumber() { return maxDigitsNumber; }
        public void setMaxDigitsNumber(int n) { maxDigitsNumber = n; }
        public int getMinDigitsNumber() { return minDigitsNumber; }
        public int getMaxRate() { return maxRate; }
        public void setMaxRate(int n) { maxRate = n; }
        public void setLowRange(string v) { lowRange = v; }
        public void setHighRange(string v) { highRange = v; }
        public bool GetPreferenceOrderVoting() { return preferenceOrderVoting; }
        public void SetPreferenceOrderVoting(bool b) { preferenceOrderVoting = b; }
        public bool GetRatingVote() { return ratingVote; }
        public void SetRatingVote(bool b) { ratingVote = b; }

        /// <summary>
        /// A free vote has its right value in FreeVote instead of in the answers.
        /// </summary>
        public bool isFreeVote()
        {
            return !String.IsNullOrEmpty(FreeVote);
        }

        /// <summary>
        /// Adds an answer; false (and nothing added) when an answer with that text exists.
        /// </summary>
        public bool addAnswer(Answer a)
        {
            foreach (Answer ans in answers)
            {
                if (ans.getText() == a.getText()) return false;
            }
            answers.Add(a);
            return true;
        }

        public void clearAnswers()
        {
            answers.Clear();
        }

        public int getAnswerCount()
        {
            return answers.Count;
        }

        public Answer[] getAnswers()
        {
            return (Answer[])answers.ToArray(typeof(Answer));
        }

        /// <summary>
        /// The answer number index (from 1), or null when there is none.
        /// </summary>
        public Answer getAnswer(int index)
        {
            if (index < 1 || index > answers.Count) return null;
            return (Answer)answers[index - 1];
        }

        /// <summary>
        /// The number (from 1) of the answer with this text, or -1.
        /// </summary>
        public int getAnswerPosition(string text)
        {
            for (int i = 0; i < answers.Count; i++)
            {
                if (((Answer)answers[i]).getText() == text) return i + 1;
            }
            return -1;
        }

        /// <summary>
        /// The text of the first right answer, or "" when none is right.
        /// </summary>
        public string getRightAnswer()
        {
            foreach (Answer a in answers)
            {
                if (a.isRight()) return a.getText();
            }
            return "";
        }

        public int[] getRightAnswerNumbers()
        {
            ArrayList result = new ArrayList();
            for (int i = 0; i < answers.Count; i++)
            {
                if (((Answer)answers[i]).isRight()) result.Add(i + 1);
            }
            return (int[])result.ToArray(typeof(int));
        }

        /// <summary>
        /// The number (from 1) of the first right answer, or -1.
        /// </summary>
        public int getFirstRightAnswerNumber()
        {
            int[] rights = getRightAnswerNumbers();
            return rights.Length > 0 ? rights[0] : -1;
        }

        /// <summary>
        /// Sets the voter categories allowed to vote, given as a list separated by ';' or ','.
        /// </summary>
        public void SetVotingRights(string rights, string[] propertyNames)
        {
            ArrayList list = new ArrayList();
            foreach (string r in rights.Split(';', ','))
            {
                if (r.Trim().Length > 0) list.Add(r.Trim());
            }
            votingRights = (string[])list.ToArray(typeof(string));
        }

        public string[] GetVotingRights()
        {
            return votingRights;
        }

        public bool VoterCategoryIsValid(string category)
        {
            return Array.IndexOf(votingRights, category) != -1;
        }
    }

    [Serializable]
    public class Answer
    {
        private string text = "";
        private int weight = 0;
        private int fraction = 0;
        private bool right = false;

        public Answer()
        {
        }

        public Answer(string text)
        {
            this.text = text;
        }

        public string getText() { return text; }
        public void setText(string t) { text = t; }
        public int getWeight() { return weight; }
        public void setWeight(int w) { weight = w; }
        public void setFraction(int f) { fraction = f; }
        public bool isRight() { return right; }
        public void setRight(bool r) { right = r; }
    }
}
