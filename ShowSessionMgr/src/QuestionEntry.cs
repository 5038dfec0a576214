/*
 * Records every answer given to one question during a voting session. Most answers are keyed by
 * voter key, and besides the vote strings it keeps per-voter jokers, response times, penalties,
 * scores, moment-to-moment histories, delegate choices, free-answer classes and group scores.
 * Callers add data through the add/set methods. The counting methods then walk the votes,
 * optionally filtered through a Hashtable of VoterEntry objects, and apply the question's digit
 * limits, answer count and flags such as nonVotingValid, proxyVote and WeightFactor. Several
 * counters reset and accumulate barInfoKWeightValue, which GetBarInfo prints, so a bar label
 * reflects the count run just before it.
 */
using System;
using System.Collections;
using JaldaDex;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;


namespace ShowSessionMgr{

	/// <summary>
	/// Serializable so a whole entry, with all its per-voter tables, can be persisted or copied as
	/// one object graph.
	/// </summary>
	[Serializable]
    public class QuestionEntry : IComparable
	{
		/// <summary>
		/// Stays -1 until setVoteNumber is called; CompareTo orders entries by this value.
		/// </summary>
		private int voteNumber = -1;

		/// <summary>
		/// Per-key counters; getNextSharingVoteNumber hands out 1, 2, 3 and so on for each key
		/// independently.
		/// </summary>
		private Hashtable sharing = new Hashtable(); // MobileAnswer
		/// <summary>
		/// Voter key to vote string. An empty string means the voter is present but gave no vote,
		/// which counts only when nonVotingValid is set.
		/// </summary>
		private Hashtable votes = new Hashtable();
		private Hashtable jokers = new Hashtable();
		/// <summary>
		/// TimeSpan per voter key; getRealTime falls back to it when no millisecond value was
		/// stored.
		/// </summary>
		private Hashtable times = new Hashtable();
		/// <summary>
		/// Integer milliseconds per voter key, ranked by getRealTimeForLast.
		/// </summary>
		private Hashtable realTimes = new Hashtable();
		private Hashtable penalityScores = new Hashtable();
		private Hashtable scores = new Hashtable();
		/// <summary>
		/// Voter key to an ArrayList of "time=vote" strings, appended in call order by
		/// addMomentToMoment.
		/// </summary>
		private Hashtable momentToMoments = new Hashtable();

        /// <summary>
        /// Defaults to the moment the entry is constructed, unless setTimeStamp replaces it.
        /// </summary>
        private DateTime timeStamp = DateTime.Now;

		/// <summary>
		/// When false, addVote keeps a voter's first vote and ignores later ones; forceAddVote
		/// bypasses this.
		/// </summary>
		private bool revisable = true;

		private string slideName = "";
        private string pptFileName = "";
        private string slideScreenShot = "";
        private string slideCode = "";

        public string PptFileName
        {
            get { return pptFileName; }
            set { pptFileName = value; }
        }

        public string SlideName
        {
            get { return slideName; }
            set { slideName = value; }
        }

        public string SlideScreenShot
        {
            get { return slideScreenShot; }
            set { slideScreenShot = value; }
        }
        public string SlideCode
        {
            get { return slideCode; }
            set { slideCode = value; }
        }
		/// <summary>
		/// The counting methods below read digit limits from the question itself, not from these
		/// two fields.
		/// </summary>
		private int minDigit = 0;
		private int digitNum = 1;

        public int MinDigit
        {
            get { return minDigit; }
            set { minDigit = value; }
        }
        public int DigitNumber
        {
            get { return digitNum; }
            set { digitNum = value; }
        }
		/// <summary>
		/// Any value above 0 switches getValidVoteNumber and getValidVote(voters, vote) to numeric
		/// counting; the default -1 leaves it off.
		/// </summary>
		private double freeNumericInput = -1d;
		private bool elimination = false;
        
        public bool Elimination
        {
            get { return elimination; }
            set { elimination = value; }
        }


		private int questionNumber = 0;
		public int QuestionNumber
		{

			get { return questionNumber; }
			set	{ questionNumber = value; }
		}
		/*
		 * voter's name who create the vote 
		*/
		private string demographicName = null;

		/// <summary>
		/// Many methods dereference this without checking for null (isCompatible, jokerIsValid,
		/// getRatingScore), so it must be set before they are used.
		/// </summary>
		private JaldaDex.Question quest = null;

		/* 
		* replace non voting value
		*/
		private string listProcessingItem = null;
		private string listProcessingCriteria = null;
		private string listProcessingData = null;

		/* 
		* readback properties
		*/
		private int maxMomentToMomentTime = 0;
		private bool dynamicPrio = false;
		private int[] dynamicPrioWeights = null;

		private bool excludedFromReport = false;
		
		/// <summary>
		/// Free-answer classes filled by the caller; for a free-vote question getValidVoteNumber
		/// adds up the sizes of these three tables.
		/// </summary>
		private Hashtable rightFreeVotes = new Hashtable();
		private Hashtable nearbyFreeVotes = new Hashtable();
		private Hashtable wrongFreeVotes = new Hashtable();

		/// <summary>
		/// Flags that choose which parts GetBarInfo prints; barInfoKWeightValue holds the total
		/// weight left by the most recent counting call.
		/// </summary>
		private bool barInfoKWeight = false;
		private int barInfoKWeightValue = 0;
		private bool barInfoPercentage = false;
		private bool barInfoCount = false;
		
		/// <summary>
		/// When set, a voter who answered with an empty string, or a valid voter in some branches,
		/// still counts as a valid vote.
		/// </summary>
		private bool nonVotingValid = false;
		/// <summary>
		/// When set, an empty vote from a valid voter is replaced by that voter's proxy vote before
		/// it is matched or measured.
		/// </summary>
		private bool proxyVote = false;

		/// <summary>
		/// Selects the branch of getValidVoteNumber that counts any non-empty vote from a valid
		/// voter, without matching answer values.
		/// </summary>
		private bool smsVoteType = false;

		/// <summary>
		/// When set, matching votes add the voter's weight to the counts instead of 1.
		/// </summary>
		private bool weightFactor = false;

		private SpeedDecreaseScoring speedDecreaseScoring = null;


		public SpeedDecreaseScoring SpeedDecreaseScoring
		{
			get { return speedDecreaseScoring; }
			set { speedDecreaseScoring = value; }
		}

		/// <summary>
		/// Voter key to a List&lt;string&gt; of distinct delegate choices, kept by addDelegateVote.
		/// </summary>
		private Hashtable delegateVotes = new Hashtable();


		/// <summary>
		/// Largest accepted delegate value; it also sets the length of the array built by
		/// GetDelegatePoints(voters).
		/// </summary>
		private int maxDelegateValue = 60;
		/// <summary>
		/// A voter's choices count only once the list holds at least MinDelegateVote entries, and
		/// addDelegateVote stops adding at MaxDelegateVote.
		/// </summary>
		private int minDelegateVote = 1;
		private int maxDelegateVote = 1;

		private bool multiChoiceGame = false;
		private int freePoints = 0;

		public bool MultiChoiceGame
		{
			get { return multiChoiceGame; }
			set { multiChoiceGame = value; }
		}
		
		public int FreePoints
		{
			get { return freePoints; }
			set { freePoints = value; }
		}

		public int MaxDelegateVote
		{
			get { return maxDelegateVote; }
			set { maxDelegateVote = value; }
		}

		public int MinDelegateVote
		{
			get { return minDelegateVote; }
			set { minDelegateVote = value; }
		}

		public int MaxDelegateValue
		{
			get { return maxDelegateValue; }
			set { maxDelegateValue = value; }
		}

	
		/// <summary>
		/// Returns the live table itself, so callers that change it change this entry.
		/// </summary>
		public Hashtable GetVotes()
		{
			return votes;
		}
		/// <summary>
		/// Builds a label such as "(67% : 2 : 15)". Example: with percentage and count on, 2 votes
		/// out of 3 give 66.67, which rounds to 67, so the label is "(67% : 2)". The weight part
		/// uses barInfoKWeightValue, so call it after the counting method for the same bar.
		/// </summary>
		public string GetBarInfo(int voteNumber,int numberOfVoter)
		{
			string res = "(";
			if( barInfoPercentage )
			{
				// Divides by 1 instead of 0 when nobody voted, so the percentage becomes 0 rather
				// than an error.
				if( numberOfVoter == 0 )
				{
					numberOfVoter = 1;
				}
				double calcul = 0.0;
				calcul = (double)(voteNumber*100)/(double)numberOfVoter;
				int percent = getRoundedPercent(calcul);
				res += (percent+"%");
				
			}
			if( barInfoCount )
			{
				if( barInfoPercentage )
				{
					res += " : ";
				}
				res += voteNumber;
			}
			// The separator is added once whichever of the earlier parts was printed, so two parts
			// never get two separators.
			if(barInfoKWeight)
			{
				if( barInfoPercentage)
				{
					res += " : ";
				}
				else if( barInfoCount )
				{
					res += " : ";
				}
				res += barInfoKWeightValue;
			}
			res += ")";
			
			// With every flag off the string is just "()", two characters long, and becomes "-".
			if( res.Length < 3 )
				res = "-";

			return res;
		
		}
		/// <summary>
		/// Rounds half down: 66.67 gives 67, but exactly 12.5 gives 12, because only a fraction
		/// strictly above 0.5 rounds up.
		/// </summary>
		private int getRoundedPercent(double percent)
		{
			int percentint = (int) percent;
			double mod = percent%1;
			if (mod > 0.5)
				return percentint+1;
			return percentint;
		}
		public bool NonVotingValid
		{
			get { return nonVotingValid; }
			set { nonVotingValid = value; }
		}
		public bool ProxyVote
		{
			get { return proxyVote; }
			set { proxyVote = value; }
		}
		
		public bool BarInfoKWeight
		{
			get { return barInfoKWeight; }
			set { barInfoKWeight = value; }
		}
		public bool BarInfoPercentage
		{
			get { return barInfoPercentage; }
			set { barInfoPercentage = value; }
		}

		public bool BarInfoCount
		{
			get { return barInfoCount; }
			set { barInfoCount = value; }
		}

		public bool SmsVoteType
		{
			get { return smsVoteType; }
			set { smsVoteType = value; }
		}

		public bool WeightFactor
		{
			get { return weightFactor; }
			set { weightFactor = value; }
		}

		public bool Revisable
		{
			get { return revisable; }
			set { revisable = value; }
		}

		/// <summary>
		/// Orders entries by ascending vote number; anything that is not a QuestionEntry compares
		/// as equal.
		/// </summary>
		public int CompareTo(object obj)
		{
			if( obj is QuestionEntry)
			{
				if( ((QuestionEntry) obj).getVoteNumber() > getVoteNumber() )
				{
					return -1;
				}
				if( ((QuestionEntry) obj).getVoteNumber() < getVoteNumber() )
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Two entries are compatible when their questions are Equal; this entry's question must
		/// not be null.
		/// </summary>
		public bool isCompatible(object obj)
		{
			if( obj is QuestionEntry)
			{
				if( quest.Equals(((QuestionEntry) obj).quest))
				{
					return true;
				}
			}
			return false;
		}

		public DateTime getTimeStamp()
		{
			return timeStamp;
		}

		public void setTimeStamp(DateTime timeStamp)
		{
			this.timeStamp = timeStamp;
		}


		public bool getDynamicPrio()
		{
			return dynamicPrio;
		}
		public void setDynamicPrio(bool b)
		{
			dynamicPrio = b;
		}
		public int[] getDynamicPrioWeights()
		{
			return dynamicPrioWeights;
		}
		public void setDynamicPrioWeights(int[] weights)
		{
			dynamicPrioWeights =weights;
		}
		public void setVoteNumber(int num)
		{
			voteNumber = num;
		}
		public int getVoteNumber()
		{
			return voteNumber;
		}


		/// <summary>
		/// The question drives most counting decisions: free-vote mode, digit limits, answer count
		/// and right answers.
		/// </summary>
		public void setQuestion(JaldaDex.Question q)
		{
			quest = q;
		}
		public JaldaDex.Question getQuestion()
		{
			return quest;
		}

		public void setDemographicName(string name)
		{
			demographicName = name;
		}
		public string getDemographicName()
		{
			return demographicName;
		}

		/* 
		 * replace non voting value
		*/
		public void setListProcessingItem(string name)
		{
			listProcessingItem = name;
		}
		public string getListProcessingItem()
		{
			return listProcessingItem;
		}
		public void setListProcessingCriteria(string name)
		{
			listProcessingCriteria = name;
		}
		public string getListProcessingCriteria()
		{
			return listProcessingCriteria;
		}
		public void setListProcessingData(string data)
		{
			listProcessingData = data;
		}
		
		public string getListProcessingData()
		{
			return listProcessingData;
		}

		public bool GetExcludedFromReport()
		{
			return excludedFromReport;
		}
		public void SetExcludedFromReport(bool b)
		{
			excludedFromReport = b;
		}
		
		/**************  MobileAnswer  genvoter *******************/
		public int getSharingVoteNumber(string key)
		{
			// Reads the counter without changing it; a key that was never seen reads as 0.
			if( sharing.ContainsKey(key) )
			{
				return (int)sharing[key];
			}
			return 0;
		}
		/// <summary>
		/// First call for a key stores and returns 1; each later call increments and returns the
		/// new value.
		/// </summary>
		public int getNextSharingVoteNumber(string key)
		{
			Trace.WriteLine("getNextSharingVoteNumber"+key);
			if( sharing.ContainsKey(key) )
			{
				int val = (int)sharing[key];
				val ++;
				sharing[key] = val;
				return val;
			}
			sharing.Add(key,1);
			return 1;
		}
		/// <summary>
		/// Stores the vote whatever revisable says, and always reports success.
		/// </summary>
		public bool forceAddVote(string key, string vote)
		{
			Trace.WriteLine("!!!!!!!!!!!! forceAddVote "+key+vote);
			if( votes.ContainsKey(key) )
			{
				votes[key] = vote;
			}
			else
			{
				votes.Add(key, vote);
			}
			return true;
		}
		/// <summary>
		/// Returns true only for a key's first vote. A repeat returns false even when revisable let
		/// it overwrite the stored value.
		/// </summary>
		public bool addVote(string key, string vote)
		{
			if( votes.ContainsKey(key) )
			{
				if( revisable )
				{
					votes[key] = vote;
				}
				return false;
			}
			votes.Add(key, vote);
			return true;
		}
		/// <summary>
		/// Returns true at the moment the voter's list reaches exactly MinDelegateVote. Example
		/// with min 2, max 3: "5" gives [5] and false; "7" gives [5,7] and true; "9" gives [5,7,9]
		/// and false; "11" is refused because the list is full.
		/// </summary>
		public bool addDelegateVote(string key, string vote,bool complete)
		{
			Trace.WriteLine("addDelegateVote " + vote);
			// "000" is checked before parsing because it would otherwise parse as 0; it empties an
			// existing list and does nothing for a key with no list.
			if( vote.Equals("000") ) // is sms reset vote
			{
				Trace.WriteLine("Reset delegate vote ");
				
				if( delegateVotes.ContainsKey(key) )
				{
					delegateVotes[key] = new List<string>();
				}
				return false;
			}
			int val = -1;
			try
			{
				// Any text that does not parse as an integer is rejected here. Only the upper
				// bound is checked, so 0 or a negative value is stored.
				val = int.Parse(vote);
			}catch(Exception )
			{
				Trace.WriteLine("Bad delegate vote "+ vote);
				return false;
			}
			if( val > MaxDelegateValue)
			{
				Trace.WriteLine("Too high delegate vote "+ vote);
				return false;
			}
			if( delegateVotes.ContainsKey(key) )
			{
				List<string> dvotes = (List<string>)delegateVotes[key];
				// Repeated values are refused, so each list holds distinct choices and a voter can
				// match a given value at most once.
				if( ! dvotes.Contains(vote) )
				{
					Trace.WriteLine("Max / Min delegate vote "+ MaxDelegateVote +"," +  MinDelegateVote);
					if( dvotes.Count < MaxDelegateVote)
					{
						dvotes.Add(vote);
						if( dvotes.Count == MinDelegateVote)
						{
							return true;
						}
					}else
					{
						Trace.WriteLine("max vote reached for "+key);
					}
				}else
				{
					Trace.WriteLine("Vote already exits "+vote);
				}
			}
			else
			{
				Trace.WriteLine("addDelegateVote ");
				List<string> dvotes = new List<string>();
				dvotes.Add(vote);
				// A new voter starts a list with one choice; with MinDelegateVote 1 this first
				// choice already returns true.
				delegateVotes.Add(key, dvotes);
				if( dvotes.Count == MinDelegateVote)
				{
					return true;
				}else
				{
					Trace.WriteLine("MinDelegateVote not reach ");
				}
			}
			return false;
		}

		/// <summary>
		/// Counts, over every voter whose list has reached MinDelegateVote, the lists that contain
		/// this value. Each hit adds weight when weight is positive, otherwise 1.
		/// </summary>
		public int GetDelegatePoints(string vote, int weight)
		{
			int points = 0;
			IDictionaryEnumerator enu = delegateVotes.GetEnumerator();
			while( enu.MoveNext())
			{
				List<string> dvotes = (List<string>)enu.Value;
				if( dvotes.Count >= MinDelegateVote )
				{
					foreach(string dvote in dvotes)
					{
						if( vote.Equals(dvote) )
						{
							if( weight > 0 )
							{
								points += weight;
							}
							else
							{
								points ++;
							}
						}
					}
				}
			}
			return points;
		}

		/// <summary>
		/// Builds a tally indexed by value-1. Example: a qualifying voter with weight 5 who chose
		/// "3" adds 5 to slot 2 when weighting is on, or 1 when it is off.
		/// </summary>
		public double[] GetDelegatePoints(Hashtable voters)
		{
			Preferences prefs = Preferences.getPreferences();

			double[] pointsPerVote = new double[maxDelegateValue];
			IDictionaryEnumerator enu = delegateVotes.GetEnumerator();
			while( enu.MoveNext())
			{
				string demoKey = (string)enu.Key;
				List<string> dvotes = (List<string>)enu.Value;
				if( dvotes.Count >= MinDelegateVote )
				{
					foreach(string dvote in dvotes)
					{
						int index = -1;
						try
						{
							 index = int.Parse(dvote);
						}catch(Exception )
						{
						}
						// Only values 1 to maxDelegateValue have a slot, so 0, negative or
						// unparsable choices are skipped here.
						if( index > 0 && index <= maxDelegateValue)
						{
							// With weighting on, every delegate key must be present in voters,
							// since the entry is read without a null check.
							VoterEntry entry = (VoterEntry)voters[demoKey];
							if( prefs.WeightFactor || WeightFactor )
							{
								if( entry.GetWeight() > 0 )
								{
									pointsPerVote[index-1] += entry.GetWeight();
																
									// Skips the unweighted increment below once the weight has
									// been added; a voter with weight 0 falls through and counts
									// 1.
									continue;
								}
							}
							pointsPerVote[index-1] ++; // non weight 
						}
					}
				}
			}
			return pointsPerVote;
		}
		/// <summary>
		/// Returns null for a voter with no entry, which callers treat differently from the empty
		/// string of a non-vote.
		/// </summary>
		public string getVote(string key)
		{
			if( ! votes.ContainsKey(key) )
				return null;
			return (string)votes[key];
		}
		public bool clearVote(string key)
		{
			if( votes.ContainsKey(key) )
			{
				votes.Remove(key);
				return true;
			}
			return false;

		}
		/// <summary>
		/// Clears only the votes; times, scores, jokers and the other tables keep their data.
		/// </summary>
		public  void clearAllVotes()
		{
			votes = new Hashtable();

		}
		public void addJoker(string key, bool joker)
		{
			if( jokers.ContainsKey(key) )
			{
				jokers[key] = joker ;
			}
			else
			{
				jokers.Add(key, joker);
			}
		}
		public bool jokerIsPlayed(string key)
		{
			if( !jokers.ContainsKey(key) )
				return false;
			return (bool)jokers[key] ;
		}

		/// <summary>
		/// A joker counts in two cases. The first is when the voter's joker category equals the
		/// question's category. The second is when the joker flag was played for this voter. Either
		/// way the voter must also hold a right vote.
		/// </summary>
		public bool jokerIsValid(VoterEntry voter)
		{
			if( voter.GetJokerCategory() != null && quest.getCategory() != null 
				&& quest.getCategory().Equals(voter.GetJokerCategory()) && hasRightVote(voter)) // joker is valid
			{
				return true;
			}
			// joker and the corret vote has been played...
			if( jokerIsPlayed(voter.GetKey() ))
			{
				if( hasRightVote(voter))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		public void addTime(string key, TimeSpan time)
		{
			if( times.ContainsKey(key) )
			{
				times[key] = time ;
			}
			else
			{
				times.Add(key, time);
			}
		}
		/// <summary>
		/// Missing times read as TimeSpan.MaxValue, so a voter who never answered ranks after
		/// everyone who did.
		/// </summary>
		public TimeSpan getTime(string key)
		{
			if( !times.ContainsKey(key) )
				return TimeSpan.MaxValue;
			return (TimeSpan)times[key] ;
		}

		public void addRealTime(string key, int millis)
		{
			if( realTimes.ContainsKey(key) )
			{
				realTimes[key] = millis ;
			}
			else
			{
				realTimes.Add(key, millis);
			}
		}
		/// <summary>
		/// Prefers the stored millisecond value and otherwise converts the TimeSpan from addTime.
		/// </summary>
		public int getRealTime(string key)
		{
			if( !realTimes.ContainsKey(key) )
				return (int)getTime(key).TotalMilliseconds;
			return (int)realTimes[key] ;
		}

		/// <summary>
		/// Sorts all real times in ascending order and returns the value at position Count-last.
		/// Example: [100,200,300,400] with last 1 gives 400 and with last 2 gives 300. A result
		/// exists only when Count is greater than last, so last 4 here returns 0.
		/// </summary>
		public int getRealTimeForLast(int last)
		{
			if( last < 1)
				return int.MaxValue;
			if( realTimes.Count < 1 )
				return int.MaxValue;
			IDictionaryEnumerator enu = realTimes.GetEnumerator();
			ArrayList al = new ArrayList();
			while(enu.MoveNext())
			{
				al.Add(enu.Value);
			}
			al.Sort();
			if( al.Count > last )
			{
				return (int)al[al.Count-last];
			}
			return 0;
		}

		public void addPenality(string key, float penality)
		{
			if( penalityScores.ContainsKey(key) )
			{
				penalityScores[key] = penality ;
			}
			else
			{
				penalityScores.Add(key, penality);
			}
		}
		/// <summary>
		/// Voters without a recorded penalty read as 0.
		/// </summary>
		public float getPenality(string key)
		{
			if( !penalityScores.ContainsKey(key) )
				return 0.0f;
			return (float)penalityScores[key] ;
		}
		public void addScore(string key, float score)
		{
			Trace.WriteLine("addScore  "+key + " : "+score);
			if( scores.ContainsKey(key) )
			{
				scores[key] = score ;
			}
			else
			{
				scores.Add(key, score);
			}
		}
		/// <summary>
		/// Voters without a recorded score read as 0.
		/// </summary>
		public float getScore(string key)
		{
			if( !scores.ContainsKey(key) )
				return 0.0f;
			return (float)scores[key] ;
		}
		public void displayVotes()
		{
			IDictionaryEnumerator enu = votes.GetEnumerator();
			while(enu.MoveNext())
			{
				Trace.WriteLine(""+enu.Key+" : "+enu.Value);
			}
		}
		/// <summary>
		/// Counts over every stored vote, with no voter filter and no voter weights.
		/// </summary>
		public int getValidVoteNumber() // for question
		{
			return getValidVoteNumber(null);
		}
		/// <summary>
		/// Picks a counting rule in order: free-vote questions, numeric input, multi-digit answers,
		/// questions with answers, and finally a plain count of stored votes. With voters given,
		/// only keys whose VoterEntry is valid are counted in the multi-digit and SMS branches.
		/// </summary>
		public int getValidVoteNumber(Hashtable voters) // for question
		{
			int validVoteNumber = 0 ;
			if( quest != null && quest.isFreeVote() )
			{
				if( voters == null )
				{
					validVoteNumber += getRightFreeVoteNumber();
					validVoteNumber += getNearbyFreeVoteNumber();
					validVoteNumber += getWrongFreeVoteNumber();
				}
				else // voters is a list of voters
				{
					validVoteNumber += getRightFreeVoteNumber(voters);
					validVoteNumber += getNearbyFreeVoteNumber(voters);
					validVoteNumber += getWrongFreeVoteNumber(voters);
				}
				return validVoteNumber;
			}
			// Counts numeric votes from 0 up to the fixed upper bound, plus empty votes when
			// nonVotingValid is set.
			if( freeNumericInput > 0.0 )
			{
				if( voters == null )
					return getValidVote(0.0,9999999999.0); // one more zero for percent
				else // voters is a list of voters
					return getValidVote(voters,0.0,9999999999.0); // one more zero for percent
				
			}
			Preferences prefs = Preferences.getPreferences();
			// Reset before the multi-digit branch adds to it, so GetBarInfo shows only this
			// count's weight.
			barInfoKWeightValue = 0;

			if( quest != null )
			{
				// Multi-digit answers are valid when their length lies between the question's
				// minimum and maximum digit counts.
				if( quest.getMaxDigitsNumber() > 1 )
				{
					IDictionaryEnumerator enu = votes.GetEnumerator();
					while(enu.MoveNext())
					{
						string key = (string)enu.Key;

						VoterEntry voter = null;
						if( voters != null )
						{
							voter = (VoterEntry)voters[key];

							if( voter != null && voter.GetValid() )// need to be on the site
							{															
								string vote = (string)enu.Value;

								// The proxy replaces only an exact empty string; a missing key
								// never reaches this point because only stored votes are iterated.
								if( vote != null && vote.Equals("") && proxyVote)// check proxy vote
								{
									vote = voter.GetProxyVote();
								}
								if( vote != null && vote.Length > 0 )
								{


									string tmpVoteValue = vote;

									// remove all nonvoting char
									if( tmpVoteValue.Contains("*") )
										tmpVoteValue = tmpVoteValue.Replace("*","");


									if( tmpVoteValue.Length >= quest.getMinDigitsNumber() && tmpVoteValue.Length <= quest.getMaxDigitsNumber() )
									{
										if( barInfoKWeight )
											barInfoKWeightValue += voter.GetWeight();
										if( WeightFactor )
											validVoteNumber += voter.GetWeight() ;
										else
											validVoteNumber ++ ;
									}
									else
									{
										Trace.WriteLine("getValidVoteNumber "+vote.Length + "," + tmpVoteValue.Length + "," + quest.getMaxDigitsNumber()+ "," + quest.getMaxDigitsNumber() );
									}
								}
								else if( nonVotingValid )
								{							
									validVoteNumber ++;
								}
							}
						}
						else // no voters filter
						{
							if( enu.Value != null && !enu.Value.Equals("") )
							{
								string vote = (string)enu.Value;
								// This unfiltered path measures the raw string, so "1*2*" has
								// length 4 and fails a 3-digit maximum.
								if( vote.Length >= quest.getMinDigitsNumber() && vote.Length <= quest.getMaxDigitsNumber() )
								{
									validVoteNumber ++ ;
								}
							}
							else if( nonVotingValid )
							{
								validVoteNumber ++;
							}
						}
					}
				}
				else if( quest.getAnswerCount() > 0 )
				{
					// With nonVotingValid every valid voter counts, whether or not a vote is
					// stored; without voters it falls back to the number of stored votes.
					if( nonVotingValid )
					{
						if( voters != null )
						{
							IDictionaryEnumerator enu0 = voters.GetEnumerator();
							while(enu0.MoveNext())
							{
								VoterEntry vEntry = (VoterEntry)enu0.Value;
								if( vEntry != null && vEntry.GetValid())
								{
									validVoteNumber ++;
								}
							}
						}
						else
							validVoteNumber = votes.Count;
					}
					else if( SmsVoteType )
					{
						// This branch only counts with a voters table; when voters is null it
						// returns 0.
						IDictionaryEnumerator enu = votes.GetEnumerator();
						while(enu.MoveNext())
						{
							string key = (string)enu.Key;

							VoterEntry voter = null;
							if( voters != null )
							{
								voter = (VoterEntry)voters[key];

								if( voter != null && voter.GetValid() )// need to be on the site
								{															
									string vote = (string)enu.Value;
									if( vote != null && !vote.Equals(""))
									{
										validVoteNumber ++ ;

									}
								}
							}
						}
						
					}
					else
					{
						// Adds up the counts for the typed answers "1" to the answer count;
						// weights and proxies are applied inside getValidVote.
						for(int i=0; i < quest.getAnswerCount(); i ++ )
						{
							validVoteNumber += getValidVote(voters,Convert.ToString(i+1));
						}
					}
				}else
				{
					validVoteNumber = votes.Count;
				}
			}else
			{
				validVoteNumber = votes.Count; // free count
			}
			return validVoteNumber ;
		}


		/// <summary>
		/// Counts every stored key, including empty non-votes and invalid voters.
		/// </summary>
		public int getGivenVoteNumber() // for question
		{
			return votes.Count;
		}
		public int getValidVote(string vote) // for a question value
		{
			return getValidVote(null,vote);
		}
		/// <summary>
		/// Counts votes that equal the given text, optionally limited to valid voters in the voters
		/// table with proxy substitution. With voters, every match also adds the voter's weight to
		/// barInfoKWeightValue.
		/// </summary>
		public int getValidVote(Hashtable voters,string vote) // for a question value
		{
			// In numeric mode the answer is split in two. Example: freeNumericInput 5 and votes
			// "5", "3", "5" give 3 numeric votes and 2 matches of "5", so "1" returns 2 and any
			// other value returns 1.
			if( freeNumericInput > 0.0 )
			{
				int goodAnswer = getValidVote(voters,0.0,1000000000.0);
				int badAnswer = 0;
				if( voters == null )
				{
					IDictionaryEnumerator enumval = votes.GetEnumerator();
					while(enumval.MoveNext())
					{
						string val = (string)enumval.Value;
						// The target is compared as text produced by Convert.ToString, so a vote
						// typed "5.0" does not match 5.
						if( val.Equals(Convert.ToString(freeNumericInput)))
						{
							badAnswer ++;	
						}
					}
				}
				else
				{
					// With voters the matches are counted over the voters' keys, while goodAnswer
					// counts stored votes whose key is in voters.
					badAnswer = getRightVoteNumber(voters,Convert.ToString(freeNumericInput));	
				}

				int badAnswerSum = goodAnswer - badAnswer;
				if(vote.Equals("1"))
				{
					return badAnswer;
				}
				else
				{
					return badAnswerSum;
				}

			}
			Preferences prefs = Preferences.getPreferences();
			
			// Reset here and added to only in the filtered path, so an unfiltered call leaves it
			// at 0.
			barInfoKWeightValue = 0;

			IDictionaryEnumerator enu = votes.GetEnumerator();
			int validVoteNumber = 0;
			while(enu.MoveNext())
			{
				string key = (string)enu.Key;

				VoterEntry voter = null;
				if( voters != null )
				{
				
					voter = (VoterEntry)voters[key];

					if( voter != null && voter.GetValid() )// need to be on the site
					{
						string myVote = (string)enu.Value;
						if( (myVote == null || myVote.Equals(""))  && proxyVote)// check proxy vote
						{
							myVote = voter.GetProxyVote();
						}
						if( myVote != null && myVote.Equals(vote) )
						{
							barInfoKWeightValue += voter.GetWeight();
							if( WeightFactor )
								validVoteNumber += voter.GetWeight() ;
							else
								validVoteNumber ++ ;
						}
					}
				}
				else // no voters filter
				{

					if( enu.Value != null && enu.Value.Equals(vote))
					{
						validVoteNumber ++;
					}
				}
			}
			return validVoteNumber;
		}
	
		public int getValidVote(double min, double max) // for a question value
		{
		
			return getValidVote(null,min,max);
		}

		/// <summary>
		/// Counts parsable votes inside [min, max]. When min is greater than max it counts votes
		/// outside the gap. Example: min 10 and max 2 count 11 and 1 but not 5.
		/// </summary>
		public int getValidVote(Hashtable voters,double min, double max) // for a question value
		{
			
			Preferences prefs = Preferences.getPreferences();
			
			IDictionaryEnumerator enu = votes.GetEnumerator();
			int validVoteNumber = 0;
			while(enu.MoveNext())
			{
				if( voters != null )
				{
					string key = (string)enu.Key;
					// The voters table is used only for membership; voter validity and weight are
					// ignored here.
					if( !voters.Contains(key) )
						continue;
				}
				
				string val = (string)((DictionaryEntry)enu.Current).Value;
					
				if( val != null && !val.Equals("") )
				{
					try
					{
						double dv = Convert.ToDouble(val);
						if( min <= max ) 
						{
							if( dv >= min  && dv <= max ) 
							{
								validVoteNumber ++;
							}
						}
						else
						{
							if( dv >  min  || dv < max ) 
							{
								validVoteNumber ++;
							}
						}
					}catch (Exception )
					{
					}
				}
				else if(nonVotingValid )
				{
					validVoteNumber ++;
				}
			}
			return validVoteNumber;
		}

		/// <summary>
		/// Returns a new table of the voters whose property matches. Criteria.ALLDEFINED matches
		/// any non-empty value, and a null property never matches.
		/// </summary>
		public static Hashtable getVotersByCriteria(Hashtable voters, string criteriaName, string criteriaValue) 
		{
			
			IDictionaryEnumerator enu = voters.GetEnumerator();
			Hashtable res = new Hashtable();
			while(enu.MoveNext())
			{
				string key = (string)((DictionaryEntry)enu.Current).Key;
				VoterEntry entry = (VoterEntry)voters[key];
				string str = entry.GetProperty(criteriaName);
				if( str != null )
				{
					if( ! str.Equals("") && criteriaValue.Equals(ShowSessionMgr.Criteria.ALLDEFINED))
					{
						res.Add(key,entry);
					}
					else if( str.Equals(criteriaValue) )
					{
						res.Add(key,entry);
					}
				}


			}
			return res;
		}
		/// <summary>
		/// For multi-digit questions it compares the vote text with the first answer's text.
		/// Otherwise the answer at index i is typed as i+1, except index 9, which is typed "0".
		/// Example: vote "3" is right when answers[2] is right.
		/// </summary>
		public bool hasRightVote(VoterEntry voter)
		{
			try
			{
				Answer[] answers = quest.getAnswers();
				if( quest.getMaxDigitsNumber() > 1)
				{
					if( answers.Length < 1 )
						return false; // error

					if( getVote(voter.GetKey()).Equals(answers[0].getText()))
						return true;
				}
				else
				{
					for(int i=0; i < answers.Length; i ++)
					{
						if( i == 9)
						{
							if( Convert.ToInt32(getVote(voter.GetKey())) == 0 && answers[i].isRight()  )
							{
								return true;
							}
						}else
						{
							if( i+1 == Convert.ToInt32(getVote(voter.GetKey())) && answers[i].isRight()  )
							{
								return true;
							}
						}

					}
				}
			}catch(Exception )
			{
			}
			return false;
		}

		/// <summary>
		/// Only the first criterion without a value list decides the result; criteria with lists
		/// are skipped, and if all have lists every voter passes. An empty or missing property
		/// fails. A set property passes on ALLDEFINED, on an exact match, or on matching any
		/// criterion's value.
		/// </summary>
		public static bool isValidByCriteria(VoterEntry voter)
		{
			ArrayList criterias = Criteria.getList();
			for(int i=0; i < criterias.Count; i++)
			{
				Criteria criteria = (Criteria)criterias[i];
				if( criteria.GetListValues() == null)
				{
					string val = voter.GetProperty(criteria.GetName());
					if( val != null && ! val.Equals("") ) // one value
					{
						if( criteria.GetValue().Equals(Criteria.ALLDEFINED))
						{
							return true;
						}
						else if( val.Equals(criteria.GetValue()) )
						{
							return true;
						}
						else
						{
							for( int j=0; j < criterias.Count; j ++ )
							{
								Criteria c = (Criteria)criterias[j];
								if( val.Equals(c.GetValue()))
								{
									return true;
								}
							}
							return false;
						}
					}
					return false;
				}
			}
			return true;
		}
		/* with specific criteria */
		public int getValidByCriteriaVoteNumber(Hashtable voters)
		{
			Preferences prefs = Preferences.getPreferences();
			// Reset so the weight total reflects only the voters counted in this call.
			barInfoKWeightValue = 0;


			// Iterates over the voters rather than the votes, so a voter with no stored vote can
			// still count when nonVotingValid is set.
			IDictionaryEnumerator enu = voters.GetEnumerator();
			int validVoteNumber = 0;
			while(enu.MoveNext())
			{
				string key = (string)enu.Key;


				VoterEntry voter = (VoterEntry)voters[key];
				if( voter != null)
				{
					if( isValidByCriteria(voter) )
					{
						string vote = (string)votes[key];
						// A voter of the group who gave no vote counts only when not voting is valid.
						if( String.IsNullOrEmpty(vote) && !nonVotingValid )
							continue;
						barInfoKWeightValue += voter.GetWeight();
						if( WeightFactor )
							validVoteNumber += voter.GetWeight() ;
						else
							validVoteNumber ++ ;
					}
				}
			}
			return validVoteNumber;
		}


		/// <summary>
		/// Counts voters whose stored vote equals the text and who pass isValidByCriteria, adding
		/// weight to barInfoKWeightValue. Proxy votes are not applied here.
		/// </summary>
		public int getValidByCriteriaVote(string vote,Hashtable voters)  // for a criteria name value
		{
			Preferences prefs = Preferences.getPreferences();
			barInfoKWeightValue = 0;

			IDictionaryEnumerator enu = voters.GetEnumerator();
			int validVoteNumber = 0;
			while(enu.MoveNext())
			{
				string key = (string)enu.Key;

				if( ! votes.ContainsKey(key) )
				{
					continue;
				}
				string v = (string)votes[key];
				if( v.Equals(vote))
				{
					VoterEntry voter = (VoterEntry)voters[key];
					if( ! isValidByCriteria(voter) )
					{
						continue;
					}

					string str = (string)votes[key];
					barInfoKWeightValue += voter.GetWeight();
					if( WeightFactor )
						validVoteNumber += voter.GetWeight() ;
					else
						validVoteNumber ++ ;

				}
			}
			return validVoteNumber;
		}


		public void addMomentToMoment(string key, int currentTime, string vote)
		{
			// Example: time 25 and vote "4" store "25=4"; the list keeps call order.
			string val = Convert.ToString(currentTime)+"="+vote;
			if( momentToMoments.ContainsKey(key) )
			{
				ArrayList al = (ArrayList)momentToMoments[key] ;
				al.Add(val);
			}
			else
			{
				ArrayList al = new ArrayList();
				al.Add(val);
				momentToMoments.Add(key, al);
			}
			// Tracks the latest time seen across all voters, for getMaxMomentToMomentTime.
			if( currentTime > maxMomentToMomentTime)
			{
				maxMomentToMomentTime = currentTime ;
			}
			
		}

		/// <summary>
		/// Returns the last vote at or before currentTime. The list is assumed to be in time order,
		/// since the loop stops at the first later entry. Times are parsed as 32-bit integers.
		/// </summary>
		public string getMomentToMoment(string key, int currentTime)
		{
			if( ! momentToMoments.ContainsKey(key) )
				return null;
			ArrayList al = (ArrayList)momentToMoments[key] ;
		
			string vote  = null;
			int time = 0;

			for(int i=0; i < al.Count; i ++)
			{
				string val = (string)al[i];
					
				// Entries without '=' are skipped; the previous vote stays the result.
				int ind1 = val.IndexOf("=");
				if( ind1 != -1 )
				{
					time = Convert.ToInt32(val.Substring(0,ind1));
					if( time > currentTime)
						break;
					vote = val.Substring(ind1+1);
				}
			}
			return vote;
		}

		/// <summary>
		/// Joins the history with a trailing separator, for example "10=2;25=4;", and returns null
		/// for an unknown key.
		/// </summary>
		public string getMomentToMomentCompletedString(string key)
		{
			StringBuilder sb = new StringBuilder();
			if( ! momentToMoments.ContainsKey(key) )
				return null;
			ArrayList al = (ArrayList)momentToMoments[key] ;
			
			for(int i=0; i < al.Count; i ++)
			{
				sb.Append((string)al[i]);
				sb.Append(";");
			}
			return sb.ToString();
		}
		
		public bool isMomentToMoment()
		{
			if( momentToMoments.Count > 0 )
				return true;
			return false;
		}

		public int getMaxMomentToMomentTime()
		{
			return maxMomentToMomentTime;
		}

		/// <summary>
		/// True as soon as any stored vote value is 2 or 4. A value that fails to parse abandons
		/// the rest of that voter's list only.
		/// </summary>
		public bool isMomentToMoment4Values()
		{
			IDictionaryEnumerator enu = momentToMoments.GetEnumerator();
			while(enu.MoveNext())
			{
				try
				{
					ArrayList al = (ArrayList)enu.Value;
		
					for(int i=0; i < al.Count; i ++)
					{
						string val = (string)al[i];
					
						int ind1 = val.IndexOf("=");
						if( ind1 != -1 )
						{
							int voteValue =  Convert.ToInt32(val.Substring(ind1+1));
						
							if( voteValue == 2 || voteValue == 4 )
								return true;
						}
					}

				}
				catch (Exception  )
				{
				}
			}
			return false;
		}


		/// <summary>
		/// Finds, for each voter, the last value at or before currentTime and counts voters whose
		/// value equals voteValue. Example: "10=2;30=4" at time 20 counts toward 2. A voter with no
		/// entry by then holds -1 and matches nothing.
		/// </summary>
		public int getGlobalMomentToMoment(int voteValue, int currentTime)
		{
			
			int calculVoteValue = 0;
			IDictionaryEnumerator enu = momentToMoments.GetEnumerator();
			while(enu.MoveNext())
			{
				try
				{
					ArrayList al = (ArrayList)enu.Value;
					int lastValue = -1;
					int time = 0;
					for(int i=0; i < al.Count; i ++)
					{
						string val = (string)al[i];
					
						int ind1 = val.IndexOf("=");
						if( ind1 != -1 )
						{
							time = Convert.ToInt32(val.Substring(0,ind1));
							if( time > currentTime)
								break;
							lastValue  = Convert.ToInt32(val.Substring(ind1+1));
						}
					}
					if( voteValue == lastValue )
						calculVoteValue ++;


				}
				catch (Exception  )
				{
				}
			}
			return calculVoteValue;
		}

		/**
		 * @param list
		 * @return Returns the result for a temperature product
		 */
		public double[] getResultData(VoterEntry[] list)
		{
			// An empty list returns null rather than an empty array.
			if( list.Length < 1 )
				return null;
			double[] data = new double[list.Length];
			int count = 0;
			for(int i=0; i < list.Length; i ++)
			{
				try
				{
					// Missing or non-numeric votes leave the slot at 0.
					data[i] = Convert.ToDouble(votes[list[i].GetKey()]);
				}catch(Exception )
				{
				}
				// Every 0 is dropped, so a genuine answer of 0 disappears too. Example: votes 3,
				// empty, 0 and 7.5 yield [3, 7.5].
				if( data[i] != 0.0 )
				{
					count ++;
				}
			}
			double[] res = new double[count];
			count = 0;
			for(int i=0; i < data.Length; i ++)
			{
				if( data[i] != 0.0 )
				{
					res[count] = data[i];
					count ++;
				}
			}
			data = res;
			return data;
		}

		/* for a test */
		public int getScoreValue(bool criteria, Hashtable voters)
		{
			
			// Sums answer weights. With one answer, the vote text is compared to the right answer;
			// otherwise the vote is parsed as a number and that answer's weight is added.
			int count = 0;
			IDictionaryEnumerator enu = votes.GetEnumerator();
			while(enu.MoveNext())
			{
				if( criteria && voters != null)
				{
					string key = (string)enu.Key;

					VoterEntry voter = (VoterEntry)voters[key];
					// With criteria filtering, every voting key must be present in voters.
					if( ! isValidByCriteria(voter) )
					{
						continue;
					}
				}
				if( enu.Value != null && !enu.Value.Equals("") )
				{
					try
					{
						if( getQuestion().getAnswerCount() == 1)
						{
							if( ((string)enu.Value).Equals(getQuestion().getRightAnswer()) )
							{
								count += getQuestion().getAnswer(1).getWeight();
							}
						}else
						{
							int val =  Convert.ToInt32(enu.Value); // from 0 
							if( getQuestion().getAnswerCount() > val -1)
							{
								count += getQuestion().getAnswer(val).getWeight();
							}
						}
					}catch(Exception )
					{
					}
				}
			}
			return count;
		}
		/// <summary>
		/// Maps each right answer to its typed form, the same way as hasRightVote, and counts
		/// matching votes without any voter filter.
		/// </summary>
		public int getRightVoteNumber()
		{
			
			int count = 0;
			if( quest == null)
				return 0 ;
			Answer[] ans = quest.getAnswers();
			for(int i =0; i < ans.Length; i ++)
			{
				if( ans[i].isRight() )
				{
					if( quest.getMaxDigitsNumber() > 1)
					{
						count += getValidVote(ans[i].getText());
					}else if( i == 9)
					{
						count += getValidVote("0");
					}else
					{
						count += getValidVote(Convert.ToString(i+1));
					}
				}
			}
			return count;
		}
		/// <summary>
		/// Same mapping, but counted through getValidByCriteriaVote, so the criteria filter and
		/// voter weights apply.
		/// </summary>
		public int getRightVoteNumber(Hashtable voters)
		{
			
			int count = 0;
			if( quest == null)
				return 0 ;
			Answer[] ans = quest.getAnswers();
			for(int i =0; i < ans.Length; i ++)
			{
				if( ans[i].isRight() )
				{
					if( quest.getMaxDigitsNumber() > 1)
					{
						count += getValidByCriteriaVote(ans[i].getText(),voters);
					}else if( i == 9)
					{
						count += getValidByCriteriaVote("0",voters);
					}else
					{
						count += getValidByCriteriaVote(Convert.ToString(i+1),voters);
					}
				}
			}
			return count;
		}

		
		/// <summary>
		/// Counts voters whose vote text equals rightValue exactly; voter validity and weight are
		/// not checked.
		/// </summary>
		public int  getRightVoteNumber(Hashtable voters, string rightValue)
		{
			
			IDictionaryEnumerator enu = voters.GetEnumerator();
			int count = 0;
			while(enu.MoveNext())
			{
				string key = (string)enu.Key;
				if( votes.ContainsKey(key))
				{
					string val = (string)votes[key];
					if( val.Equals(rightValue) )
					{
						count ++;
					}
				}
			}
			return count;
		}
		/// <summary>
		/// Same count, but compares lower-cased text, so "Paris" matches "paris".
		/// </summary>
		public int  getRightVoteNumberIgnoreCase(Hashtable voters, string rightValue)
		{
			IDictionaryEnumerator enu = voters.GetEnumerator();
			int count = 0;
			while(enu.MoveNext())
			{
				string key = (string)enu.Key;
				if( votes.ContainsKey(key))
				{
					string val = (string)votes[key];
					if( val.ToLower().Equals(rightValue.ToLower() ))
					{
						count ++;
					}
				}
			}
			return count;
		}
		/// <summary>
		/// Counts voters whose numeric vote is near the right value but not equal to it.
		/// </summary>
		public int getNearbyVoteNumber(Hashtable voters, double rightValue, double scope, bool percentage)
		{
			
			IDictionaryEnumerator enu = voters.GetEnumerator();
			int count = 0;
			while(enu.MoveNext())
			{
				string key = (string)enu.Key;
				if( votes.ContainsKey(key))
				{
					string val = (string)votes[key];
					if( getNearbyVoteNumber(val,rightValue,scope,percentage))
					{
						count ++;
					}
				}
			}
			return count;
		}

		/// <summary>
		/// An exact hit is never "nearby". Example: right value 200 with a 10 percent scope gives a
		/// margin of 20, so 180 to 220 is nearby, except 200 itself.
		/// </summary>
		public bool getNearbyVoteNumber(string currentVote, double rightValue, double scope, bool percentage)
		{
			
			try
			{
				double value = Convert.ToDouble(currentVote);
				if( value != rightValue)
				{
					if( percentage )
					{
						double tmp = scope * rightValue / 100;
						Trace.WriteLine("getNearbyVoteNumber percentage : " + tmp);
						if( value >= rightValue - tmp && value <= rightValue + tmp )
						{
							return true;
						}
					}else if( value >= rightValue - scope && value <= rightValue + scope )
					{
						return true;
					}
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine("getNearbyVoteNumber error (" + currentVote+") : "+ e.Message);
			}
			return false;
		}
		/// <summary>
		/// Returns the typed form of the first right answer, or the question's right-answer text
		/// for multi-digit questions, and "" when there is none.
		/// </summary>
		public string getFirstRightVote()  // for question
		{
			if( quest == null)
				return "" ;
			Answer[] ans = quest.getAnswers();
			for(int i =0; i < ans.Length; i ++)
			{
				if( ans[i].isRight() )
				{
					if( quest.getMaxDigitsNumber() > 1)
					{
						return quest.getRightAnswer();
					}else if( i == 9)
					{
						return "0";
					}else
					{
						return Convert.ToString(i+1);
					}
				}
			}
			return "" ;
		}


		/// <summary>
		/// Returns null when criteria is true. Otherwise the array is sized by getValidVoteNumber()
		/// and filled with the parsable non-empty votes; slots left unfilled stay 0.
		/// </summary>
		public int[] getValidVotes(bool criteria)
		{
			int[] values = null;
			if( !criteria  )
			{
				values = new int[getValidVoteNumber()];

				IDictionaryEnumerator enu = votes.GetEnumerator();
				int count = 0;
				while(enu.MoveNext())
				{
					if( enu.Value != null && !enu.Value.Equals("") )
					{
					
						try
						{
							values[count] =  Convert.ToInt32(enu.Value);
							count ++;
							if( count > values.Length )
								break;

						}catch(Exception )
						{
						}
					}
				}
			}
			return values;
		}
		/// <summary>
		/// Same sizing and filling as getValidVotes, but it collects the voter keys instead of the
		/// values.
		/// </summary>
		public string[] getValidVoters(bool criteria)
		{
			string[] values = null;
			if( !criteria  )
			{
				values = new string[getValidVoteNumber()];

				IDictionaryEnumerator enu = votes.GetEnumerator();
				int count = 0;
				while(enu.MoveNext())
				{
					if( enu.Value != null && !enu.Value.Equals("") )
					{
					
						try
						{
							values[count] =  (string)enu.Key;
							count ++;
							if( count > values.Length )
								break;

						}catch(Exception )
						{
						}
					}
				}
			}
			return values;
		}

		/// <summary>
		/// Counts how many votes give item itemNumber a rating between 1 and the question's max
		/// rate; no averaging happens here. Ratings are '*'-separated, as in "3*10*2*", or one
		/// digit per item.
		/// </summary>
		public double getAverageMultiVoteValue(int itemNumber,bool criteria)
		{
			double value = 0.0d;
			if( !criteria  )
			{
	
				IDictionaryEnumerator enu = votes.GetEnumerator();
				Trace.WriteLine("getAverageMultiVoteValue votes.Count "+votes.Count);
				while(enu.MoveNext())
				{
					string str = (string)enu.Value;
					if( str != null && str.Length > 0 )
					{
						try
						{
							if( str.IndexOf("*") != -1 )
							{
								if( str.EndsWith("*") )
								{
									str = str.Substring(0,str.Length-1);
								}
								string[] tmp = str.Split('*');
								
								int vote = Convert.ToInt32(tmp[itemNumber-1]);
								if( vote < 1 || vote > getQuestion().getMaxRate()) // no bad value
								{
									Trace.WriteLine("Bad value");
								}
								else
								{
									value ++;

								}
							}
							else
							{
								
								int vote = Convert.ToInt32(str.Substring(itemNumber-1,1));
								if( vote < 1 || vote > getQuestion().getMaxRate()) // no bad value
								{
									Trace.WriteLine("Bad value");
								}
								else
								{
									value ++;
								}
							}

						}catch(Exception )
						{
						}
					}
				}
			}
			return value;
		}

		/// <summary>
		/// Counts votes that give item itemNumber exactly this rate. The one-digit-per-item form
		/// skips the max-rate check.
		/// </summary>
		public double getMultiRatingVoteValue(int itemNumber, int rate, bool criteria)
		{
			double value = 0.0d;
			if( !criteria  )
			{
	
				IDictionaryEnumerator enu = votes.GetEnumerator();
				while(enu.MoveNext())
				{
					string str = (string)enu.Value;
					if( str != null && str.Length > 0 )
					{
						try
						{
							if( str.IndexOf("*") != -1 )
							{
								if( str.EndsWith("*") )
								{
									str = str.Substring(0,str.Length-1);
								}
								string[] tmp = str.Split('*');
								
								int vote = Convert.ToInt32(tmp[itemNumber-1]);
								if( vote < 1 || vote > getQuestion().getMaxRate()) // no bad value
								{
									Trace.WriteLine("Bad value");
								}
								else if( vote == rate ) // rate maxi
								{
									value ++;

								}
							}
							else
							{
								
								int vote = Convert.ToInt32(str.Substring(itemNumber-1,1));
									
								if(  vote == rate ) // rate maxi
								{
									value ++;
								}
							}

						}catch(Exception )
						{
						}
					}
				}
			}
			return value;
		}

		/// <summary>
		/// Makes two passes over one enumerator, counting first and then filling, and calls Reset
		/// between them so both see the same order.
		/// </summary>
		public string[] GetMultiValidVoteValue()
		{
			IDictionaryEnumerator enu = votes.GetEnumerator();
			string[] values;
			int count = 0;
			while(enu.MoveNext())
			{
				string str = (string)enu.Value;
				if( str != null && str.Length > 0 )
				{
					count ++;
				}
			}
			values = new string[count];
			enu.Reset();
			count = 0;

			while(enu.MoveNext())
			{
				string str = (string)enu.Value;
				if( str != null && str.Length > 0 )
				{
					values[count] = str;
					count ++;
				}
			}
			Trace.WriteLine(" getMultiVoteValue valid  "+ values.Length);
			return values;
		}

		/// <summary>
		/// Counts how many votes pick item itemNumber, reading 0 as 10. Example: "1353" for item 3
		/// counts 2 with duplicate and 1 without. A value that will not parse stops that vote but
		/// keeps any count already added.
		/// </summary>
		public double GetMultiVoteValue(int itemNumber,bool criteria,bool duplicate)
		{
			double value = 0.0d;
			if( !criteria  )
			{
	
				IDictionaryEnumerator enu = votes.GetEnumerator();
				Trace.WriteLine(" getMultiVoteValue votes.Count "+votes.Count);
				while(enu.MoveNext())
				{
					string str = (string)enu.Value;
					if( str != null && str.Length > 0 )
					{
						try
						{
							if( str.IndexOf("*") != -1 )
							{
								if( str.EndsWith("*") )
								{
									str = str.Substring(0,str.Length-1);
								}
								string[] tmp = str.Split('*');
								foreach(string tmpv in tmp)
								{
									int vote = Convert.ToInt32(tmpv);
							
									if( vote == 0)
										vote = 10;
									if( vote == itemNumber)
									{
										value ++;
										if( ! duplicate)
											break;
									}
								}
							}
							else
							{
								for(int i=0; i < str.Length; i ++ )
								{
									int vote = Convert.ToInt32(str.Substring(i,1));
									if( vote == 0)
										vote = 10;
									if( vote == itemNumber)
									{
										value ++;
										if( ! duplicate)
											break;
									}
								}
							}

						}catch(Exception )
						{
						}
					}
				}
			}
			return value;
		}
		/// <summary>
		/// Average rating per answer: the rating sum divided by the number of valid votes. When
		/// there are no valid votes each slot holds 0.01 instead of 0.
		/// </summary>
		public double[] getRatingScore()
		{
			double[] scores = new double[quest.getAnswerCount()];
			for(int i=0; i < scores.Length; i ++)
			{
				int total = this.getValidVoteNumber();
				if( total > 0 )
					scores[i] = (double)getRatingScore(i+1,null) / (double)total;
				else
					scores[i] = 0.01;
				
			}
			return scores;
		}
		/// <summary>
		/// Only minScale is read, in getRatingScore, where a positive value turns a 0 digit into
		/// 10.
		/// </summary>
		int minScale = 1;
		int maxScale = 9;
		public void setRatingScale(int minScale, int maxScale)
		{
			this.minScale=minScale;
			this.maxScale=maxScale;
		}

        /// <summary>
        /// Sums the ratings for item itemNumber, optionally limited to the keys in voters. Example:
        /// digit votes "507" and "327" for item 2 give 10 (0 read as 10) plus 2, so 12.
        /// </summary>
        public int getRatingScore(int itemNumber, Hashtable voters)
        {
            int value=0;
                        
            IDictionaryEnumerator enu = votes.GetEnumerator();
            while (enu.MoveNext())
            {
                string voterKey = (string)enu.Key;
                if (voters == null || voters.ContainsKey(voterKey))
                {
                    string str = (string)enu.Value;
                    Trace.WriteLine("getRatingScore (" + voterKey + ") " + str + "," + itemNumber);
                    if (str != null && str.Length > 0)
                    {
                        try
                        {
                            if (str.IndexOf("*") != -1)
                            {
                                if (str.EndsWith("*"))
                                {
                                    str = str.Substring(0, str.Length - 1);
                                }
                                string[] tmp = str.Split('*');

                                // A vote with fewer items than itemNumber skips this voter instead
                                // of failing.
                                if (itemNumber > tmp.Length)
                                {
                                    Trace.WriteLine("getRatingScore not vote for this item " + itemNumber);
                                    continue;
                                }
                                int vote = Convert.ToInt32(tmp[itemNumber - 1]);
                                // The separated form rejects 0 before the 0-to-10 mapping, so the
                                // mapping below only changes the single-digit form.
                                if (vote < 1 || vote > getQuestion().getMaxRate()) // no bad value
                                {
                                    Trace.WriteLine("Bad value");
                                }
                                else
                                {
                                    if (minScale > 0 && vote == 0)
                                    {
                                        Trace.WriteLine("getRatingScore temp to 10");
                                        vote = 10;
                                    }
                                    value += vote;
                                }
                            }
                            else
                            {
                                if (itemNumber > str.Length)  // not vote for this item
                                {
                                    Trace.WriteLine("getRatingScore not vote for this item " + itemNumber);
                                    continue;
                                }
                                int vote = Convert.ToInt32(str.Substring(itemNumber - 1, 1));
                                // 0 to 9
                                if (minScale > 0 && vote == 0)
                                {
                                    Trace.WriteLine("getRatingScore temp to 10");
                                    vote = 10;
                                }
                                value += vote;
                            }

                        }
                        catch (Exception e)
                        {
                            Trace.WriteLine("getRatingScore " + e.Message);
                        }
                    }
                }
            }
            return value;
        }

		/// <summary>
		/// Always returns "-"; the paired setter stores nothing.
		/// </summary>
		public string getQuestionPropertiesString()
		{
			return "-";
        }

        /// <summary>
        /// Accepts any string and always returns true without storing it.
        /// </summary>
        public bool setQuestionPropertiesString(string str)
		{
			try
			{
				return true;
			}catch(Exception )
			{

			}
			return false;
		}
		public double FreeNumericInput
		{
			get { return freeNumericInput; }
			set { freeNumericInput = value; }
		}
		/// <summary>
		/// Classifies a voter's free answer as right; a later call for the same key only replaces
		/// the stored text.
		/// </summary>
		public void addRightFreeVote(string key, string vote)
		{
			if( rightFreeVotes.ContainsKey(key) )
			{
				rightFreeVotes[key] = vote ;
			}
			else
			{
				rightFreeVotes.Add(key, vote);
			}
		}

		public bool isRightFreeVote(string key)
		{
			if( rightFreeVotes.ContainsKey(key) )
			{
				return true;
			}
			return false;
		}

		public int  getRightFreeVoteNumber()
		{
			return rightFreeVotes.Count;
		}

		/// <summary>
		/// Counts voters from the table that have a right free answer, whatever their validity.
		/// </summary>
		public int  getRightFreeVoteNumber(Hashtable voters)
		{
			IDictionaryEnumerator enu = voters.GetEnumerator();
			int count = 0;
			while(enu.MoveNext())
			{
				string key = (string)enu.Key;
				if( rightFreeVotes.ContainsKey(key))
				{
					count ++;
				}
			}
			return count;
		}




		/// <summary>
		/// Same keyed store as the right answers, for answers judged close enough.
		/// </summary>
		public void addNearbyFreeVote(string key, string vote)
		{
			
			if( nearbyFreeVotes.ContainsKey(key) )
			{
				nearbyFreeVotes[key] = vote ;
			}
			else
			{
				nearbyFreeVotes.Add(key, vote);
			}
			
		}
		public bool isNearbyFreeVote(string key)
		{
			if( nearbyFreeVotes.ContainsKey(key) )
			{
				return true;
			}
			return false;
		}
		public int getNearbyFreeVoteNumber()
		{
			return nearbyFreeVotes.Count;
		}
		/// <summary>
		/// Counts only the nearby answers of voters present in the given table.
		/// </summary>
		public int getNearbyFreeVoteNumber(Hashtable voters)
		{
			IDictionaryEnumerator enu = voters.GetEnumerator();
			int count = 0;
			while(enu.MoveNext())
			{
				string key = (string)enu.Key;
				if( nearbyFreeVotes.ContainsKey(key))
				{
					count ++;
				}
			}
			return count;
		}



		/// <summary>
		/// Same keyed store, for free answers judged wrong.
		/// </summary>
		public void addWrongFreeVote(string key, string vote)
		{

			if( wrongFreeVotes.ContainsKey(key) )
			{
				wrongFreeVotes[key] = vote ;
			}
			else
			{
				wrongFreeVotes.Add(key, vote);
			}

		}
		public bool isWrongFreeVote(string key)
		{
			if( wrongFreeVotes.ContainsKey(key) )
			{
				return true;
			}
			return false;
		}
		public int getWrongFreeVoteNumber()
		{
			return wrongFreeVotes.Count;
		}
		/// <summary>
		/// Counts only the wrong answers of voters present in the given table.
		/// </summary>
		public int getWrongFreeVoteNumber(Hashtable voters)
		{
			IDictionaryEnumerator enu = voters.GetEnumerator();
			int count = 0;
			while(enu.MoveNext())
			{
				string key = (string)enu.Key;
				if( wrongFreeVotes.ContainsKey(key))
				{
					count ++;
				}
			}
			return count;
		}


/******* texting *******/
		private TextingVote textingVote = null;

		/// <summary>
		/// Holds the texting vote object attached to this question; it may be null.
		/// </summary>
		public TextingVote getTextingVote()
		{
			return textingVote;
		}

		public void setTextingVote(TextingVote textingVote)
		{
			this.textingVote = textingVote;
		}

		/***********   for group game  mode **************/
		public double[] GetGroupScores(string groupName,string[] choices)
		{
			Trace.WriteLine("GetGroupScores" + choices.Length);
			// Returns one score per choice, in the same order as choices, with 0 for any
			// "group-choice" pair never set.
			double[] res = new double[choices.Length];
			if( scoreGroups.Count > 0 )
			{
				Trace.WriteLine("special case teamGame for question");
				for(int i=0; i < choices.Length; i ++)
				{
					if( scoreGroups.Contains(groupName+"-"+choices[i]))
					{
						double score = (double)scoreGroups[groupName+"-"+choices[i]];
						Trace.WriteLine("GetScoreGroup "+ groupName + "," + choices[i] + "," + score);
						res[i] += score;
					}
				}
			}
			for(int i=0; i < res.Length; i ++)
			{
				Trace.WriteLine("GetGroupScores for question" + res[i] );
			}
			return res;

		}

		/// <summary>
		/// Keys are the group name and value name joined with "-", as SetScoreGroup builds them; a
		/// repeat call overwrites the score.
		/// </summary>
		private Hashtable scoreGroups = new Hashtable();
		public void SetScoreGroup(string groupName, string valueName, double score)
		{
			Trace.WriteLine("AddScoreGroup for question " + groupName + "," + valueName + "," + score);
			if( scoreGroups.Contains(groupName+"-"+valueName))
			{
				scoreGroups[groupName+"-"+valueName] = score;
			}else
			{
				scoreGroups.Add(groupName+"-"+valueName, score);
			}
		}



		/// <summary>
		/// Histogram of answer digits. It reads the first maxNumber digits of each vote and adds to
		/// slot d-1 for each digit d from 1 to the answer count. Example: "312" with maxNumber 2
		/// counts answers 3 and 1.
		/// </summary>
		public int[] getRatingDistributeVote(int maxNumber)
		{
			int[] tmp = new int[getQuestion().getAnswerCount()];
			IDictionaryEnumerator enu = votes.GetEnumerator();
			while(enu.MoveNext())
			{
				string str = (string)enu.Value;
				if( str != null && str.Length > 0 )
				{
					try
					{
						int num = str.Length;
						if( num > maxNumber)
							num = maxNumber;

						for(int i=0; i < num; i ++ )
						{
							int vote = Convert.ToInt32(str.Substring(i,1));
							
							if( vote < 1 || vote > getQuestion().getAnswerCount()) // no bad value
							{
								Trace.WriteLine("Bad value");
							}
							else
							{
								tmp[vote-1] ++;
							}
						}

					}catch(Exception )
					{
					}
				}
			}
			return tmp;
		}

		/// <summary>
		/// Copies another entry's votes, times, real times and scores under prefixed keys.
		/// Hashtable.Add throws on a key already present, which leaves the tables copied so far
		/// merged. Jokers, penalties and the other tables are not copied.
		/// </summary>
		public void MergeVotes(string keyPrefix, QuestionEntry mergeQuestion)
		{
			Hashtable lvotes = mergeQuestion.votes;
			foreach(string key in lvotes.Keys)
			{
				this.votes.Add(keyPrefix+key,lvotes[key]);
			}
			Hashtable ltimes = mergeQuestion.times;
			foreach(string key in ltimes.Keys)
			{
				this.times.Add(keyPrefix+key,ltimes[key]);
			}
			Hashtable lrealtimes = mergeQuestion.realTimes;
			foreach(string key in lrealtimes.Keys)
			{
				this.realTimes.Add(keyPrefix+key,lrealtimes[key]);
			}
			Hashtable lscores = mergeQuestion.scores;
			foreach(string key in lscores.Keys)
			{
				this.scores.Add(keyPrefix+key,lscores[key]);
			}
		}

		/// <summary>
		/// Rebuilds the same four tables with every key prefixed. Jokers, penalties, delegate votes
		/// and moment-to-moment data keep their original keys.
		/// </summary>
		public void UpdateKeys(string keyPrefix)
		{
			Hashtable lvotes = new Hashtable();
			foreach(string key in this.votes.Keys)
			{
				lvotes.Add(keyPrefix+key,votes[key]);
			}
			this.votes = lvotes;

			Hashtable ltimes = new Hashtable();
			foreach(string key in this.times.Keys)
			{
				ltimes.Add(keyPrefix+key,this.times[key]);
			}
			this.times = ltimes;

			Hashtable lrealtimes = new Hashtable();
			foreach(string key in this.realTimes.Keys)
			{
				lrealtimes.Add(keyPrefix+key,this.realTimes[key]);
			}
			this.realTimes = lrealtimes;

			Hashtable lscores = new Hashtable();
			foreach(string key in this.scores.Keys)
			{
				lscores.Add(keyPrefix+key,this.scores[key]);
			}
			this.scores = lscores;
		}
	}
}
