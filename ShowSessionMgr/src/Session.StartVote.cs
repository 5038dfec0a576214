/*
 * Starts a vote on the current slide and returns whether it started. It first checks, in order,
 * for session data, a non-empty slide code that matches a voteable SlideType (skipped when
 * ediVoteFlag is set) and a base station manager, showing a message box and returning false when
 * one is missing. On a fresh start it builds a new currentQuestion from renderer properties and
 * sets up bsmgr's voting mode and the session digit pattern through a chain of branches chosen by
 * slide code and by which renderer values are present. A compatible restartQuestion left from an
 * earlier vote replaces the new question and is then cleared. Calls that get past the branch-level
 * early returns go on to set the question number, voting rights, revisability and speed scoring,
 * start polling, replace the InternalTimer thread and play the start sound.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using BaseStationMgr;
using JaldaDex;
using ExcelMgr;
using System.Collections.Generic;

namespace ShowSessionMgr
{
	public partial class Session : PPTEventListen, BasicBaseStationListener
	{
		/// <summary>
		/// Starting a new vote for most type slides
		/// </summary>
		public bool startVote(bool restart, bool revote)
		{
			Trace.WriteLine("SolteMex Start Begin  : " + DateTime.Now.Ticks + "-" + DateTime.Now.Millisecond);

			// Do not accept if there are not data
			//
			if (data == null)
			{
				// With no session, OK offers to start one through startSession(true, null, null),
				// but false is returned either way, so the vote itself needs another startVote
				// call.
				System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(MessagesRes.NoSession, MessagesRes.SolteMexCaption, MessageBoxButtons.OKCancel);
				if (result == System.Windows.Forms.DialogResult.OK) startSession(true, null, null);
				return false;
			}
			// Read here but used only at the end, for the default start sound.
			Preferences strPreferences = Preferences.getPreferences();

			// We must have a slide file associated with a type
			//
			string slide = (((SolteMexRendererInterface)Config.getRenderer()).getSlideCode());
			// These flags are reset before the slide checks, so a start that is then refused has
			// still cleared them; TestPage sets batteryLevelFlag back to true further down.
			batteryLevelFlag = false;
			HighestCBAuction = 0;
		
			// While the test tool dialog is open, the renderer's slide code is replaced by
			// "TestPage", which later selects the battery-level test branch.
			if(testToolDlg != null){
				slide = "TestPage"; 
			}
			
			if (slide == null || slide.Equals(""))
			{
				System.Windows.Forms.MessageBox.Show(MessagesRes.NoSolteMexSlideStartNotPossible);
				return false;
			}
			
			Trace.WriteLine("###### SolteMex Start code " + slide);

			// Linear search for the first SlideType whose PPT code equals the slide code exactly;
			// with no match slideType stays null.
			ArrayList slidesTypes = SlideType.getList();
			SlideType slideType = null;
			for (int i = 0; i < slidesTypes.Count; i++)
			{
				SlideType iType = (SlideType)slidesTypes[i];
				if (iType.getPPTCode().Equals(slide))
				{
					slideType = iType;
					break;
				}
			}
			// In EdiVote mode an unknown or non-voteable slide type is not refused, and the method
			// goes on with slideType possibly null.
			if (!ediVoteFlag)
			{
				if (slideType == null)
				{
					System.Windows.Forms.MessageBox.Show(MessagesRes.TypeSlideUnknownStartNotPossible);
					return false;
				}
				if (!slideType.getVoteable())
				{
					System.Windows.Forms.MessageBox.Show(MessagesRes.TypeSlideStartNotPossible);
					return false;
				}
			}

			// And we must have a base station mangaged for relaying data
			//
			if (bsmgr == null)
			{
				// Without a base station manager nothing can relay votes, so the start is refused
				// after the slide checks.
				System.Windows.Forms.MessageBox.Show(MessagesRes.BaseStationNotDefined);
				return false;
			}
			// Cleared on every start, including a restart; only the moment-to-moment branch sets
			// it back to true.
			momentToMoment = false;
			firstCriteria = null;

			//
			// If it's all OK, we can start...
			//
			if (nonResponderDlg != null)
			{
				// The open non-responder dialog gets the display string of each voter, in the
				// order GetSortedVoters(false) returns them.
				VoterEntry[] voters = data.GetSortedVoters(false);
				List<string> list = new List<string>();
				for (int i3 = 0; i3 < voters.Length; i3++)
				{
					list.Add(voters[i3].ToString());
				}
				nonResponderDlg.StartVote(list);
			}
			// Question building and voting-mode set-up run only on a fresh start with a renderer
			// present; on a restart the previous currentQuestion, counters and pattern are kept.
			if ((Config.getRenderer() != null) && !restart)
			{
				// Get various choice parameters
				//
				string[] demographicValues = ((SolteMexRendererInterface)Config.getRenderer()).getDemographicValues();
				int[] momentToMomentDigits = ((SolteMexRendererInterface)Config.getRenderer()).getMomentToMomentDigits();

				// Preference-order and free voting are switched off first, so only the slide
				// branches below can turn them on.
				bsmgr.SelectPrefrenceOrderVoting(false);
				bsmgr.SetFreeVote(false);

				// The renderer's digit count may be changed below: Joker2 forces 1, Delegate
				// forces 3, and 999 becomes 1 in the multi-digit branch.
				int digitNumber = ((SolteMexRendererInterface)Config.getRenderer()).getDigitsNumber();
				Trace.WriteLine("Digits Number " + digitNumber);
				// DigitNumber is stored before those changes; only the multi-digit branch writes
				// the adjusted value back.
				currentQuestion = new QuestionEntry();
				currentQuestion.SlideCode = slide;
				currentQuestion.DigitNumber = digitNumber;

				// For QABHAlpha with a FreeNumDemo name, the demographic values become an empty,
				// non-null array, so the demographic branch takes it with Length 0 and sets
				// multi-digit voting with pattern "*". Free voting is turned on for QABHAlpha
				// either way.
				if (slide.Equals("QABHAlpha"))
				{
					Trace.WriteLine("FREENUMDEMO 1");
					String tFreeNumDemographicName = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.FreeNumDemo);


					if (!String.IsNullOrEmpty(tFreeNumDemographicName))
					{
						demographicValues = new String[0];
					}
					bsmgr.SetFreeVote(true);
				}
				((SolteMexRendererInterface)Config.getRenderer()).setTimer(0);
				// Time, vote counters and the received-votes shape all start from zero, and the
				// chairman's slide is updated to match.
				counter = 0;
				infomantisCounter = 0;
				receivedVotesCounter = 0;
				((SolteMexRendererInterface)Config.getRenderer()).setCounter(counter,infomantisCounter);
				((SolteMexRendererInterface)Config.getRenderer()).setShape(RendererShapeName.RECEIVEDVOTES,System.Convert.ToString(receivedVotesCounter),-1,-1);
				UpdateChairmansSlide(0, counter);
				
				// Select appropriate vote type
				// including special "soft key" vote
				//
				if (slide.Equals("Joker1"))
				{
					// Joker1 uses its answers as demographic values, cutting everything up to and
					// including the first colon, e.g. "A: Red" becomes "Red"; values without a
					// colon are kept whole.
					demographicValues = ((SolteMexRendererInterface)Config.getRenderer()).getAnswers();
					for (int i = 0; i < demographicValues.Length; i++)
					{
						if (demographicValues[i].IndexOf(":") != -1) demographicValues[i] = demographicValues[i].Substring(demographicValues[i].IndexOf(":") + 1).Trim();
					}
				}
				else if (slide.Equals("Joker2"))
				{
					// A single digit keeps Joker2 out of the multi-digit branch; if it reaches the
					// last branch, answerNumber 2 gives the pattern "1-2" unless a numeric
					// MAXIMUM_RATE_PATTERN sets the rate pattern instead.
					digitNumber = 1;
				}
				else if (slide.StartsWith("YesNoAbs+"))
				{
					// AUCTIONVOTING YES puts each REPLYINTERACT base station in commit mode 0,
					// otherwise in mode 1; other station types are left as they are. YesNoAbs+
					// slides still pass through the branch chain below.
					bool flagAuction = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.AUCTIONVOTING).Equals("" + RendererValue.YES);
					if (flagAuction)
					{
						foreach (IBaseStation bs in bsmgr.BaseStations)
						{
							Trace.WriteLine("Start YesNoAbs+ bs.getBaseStationType()" + bs.getBaseStationType());
							if (bs.getBaseStationType() == BaseStationType.REPLYINTERACT)
							{
								((ReplyInteractBaseStation)bs).applyCommitMode(0);
								Trace.WriteLine("Start YesNoAbs+ Reply Engage");
							}
						}
					}
					else
					{
						foreach (IBaseStation bs in bsmgr.BaseStations)
						{
							Trace.WriteLine("Start YesNoAbs+ bs.getBaseStationType()" + bs.getBaseStationType());
							if (bs.getBaseStationType() == BaseStationType.REPLYINTERACT)
							{
								((ReplyInteractBaseStation)bs).applyCommitMode(1);
								Trace.WriteLine("Start YesNoAbs+ Reply Engage");
							}
						}

					}
					Trace.WriteLine("Start YesNoAbs+ " + digitNumber);
					bsmgr.SetSoftKeyYesNoAbs();
				}
				else if (slide.Equals("Delegate"))
				{
					// Delegate limits are parsed only when non-empty, with int.Parse outside any
					// try, so a non-numeric value throws out of startVote. The largest selectable
					// value is the answer count.
					String tMinDelegateVote = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.DelegateMinSelection);
					String tMaxDelegateVote = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.DelegateMaxSelection);
					if (!String.IsNullOrEmpty(tMinDelegateVote))
					{
						Trace.WriteLine("DELEGATEMINSELECTION " + tMinDelegateVote);
						currentQuestion.MinDelegateVote = int.Parse(tMinDelegateVote);
					}
					if (!String.IsNullOrEmpty(tMaxDelegateVote))
					{
						Trace.WriteLine("DELEGATEMAXSELECTION " + tMaxDelegateVote);
						currentQuestion.MaxDelegateVote = int.Parse(tMaxDelegateVote);
					}
					string[] names = ((SolteMexRendererInterface)Config.getRenderer()).getAnswers();
					Trace.WriteLine("names.Length " + names.Length);
					currentQuestion.MaxDelegateValue = names.Length;
					digitNumber = 3;
				}

				// The first matching case in this chain sets the voting mode: SMS, texting,
				// demographic values, more than one digit, moment-to-moment digits, then
				// single-digit voting.
				if (slide.StartsWith("SMSSlide"))
				{
					try
					{
						// A MinRating that Convert.ToInt32 cannot parse leaves MinDigit at the
						// value the new QuestionEntry holds.
						currentQuestion.MinDigit = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.MinRating));
					}
					catch (Exception ignored)
					{
					}
					InitQuestionFromSlide(currentQuestion);
					currentQuestion.SmsVoteType = true;
					// SMS slides accept any input ("*") of 1 to 12 digits; the first
					// SetSmsVoteType argument is false when PRIVATE_VOTE_RESULT is YES and true
					// otherwise.
					setPattern("*");
					bsmgr.SelectMultipleDigitVoting(1, 12);
					if (((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.PRIVATE_VOTE_RESULT).Equals("" + RendererValue.YES))
					{
						bsmgr.SetSmsVoteType(false, true);
					}
					else
					{
						bsmgr.SetSmsVoteType(true, true);
					}
				}
				else if (slide.Equals("QATexting"))
				{
					// Set-up runs only when no texting vote is pending; otherwise the new question
					// gets no texting vote and no texting-specific voting mode.
					if (textingVote == null)
					{
						bool moderated = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.TextingModerated).Equals("" + RendererValue.YES);
						bool mod = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.TextingAnonymous).Equals("" + RendererValue.YES);
						textingVote = new TextingVote(moderated, mod);
						currentQuestion.setTextingVote(textingVote);
						InitQuestionFromSlide(currentQuestion);
						setPattern("*");
						bsmgr.SelectMultipleDigitVoting(1, 12);
						bsmgr.SetSmsVoteType(true, true);
						bsmgr.SetFreeVote(true);
						bsmgr.SetRevisable(true);
						// A moderated vote is handed to a TextingVoteManager window and returns
						// true before polling, the timer and the start sound, with textingVote
						// cleared so the next start builds a new one. An unmoderated vote stays in
						// the field and is started at once.
						if (moderated)
						{
							Trace.WriteLine("TextingVoteManager Start");
							TextingVoteManager tvm = new TextingVoteManager(this, textingVote);
							tvm.Show();
							textingVote = null;
							Trace.WriteLine("TextingVoteManager End");
							return true;
						}
						else
						{
							textingVote.startUnmoderatedVote();
						}
					}
				}
				else if (demographicValues != null)
				{
					// The demographic name comes from the renderer, is replaced by the FreeNumDemo
					// name for QABHAlpha and by a fixed name for Joker1, and is registered with
					// its values in the session data before the question is built.
					string demographicName = ((SolteMexRendererInterface)Config.getRenderer()).getDemographicName();
					if (slide.Equals("QABHAlpha"))
					{
						Trace.WriteLine("FREENUMDEMO 2");
						String tFreeNumDemographicName = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.FreeNumDemo);
						if (!String.IsNullOrEmpty(tFreeNumDemographicName))
						{
							currentQuestion.setDemographicName(tFreeNumDemographicName);
							demographicName = tFreeNumDemographicName;
						}
					}
					if (slide.Equals("Joker1"))
					{
						demographicName = "JOKER CATEGORY";
					}
					data.AddProperty(demographicName, demographicValues);
					
					try
					{
						currentQuestion.MinDigit = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.MinRating));
					}
					catch (Exception ignored)
					{
					}
					InitQuestionFromSlide(currentQuestion);
					currentQuestion.setDemographicName(demographicName);
					// A compatible restartQuestion takes the place of the new question, and the
					// counter resumes from its valid vote count; an incompatible one refuses the
					// start and stays set.
					if (restartQuestion != null)
					{
						if (!restartQuestion.isCompatible(currentQuestion))
						{
							System.Windows.Forms.MessageBox.Show("Restart Vote not allowed on this slide. This is not the original one.");
							return false;
						}
						else
						{
							currentQuestion = restartQuestion;
							counter = currentQuestion.getValidVoteNumber();
							restartQuestion = null;
						}
					}
					// Fewer than two values (0 or 1) means free multi-digit entry, with min from
					// MinRating and 1 if that can't be parsed. Two or more mean single-digit
					// voting, e.g. 4 values give the pattern "1-4".
					if (demographicValues.Length < 2)
					{
						int min = 1;
						try
						{
							min = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.MinRating));
						}
						catch (Exception ignored)
						{
						}
						setPattern("*");
						bsmgr.SelectMultipleDigitVoting(min, digitNumber);
					}
					else
					{
						setPattern("1-" + Convert.ToString(demographicValues.Length));
						bsmgr.SelectSingleDigitVoting(true);
					}
				}
				else if (digitNumber > 1)
				{
					// 999 is stored as a one-digit question, e.g. DigitNumber 999 becomes 1. Only
					// slide "Q" gets SetSmsVoteType(false, true) here.
					if (digitNumber == 999) digitNumber = 1;
					if (slide.Equals("Q"))
					{
						bsmgr.SetSmsVoteType(false, true);
					}
					currentQuestion.DigitNumber = digitNumber;
					try
					{
						currentQuestion.MinDigit = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.MinRating));
					}
					catch (Exception ignored)
					{
					}
					InitQuestionFromSlide(currentQuestion);
					// The question's maximum digit count follows the adjusted digitNumber.
					currentQuestion.getQuestion().setMaxDigitsNumber(digitNumber);
					if (restartQuestion != null)
					{
						if (!restartQuestion.isCompatible(currentQuestion))
						{
							System.Windows.Forms.MessageBox.Show("Restart Vote not allowed on this slide. This is not the original one.");
							return false;
						}
						else
						{
							currentQuestion = restartQuestion;
							counter = currentQuestion.getValidVoteNumber();
							restartQuestion = null;
						}
					}
					int ansNum = ((SolteMexRendererInterface)Config.getRenderer()).getAnswerNumber();
					// QABHAlpha fixes the base station digit pattern to "1-10" and accepts any
					// session input. FREENUMCOLLECTIONTYPE YES selects SetSmsVoteType(true,
					// false), otherwise (false, true).
					if (slide.Equals("QABHAlpha"))
					{
						bsmgr.SetDigitPattern("1-10");
						if (((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.FREENUMCOLLECTIONTYPE).Equals("" + RendererValue.YES))
						{
							Trace.WriteLine("QABHAlpha TEXT");
							bsmgr.SetSmsVoteType(true, false);
						}
						else
						{
							Trace.WriteLine("QABHAlpha NOT TEXT");
							bsmgr.SetSmsVoteType(false, true);
						}
						setPattern("*");
					}
					else
					{
						// maxRate and min stay -1 when their properties can't be parsed.
						int maxRate = -1;
						try
						{
							maxRate = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.MAXIMUM_RATE_PATTERN));
						}
						catch (Exception ignored)
						{
						}
						int min = -1;
						try
						{
							min = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.MinRating));
						}
						catch (Exception ignored)
						{
						}
						// When Rating is "true", min is replaced by SlideMaxRate; this conversion
						// is outside a try, so a non-numeric value throws.
						if (((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.Rating).Equals("true"))
						{
							min = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.SlideMaxRate));
						}
						Trace.WriteLine("bsmgr.SelectMultipleDigitVoting(min, digitNumber); Start  : " + DateTime.Now.Ticks + "-" + DateTime.Now.Millisecond);
						bsmgr.SelectMultipleDigitVoting(min, digitNumber);
						Trace.WriteLine("bsmgr.SelectMultipleDigitVoting(min, digitNumber); End  : " + DateTime.Now.Ticks + "-" + DateTime.Now.Millisecond);
						// Pattern choice: with maxRate 5 and a parsed minRate 0 the pattern is
						// "0-5"; with maxRate 5 and no minRate it is "1-5"; with maxRate 10 or
						// more and no minRate it is "*". Without maxRate, ansNum 3 gives "1-3",
						// ansNum 1 gives "*", and 0 or less sets no pattern here.
						if (maxRate != -1)
						{
							int minRate = -1;
							try
							{
								minRate = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.SlideMaxRate));
							}
							catch (Exception ignored)
							{
							}
							currentQuestion.getQuestion().setMaxRate(maxRate);
							if (minRate >= 0)
							{
								Trace.WriteLine("min rate = " + minRate);
								setPattern(Convert.ToString(minRate) + "-" + Convert.ToString(maxRate));
							}
							else if (maxRate >= 10)
							{
								Trace.WriteLine("max rate = " + maxRate);
								setPattern("*");
							}
							else
							{
								setPattern("1-" + Convert.ToString(maxRate));
							}
						}
						else if (ansNum > 1)
						{
							setPattern("1-" + Convert.ToString(ansNum));
						}
						else if (ansNum == 1) 
						{
							Trace.WriteLine("ansNum");
							setPattern("*");
						}
					}
					// Priority ranges are set only when the renderer returns them; the category is
					// always set, even to null.
					String lowRange = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.PrioLowRange);
					if (lowRange != null)
					{
						currentQuestion.getQuestion().setLowRange(lowRange);
					}
					String highRange = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.PrioHighRange);
					if (highRange != null)
					{
						currentQuestion.getQuestion().setHighRange(highRange);
					}
					currentQuestion.getQuestion().setCategory(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.SlideCategory));
					
					Trace.WriteLine("getProperty Start  : " + DateTime.Now.Ticks + "-" + DateTime.Now.Millisecond);
					// A multi-choice game turns on preference-order voting, and any other slide in
					// this branch turns it off.
					if (((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.MULTI_CHOICE_GAME).Equals(Convert.ToString(RendererValue.YES)))
					{
						currentQuestion.MultiChoiceGame = true;
						bsmgr.SelectPrefrenceOrderVoting(true);
					}
					else
					{
						bsmgr.SelectPrefrenceOrderVoting(false);
					}

				}
				else if (momentToMomentDigits != null)
				{
					// Moment-to-moment slides refuse any pending restartQuestion and leave it set.
					momentToMoment = true;
					try
					{
						currentQuestion.MinDigit = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.MinRating));
					}
					catch (Exception ignored)
					{
					}
					currentQuestion.Elimination = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.EliminationSlide).Equals("" + RendererValue.YES);
					if (restartQuestion != null)
					{
						System.Windows.Forms.MessageBox.Show("Restart Vote not allowed on this slide. No restart on Moment To Moment slide.");
						return false;
					}
					// Digits are joined with commas, e.g. {1, 5, 9} becomes "1,5,9"; an empty
					// array throws at index 0.
					String digits = Convert.ToString(momentToMomentDigits[0]);
					for (int i = 1; i < momentToMomentDigits.Length; i++)
					{
						Trace.WriteLine("momentToMomentDigits  : " + Convert.ToString(momentToMomentDigits[i]));
						digits = digits + ',' + Convert.ToString(momentToMomentDigits[i]);
					}
					bsmgr.SelectSingleDigitVoting(true);
					// Bar slides use the fixed pattern "1,3" without moment-to-moment voting;
					// other slides use the joined digits with SelectMomentToMomentVoting at
					// half-second resolution.
					if (slide.Equals("MTMBar") || slide.Equals("MTMBarGraph"))
					{
						setPattern("1,3");
						
					}
					else
					{
						setPattern(digits);
						bsmgr.SelectMomentToMomentVoting(10, MomentToMomentVotingResolution.HalfOfASecond);
					}
				}
				else
				{
					// Last branch: one-digit questions, with a TestPage, Slot, Joker2 or
					// slide-text question.
					try
					{
						currentQuestion.MinDigit = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.MinRating));
					}
					catch (Exception ignored)
					{
					}
					currentQuestion.Elimination = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.EliminationSlide).Equals("" + RendererValue.YES);
					int answerNumber = 0;
					// TestPage builds its own question with nine empty answers and marks the
					// battery-level test.
					if (slide.Equals("TestPage"))
					{
						string[] ans = new string[9];
						for (int i = 0; i < ans.Length; i++)
						{
							ans[i] = "";
						}
						currentQuestion.setQuestion(new Question("TestPage", ans));
						batteryLevelFlag = true;
					}
					else
					{
						// Slot returns true right after naming its question, skipping the restart
						// check, polling, the timer and the start sound.
						if (slide.Equals("Slot"))
						{
							InitQuestionFromSlide(currentQuestion);
							currentQuestion.getQuestion().setName("SlotMachine");
							return true;
						}
						if (slide.Equals("Joker2"))
						{
							answerNumber = 2;
						}
						else
						{
							// A slide without question text can't be voted on; Joker2 skipped this
							// check above.
							string question = ((SolteMexRendererInterface)Config.getRenderer()).getQuestion();
							if ( question == null || question.Equals(""))
							{
								System.Windows.Forms.MessageBox.Show(MessagesRes.NoQuestionSlideStartNotPossible);
								return false;
							}
							InitQuestionFromSlide(currentQuestion);
							answerNumber = ((SolteMexRendererInterface)Config.getRenderer()).getAnswerNumber();
						}
					}
					// Same restart rule as the other branches: a compatible restartQuestion
					// replaces the built question and resumes its vote count.
					if (restartQuestion != null)
					{
						if (!restartQuestion.isCompatible(currentQuestion))
						{
							System.Windows.Forms.MessageBox.Show("Restart Vote not allowed on this slide. This is not the original one.");
							return false;
						}
						else
						{
							currentQuestion = restartQuestion;
							counter = currentQuestion.getValidVoteNumber();
							restartQuestion = null;
						}
					}
					// Delegate limits are read with the same rules as above, for a question built
					// in this branch.
					if (slide.Equals("Delegate"))
					{
						String tMinDelegateVote = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.DelegateMinSelection);
						String tMaxDelegateVote = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.DelegateMaxSelection);
						if (!String.IsNullOrEmpty(tMinDelegateVote))
						{
							currentQuestion.MinDelegateVote = int.Parse(tMinDelegateVote);
						}
						if (!String.IsNullOrEmpty(tMaxDelegateVote))
						{
							currentQuestion.MaxDelegateVote = int.Parse(tMaxDelegateVote);
						}
						string[] names = ((SolteMexRendererInterface)Config.getRenderer()).getAnswers();
						Trace.WriteLine("names.Length 2 " + names.Length);
						currentQuestion.MaxDelegateValue = names.Length;
					}
					// YESNOABS YES adds the soft yes/no/abstain keys to single-digit voting.
					bsmgr.SelectSingleDigitVoting(true);
					if (((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.YESNOABS).Equals("" + RendererValue.YES))
					{
						bsmgr.SetSoftKeyYesNoAbs();
					}
					if (slide.Equals("TestPage"))
					{
						setPattern("*");
					}
					else
					{
						int maxRate = -1;
						try
						{
							maxRate = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.MAXIMUM_RATE_PATTERN));
						}
						catch (Exception ignored)
						{
						}
						if (maxRate != -1)
						{
							int minRate = -1;
							try
							{
								minRate = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.SlideMaxRate));
							}
							catch (Exception ignored)
							{
							}
							Trace.WriteLine("bsmgr.SelectMultipleDigitVoting 1 digit(min, digitNumber): " + maxRate + "," + minRate);
							currentQuestion.getQuestion().setMaxRate(maxRate);
							if (minRate >= 0)
							{
								Trace.WriteLine("min rate = " + minRate);
								setPattern(Convert.ToString(minRate) + "-" + Convert.ToString(maxRate));
							}
							else if (maxRate >= 10)
							{
								setPattern("*");
							}
							else
							{
								setPattern("1-" + Convert.ToString(maxRate));
							}
						}
						else if (answerNumber == 10)
						{
							setPattern("0-9");
						}
						else if (answerNumber > 1)
						{
							setPattern("1-" + Convert.ToString(answerNumber));
						}
						else setPattern("1");
					}
				}
				// MultiRating turns rating voting on only when Rating isn't "true", and in that
				// case leaves it as it was; every other slide turns it off.
				if (slide.StartsWith("MultiRating"))
				{
					Trace.WriteLine("MultiRating");
					if (!((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.Rating).Equals("true"))
					{
						bsmgr.SetRatingVote(true);
					}
				}
				else
				{
					bsmgr.SetRatingVote(false);
				}
				// Time counters, the sharing index and pause are reset after the question is
				// built, and resetFlag is raised.
				processPrio(slide);
				timeCounter = 0;
				autoTimeCounter = 0;
				initTime = 0;
				currentSharingVote = 0;
				pause = false;
				resetFlag = true;
			}
			// A restart resumes the elapsed time from the COUNTER property; an unparsable value
			// keeps initTime as it was.
			if (restart)
			{
				try
				{
					initTime = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.COUNTER));
				}
				catch (Exception ignored)
				{
				}
			}
			// A QuestionNumber that can't be parsed keeps the question's number; a revote with a
			// number below 1 falls back to QUESTION_NUMBER_REVOTED.
			try
			{
				currentQuestion.QuestionNumber = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.QuestionNumber));
			}
			catch (Exception ignored)
			{
			}

			Trace.WriteLine("Start vote 1 : " + currentQuestion.QuestionNumber + " !!! " + restart);
			if (currentQuestion.QuestionNumber < 1)
			{
				if (revote)
				{
					try
					{
						currentQuestion.QuestionNumber = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.QUESTION_NUMBER_REVOTED));
					}
					catch (Exception ignored)
					{
					}
				}
			}
			Trace.WriteLine("Start vote : " + currentQuestion.QuestionNumber);
			// Votes from the previous question are cleared before the status shape shows the vote
			// as started.
			data.ClearCurrentVote();
			Trace.WriteLine("RendererShapeName.VOTESTATUS : " + DateTime.Now.Ticks + "-" + DateTime.Now.Millisecond);
			((SolteMexRendererInterface)Config.getRenderer()).setShape(RendererShapeName.VOTESTATUS, RendererStatusVote.STARTVOTE.ToString(), -1, -1);
			Trace.WriteLine("checkSendMessage  : " + DateTime.Now.Ticks + "-" + DateTime.Now.Millisecond);
			Trace.WriteLine("setVoteToolbarString  : " + DateTime.Now.Ticks + "-" + DateTime.Now.Millisecond);
			Trace.WriteLine("getProperty Start  : " + DateTime.Now.Ticks + "-" + DateTime.Now.Millisecond);
			// Converted outside a try: a non-numeric LearnerNullResponse throws here.
			currentNotRespondMaxValue = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.LearnerNullResponse));
			String rights = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.VoterRights);
			// Voting rights apply only when set and a question exists; in EdiVote mode voter
			// categories are set up first, because the rights are applied against
			// data.GetPropertiesList().
			if ((rights != null) && !rights.Equals("") && (currentQuestion != null) && (currentQuestion.getQuestion() != null))
			{
				if (ediVoteFlag)
				{
					data.EdiVoteInitVoterCategory();
				}
				currentQuestion.getQuestion().SetVotingRights(rights, data.GetPropertiesList());
			}
			// Revisability is kept the same on the base stations and the question; TestPage forces
			// it on below.
			if (((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.SlideRevisable).Equals("" + RendererValue.YES))
			{
				bsmgr.SetRevisable(true);
				currentQuestion.Revisable = true;
			}
			else
			{
				bsmgr.SetRevisable(false);
				currentQuestion.Revisable = false;
			}
			// Each voter's battery level is reset to BATNOLEVEL before fresh levels are requested,
			// so the test shows only new readings.
			if (slide.Equals("TestPage"))
			{
				IDictionaryEnumerator i = data.GetVoters().GetEnumerator();
				while (i.MoveNext())
				{
					VoterEntry voter = (VoterEntry)i.Value;
					voter.SetBatteryLevel(BaseStationDataReceivedEvent.BATNOLEVEL);
				}
				bsmgr.RequestBatteryLevel(true);
				bsmgr.SetRevisable(true);
				if (currentQuestion != null) currentQuestion.Revisable = true;

			}

			Trace.WriteLine("getProperty Start  : " + DateTime.Now.Ticks + "-" + DateTime.Now.Millisecond);
			// A non-empty SPEEDSCORE builds a decreasing speed score from its string; otherwise
			// the question's speed scoring is set to null.
			String speedScoring = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.SPEEDSCORE);
			SpeedDecreaseScoring speedDecreaseScoring = null;
			if ((speedScoring != null) && !speedScoring.Equals(""))
			{
				speedDecreaseScoring = new SpeedDecreaseScoring();
				speedDecreaseScoring.setStringHashtable(speedScoring);

			}
			currentQuestion.SpeedDecreaseScoring = speedDecreaseScoring;
			// Start time of this vote; oldTimeSpan starts at MinValue.
			startTimeDate = DateTime.Now;
			oldTimeSpan = TimeSpan.MinValue;
			// Sharing polling uses the session's sharing vote number first, then the global
			// sharing number; with neither above zero, normal polling starts.
			if ((data != null) && (data.getSharingVoteNumber() > 0))
			{
				bsmgr.StartSharingPolling(data.getSharingVoteNumber());
			}
			else if ((data != null) && (data.getGlobalSharingNumber() > 0))
			{
				bsmgr.StartSharingPolling(data.getGlobalSharingNumber());
			}
			else
			{
				Trace.WriteLine("bsmgr.StartPolling() Start : " + DateTime.Now.Ticks + "-" + DateTime.Now.Millisecond);
				// An InfoMantis base station is connected first, under the internal session name
				// if set, else under the session name.
				if (bsmgr.InfoMantisBSContains())
				{
					if (!string.IsNullOrEmpty(data.InternalSessionName))
					{
						bsmgr.InfoMantisBS.ConnectInfo(data.InternalSessionName, "EdiVote");
					}
					else
					{
						bsmgr.InfoMantisBS.ConnectInfo(data.getSessionName(), "EdiVote");
					}
				}
				bsmgr.StartPolling();
				Trace.WriteLine("bsmgr.StartPolling() End  : " + DateTime.Now.Ticks + "-" + DateTime.Now.Millisecond);
			}
			// The renderer's not-responding display is cleared and the voting shapes are shown.
			Trace.WriteLine("SolteMex Start End  Test -2 ");

			((SolteMexRendererInterface)Config.getRenderer()).setNotRespond(null, null);

			Trace.WriteLine("SolteMex Start End  Test -1 ");

			((SolteMexRendererInterface)Config.getRenderer()).setVotingShapesVisible(true);
			// Raised so the updated data can be picked up once voting runs.
			updateData = true;

			if (timer != null)
			{
				// Any running timer thread is stopped before a new one starts, so only one
				// InternalTimer thread ever runs (the flag ends its loop within one pass: aborting
				// crashes Mono).
				timerStop = true;
				// A suspended thread can't see timerStop, so it is resumed before Join, which
				// waits for the old loop to end.
				if ((timer.ThreadState & System.Threading.ThreadState.Suspended) != 0) timer.Resume();   // a paused vote
				timer.Join();
				timer = null;
			}
			// Cleared before the thread starts, so a stop that comes first is not undone by it.
			timerStop = false;
			timer = new Thread(new ThreadStart(this.InternalTimer));
			timer.Start();
			// The preferences' start sound is the default; the slide's own setting may replace or
			// disable it.
			String song = strPreferences.SoundStartVote;
			String driver = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.PreferenceSoundStartVote);
			// The slide's start sound "No" disables the sound, an empty value keeps the
			// preferences' start sound, and any other value is used as the sound to play.
			if (driver.Equals("No")) song = null;
			else if (!driver.Equals("")) song = driver;
			if (song != null)
			{
				playSound(song, false);
			}
			
			Trace.WriteLine("SolteMex Start End  : " + DateTime.Now.Ticks + "-" + DateTime.Now.Millisecond);
			return true;
		}
	}
}
