/*
 * Collects free-text answers from keypads and Byopad counts, and shows them on a result slide of
 * ten text lines. Each addVote appends to the vote list and tells the listener. In unmoderated
 * mode a background thread moves answers not yet shown to the front of the displayed list, marks
 * answers pushed off its end as Old, and refreshes the slide after each change. Categories keep a
 * name list and a table of per-category vote lists that grow in step. The listener and the thread
 * are not serialized, so after deserializing both are null until setListener and
 * startUnmoderatedVote run again.
 */
using System;
using System.Collections.Generic;
using JaldaDex;
using System.Threading;
using System.Diagnostics;
using System.Collections;

namespace ShowSessionMgr
{
    [Serializable]
    public class TextingVote
    {

        /// <summary>
        /// Public fields and a public no-argument constructor; the two flags only take effect
        /// through the methods below.
        /// </summary>
        public bool moderated;
        public bool anonymous;

        [NonSerialized]
        private TextingVoteListener listener;

        private List<String> categories = new List<String>();
        private Hashtable categoryDataList = new Hashtable();
        private List<TextingData> votes = new List<TextingData>();

        [NonSerialized]
        private System.Threading.Thread unmoderatedThread;
        /// <summary>
        /// Newest first; index 0 is the latest answer shown.
        /// </summary>
        private List<TextingData> displayedVotes = new List<TextingData>();
        private int displayedVotesSize=8;
        private int currentDisplayedPosition=0;
        private bool unmoderatedStop=false;
        private bool unmoderatedPause=false;

        /// <summary>
        /// The last Byopad snapshot, holding answer to cumulative count as strings, used to add
        /// only the difference.
        /// </summary>
        private Hashtable oldVotes=new Hashtable();

        public TextingVote()
        {
        }
        public TextingVote(bool moderated, bool anonymous)
        {
            this.moderated = moderated;
            this.anonymous = anonymous;
        }
        public void setListener(TextingVoteListener listener)
        {
            this.listener = listener;
        }
    
        /// <summary>
        /// A running thread is stopped before a new one starts. The slide is cleared to dashes even
        /// in moderated mode, where no thread is started.
        /// </summary>
        public void startUnmoderatedVote()
        {
            if (!moderated)
            {
                if (unmoderatedThread != null)
                {
                    stopUnmoderatedVote();
                }

                unmoderatedThread = new System.Threading.Thread(UnmoderatedProcess);
                unmoderatedThread.Start();
            }
            this.initSlide();
        }

        public void stopUnmoderatedVote()
        {
            if (!moderated)
            {
                if (unmoderatedThread != null)
                {
                    // Interrupt wakes the thread from Sleep, and its catch logs the exception. The
                    // loop then ends because of the stop flag or because the thread field no
                    // longer points to it.
                    unmoderatedStop = true;
                    unmoderatedThread.Interrupt();
                    unmoderatedThread = null;                   
                }
            }
        }
        public void pauseResumeUnmoderatedVote()
        {
            if (!moderated)
            {
                // A toggle: one call pauses and the next resumes. Sleeping goes on while paused;
                // only the display step is skipped.
                unmoderatedPause = !unmoderatedPause;
            }
        }
        public bool isModerated()
        {
            return moderated;
        }
        public bool isAnonymous()
        {
            return anonymous;
        }

        public List<TextingData> Votes
        {
            set { votes = value; }
            get {
                return votes;
            }
        }

        /// <summary>
        /// Builds a new list on each call, leaving out answers that are Old or Displayed; changing
        /// it does not change votes.
        /// </summary>
        public List<TextingData> NonDisplayedVotes
        {
            get
            {
                List<TextingData> nonDisplayed = new List<TextingData>();
                foreach (TextingData data in votes)
                {
                    if(!(data.Old || data.Displayed))
                    {
                        nonDisplayed.Add(data);
                    }
                }
                return nonDisplayed;
            }
        }
        public List<TextingData> DisplayedVotes
        {
            get
            {
                return displayedVotes;
            }
        }


        /// <summary>
        /// The list is trimmed only after it already holds more than displayedVotesSize items, and
        /// then the oldest answer (the last) leaves. The newest answer goes to the front with an
        /// ever-increasing position number.
        /// </summary>
        public void addDisplayedVote(TextingData data)
        {
            if (displayedVotes.Count > displayedVotesSize)
            {
                displayedVotes[displayedVotes.Count-1].Old = true;
                displayedVotes.RemoveAt(displayedVotes.Count-1);
            }
            data.Displayed = true;
            currentDisplayedPosition++;
            data.DisplayedPosition = currentDisplayedPosition;

            displayedVotes.Insert(0, data);
            Trace.WriteLine("displayedVotes.count " + displayedVotes.Count);
        }

        public void addVote(String keypad, String vote)
        {
            Trace.WriteLine("TextingVote add Vote " +keypad+">>"+ vote);
            TextingData data = new TextingData();
            data.Text = vote;
            data.Keypad = keypad;
            data.Deleted = false;
            data.Category = null;
            data.Anonymous = this.anonymous;
            votes.Add(data);
            if (listener != null)
            {
                listener.updateTextingVote();
            }
        }
        /// <summary>
        /// Counts are cumulative per answer text. If the last snapshot had "Yes"-&gt;"2" and this
        /// one has "Yes"-&gt;"5", three votes are added. A lower count adds nothing, and int.Parse
        /// throws on a non-numeric count.
        /// </summary>
        public void addByopadVote(Hashtable votes)
        {
            foreach (DictionaryEntry pair in votes)
            {
                Trace.WriteLine("addByopadVote "+pair.Key+","+pair.Value);
                if (oldVotes.ContainsKey(pair.Key))
                {
                    int nbVotes=int.Parse((string)votes[pair.Key]);
                    int oldNbVotes = int.Parse((string)oldVotes[pair.Key]);
 
                    for (int i = oldNbVotes; i < nbVotes; i++)
                    {
                        addVote("Byopad", (string)pair.Key);                    
                    }
                       
                }
                else
                {
                    int nbVotes = int.Parse((string)votes[pair.Key]);
                    for(int i = 0; i < nbVotes; i++)
                    {
                        addVote("Byopad", (string)pair.Key);
                    }
                }
            }
            // Stores the caller's table as it is, so it becomes the base for the next difference.
            oldVotes = votes; 
         }

        /// <summary>
        /// Removes the entry from votes only; it is not taken out of displayedVotes or any category
        /// list.
        /// </summary>
        public void removeVote(TextingData data)
        {
            if (votes.Contains(data))
            {
                votes.Remove(data);
                if (listener != null)
                {
                    listener.updateTextingVote();
                }
            }
        }
        public void addCategory(String cat)
        {
            // Duplicates are ignored, so Hashtable.Add never meets an existing key and both
            // collections stay the same size.
            if (!categories.Contains(cat))
            {
                categories.Add(cat);
                categoryDataList.Add(cat, new List<TextingData>());
            }
        }

        /// <summary>
        /// Returns the stored list itself, so callers edit it in place; an unknown category gives
        /// null.
        /// </summary>
        public List<TextingData> getVotesForCategory(String cat)
        {
            if (categoryDataList.Contains(cat))
            {
                return (List<TextingData>)categoryDataList[cat];
            }
            return null;
        }
        /// <summary>
        /// Replaces a category's list; an unknown category is ignored rather than added.
        /// </summary>
        public void updateVotesListForCategory(string cat, List<TextingData> votes)
        {
            if (categoryDataList.Contains(cat))
            {
                categoryDataList[cat] = votes;
            }
        }
                
        public List<String> getCategories()
        {
            return this.categories;
        }
        public void refreshSlide()
        {
            string[] text = new string[10];
            List<TextingData> list = DisplayedVotes;
            Trace.WriteLine("textingVote.DisplayedVotes >>"+list.Count);
            // The slide always gets ten lines, newest first, with "-" filling each line that has
            // no answer.
            for(int i=0;i < text.Length; i++){
                if(i<list.Count)
                {
                    Trace.WriteLine("textingVote.DisplayedVotes >>" + list[i].Text);
                    text[i] = list[i].Text;
                }
                else
                {
                    text[i] = "-";
                }
            }
            Config.getRenderer().showResultTextSlide(text);
        }

        public void initSlide()
        {
            string[] text = new string[10];
            for (int i = 0; i < text.Length; i++)
            {
                text[i] = "-";
            }
            Config.getRenderer().showResultTextSlide(text);
        }
        private void UnmoderatedProcess()
        {
            // Clears both flags at start, so a restart always begins running and unpaused.
            this.unmoderatedStop = false;
            this.unmoderatedPause = false;
            // A thread that a restart has replaced ends too, even if the new thread cleared the
            // stop flag before this one saw it.
            while (!unmoderatedStop && unmoderatedThread == Thread.CurrentThread)
            {
                try
                {
                    // With more than displayedVotesSize answers shown (9 when the size is 8), the
                    // thread waits 10 seconds; otherwise it waits one second.
                    if (displayedVotes.Count > displayedVotesSize)
                    {
                        Thread.Sleep(10 * 1000);
                    }
                    else
                    {
                        Thread.Sleep(1 * 1000);
                    }
                    if (!unmoderatedPause)
                    {
                        bool changed = false;
                        Trace.WriteLine("UnmoderatedProcess >> " +votes.Count);
                        // Shows every unshown answer in list order, stopping once the displayed
                        // list has grown past its size. An answer that was once displayed stays
                        // marked Displayed after it turns Old, so it is never shown again.
                        foreach (TextingData texting in votes)
                        {
                            if (!texting.Displayed)
                            {
                                this.addDisplayedVote(texting);
                                changed = true;
                                if (displayedVotes.Count > displayedVotesSize)
                                {
                                    break;
                                }
                            }
                        }

                        if (changed)
                        {
                            this.refreshSlide();
                        }
                    }
                }
                catch (Exception e)
                {
                    // Every exception, including the interrupt from stopUnmoderatedVote, is logged
                    // and the loop goes on to check its condition.
                    Trace.WriteLine("InternalTimer >> "+e.Message+","+e.StackTrace);
                }
            }
        }
    }


    [Serializable]
    public class TextingData
    {
        private string text;
        private bool deleted;
        private bool displayed;
        private bool old;
        private int displayedPosition;

        private string keypad;
        private string category;

        private bool anonymous;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public bool Deleted
        {
            get { return deleted; }
            set { deleted = value; }
        }
        public bool Displayed
        {
            get { return displayed; }
            set { this.displayed = value; }
        }
        public int DisplayedPosition
        {
            get { return displayedPosition; }
            set { this.displayedPosition = value; }
        }
        public bool Old
        {
            get { return old; }
            set { this.old = value; }
        }
        public bool Anonymous
        {
            get { return anonymous; }
            set { this.anonymous = value; }
        }
        public string Keypad
        {
            get { return keypad; }
            set { keypad = value; }
        }
        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        /// <summary>
        /// Example: text "Hi" from keypad "12", displayed and not anonymous, gives
        /// "-DISPLAYED-Hi(12)". A null text throws at the first line.
        /// </summary>
        public override string ToString()
        {
            int size = text.Length;
            String returnString = "";
            if (old)
            {
                returnString += "-OLD-";
            }
            if (displayed)
            {
                returnString += "-DISPLAYED-";
            }
            returnString += text;
            if (!anonymous)
            {
                returnString += "("+Keypad+")";
            }
            return returnString;
        }

        /// <summary>
        /// Only the text and keypad are copied; the flags, position and category of the copy start
        /// at their defaults.
        /// </summary>
        public TextingData Copy()
        {
            return new TextingData() { Text = this.text, Keypad = this.keypad };
        }
    }
}
