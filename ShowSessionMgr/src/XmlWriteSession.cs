/*
 * Keeps one session document in memory and moves voting session data between it and the program's
 * voter and question objects, with voters matched to their stored records by key. OpenWriter
 * creates or loads the document and sets the path that CloseWriter later saves to. SaveWriter
 * saves a copy to any path. WriteVote and ReadVote store and restore questions under the label "Q"
 * plus the question number, while WriteDemo and ReadDemo use a name string instead. The paired
 * Write and Read methods each copy a single voter field in one direction. Most failures are shown
 * in a message box or written to the trace, and the method still returns true.
 */
#region Using Directives

using System;
using System.Collections;

using System.ComponentModel;

using System.Diagnostics;
using System.Xml.Serialization;

using System.IO;
using System.Windows.Forms;
using JaldaDex;

#endregion

namespace ShowSessionMgr
{
	public class XmlWriteSession : SessionWriter
	{
		/// <summary>
		/// The document that every read and write acts on. CloseWriter sets it to null, after which
		/// the methods that check for null do nothing until OpenWriter runs again.
		/// </summary>
		private SessionXml sessionXml;
		/// <summary>
		/// The path CloseWriter saves to. Only OpenWriter sets it, so SaveWriter and Clear leave it
		/// unchanged.
		/// </summary>
		private String currentFilename;

		/// <summary>
		/// Starts with an empty document so calls made before OpenWriter have something to work on.
		/// OpenWriter replaces this document in every case.
		/// </summary>
		public XmlWriteSession()
		{
			sessionXml = new SessionXml();
		}
		~ XmlWriteSession()
		{
		}

		/// <summary>
		/// Returns false only when a named file is loaded and the load gives null. A null name
		/// starts a new empty session at the default path. Any other name loads that file. For
		/// example, "demo" that does not exist on disk becomes Config.SessionDirectory +
		/// "demo.xml".
		/// </summary>
		public bool OpenWriter(String filename)
		{
			sessionXml = new SessionXml();
			// The session directory is built from the default file path, so it is created even
			// when a different filename is passed.
			FileInfo fi = new FileInfo(Config.SessionDirectory + Config.SessionXmlFile);
			DirectoryInfo dirInfo = fi.Directory;
			if (!dirInfo.Exists) dirInfo.Create();
			// With no name, the default session file is overwritten with an empty document right
			// away, before anything is written to it.
			if (filename==null)
			{
				SessionXml.SaveXml(sessionXml, Config.SessionDirectory + Config.SessionXmlFile);
				currentFilename = Config.SessionDirectory + Config.SessionXmlFile;
			}
			else
			{
				fi = new FileInfo(filename);
				if (fi.Exists)
				{
					sessionXml  = SessionXml.LoadXml(filename);
				}
				else
				{
					// A missing name that already contains ".xml" is loaded exactly as given, with
					// no directory prefix. Only names without that text get the session directory
					// and the extension added.
					if (filename.IndexOf(".xml")==-1) filename = Config.SessionDirectory + filename + ".xml";
					sessionXml  = SessionXml.LoadXml(filename);
				}
				// The path is recorded before the null check, so a failed load still leaves
				// currentFilename pointing at the requested file.
				currentFilename = filename;
				if (sessionXml == null)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Saves to the path recorded by OpenWriter and then drops the document. The document is
		/// dropped even when the save throws, so the data in memory is lost after the error
		/// message.
		/// </summary>
		public void CloseWriter()
		{
			if (sessionXml == null) return;
			try
			{
				SessionXml.SaveXml(sessionXml, currentFilename);
				sessionXml = null;
				return;
			}
			catch (Exception e)
			{
				MessageBox.Show(MessagesRes.XmlSessionCloseError + e.Message);
				sessionXml = null;
				return;
			}
		}
	
		/// <summary>
		/// Replaces the document with an empty one only while a writer is open. The next
		/// CloseWriter then overwrites the file at currentFilename with that empty session.
		/// </summary>
		public void Clear()
		{
			if (sessionXml == null) return;
			sessionXml = new SessionXml();
		}

		public void Purge(int votersNumber, int votesNumber)
		{
		}

		public void ShowHide()
		{
		}

		/// <summary>
		/// Saves to the given path without changing currentFilename. A later CloseWriter still
		/// writes to the path from OpenWriter.
		/// </summary>
		public void SaveWriter(String filename)
		{
			if (sessionXml == null) return;
			SessionXml.SaveXml(sessionXml,filename);
		}

		/// <summary>
		/// Returns false only when no document is open. An exception during the assignments is
		/// reported in a message box, and the method still returns true. The init argument is not
		/// read.
		/// </summary>
		public bool WriteMetaData(String internalSessionName, int votersNumber, int propertiesNumber, int voteNumber, int maxTeamScoring, bool init)
		{
			if (sessionXml == null) return false;
			try 
			{
				sessionXml.InternalSessionName = internalSessionName;
				sessionXml.NumberOfVoters = votersNumber;
				sessionXml.NumberOfDemographicValues = propertiesNumber;
				sessionXml.NumberOfQuestions = voteNumber;
				sessionXml.MaxTeamScoring = maxTeamScoring;
			}
			catch (Exception e)
			{
				MessageBox.Show(MessagesRes.XmlSessionMetaError + e.Message);
			}
			return true;
		}

		/// <summary>
		/// These getters read the document directly and do not check it for null first.
		/// </summary>
		public String GetInternalSessionName()
		{
			return sessionXml.InternalSessionName;
		}
		public int GetVotersNumber()
		{
			return sessionXml.NumberOfVoters;
		}
		public int GetMaxTeamScoring()
		{
			return sessionXml.MaxTeamScoring;
		}
		public int GetPropertiesNumber()
		{
			return sessionXml.NumberOfDemographicValues;
		}
		public String GetMessage(int col, int row)
		{
			return "";
		}
		public String[] GetMessages(int col, int row, int rowCount)
		{
			return new String[0];
		}
		public String[] GetProxyVotes(int questionNumber, int rowCount)
		{
			return new String[0];
		}
		/// <summary>
		/// Sets the same stored count that WriteMetaData fills from propertiesNumber.
		/// </summary>
		public bool SetPropertiesNumber(int count)
		{
			sessionXml.NumberOfDemographicValues = count;
			return true;
		}
		public int GetVoteNumber()
		{
			return sessionXml.NumberOfQuestions;
		}

		/// <summary>
		/// Adds one metadata record per voter, in array order. The per-field methods and
		/// WriteProperty later find these records by key, so this call comes first for those
		/// methods to have records to update.
		/// </summary>
		public bool WriteVoterList(VoterEntry []sortedVoters)
		{
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				XMLMetaData xmlMetaData = new XMLMetaData();
				try
				{
					xmlMetaData.Id = sortedVoters[row].GetId();
					xmlMetaData.Key = sortedVoters[row].GetKey();
					xmlMetaData.Name = sortedVoters[row].GetName();
					xmlMetaData.SerialNumber = sortedVoters[row].GetKeypadSerialNumber();
					xmlMetaData.Weight = sortedVoters[row].GetWeight();
					xmlMetaData.Score = sortedVoters[row].GetScore();
					xmlMetaData.Presence = sortedVoters[row].GetPresence();
					xmlMetaData.Valid = sortedVoters[row].GetValid();
					xmlMetaData.Eliminate = sortedVoters[row].GetEliminate();
					xmlMetaData.KeypadId = sortedVoters[row].GetKeypadId();
					xmlMetaData.Channel = sortedVoters[row].GetBaseChannel();
				}
				catch (Exception e)
				{
					MessageBox.Show(MessagesRes.XmlSessionVoterError+(row+1)+". Error : "+e.Message);
				}
				// Runs outside the try, so a voter whose getter threw is still added with the
				// fields assigned up to the failure.
				sessionXml.addMetadata(xmlMetaData);
			}
			return true;
		}

		/// <summary>
		/// The result has one entry per stored record, in stored order. Each entry is created
		/// before its setters run, so a failing setter leaves a partly filled voter in the array
		/// rather than a gap.
		/// </summary>
		public VoterEntry[] ReadVoterList()
		{
			XMLMetaData[] metatData = sessionXml.MetaData;
			VoterEntry[] sortedVoters = new VoterEntry[metatData.Length];
			for (int i = 0; i < metatData.Length; i++)
			{
				try
				{
					sortedVoters[i] = new VoterEntry();
					sortedVoters[i].SetId(metatData[i].Id);
					sortedVoters[i].SetKey(metatData[i].Key);
					sortedVoters[i].SetName(metatData[i].Name);
					sortedVoters[i].SetKeypadSerialNumber(metatData[i].SerialNumber);
					sortedVoters[i].SetWeight(metatData[i].Weight);
					sortedVoters[i].SetScore(metatData[i].Score);
					sortedVoters[i].SetPresence(metatData[i].Presence);
					sortedVoters[i].SetValid(metatData[i].Valid);
					sortedVoters[i].SetEliminate(metatData[i].Eliminate);
					sortedVoters[i].SetKeypadId(metatData[i].KeypadId);
					sortedVoters[i].SetBaseChannel(metatData[i].Channel);
				}
				catch (Exception e)
				{
					MessageBox.Show(MessagesRes.XmlSessionVoterReadError+(i+1)+". Error : "+e.Message);			
				}
			}
			return sortedVoters;
		}

		/// <summary>
		/// Registers the property name and its allowed values under the given index, then stores
		/// each voter's value for that property in the voter's record. An existing property of the
		/// same name is updated in place. Voters with no stored record are skipped.
		/// </summary>
		public bool WriteProperty(int index,String name, String []values, VoterEntry []sortedVoters)
		{
			XMLPropertyIndex xmlPropertyIndex = new XMLPropertyIndex();
			xmlPropertyIndex.Index = index;
			xmlPropertyIndex.Name = name;
			xmlPropertyIndex.Values = values;
			sessionXml.addPropertyIndex(xmlPropertyIndex);
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				VoterEntry voterEntry = sortedVoters[row];
				String value = voterEntry.GetProperty(name);
				try
				{
					// Records are looked up by voter key, not by row, so the order of sortedVoters
					// does not matter here.
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(voterEntry.GetKey());
					if (xmlMetaData != null)
					{
						XMLProperty xmlProperty = xmlMetaData.getXMLProperty(name);
						if (xmlProperty == null)
						{
							xmlProperty = new XMLProperty();
							xmlProperty.Name = name;
							xmlProperty.Value = value;
							xmlMetaData.addProperties(xmlProperty);
						}
						else
						{
							xmlProperty.Value = value;
						}
					}
				}
				catch (Exception e)
				{
					Trace.WriteLine("xml write "+name+","+e.Message+","+e.StackTrace+","+e.InnerException);
					MessageBox.Show(MessagesRes.XmlSessionVoterWriteError+(row+1)+". Error : "+e.Message+" ("+e.StackTrace+")");			
				}
			}
			return true;
		}

		/// <summary>
		/// Falls back to a generated name when no index entry exists, for example "Property 3" for
		/// index 3. The result is therefore never null.
		/// </summary>
		public String ReadPropertyName(int index)
		{
			XMLPropertyIndex xmlPropertyIndex = sessionXml.getXMLPropertyIndex(index);
			if (xmlPropertyIndex != null) return xmlPropertyIndex.Name;
			return "Property "+index;
		}

		/// <summary>
		/// Unlike ReadPropertyName, returns null when the index is not registered.
		/// </summary>
		public String[] ReadPropertyValues(int index)
		{
			XMLPropertyIndex xmlPropertyIndex = sessionXml.getXMLPropertyIndex(index);
			if (xmlPropertyIndex != null) return xmlPropertyIndex.Values;
			return null;
		}

		/// <summary>
		/// Copies each voter's stored value for the property back into the voter. It also collects
		/// the distinct non-empty values in the order they are first seen. For example, stored
		/// values "A", "", "B", "A" give ["A", "B"].
		/// </summary>
		public String[] ReadPropertyValues(int index, VoterEntry []sortedVoters)
		{
			ArrayList values = new ArrayList();
			String name = ReadPropertyName(index);
			// ReadPropertyName never returns null, so this branch always runs. With a fallback
			// name, the voters' records hold no matching property, and the result is empty.
			if (name != null)
			{
				for (int row = 0; row < sortedVoters.Length; row++)
				{
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(sortedVoters[row].GetKey());
					if (xmlMetaData != null)
					{
						XMLProperty xmlProperty = xmlMetaData.getXMLProperty(name);
						if (xmlProperty != null)
						{
							sortedVoters[row].SetProperty(name, xmlProperty.Value);
							if (!xmlProperty.Value.Equals("") && !values.Contains(xmlProperty.Value)) values.Add(xmlProperty.Value);
						}
					}
				}
			}
			String []propertyValues = new String[values.Count];
			for (int i = 0; i < values.Count; i++) propertyValues[i] = (string)values[i];
			return propertyValues;
		}

		public void ClearCurrentVote(VoterEntry []sortedVoters)
		{
		}

		/// <summary>
		/// Builds a question record labelled "Q" followed by num, for example "Q5" for num 5, and
		/// appends it to the document. Ordinary questions store per-key vote counts and one vote
		/// per voter. Moment-to-moment questions store totals over time and each voter's timed
		/// votes.
		/// </summary>
		public bool WriteVote(QuestionEntry question, int num, VoterEntry []sortedVoters, bool secretMode)
		{			
			XMLQuestion xmlQuestion = new XMLQuestion();

			try
			{
				// ReadVote and PurgeVote accept a stored question only if this label matches the
				// index they were asked for.
				xmlQuestion.Label = "Q" + Convert.ToString(num);
				if (question.getDynamicPrio()) xmlQuestion.PrioDyn = question.getDynamicPrioWeights();
				xmlQuestion.TimeStamp = question.getTimeStamp();
				if (question.getQuestion() != null)
				{
					xmlQuestion.MaxDigitsNumber = question.getQuestion().getMaxDigitsNumber();
					xmlQuestion.Category = question.getQuestion().getCategory();
					xmlQuestion.Question = question.getQuestion().getText();
					xmlQuestion.Weight = question.getQuestion().getWeight();
					xmlQuestion.NoVoteWeight = question.getQuestion().getNoVoteWeight();
					xmlQuestion.Rating = question.getQuestion().GetRatingVote();
					xmlQuestion.Ranking = question.getQuestion().GetPreferenceOrderVoting();
					xmlQuestion.SlideName = question.SlideName;
					xmlQuestion.PptFileName = question.PptFileName;
					xmlQuestion.FreeNumericInput = question.FreeNumericInput;
					Answer []answers = question.getQuestion().getAnswers();
					for (int i = 0; i < answers.Length; i++)
					{
						XMLAnswer xmlAnswer = new XMLAnswer();
						xmlAnswer.Text = answers[i].getText();
						xmlAnswer.Weight = answers[i].getWeight();
						xmlAnswer.Right = answers[i].isRight();
						xmlQuestion.addAnswer(xmlAnswer);
					}
					xmlQuestion.NumberOfAnswers = answers.Length;
				}
				xmlQuestion.Properties = question.getQuestionPropertiesString();

				if (!question.isMomentToMoment())
				{
					// Counts for keys "1" to "9" go to K1 to K9, and key "0" is stored in K10.
					xmlQuestion.K1           = question.getValidVote("1");
					xmlQuestion.K2           = question.getValidVote("2");
					xmlQuestion.K3           = question.getValidVote("3");
					xmlQuestion.K4           = question.getValidVote("4");
					xmlQuestion.K5           = question.getValidVote("5");
					xmlQuestion.K6           = question.getValidVote("6");
					xmlQuestion.K7           = question.getValidVote("7");
					xmlQuestion.K8           = question.getValidVote("8");
					xmlQuestion.K9           = question.getValidVote("9");
					xmlQuestion.K10          = question.getValidVote("0");
					xmlQuestion.ValidVotes   = question.getValidVoteNumber();
					xmlQuestion.GivenVotes   = question.getGivenVoteNumber();
				}
				else
				{
					// The loop index starts at 0, but the stored times start at 1. For example, a
					// maximum of 3 gives entries for times 1, 2 and 3, each with four vote totals.
					for (int time = 0; time < question.getMaxMomentToMomentTime(); time++)
					{
						XMLGlobalMoment xmlGlobalMoment = new XMLGlobalMoment();
						xmlGlobalMoment.Time = time+1;
						xmlGlobalMoment.Vote1 = question.getGlobalMomentToMoment(1,time+1);
						xmlGlobalMoment.Vote2 = question.getGlobalMomentToMoment(2,time+1);
						xmlGlobalMoment.Vote3 = question.getGlobalMomentToMoment(3,time+1);
						xmlGlobalMoment.Vote4 = question.getGlobalMomentToMoment(4,time+1);
						xmlQuestion.addGlobalMomentToMonentVote(xmlGlobalMoment);
					}
				}
	
				// A null voter list is allowed here and stores the question with no individual
				// votes.
				if (sortedVoters != null)
				{
					for (int row = 0; row < sortedVoters.Length; row++)
					{
						try
						{
							String key = sortedVoters[row].GetKey();
							if (question.isMomentToMoment())
							{
								XMLMomentToMomentVote xmlMomentToMomentVote = new XMLMomentToMomentVote();
								xmlMomentToMomentVote.Key = key;
								String completedString = question.getMomentToMomentCompletedString(key);
								if (completedString != null)
								{
									// The string is split on ';', and the loop stops before the
									// last piece, which is empty when the string ends with ';'.
									// For example, "3=A;7=B;" gives moments (3,"A") and (7,"B").
									// Pieces without exactly one '=' are skipped.
									String []completion = completedString.Split( new char[]{';'});
									for (int l = 0; l < completion.Length-1; l++)
									{
										String []c = completion[l].Split( new char[]{'='});
										if (c.Length == 2)
										{
											XMLMoment xmlMoment = new XMLMoment();
											// A time that is not a number throws here. The
											// per-voter catch then drops this voter's whole moment
											// entry, because the add below is never reached.
											xmlMoment.Time = Convert.ToInt32(c[0]);
											xmlMoment.Vote = c[1];
											xmlMomentToMomentVote.addMoment(xmlMoment);
										}
									}
								}
								xmlQuestion.addMomentToMonentVote(xmlMomentToMomentVote);
							}
							else
							{
								XMLVote xmlVote =  new XMLVote();
								xmlVote.Key = key;
								xmlVote.Vote = question.getVote(key);
								xmlVote.Time = question.getRealTime(key);
								xmlQuestion.addVote(xmlVote);
							}
						}
						catch (Exception e)
						{
							Trace.WriteLine("xml write sortedVoters error : "+e.Message);
						}
					}
				}
				// Reached only when nothing outside the per-voter try failed. Otherwise the
				// question is not stored, an error is shown, and true is still returned.
				sessionXml.addQuestion(xmlQuestion);
			}
			catch (Exception e)
			{
				Trace.WriteLine("xml write "+e.Message+","+e.StackTrace+","+e.InnerException);
				MessageBox.Show(MessagesRes.XmlSessionWriteError+e.Message +","+e.StackTrace);
			}
			
			return true;
		}

		/// <summary>
		/// Finds the stored question for the index and returns null unless its label is "Q" plus
		/// that index. It then rebuilds the question, its answers, and the plain votes of the given
		/// voters.
		/// </summary>
		public QuestionEntry ReadVote(int index, VoterEntry []sortedVoters)
		{
			XMLQuestion l_xmlQuestion = sessionXml.getXMLQuestion(index);
			if (l_xmlQuestion == null) return null;
			if (!("Q"+Convert.ToString(index)).Equals(l_xmlQuestion.Label)) return null;
			QuestionEntry question = new QuestionEntry();
			Question questionEntry = new Question();
			// All header fields share one try. A failure stops the fields after it, but the
			// question is still returned with whatever was set.
			try
			{
				questionEntry.setText(l_xmlQuestion.Question);
				questionEntry.setCategory(l_xmlQuestion.Category);
				questionEntry.setWeight(l_xmlQuestion.Weight);
				questionEntry.setNoVoteWeight(l_xmlQuestion.NoVoteWeight);
				questionEntry.SetRatingVote(l_xmlQuestion.Rating);
				question.SlideName = l_xmlQuestion.SlideName;
				question.PptFileName = l_xmlQuestion.PptFileName;
				questionEntry.SetPreferenceOrderVoting(l_xmlQuestion.Ranking);
				question.FreeNumericInput = l_xmlQuestion.FreeNumericInput;
				if (l_xmlQuestion.PrioDyn != null)
				{
					question.setDynamicPrio(true);
					question.setDynamicPrioWeights(l_xmlQuestion.PrioDyn);
				}
				questionEntry.setMaxDigitsNumber(l_xmlQuestion.MaxDigitsNumber);
			}
			catch (Exception) 
			{ 
			}
			question.setQuestion(questionEntry);
			// Each answer has its own try, so one bad answer is skipped without losing the others.
			for (int i = 0; i < l_xmlQuestion.Answers.Length; i++)
			{
				try
				{
					XMLAnswer l_xmlAnswer = l_xmlQuestion.Answers[i];
					Answer answer = new Answer(l_xmlAnswer.Text);
					answer.setRight(l_xmlAnswer.Right);
					answer.setWeight(l_xmlAnswer.Weight);
					questionEntry.addAnswer(answer);
				}
				catch (Exception) 
				{ 
				}
			}
			question.setQuestionPropertiesString(l_xmlQuestion.Properties);
			// Unlike WriteVote, sortedVoters is used here without a null check.
			Trace.WriteLine("sortedVoters Length "+sortedVoters.Length);
			for (int i = 0; i < sortedVoters.Length; i++)
			{
				String key = sortedVoters[i].GetKey();
				XMLVote l_xmlVote = l_xmlQuestion.getXMLVote(key);
				if (l_xmlVote != null)
				{
					// Votes that are null, empty or contain '=' are not restored. Votes blanked by
					// PurgeVote are therefore left out. The real time is restored along with the
					// vote, and the elapsed time is reset to zero.
					if ((l_xmlVote.Vote != null) && (!l_xmlVote.Vote.Equals("")) && (l_xmlVote.Vote.IndexOf("=") == -1))
					{
						Trace.WriteLine("vote add for " + key);
						question.addVote(key, l_xmlVote.Vote);
						question.addRealTime(key, l_xmlVote.Time);
						question.addTime(key, System.TimeSpan.Zero);
					}
				}
			}
			return question;
		}

		/// <summary>
		/// Stores a demo question named by the properties string. Nothing is stored for
		/// moment-to-moment questions. The valid and given counts are written only when a question
		/// text object is present. A failure for one voter is ignored without a message.
		/// </summary>
		public bool WriteDemo(QuestionEntry question, String properties, VoterEntry []sortedVoters, bool secretMode)
		{			
			XMLDemoQuestion xmlDemoQuestion = new XMLDemoQuestion();

			try
			{
				// ReadDemo finds this record by name, so a second demo written with the same name
				// may not be the one read back.
				xmlDemoQuestion.DemoName = properties;
				xmlDemoQuestion.TimeStamp = question.getTimeStamp();
				if (question.getQuestion() != null)
				{
					xmlDemoQuestion.MaxDigitsNumber = question.getQuestion().getMaxDigitsNumber();
					xmlDemoQuestion.Question = question.getQuestion().getText();
					xmlDemoQuestion.SlideName = question.SlideName;
					xmlDemoQuestion.PptFileName = question.PptFileName;
					xmlDemoQuestion.ValidVotes   = question.getValidVoteNumber();
					xmlDemoQuestion.GivenVotes   = question.getGivenVoteNumber();
					Answer []answers = question.getQuestion().getAnswers();
					for (int i = 0; i < answers.Length; i++)
					{
						XMLAnswer xmlAnswer = new XMLAnswer();
						xmlAnswer.Text = answers[i].getText();
						xmlAnswer.Weight = answers[i].getWeight();
						xmlAnswer.Right = answers[i].isRight();
						xmlDemoQuestion.addAnswer(xmlAnswer);
					}
					xmlDemoQuestion.NumberOfAnswers = answers.Length;
				}
	
					for (int row = 0; row < sortedVoters.Length; row++)
					{
						try
						{
							String key = sortedVoters[row].GetKey();
							XMLVote xmlVote =  new XMLVote();
							xmlVote.Key = key;
							xmlVote.Vote = question.getVote(key);
							xmlVote.Time = question.getRealTime(key);
							xmlDemoQuestion.addVote(xmlVote);
						}
						catch (Exception) 
						{ 
						}
					}
				sessionXml.addDemoQuestion(xmlDemoQuestion);
			}
			catch (Exception e)
			{
				Trace.WriteLine("xml write "+e.Message+","+e.StackTrace+","+e.InnerException);
				MessageBox.Show(MessagesRes.XmlSessionWriteError+e.Message +","+e.StackTrace);
			}
			
			return true;
		}
		
		/// <summary>
		/// Finds the demo by name and returns null unless the stored name matches exactly. It then
		/// rebuilds the question, answers and votes in the same way as ReadVote.
		/// </summary>
		public QuestionEntry ReadDemo(String properties, VoterEntry []sortedVoters)
		{
			XMLDemoQuestion l_xmlDemo = sessionXml.getXMLDemoQuestion(properties);
			if (l_xmlDemo == null) return null;
			if (!properties.Equals(l_xmlDemo.DemoName)) return null;
			QuestionEntry question = new QuestionEntry();
			Question questionEntry = new Question();
			try
			{
				questionEntry.setText(l_xmlDemo.Question);
				question.SlideName = l_xmlDemo.SlideName;
				question.PptFileName = l_xmlDemo.PptFileName;
				questionEntry.setMaxDigitsNumber(l_xmlDemo.MaxDigitsNumber);
			}
			catch (Exception) 
			{ 
			}
			question.setQuestion(questionEntry);
			for (int i = 0; i < l_xmlDemo.Answers.Length; i++)
			{
				try
				{
					XMLAnswer l_xmlAnswer = l_xmlDemo.Answers[i];
					Answer answer = new Answer(l_xmlAnswer.Text);
					answer.setRight(l_xmlAnswer.Right);
					answer.setWeight(l_xmlAnswer.Weight);
					questionEntry.addAnswer(answer);
				}
				catch (Exception) 
				{ 
				}
			}
			for (int i = 0; i < sortedVoters.Length; i++)
			{
				String key = sortedVoters[i].GetKey();
				XMLVote l_xmlVote = l_xmlDemo.getXMLVote(key);
				if (l_xmlVote == null) continue;
				// Unlike ReadVote, the real time is restored for every voter who has a record,
				// even when the vote itself is skipped. The elapsed time is not reset.
				if ((l_xmlVote.Vote != null) && (!l_xmlVote.Vote.Equals("")) && (l_xmlVote.Vote.IndexOf("=") == -1)) question.addVote(key, l_xmlVote.Vote);
				question.addRealTime(key, l_xmlVote.Time);
			}
			return question;
		}
		
		/// <summary>
		/// Blanks the stored vote of each listed voter for question "Q" plus voteNumber, keeping
		/// the record and its time. Returns false if that question is missing or its label differs.
		/// </summary>
		public bool PurgeVote(int voteNumber, VoterEntry [] sortedVoters)
		{
			XMLQuestion l_xmlQuestion = sessionXml.getXMLQuestion(voteNumber);
			if (l_xmlQuestion == null) return false;
			if (!("Q"+Convert.ToString(voteNumber)).Equals(l_xmlQuestion.Label)) return false;
			for (int i = 0; i < sortedVoters.Length; i++)
			{
				String key = sortedVoters[i].GetKey();
				XMLVote l_xmlVote = l_xmlQuestion.getXMLVote(key);
				if (l_xmlVote != null) l_xmlVote.Vote = "";
			}
			return true;
		}

		/// <summary>
		/// Each Write and Read pair below copies one field between a voter and the record with the
		/// same key. Voters without a record are left unchanged, and exceptions are ignored one
		/// voter at a time. All of them return true.
		/// </summary>
		public bool WriteScores(VoterEntry []sortedVoters)
		{
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				VoterEntry voter = sortedVoters[row];
				try
				{
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(voter.GetKey());
					if (xmlMetaData != null) xmlMetaData.Score = voter.GetScore();
				}
					catch (Exception) 
				{ 
				}
			}
			return true;
		}
		/// <summary>
		/// Reads scores back into the voters. This is the reverse of WriteScores.
		/// </summary>
		public bool ReadScores(VoterEntry []sortedVoters)
		{
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				VoterEntry voter = sortedVoters[row];
				try
				{
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(voter.GetKey());
					if (xmlMetaData != null) voter.SetScore(xmlMetaData.Score);
				}
					catch (Exception) 
				{ 
				}
			}
			return true;
		}
		

		/// <summary>
		/// Stores each voter's weight in its record. This is the same field that WriteVoterList
		/// first fills.
		/// </summary>
		public bool WriteWeights(VoterEntry []sortedVoters)
		{
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				VoterEntry voter = sortedVoters[row];
				try
				{
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(voter.GetKey());
					if (xmlMetaData != null) xmlMetaData.Weight = voter.GetWeight();
				}
					catch (Exception) 
				{ 
				}
			}
			return true;
		}
		/// <summary>
		/// Reads weights back into the voters. This is the reverse of WriteWeights.
		/// </summary>
		public bool ReadWeights(VoterEntry []sortedVoters)
		{
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				VoterEntry voter = sortedVoters[row];
				try
				{
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(voter.GetKey());
					if (xmlMetaData != null) voter.SetWeight(xmlMetaData.Weight);
				}
					catch (Exception) 
				{ 
				}
			}
			return true;
		}
		

		/// <summary>
		/// Updates the name and also the keypad serial number, so one call keeps both in step.
		/// </summary>
		public bool WriteNames(VoterEntry []sortedVoters)
		{
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				VoterEntry voter = sortedVoters[row];
				try
				{
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(voter.GetKey());
					if (xmlMetaData != null) 
					{
						xmlMetaData.Name = voter.GetName();
						xmlMetaData.SerialNumber = voter.GetKeypadSerialNumber();
					}
				}
					catch (Exception) 
				{ 
				}
			}
			return true;
		}
		/// <summary>
		/// Restores the name and serial number together. This is the reverse of WriteNames.
		/// </summary>
		public bool ReadNames(VoterEntry []sortedVoters)
		{
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				VoterEntry voter = sortedVoters[row];
				try
				{
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(voter.GetKey());
					if (xmlMetaData != null) 
					{
						voter.SetName(xmlMetaData.Name);
						voter.SetKeypadSerialNumber(xmlMetaData.SerialNumber);
					}
				}
					catch (Exception) 
				{ 
				}
			}
			return true;
		}
		

		/// <summary>
		/// Stores presence per voter key.
		/// </summary>
		public bool WritePresences(VoterEntry []sortedVoters)
		{
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				VoterEntry voter = sortedVoters[row];
				try
				{
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(voter.GetKey());
					if (xmlMetaData != null) xmlMetaData.Presence = voter.GetPresence();
				}
					catch (Exception) 
				{ 
				}
			}
			return true;
		}
		/// <summary>
		/// Reads presence back into the voters. This is the reverse of WritePresences.
		/// </summary>
		public bool ReadPresences(VoterEntry []sortedVoters)
		{
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				VoterEntry voter = sortedVoters[row];
				try
				{
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(voter.GetKey());
					if (xmlMetaData != null) voter.SetPresence(xmlMetaData.Presence);
				}
					catch (Exception) 
				{ 
				}
			}
			return true;
		}

		/// <summary>
		/// Stores the valid flag per voter key.
		/// </summary>
		public bool WriteValids(VoterEntry []sortedVoters)
		{
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				VoterEntry voter = sortedVoters[row];
				try
				{
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(voter.GetKey());
					if (xmlMetaData != null) xmlMetaData.Valid = voter.GetValid();
				}
					catch (Exception) 
				{ 
				}
			}
			return true;
		}
		/// <summary>
		/// Reads the valid flag back into the voters. This is the reverse of WriteValids.
		/// </summary>
		public bool ReadValids(VoterEntry []sortedVoters)
		{
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				VoterEntry voter = sortedVoters[row];
				try
				{
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(voter.GetKey());
					if (xmlMetaData != null) voter.SetValid(xmlMetaData.Valid);
				}
					catch (Exception) 
				{ 
				}
			}
			return true;
		}


		/// <summary>
		/// Stores the eliminate flag per voter key.
		/// </summary>
		public bool WriteEliminates(VoterEntry []sortedVoters)
		{
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				VoterEntry voter = sortedVoters[row];
				try
				{
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(voter.GetKey());
					if (xmlMetaData != null) xmlMetaData.Eliminate = voter.GetEliminate();
				}
					catch (Exception) 
				{ 
				}
			}
			return true;
		}
		/// <summary>
		/// Reads the eliminate flag back into the voters. This is the reverse of WriteEliminates.
		/// </summary>
		public bool ReadEliminates(VoterEntry []sortedVoters)
		{
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				VoterEntry voter = sortedVoters[row];
				try
				{
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(voter.GetKey());
					if (xmlMetaData != null) voter.SetEliminate(xmlMetaData.Eliminate);
				}
					catch (Exception) 
				{ 
				}
			}
			return true;
		}

		public bool WriteCalculateValue(int number, String value)
		{
			return false;
		}

		public String ReadCalculateValue(int number)
		{
			return null;
		}
		
		public bool WriteSerialNumber(VoterEntry []sortedVoters)
		{
			return false;
		}
		/// <summary>
		/// Stores category per voter key. WriteVoterList does not fill category, so this call is
		/// the only place in this class that sets it.
		/// </summary>
		public bool WriteCategories(VoterEntry []sortedVoters)
		{
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				VoterEntry voter = sortedVoters[row];
				try
				{
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(voter.GetKey());
					if (xmlMetaData != null) xmlMetaData.Category = voter.GetCategory();
				}
				catch (Exception) 
				{ 
				}
			}
			return true;
		}
		/// <summary>
		/// Reads category back into the voters. A record that has never been written by
		/// WriteCategories gives back the record's default category.
		/// </summary>
		public bool ReadCategories(VoterEntry []sortedVoters)
		{
			for (int row = 0; row < sortedVoters.Length; row++)
			{
				VoterEntry voter = sortedVoters[row];
				try
				{
					XMLMetaData xmlMetaData = sessionXml.getXMLMetaData(voter.GetKey());
					if (xmlMetaData != null) voter.SetCategory(xmlMetaData.Category);
				}
				catch (Exception) 
				{ 
				}
			}
			return true;
		}
		public bool WriteProxyVotes(VoterEntry []sortedVoters)
		{
			return true;
		}
		public bool ReadProxyVotes(VoterEntry []sortedVoters)
		{
			return true;
		}
	}
}
