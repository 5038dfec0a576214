/*
 * Saves a voting session as XML with DataContractSerializer, either to a file or to a string, and
 * rebuilds it from either. SessionXml is the root: it holds session counts and four lists
 * (keypads, questions, property indexes and demo questions). Each list is kept in a private
 * ArrayList and shown to the serializer as a typed array property whose getter copies the list and
 * whose setter refills it. Questions hold answers, votes, moment-to-moment votes and global moment
 * counts built the same way, and keypads hold name/value properties. Callers fill a session with
 * the add methods, find items with the get methods and pass the root to SaveXml or GetXmlString;
 * both load methods return null instead of throwing when reading fails.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace ShowSessionMgr
{
	/// <summary>
	/// The DataContract has no Name, so the root element takes the class name. Only members marked
	/// DataMember are written, and the private fields are reached through those properties. The
	/// serializer creates instances without running constructors or field initializers, which is
	/// why every collection setter below first checks its ArrayList for null.
	/// </summary>
	[DataContract]
	public class SessionXml
	{
		private int numberOfVoters;
		/// <summary>
		/// Writes the whole object graph to filename and returns true. On any exception it logs
		/// through Trace and returns false. The existing file is deleted before the new one is
		/// created, so a failure after that point leaves either no file or a partly written one at
		/// the path, not the previous session.
		/// </summary>
		public static bool SaveXml(SessionXml sessionXml, string filename)
		{
			FileStream stream = null;
			try
			{
				if (File.Exists(filename))
					File.Delete(filename);
				stream = new FileStream(filename, FileMode.Create);
				// The serializer is built for the root type only. The nested XML classes are found
				// through the declared element types of the array properties.
				DataContractSerializer serializer = new DataContractSerializer(typeof(SessionXml));
				serializer.WriteObject(stream, sessionXml);
				stream.Close();
				return true;
			}
			catch (System.Exception e)
			{
                // The message and stack trace go only to Trace listeners. The caller learns of the
                // failure from the false result alone.
                Trace.WriteLine("SessionXml SaveXml error : " + e.Message + e.StackTrace);
                if (stream != null)
					stream.Close();
			}
			return false;
		}
		/// <summary>
		/// FileMode.Open throws when the file is missing, and that exception is caught like any
		/// other. A missing file, malformed XML or an unexpected root element all give null, so
		/// callers must test the result.
		/// </summary>
		public static SessionXml LoadXml(string filename)
		{
			SessionXml sessionXml = null;
			FileStream stream = null;
			try
			{
				stream = new FileStream(filename, FileMode.Open);
				DataContractSerializer serializer = new DataContractSerializer(typeof(SessionXml));
				sessionXml = (SessionXml)serializer.ReadObject(stream);
				stream.Close();
			}
			catch (System.Exception e)
			{
                Trace.WriteLine("SessionXml LoadXml error : " + e.Message + e.StackTrace);
                if (stream != null)
					stream.Close();
			}
			return sessionXml;
		}

		/// <summary>
		/// Serializes into an in-memory StringWriter and returns the text from its buffer, or null
		/// if serialization throws. Unlike SaveXml, only the exception message is traced.
		/// </summary>
		public static string GetXmlString(SessionXml sessionXml)
		{
			string text = null;
			StringWriter stringWriter = null;
			try
			{
				DataContractSerializer serializer = new DataContractSerializer(typeof(SessionXml));
				stringWriter = new StringWriter();
				XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
				serializer.WriteObject(xmlWriter, sessionXml);
				text = stringWriter.GetStringBuilder().ToString();
				stringWriter.Close();
			}
			catch (Exception e1)
			{
                Trace.WriteLine("SessionXml GetXmlString error : " + e1.Message);
                if (stringWriter != null)
					stringWriter.Close();
			}
			return text;
		}
        
        /// <summary>
        /// Does the reverse of GetXmlString. A null argument also gives null, because the
        /// StringReader constructor throws ArgumentNullException inside the try.
        /// </summary>
        public static SessionXml LoadXmlString(string xml)
		{
			SessionXml sessionXml = null;
			StringReader stringReader = null;
			try
			{
				stringReader = new StringReader(xml);
				DataContractSerializer serializer = new DataContractSerializer(typeof(SessionXml));
				XmlTextReader xmlReader = new XmlTextReader(stringReader);
				// Clearing XmlResolver stops the reader from fetching any external DTD or entity
				// that the text refers to, so parsing uses only the string itself.
				xmlReader.XmlResolver = null;
				sessionXml = (SessionXml)serializer.ReadObject(xmlReader);
				stringReader.Close();
			}
			catch(Exception e)
			{
                Trace.WriteLine("SessionXml LoadXmlString error : " + e.Message);
                if (stringReader != null)
					stringReader.Close();
			}
			return sessionXml;
		}


        private int numberOfDemographicValue;
        private int currentVoteNumber;
        private int maxTeamScoring; 
        private string internalSessionName;
		[DataMember(Order = 1)]
		public int NumberOfVoters
		{
			get{return numberOfVoters;}
			set{numberOfVoters = value;}
		}
		[DataMember(Order=2)]
		public int NumberOfDemographicValues
		{ 
			get{return numberOfDemographicValue;}
			set{numberOfDemographicValue = value;}
		}
		/// <summary>
		/// This is written as NumberOfQuestions but stored in the field currentVoteNumber; both
		/// names refer to one value.
		/// </summary>
		[DataMember(Order=3)]
		public int NumberOfQuestions
		{ 
			get{return currentVoteNumber;}
			set{currentVoteNumber = value;}
		}
		[DataMember(Order = 4)]
		public int MaxTeamScoring
		{
			get { return maxTeamScoring; }
			set { maxTeamScoring = value; }
		}
		/// <summary>
		/// DataContractSerializer writes members by ascending Order and sorts ties alphabetically
		/// by member name. The three members with Order 5 therefore come out as
		/// InternalSessionName, MetaData, Questions. Reading expects elements in this same
		/// sequence, so changing an Order changes the file layout.
		/// </summary>
		[DataMember(Order = 5)]
		public string InternalSessionName
		{
			get { return internalSessionName; }
			set { internalSessionName = value; }
		}

		///////////////////////////////////////////////////////
		// metada as an array
		[DataMember (Name = "MetaData", Order = 5)]
		public XMLMetaData[] MetaData
		{
			// Returns a new array on each call. Adding to or reordering that array leaves the
			// session unchanged, but the elements are the stored XMLMetaData objects, so editing
			// one edits the keypad. Each item is written as a Keypad element, the contract name of
			// XMLMetaData.
			get
			{
				XMLMetaData[] metadatas = new XMLMetaData[metaData.Count];
				metaData.CopyTo(metadatas);
				return metadatas;
			}
			// Replaces the whole list. On load the serializer calls this on an object whose field
			// initializer never ran, so metaData can be null here. A null array leaves the list
			// empty.
			set 
			{
				if(metaData == null)
					metaData = new ArrayList();
				metaData.Clear();
				if(value == null)
					return;
				foreach(XMLMetaData d in value)
					metaData.Add(d);
			}
		}

		/// <summary>
		/// This list keeps insertion order; addMetadata appends to it and getXMLMetaData scans it.
		/// </summary>
		private ArrayList metaData = new ArrayList();
		public void addMetadata(XMLMetaData data)
		{
			metaData.Add(data);
		}
		/// <summary>
		/// Linear search that returns the first keypad whose Key equals key, using ordinal,
		/// case-sensitive comparison, or null if none matches. addMetadata does not reject
		/// duplicate keys, and a later duplicate is never returned. A stored keypad with a null Key
		/// throws NullReferenceException.
		/// </summary>
		public XMLMetaData getXMLMetaData(string key)
		{
			for(int i=0;i<metaData.Count;i++)
			{
				XMLMetaData data=(XMLMetaData)metaData[i];
				if(data.Key.Equals(key))
					return data;
			}
			return null;
		}

		///////////////////////////////////////////////////////
		// Questions as an Array
		[DataMember (Name = "Questions", Order = 5)]
		public XMLQuestion[] Questions
		{
			// This uses the same copy-on-read and refill-on-write pattern as MetaData. Items are
			// written as Question elements.
			get
			{
				XMLQuestion[] questionss = new XMLQuestion[questions.Count];
				questions.CopyTo(questionss);
				return questionss;
			}
			set 
			{
				if(questions == null)
					questions = new ArrayList();
				questions.Clear();
				if(value == null)
					return;
				foreach(XMLQuestion d in value)
					questions.Add(d);
			}
		}

		private ArrayList questions = new ArrayList();

		public void addQuestion(XMLQuestion q)
		{
			questions.Add(q);
		}
		/// <summary>
		/// Takes a one-based position, so 1 returns questions[0]. With three questions, index 3
		/// gives the third and index 4 gives null, as does 0. A negative index passes both checks
		/// and reaches the ArrayList indexer at index-1, which throws ArgumentOutOfRangeException.
		/// </summary>
		public XMLQuestion getXMLQuestion(int index)
		{
			if(index == 0)
				return null;
			if(index > questions.Count)
				return null;
			return (XMLQuestion)questions[index-1];
		}


		///////////////////////////////////////////////////////
		// Property Index as an Array
		[DataMember(Name="PropertyIndex", Order = 6)]
		public XMLPropertyIndex[] PropertyIndexes
		{
			get
			{
				XMLPropertyIndex[] xMLPropertyIndexs = new XMLPropertyIndex[propertyIndexes.Count];
				propertyIndexes.CopyTo(xMLPropertyIndexs);
				return xMLPropertyIndexs;
			}
			set 
			{
				if(propertyIndexes == null)
					propertyIndexes = new ArrayList();
				propertyIndexes.Clear();
				if(value == null)
					return;
				foreach(XMLPropertyIndex d in value)
					propertyIndexes.Add(d);
			}
		}

		private ArrayList propertyIndexes = new ArrayList();

		public void addPropertyIndex(XMLPropertyIndex propIndex)
		{
			propertyIndexes.Add(propIndex);
		}
		/// <summary>
		/// Matches on the Index value stored in each entry, not on list position. The first match
		/// is returned, or null if none matches.
		/// </summary>
		public XMLPropertyIndex getXMLPropertyIndex(int index)
		{
			for(int i=0;i<propertyIndexes.Count;i++)
			{
				XMLPropertyIndex data=(XMLPropertyIndex)propertyIndexes[i];
				if(data.Index == index)
					return data;
			}
			return null;
		}


		///////////////////////////////////////////////////////
		// Demo Questions as an Array
		[DataMember(Name = "DemoQuestions", Order = 7)]
		public XMLDemoQuestion[] DemoQuestions
		{
			// Items are written as Question elements because XMLDemoQuestion shares that contract
			// name with XMLQuestion. The two lists are told apart only by their enclosing
			// DemoQuestions and Questions elements.
			get
			{
				XMLDemoQuestion[] demoQuestionss = new XMLDemoQuestion[demoQuestions.Count];
				demoQuestions.CopyTo(demoQuestionss);
				return demoQuestionss;
			}
			set 
			{
				if(demoQuestions == null)
					demoQuestions = new ArrayList();
				demoQuestions.Clear();
				if(value == null)
					return;
				foreach(XMLDemoQuestion d in value)
					demoQuestions.Add(d);
			}
		}

		private ArrayList demoQuestions = new ArrayList();

		public void addDemoQuestion(XMLDemoQuestion q)
		{
			demoQuestions.Add(q);
		}
		/// <summary>
		/// Returns the first demo question whose DemoName equals the argument exactly (ordinal), or
		/// null. Question text is not compared.
		/// </summary>
		public XMLDemoQuestion getXMLDemoQuestion(string properties)
		{
			foreach(XMLDemoQuestion q in demoQuestions)
			{
				if(q.DemoName.Equals(properties))
					return q;
			}
			return null;
		}
    }
	/// <summary>
	/// An Index number with a name and a list of string values. Under the contract name Index, each
	/// item of PropertyIndex is written as an Index element.
	/// </summary>
	[DataContract(Name = "Index")]
	public class XMLPropertyIndex
	{
		private int index;
		private string name;
		private string[] values;

		[DataMember(Order=1)]
		public int Index
		{
			get{return index;}
			set{index = value;}
		}
		[DataMember(Order=2)]
		public string Name
		{
			get{return name;}
			set{name = value;}
		}
		[DataMember(Order=3)]
		public string[] Values
		{
			// Unlike the ArrayList-backed arrays, Values is stored and returned as the same array
			// reference, so changing the returned array changes this entry.
			get{return values;}
			set{values = value;}
		}
	}

	/// <summary>
	/// One keypad record, written as Keypad. Members with Order 1 to 12 are written in that order,
	/// followed by the Properties list. SessionXml.getXMLMetaData finds a record by Key.
	/// </summary>
	[DataContract(Name = "Keypad")]
	public class XMLMetaData
	{
		private int id;
		private string key;
		private string name;
		private string serialNumber;
		private int weight;
		private int score;
		private bool presence;
		private bool valid;
		private bool elim;
		private string category;
		private int keypadId;
		private int channel;

		[DataMember(Order=1)]
		public int Id
		{
			get{return id;}
			set{id = value;}
		}

		[DataMember(Order=2)]
		public string Key
		{
			get{return key;}
			set{key = value;}
		}
		[DataMember(Order=3)]
		public string Name
		{
			get{return name;}
			set{name = value;}
		}

		[DataMember(Order=4)]
		public string SerialNumber
		{
			get{return serialNumber;}
			set{serialNumber = value;}
		}

		[DataMember(Order=5)]
		public int Weight
		{
			get{return weight;}
			set{weight = value;}
		}

		[DataMember(Order=6)]
		public int Score
		{
			get{return score;}
			set{score = value;}
		}

		[DataMember(Order=7)]
		public bool Presence
		{
			get{return presence;}
			set{presence = value;}
		}
		[DataMember(Order = 8)]
		public bool Valid
		{
			get { return valid; }
			set { valid = value; }
		}
		[DataMember(Order = 9)]
		public bool Eliminate
		{
			get { return elim; }
			set { elim = value; }
		}

		[DataMember(Order = 10)]
		public string Category
		{
			get{return category;}
			set{category = value;}
		}

		[DataMember(Order = 11)]
		public int KeypadId
		{
			get { return keypadId; }
			set { keypadId = value; }
		}

		[DataMember(Order = 12)]
		public int Channel
		{
			get { return channel; }
			set { channel = value; }
		}

		// properties as an array
		[DataMember (Name = "Properties", Order = 13)]
		public XMLProperty[] Properties
		{
			get
			{
				// Copies the property list into a new array. The XMLProperty objects themselves
				// are shared, not copied.
				XMLProperty[] properties = new XMLProperty[this.properties.Count];
				this.properties.CopyTo(properties);
				return properties;
			}
			set 
			{
				// On load the field initializer has not run, so the list may need to be created
				// here.
				if(this.properties == null)
					this.properties = new ArrayList();
				this.properties.Clear();
				if(value == null)
					return;
				foreach(XMLProperty property in value)
					this.properties.Add(property);
			}
		}

		private ArrayList properties = new ArrayList();
		public void addProperties(XMLProperty prop)
		{
			properties.Add(prop);
		}
		/// <summary>
		/// Returns the first property whose Name equals name (ordinal), else null. addProperties
		/// does not keep names unique.
		/// </summary>
		public XMLProperty getXMLProperty(string name)
		{
			for(int i=0;i<properties.Count;i++)
			{
				XMLProperty property=(XMLProperty)properties[i];
				if(property.Name.Equals(name))
					return property;
			}
			return null;
		}
	}
	/// <summary>
	/// A plain name/value string pair. Each item of a keypad's Properties is written as a Property
	/// element.
	/// </summary>
	[DataContract(Name = "Property")]
	public class XMLProperty
	{
		private string name;
		private string value1;

		[DataMember(Order=1)]
		public string Name
		{
			get{return name;}
			set{name = value;}
		}
		[DataMember(Order=2)]
		public string Value
		{
			get{return value1;}
			set{value1 = value;}
		}
	}

	/// <summary>
	/// A question with its settings, counts, ten integer values K1 to K10 and four lists: answers,
	/// votes, moment-to-moment votes and global moment counts. Each list is stored in an ArrayList
	/// behind a copying array property.
	/// </summary>
	[DataContract(Name = "Question")]
	public class XMLQuestion
	{ 
        private string label;
        private string demoName;
        /// <summary>
        /// The initial values here (1 digit, empty file and slide names) apply only to objects
        /// created with new. A deserialized question takes these values from the XML, because the
        /// serializer skips initializers.
        /// </summary>
        private int maxDigitsNumber = 1;
        //
        // PRIORITY
        //
        private int[] prioDyn;
		private string question;
		private DateTime timeStamp;
		private int weight;
		private int noVoteWeight;
		private int numberOfAnswers;
		private int givenVotes;
		private int validVotes;
		private string properties;
		private string category;
		private bool rating;
		private bool ranking;
		private string pptFileName = "";
		private string slideName = "";

		// variables for Graduated Response Variables
		private int k1; 
		private int k2;
		private int k3;
		private int k4;
		private int k5;
		private int k6;
		private int k7;
		private int k8;
		private int k9;
		private int k10;
		
		[DataMember(Order=1)]
		public string Label
		{
			get{return label;}
			set{label = value;}
		}

        [DataMember(Order = 2)]
        public int MaxDigitsNumber
        {
            get { return maxDigitsNumber; }
            set { maxDigitsNumber = value; }
        }

        /// <summary>
        /// With EmitDefaultValue false, a null PrioDyn is not written at all. On load, the missing
        /// element leaves the field null.
        /// </summary>
        [DataMember(Order = 3, EmitDefaultValue = false)]
        public int[] PrioDyn
        {
            get { return prioDyn; }
            set { prioDyn = value; }
        }

        [DataMember(Order=4)]
		public string Question
		{
			get{return question;}
			// The setter stores value.RemoveTroubleCharacters() instead of value itself. The
			// serializer also sets DataMember properties through their setters, so text loaded
			// from a file passes through the same call.
			set{question = value.RemoveTroubleCharacters();}
		}
		[DataMember(Order=5)]
		public DateTime TimeStamp
		{
			get{return timeStamp;}
			set{timeStamp = value;}
		}
		[DataMember(Order=6)]
		public int Weight
		{
			get{return weight;}
			set{weight = value;}
		}
		[DataMember(Order=7)]
		public int NoVoteWeight
		{
			get{return noVoteWeight;}
			set{noVoteWeight = value;}
		}
		[DataMember(Order=8)]
		public int NumberOfAnswers
		{
			get{return numberOfAnswers;}
			set{numberOfAnswers = value;}
		}
		[DataMember(Order=9)]
		public int GivenVotes
		{
			get{return givenVotes;}
			set{givenVotes = value;}
		}
		[DataMember(Order=10)]
		public int ValidVotes
		{
			get{return validVotes;}
			set{validVotes = value;}
		}
		[DataMember(Order=11)]
		public string Properties
		{
			get{return properties;}
			set{properties = value.RemoveTroubleCharacters();}
		}
		/// <summary>
		/// A null Category is left out of the output.
		/// </summary>
		[DataMember(Order = 12, EmitDefaultValue = false)]
		public string Category
		{
			get{return category;}
			set{category = value.RemoveTroubleCharacters();}
		}
		[DataMember(Order=13)]
		public bool Rating
		{
			get{return rating;}
			set{rating = value;}
		}
		[DataMember (Order = 14)]
		public bool Ranking
		{
			get{return ranking;}
			set{ranking = value;}
		}
		[DataMember(Order=15)]
		public string PptFileName
		{
		    get { return pptFileName; }
		    set { pptFileName = value; }
		}
	    [DataMember(Order=16)]
	    public string SlideName
	    {
	        get { return slideName; }
	        set { slideName = value; }
	    }
	    /// <summary>
	    /// The -1.0 default applies only when a question is created with new. The member is always
	    /// written, so a loaded question takes whatever value the file holds.
	    /// </summary>
	    [DataMember(Order=17)]
	    public double FreeNumericInput { get; set; } = -1.0;

	    // variables for Graduated Response Variables (K1 to K10)
		[DataMember(Order=18)]
		public int K1
		{
			get{return k1;}
			set{k1 = value;}
		}
		[DataMember(Order=19)]
		public int K2
		{
			get{return k2;}
			set{k2 = value;}
		}
		[DataMember(Order=20)]
		public int K3
		{
			get{return k3;}
			set{k3 = value;}
		}
		[DataMember(Order=21)]
		public int K4
		{
			get{return k4;}
			set{k4 = value;}
		}
		[DataMember(Order=22)]
		public int K5
		{
			get{return k5;}
			set{k5 = value;}
		}
		[DataMember(Order=23)]
		public int K6
		{
			get{return k6;}
			set{k6 = value;}
		}
		[DataMember(Order=24)]
		public int K7
		{
			get{return k7;}
			set{k7 = value;}
		}
		[DataMember(Order=25)]
		public int K8
		{
			get{return k8;}
			set{k8 = value;}
		}
		[DataMember(Order=26)]
		public int K9
		{
			get{return k9;}
			set{k9 = value;}
		}
		[DataMember(Order=27)]
		public int K10
		{
			get{return k10;}
			set{k10 = value;}
		}

		// Answer as an array
		[DataMember (Name = "Answers", Order= 28)]
		public XMLAnswer[] Answers
		{
			get
			{
				// Answers are written as Answer elements.
				XMLAnswer[] answers = new XMLAnswer[this.answers.Count];
				this.answers.CopyTo(answers);
				return answers;
			}
			set 
			{
				if(this.answers == null)
					this.answers = new ArrayList();
				this.answers.Clear();
				if(value == null)
					return;
				foreach(XMLAnswer a in value)
					this.answers.Add(a);
			}
		}
		private ArrayList answers = new ArrayList();
		/// <summary>
		/// Appends only. NumberOfAnswers is a separate member and is not updated here.
		/// </summary>
		public void addAnswer(XMLAnswer ans)
		{
			answers.Add(ans);
		}

		// Vote as an array
		[DataMember (Name = "Votes", Order= 29)]
		public XMLVote[] Votes
		{
			get
			{
				XMLVote[] votes = new XMLVote[this.votes.Count];
				this.votes.CopyTo(votes);
				return votes;
			}
			set 
			{
				if(this.votes == null)
					this.votes = new ArrayList();
				this.votes.Clear();
				if(value == null)
					return;
				foreach(XMLVote a in value)
					this.votes.Add(a);
			}
		}

		private ArrayList votes = new ArrayList();

		/// <summary>
		/// GivenVotes and ValidVotes are separate counters and do not change when a vote is added.
		/// </summary>
		public void addVote(XMLVote vote)
		{
			votes.Add(vote);
		}
		/// <summary>
		/// Returns the first vote whose Key equals key (ordinal), or null.
		/// </summary>
		public XMLVote getXMLVote(string key)
		{
			for(int i=0;i<votes.Count;i++)
			{
				XMLVote vote=(XMLVote)votes[i];
				if(vote.Key.Equals(key))
					return vote;
			}
			return null;
		}
		
		// Moment 2 Moment votes as an array
		[DataMember (Name = "MomentToMomentVotes", Order= 30)]
		public XMLMomentToMomentVote[] MomentToMomentVotes
		{
			get
			{
				XMLMomentToMomentVote[] votes = new XMLMomentToMomentVote[this.momentToMomentVotes.Count];
				this.momentToMomentVotes.CopyTo(votes);
				return votes;
			}
			set 
			{
				if(this.momentToMomentVotes == null)
					this.momentToMomentVotes = new ArrayList();
				this.momentToMomentVotes.Clear();
				if(value == null)
					return;
				foreach(XMLMomentToMomentVote a in value)
					this.momentToMomentVotes.Add(a);
			}
		}
		
		private ArrayList momentToMomentVotes = new ArrayList();
		
		/// <summary>
		/// Appends one per-key series of timed votes. Nothing here prevents two series from having
		/// the same Key.
		/// </summary>
		public void addMomentToMonentVote(XMLMomentToMomentVote vote)
		{
			momentToMomentVotes.Add(vote);
		}
		/// <summary>
		/// Returns the first series whose Key equals key, or null. A series with a null Key throws
		/// NullReferenceException.
		/// </summary>
		public XMLMomentToMomentVote getXMLMomentToMomentVote(string key)
		{
			for(int i=0;i<momentToMomentVotes.Count;i++)
			{
				XMLMomentToMomentVote vote=(XMLMomentToMomentVote)momentToMomentVotes[i];
				if(vote.Key.Equals(key))
					return vote;
			}
			return null;
		}
		
		// Global Moment 2 Moment as an array
		[DataMember (Name = "GlobalMomentToMoment", Order= 31)]
		public XMLGlobalMoment[] GlobalMomentToMomentVotes
		{
			get
			{
				// Items are written as Vote elements, the contract name of XMLGlobalMoment.
				XMLGlobalMoment[] votes = new XMLGlobalMoment[this.globalMomentToMomentVotes.Count];
				this.globalMomentToMomentVotes.CopyTo(votes);
				return votes;
			}
			set 
			{
				if(this.globalMomentToMomentVotes == null)
					this.globalMomentToMomentVotes = new ArrayList();
				this.globalMomentToMomentVotes.Clear();
				if(value == null)
					return;
				foreach(XMLGlobalMoment a in value)
					this.globalMomentToMomentVotes.Add(a);
			}
		}
		
		private ArrayList globalMomentToMomentVotes = new ArrayList();
		
		public void addGlobalMomentToMonentVote(XMLGlobalMoment vote)
		{
			globalMomentToMomentVotes.Add(vote);
		}
	}

	/// <summary>
	/// A reduced question with no weights, category, K values or moment lists. It is written under
	/// the same Question contract name as XMLQuestion.
	/// </summary>
	[DataContract(Name = "Question")]
	public class XMLDemoQuestion
	{
		private string demoName;
		private int maxDigitsNumber = 1;
		private string question;
		private DateTime timeStamp;
		private int numberOfAnswers;
		private int givenVotes;
		private int validVotes;
		private string pptFileName = "";
		private string slideName = "";

		[DataMember(Order=1)]
		public string DemoName
		{
			get{return demoName;}
			set{demoName = value;}
		}

		[DataMember(Order=2)]
		public int MaxDigitsNumber
		{
			get{return maxDigitsNumber;}
			set{maxDigitsNumber = value;}
		}

		[DataMember(Order=3)]
		public string Question
		{
			get{return question;}
			set{question = value.RemoveTroubleCharacters();}
		}
		[DataMember(Order=4)]
		public DateTime TimeStamp
		{
			get{return timeStamp;}
			set{timeStamp = value;}
		}
		[DataMember(Order=5)]
		public int NumberOfAnswers
		{
			get{return numberOfAnswers;}
			set{numberOfAnswers = value;}
		}
		[DataMember(Order=6)]
		public int GivenVotes
		{
			get{return givenVotes;}
			set{givenVotes = value;}
		}
		[DataMember(Order=7)]
		public int ValidVotes
		{
			get{return validVotes;}
			set{validVotes = value;}
		}
		
		[DataMember(Order=8)]
		public string PptFileName
		{
		    get { return pptFileName; }
		    set { pptFileName = value; }
		}
	    [DataMember(Order=9)]
	    public string SlideName
	    {
	        get { return slideName; }
	        set { slideName = value; }
	    }
	    // Answer as an array
		[DataMember (Name = "Answers", Order= 10)]
		public XMLAnswer[] Answers
		{
			get
			{
				XMLAnswer[] answers = new XMLAnswer[this.answers.Count];
				this.answers.CopyTo(answers);
				return answers;
			}
			set 
			{
				if(this.answers == null)
					this.answers = new ArrayList();
				this.answers.Clear();
				if(value == null)
					return;
				foreach(XMLAnswer a in value)
					this.answers.Add(a);
			}
		}
		private ArrayList answers = new ArrayList();
		public void addAnswer(XMLAnswer ans)
		{
			answers.Add(ans);
		}

		// Vote as an array
		[DataMember (Name = "Votes", Order= 11)]
		public XMLVote[] Votes
		{
			get
			{
				XMLVote[] votes = new XMLVote[this.votes.Count];
				this.votes.CopyTo(votes);
				return votes;
			}
			set 
			{
				if(this.votes == null)
					this.votes = new ArrayList();
				this.votes.Clear();
				if(value == null)
					return;
				foreach(XMLVote a in value)
					this.votes.Add(a);
			}
		}

		private ArrayList votes = new ArrayList();

		public void addVote(XMLVote vote)
		{
			votes.Add(vote);
		}
		public XMLVote getXMLVote(string key)
		{
			for(int i=0;i<votes.Count;i++)
			{
				XMLVote vote=(XMLVote)votes[i];
				if(vote.Key.Equals(key))
					return vote;
			}
			return null;
		}
	}

	/// <summary>
	/// A single vote: a key, the vote text and an integer time.
	/// </summary>
	[DataContract(Name = "Vote")]
	public class XMLVote
	{
		private string key="";
		private string vote="";
		private int time; 

		[DataMember(Order=1)]
		public string Key
		{
			get{return key;}
			set{key = value;}
		}
		/// <summary>
		/// EmitDefaultValue false omits only a null Vote. The "" initial value is not the string
		/// default, so an empty vote is still written.
		/// </summary>
		[DataMember(Order=2, EmitDefaultValue = false)]
		public string Vote
		{
			get{return vote;}
			set{vote = value;}
		}
		
		[DataMember(Order=3)]
		public int Time
		{
			get{return time;}
			set{time = value;}
		}
	}
	
	/// <summary>
	/// One key with its series of timed votes. The moments are expected in ascending Time order for
	/// getXMLMoment to work.
	/// </summary>
	[DataContract(Name = "Vote")]
	public class XMLMomentToMomentVote
	{
		private string key;

		[DataMember(Order=1)]
		public string Key
		{
			get{return key;}
			set{key = value;}
		}

		// Moments as an array
		[DataMember (Name = "MomentVotes", Order= 2)]
		public XMLMoment[] Moments
		{
			get
			{
				XMLMoment[] moments = new XMLMoment[this.moments.Count];
				this.moments.CopyTo(moments);
				return moments;
			}
			set 
			{
				if(this.moments == null)
					this.moments = new ArrayList();
				this.moments.Clear();
				if(value == null)
					return;
				foreach(XMLMoment a in value)
					this.moments.Add(a);
			}
		}
		private ArrayList moments = new ArrayList();
		public void addMoment(XMLMoment moment)
		{
			moments.Add(moment);
		}
		
		/// <summary>
		/// Returns the last moment whose Time is at or before time, and stops at the first later
		/// one. For times 0, 5 and 12: time 7 gives the moment at 5, time 12 gives 12, and time -1
		/// or an empty list gives null. This is correct only if moments were added in ascending
		/// Time order.
		/// </summary>
		public XMLMoment getXMLMoment(int time)
		{
			XMLMoment currentVote = null;
			for(int i=0;i<moments.Count;i++)
			{
				XMLMoment vote=(XMLMoment)moments[i];
				if(vote.Time > time)
					return currentVote;
				else
					currentVote = vote;
			}
			
			return currentVote;
		}
	}

	/// <summary>
	/// A timed vote value. Vote is left out when null.
	/// </summary>
	[DataContract(Name = "Vote")]
	public class XMLMoment
	{
		private string vote="";
		
		[DataMember(Order=1)]
		public int Time
		{
			get{return time;}
			set{time = value;}
		}
		[DataMember(Order=2, EmitDefaultValue = false)]
		public string Vote
		{
			get{return vote;}
			set{vote = value;}
		}
		private int time; 
	}

	/// <summary>
	/// Four integer counts recorded at one time point.
	/// </summary>
	[DataContract(Name = "Vote")]
	public class XMLGlobalMoment
	{
		[DataMember(Order=1)]
		public int Time
		{
			get{return time;}
			set{time = value;}
		}
		[DataMember(Order=2)]
		public int Vote1
		{
			get{return vote1;}
			set{vote1 = value;}
		}
		[DataMember(Order=3)]
		public int Vote2
		{
			get{return vote2;}
			set{vote2 = value;}
		}
		[DataMember(Order=4)]
		public int Vote3
		{
			get{return vote3;}
			set{vote3 = value;}
		}
		[DataMember(Order=5)]
		public int Vote4
		{
			get{return vote4;}
			set{vote4 = value;}
		}
		
		private int time; 
		private int vote1; 
		private int vote2; 
		private int vote3; 
		private int vote4; 
	}

	/// <summary>
	/// One answer choice with its text, weight and a Right flag.
	/// </summary>
	[DataContract(Name = "Answer")]
	public class XMLAnswer
	{
		private string text="";
		private int weight;
		private bool right;

		[DataMember (Order=1, EmitDefaultValue = false)]
		public string Text
		{
			get{return text;}
			set{text = value.RemoveTroubleCharacters();}
		}
		[DataMember(Order=2)]
		public int Weight
		{
			get{return weight;}
			set{weight = value;}
		}
		
		/// <summary>
		/// A false Right is not written. On load the missing element leaves the field false, so the
		/// value is kept.
		/// </summary>
		[DataMember(Order=3, EmitDefaultValue = false)]
		public bool Right
		{
			get{return right;}
			set{right = value;}
		}
	}
}
