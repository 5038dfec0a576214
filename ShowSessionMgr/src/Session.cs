/*
 * Runs one voting session: it loads the configured base stations, builds the station manager and
 * its event subscriptions, fills a DataSession with one voter per keypad and share, and connects
 * the stations. Lifecycle calls (start, restart, load, merge, stop, purge, save, import and
 * export) swap or release the shared `data` and `bsmgr` fields, and most of them do nothing or
 * show a message when those are null. A session start clears any existing manager, initialises
 * stations, opens the session file and connects, in that order. During a vote the class builds the
 * current question from the renderer's slide and pauses, resumes or resets the timer thread and
 * counters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;

using JaldaDex;
using BaseStationMgr;


namespace ShowSessionMgr
{
	public partial class Session : PPTEventListen, BasicBaseStationListener, ServerBackupListener
	{
		/// <summary>
		/// Vote store of the open session, or null when none is open; it is created in
		/// InitStationMgr, replaced by backup or load, and dropped by stopSession and Close.
		/// </summary>
		private DataSession data;
		private DataSourceInfo dataSource;	
		/// <summary>
		/// Station manager; non-null is what SessionIsOpened reports as an open session.
		/// InitStationMgr creates it and ClearStationMgr releases it.
		/// </summary>
		private WelvoNiaStationMgr bsmgr;	
		/// <summary>
		/// Question being voted on; it is restored from the stored vote number when a session is
		/// reopened or loaded, or pushed in by the backup listener.
		/// </summary>
		private QuestionEntry currentQuestion;
        private QuestionEntry restartQuestion;
        private int nextCounter;
		/// <summary>
		/// Timer thread; Close ends it through timerStop, and pauseUnpauseVote suspends and resumes
		/// it.
		/// </summary>
		private Thread timer;
		private Thread progressBarThread;
		private bool progressBarThreadOn;
		private int counter;
        private int infomantisCounter;
        private int receivedVotesCounter;
		private int timeCounter;
		private int autoTimeCounter;
		private int initTime;
		private DateTime lastSpeedScoringRequest = DateTime.Now;
        private DateTime lastBatteryLevelRequest = DateTime.Now;
		private bool resetFlag = true;
		/// <summary>
		/// Start of the current vote's timing; pauseUnpauseVote moves it forward by each paused
		/// span.
		/// </summary>
		private DateTime startTimeDate = System.DateTime.Now;
		private DateTime pauseTimeDate = System.DateTime.Now;
		private String currentPattern = "";
		private String showSlideName = "";
		private Form form;
		private bool pause;
		private TimeSpan oldTimeSpan = TimeSpan.MinValue;
		private DateTime startSessionTime = System.DateTime.Now;
		/// <summary>
		/// True tells the timer loop to end; Close sets it before waking and joining the thread.
		/// </summary>
		private bool timerStop = true;
		private int sleepTime = 1000;
		// Session mode
		private SessionMode sessionMode;

		private int currentSharingVote = 0;
		private int currentNotRespondMaxValue = 0;
		private string version = "";

		private bool refreshFlag = false;
        private bool batteryLevelFlag = false;
		private bool momentToMoment = false;
        private bool updateData = false;
		private DelegateVoting delegateVotingDlg = null;
		private EdiMediaSound media;
		private bool globalCheckSendMessage = false;
		/// <summary>
		/// Both keypad tables are recreated empty by each InitStationMgr call.
		/// </summary>
		private Hashtable infoMantisKeypadTable = new Hashtable();
		private Hashtable ativaKeypadTable = new Hashtable();
		private int HighestCBAuction = 0;
		private int refreshTimeValue = 0;
		// critère par défaut

		// true si le critère a été initialisé au premier rechargement de la page
		private Criteria firstCriteria = null;

		/// <summary>
		/// Set by ediVoteStartSession; while true, start and init failures are rethrown to the
		/// caller instead of being shown in message boxes.
		/// </summary>
		private bool ediVoteFlag;

		// identifiant du défaut de critère du renderer
		private int defaultCriteriaPos = -1;

		// pour le testtool
		private TestTool testToolDlg = null;

		// page refresh time
		private int testPageRefleshTime = 5;

		private int infoMantisQCount = 0;
		private TextingVote textingVote = null;

		private NonResponderDlg nonResponderDlg = null;

        /// <summary>
        /// The non-responder dialog is created once and kept hidden, so OpenNonResponderBox only
        /// has to toggle its visibility.
        /// </summary>
        public Session()
        {
            nonResponderDlg = new NonResponderDlg();
            nonResponderDlg.Hide(); 
        }

		private String liveCriteria = null;
		private bool ediVoteCtrlSFlag = false;

        public QuestionEntry CurrentQuestion
        {
            get { return currentQuestion; }
        }

        public void SetVersion(string version)
        {
            this.version = version;
        }

		public int SleepTime
		{
			set
			{
				sleepTime = value;
			}
		}

		public DataSession Data
		{
			get
			{
				return data;
			}
		}

		/// <summary>
		/// ShowDialog blocks until the tool closes, so testToolDlg is non-null only while the
		/// dialog is open.
		/// </summary>
		public void OpenTestTool()
		{
			this.testToolDlg = new TestTool(this);
			this.testToolDlg.ShowDialog();
			this.testToolDlg = null;
		}

        public void OpenNonResponderBox()
        {
            if (this.nonResponderDlg != null)
            {
                if (this.nonResponderDlg.Visible)
                    nonResponderDlg.Hide();
                else
                    this.nonResponderDlg.Show();
            }
        }

		/// <summary>
		/// Backup callback: the received session replaces the current vote store as it is, without
		/// opening any file.
		/// </summary>
		public void NewBackupSession(DataSession data)
		{
			this.data = data;

			System.Globalization.CultureInfo x = System.Threading.Thread.CurrentThread.CurrentCulture;
			Language.Apply();
		}

		public void NewBackupQuestion(QuestionEntry question)
		{
			this.currentQuestion = question;
		}

		public void StopBackup()
		{
		}

		/// <summary>
		/// The form is kept for InitStationMgr, which passes it to each base station and briefly
		/// shows it while stations are created.
		/// </summary>
		public bool Init(Form form)
		{
			this.form = form;
			StartHotBackup();
			return true;
		}

		// On efface toutes les données pour la nouvelle présentation 
		// envoyée via le systeme de messages windows depuis le plugin PPT
		public void Close()
		{
			// The manager is released before the session file is closed, so no station event
			// arrives for a session that is already gone.
			this.ClearStationMgr();
			if (this.data != null)
			{
				this.data.CloseSessionFile();
				this.data = null;
			}
			stopProgressBar();
			if (timer != null)
			{
				// The flag ends the loop; Interrupt wakes the thread if it is sleeping (aborting
				// a thread crashes Mono).
				timerStop = true;
				timer.Interrupt();
				// A suspended thread cannot run to see timerStop, so Join would wait forever;
				// resuming lets the interrupted loop finish.
				if ((timer.ThreadState & System.Threading.ThreadState.Suspended) != 0) timer.Resume();   // a paused vote
				timer.Join();
				timer = null;
			}
				
		}

		/// <summary>
		/// Loads the station list once and keeps it cached; with no stations it shows a message and
		/// returns false. Stations are created and their keypads turned into voters only when no
		/// DataSession exists yet; with existing data only an empty, subscribed manager is built.
		/// On error in EdiVote mode the data is dropped, the window restored and the exception
		/// rethrown; otherwise a message is shown and true is still returned.
		/// </summary>
		public bool InitStationMgr(string sessionName, int sharingNumber, int globalSharingNumber, string internalSessionName)
		{
			if (dataSource == null)
				dataSource = DataSourceInfo.LoadXml();
			ArrayList list = this.dataSource.GetBaseStationList();
			if (list.Count < 1)
			{
				if (ediVoteFlag)
				{
					MessageBox.Show(MessagesRes.EdiVoteNoBase);
				}
				else
				{
					MessageBox.Show(MessagesRes.NoDataSource);
				}
				return false;
			}
			bool restoreWindow = false;
			try
			{
				bsmgr = new WelvoNiaStationMgr();
				bsmgr.Buffering = true;
				bsmgr.BaseStationDataReceived += new BasicBaseStationMgr.OnBaseStationDataReceived(OnBaseStationDataReceived);
				bsmgr.BaseStationConnected += new BasicBaseStationMgr.OnBaseStationConnected(OnBaseStationConnected);
				bsmgr.BaseStationDisconnected += new BasicBaseStationMgr.OnBaseStationDisconnected(OnBaseStationDisconnected);
				bsmgr.BaseStationTimestamp += new BasicBaseStationMgr.OnBaseStationTimestamp(OnBaseStationTimestamp);
                bsmgr.BaseStationBatteryLevel += new BasicBaseStationMgr.OnBaseStationBatteryLevel(OnBaseStationBatteryLevel);

				this.infoMantisKeypadTable = new Hashtable();
				ativaKeypadTable = new Hashtable();

				// A hidden form is shown minimised while stations are created and hidden again
				// afterwards, on both the success and the error path.
				if (form != null)
				{
					if (!form.Visible)
					{
						form.WindowState = FormWindowState.Minimized;
						form.Visible = true;
						restoreWindow = true;
					}
				}

				if (this.data == null)
				{
					data = new DataSession(sessionMode, sharingNumber, globalSharingNumber);
					// The backup receives the same mode and sharing numbers as the local session.
					SendToBackup(b => b.CreateSession(sessionMode, sharingNumber, globalSharingNumber));
					if (internalSessionName != null)
					{
						data.InternalSessionName = internalSessionName;
					}

					for (int i = 0; i < list.Count; i++)
					{
						BaseStationInfo baseStation = (BaseStationInfo)list[i];
						try
						{
							IBaseStation ibs = bsmgr.AddBaseStation(baseStation, form);
                            AddData(ibs.GetKeypads(), baseStation);
						}
						catch (Exception e)
						{
							System.Diagnostics.Trace.WriteLine(MessagesRes.AddBaseProblem + e.Message + " ( Base : " + baseStation + ")");
							System.Diagnostics.Trace.WriteLine(e.StackTrace);
							// Rethrowing after logging sends the failure to the outer catch, which
							// decides between message box and propagation.
							throw e;
						}
					}

					// The InfoMantis station is named after the internal session name when there
					// is one, otherwise after the session name, and then connected.
					if (bsmgr.InfoMantisBSContains())
					{
						Trace.WriteLine("InfoMantisBSContains " + sessionName);
						Trace.WriteLine("InfoMantisBSContains " + data.InternalSessionName);
						data.setSessionName(sessionName);
						if (!String.IsNullOrEmpty(data.InternalSessionName))
							bsmgr.InfoMantisBS.ConnectInfo(data.InternalSessionName, "EdiVote");
						else
							bsmgr.InfoMantisBS.ConnectInfo(data.getSessionName(), "EdiVote");
						bsmgr.InfoMantisBS.Connect();
					}
				}
			}
			catch (Exception e)
			{
				if (ediVoteFlag)
				{
					data = null;
					if (restoreWindow)
					{
						form.Visible = false;
						form.WindowState = FormWindowState.Normal;
					}
					throw e;
				}
				else
				{
					MessageBox.Show(MessagesRes.InitBaseProblem + e.Message);
				}
			}
			if (restoreWindow)
			{
				form.Visible = false;
				form.WindowState = FormWindowState.Normal;
			}

			return true;
		}

		/// <summary>
		/// Returns false only when no session is open or the type is neither XML nor EXCEL; a
		/// cancelled dialog still returns true.
		/// </summary>
		public bool exportData(DataConvertType type)
		{
			if (this.data == null)
			{
				return false;
			}
			SessionWriter writer = null;
			if (type == DataConvertType.XML)
			{
				writer = new XmlWriteSession();
			}
			else if (type == DataConvertType.EXCEL)
			{
				writer = new ExcelWriteSession();
			} 
			else
			{
				return false;
			}
			SaveFileDialog saveAs = new SaveFileDialog();
			saveAs.InitialDirectory = Config.SessionDirectory;
			if (type == DataConvertType.XML)
				saveAs.Filter = "(*.xml)|*.xml";
			else if (type == DataConvertType.EXCEL)
				saveAs.Filter = "(*.xls)|*.xls";
			if (saveAs.ShowDialog() == DialogResult.OK)
			{
				DataSession.ExportData(this.data, saveAs.FileName, writer);
			}
			return true;
		}

		/// <summary>
		/// Same writer choice as the dialog version, but the result of the export itself is
		/// returned.
		/// </summary>
		public bool exportData(DataConvertType type, String filename)
		{
			if (this.data == null)
			{
				return false;
			}
			SessionWriter writer = null;
			if (type == DataConvertType.XML)
			{
				writer = new XmlWriteSession();
			}
			else if (type == DataConvertType.EXCEL)
			{
				writer = new ExcelWriteSession();
			} 
			else
			{
				return false;
			}
			return DataSession.ExportData(this.data, filename, writer);
		}

		/// <summary>
		/// An imported session is copied into the open one through InitData; a null import leaves
		/// the open data untouched.
		/// </summary>
		public bool importData(DataConvertType type)
		{
			if (this.data == null)
			{
				MessageBox.Show(MessagesRes.SessionNeedsOpened);
				return false;
			}
			SessionWriter writer = null;
			if (type == DataConvertType.XML)
			{
				writer = new XmlWriteSession();
			}
			else if (type == DataConvertType.EXCEL)
			{
				writer = new ExcelWriteSession();
			} 
			else
			{
				return false;
			}
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.CheckFileExists = true;
			openFileDialog.InitialDirectory = Config.SessionDirectory;
			if (type == DataConvertType.XML)
				openFileDialog.Filter = "(*.xml)|*.xml";
			else if (type == DataConvertType.EXCEL)
				openFileDialog.Filter = "(*.xls)|*.xls";

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				DataSession oldData = DataSession.ImportData(openFileDialog.FileName, writer);
				if (oldData != null)
					this.data.InitData(oldData);
			}
			return true;
		}

		/// <summary>
		/// Returns false when the dialog is cancelled, otherwise whatever the roster import reports
		/// for the current data.
		/// </summary>
		public bool importRoster()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.CheckFileExists = true;
			openFileDialog.InitialDirectory = Config.SessionDirectory;
			openFileDialog.Filter = "Roster Files (*.xls;*.csv)|*.xls;*.csv";

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				DataRoster roster = new DataRoster();
				return roster.Import(openFileDialog.FileName, this.data);
			}
			return false;
		}

		public void TestEngage(int step)
		{
			if (this.bsmgr == null)
			{
				return;
			}
		}

		/// <summary>
		/// The InfoMantis station is given its connection name again before every connect, in the
		/// same way InitStationMgr does.
		/// </summary>
		public bool ConnectAllBases()
		{
			try
			{
				if (this.bsmgr == null)
				{
					return false;
				}
                if (bsmgr.InfoMantisBSContains())
                {
                    if (!String.IsNullOrEmpty(data.InternalSessionName))
                        bsmgr.InfoMantisBS.ConnectInfo(data.InternalSessionName, "EdiVote");
                    else
                        bsmgr.InfoMantisBS.ConnectInfo(data.getSessionName(), "EdiVote");
                }
                this.bsmgr.Connect();
				return true;
			}
			catch (Exception e)
			{
				MessageBox.Show(MessagesRes.BaseStationDisconnectionProblem + " " + e.Message);
				return false;
			}
		}

		public bool DisconnectAllBases()
		{
			try
			{
				if (this.bsmgr == null)
				{
					return false;
				}
				this.bsmgr.Disconnect();
				return true;
			}
			catch (Exception e)
			{
				MessageBox.Show(MessagesRes.BaseStationDisconnectionProblem + " " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Disconnect, remove and dispose run in that order; on any exception the manager is still
		/// set to null so the next start builds a new one, and false is returned.
		/// </summary>
		public bool ClearStationMgr()
		{
			try
			{
				if (this.bsmgr == null)
				{
					return false;
				}
				this.bsmgr.Disconnect();
				this.bsmgr.RemoveBaseStations(this.bsmgr.BaseStations);
				this.bsmgr.Dispose();
				this.bsmgr = null;
				return true;
			}
			catch (Exception e)
			{
				MessageBox.Show(MessagesRes.BaseStationDisconnectionProblem + " " + e.Message);
			}
			this.bsmgr = null;
			return false;
		}

		public bool SessionIsOpened()
		{
			if (this.bsmgr == null)
			{
				return false;
			}
			return true;
		}

		public void showHideData()
		{
			if (this.data != null)
			{
				this.data.ShowHide();
			}
		}

		/// <summary>
		/// Creates one voter per keypad and per share. With sharing 2 and keypads {5, 7}, four
		/// voters are added, keys built from channel, keypad and share 1 or 2, with ids numbered on
		/// from the current voter count. A failed add shows at most one message per base channel,
		/// tracked in errors.
		/// </summary>
		public bool AddData(List<int> keypads, BaseStationInfo baseStation)
		{
			System.Diagnostics.Trace.WriteLine("!!!!!!!! AddData");

			if (this.data == null)
				return false;

			ArrayList errors = new ArrayList();
			int nbOfJoker = 0;
			int mulitShareNumber = 1;
			if (data != null)
			{
				if (data.getSharingVoteNumber() > 0)
				{
					mulitShareNumber = data.getSharingVoteNumber();
				}
			}

			// if the session detects a base prepared for a global sharing session
			if (data != null)
			{
				// Global sharing with no per-keypad sharing adds only voters keyed "Share1" to
				// "ShareN" and returns before any keypad is handled; global 3 gives Share1, Share2
				// and Share3.
				if (data.getGlobalSharingNumber() > 0 && data.getSharingVoteNumber() == 0)
				{
					mulitShareNumber = data.getGlobalSharingNumber();
					for (int c = 0; c < mulitShareNumber; c++)
					{
						string voterKey = "Share" + (c + 1);
						VoterEntry voterShare = new VoterEntry();
						voterShare.SetKey(voterKey);
						voterShare.SetId(this.data.GetVoters().Count + 1);
						voterShare.SetNumberOfJoker(nbOfJoker);
                        if (!this.data.AddVoter(voterKey, voterShare) && !errors.Contains(baseStation.Channel))
						{
							MessageBox.Show(MessagesRes.AddVoterProblem + " " + voterKey, MessagesRes.SolteMexCaption, MessageBoxButtons.OK);
							errors.Add(baseStation.Channel);
						}
					}
					currentSharingVote = 0;
					return true;
				}
			}
                     
			foreach (int keypad in keypads)
			{
				for (int i = 0; i < mulitShareNumber; i++)
				{
					// the base used to be the key in the data, now it is a channel for serial
					// So we must convert it
					int channelId = 0;
					// The channel part of the voter key depends on station type: fixed values for
					// the InfoMantis and LUMICODE types, the port for Ativa stations, and the
					// channel for every other type.
					if (baseStation.Type == BaseStationTypes.INFOMANTIS_INFRARED)
					{
						channelId = -2;
					}
					else
						if (baseStation.Type == BaseStationTypes.INFOMANTIS_RADIO)
					{
						channelId = -1;
					}
						else if (baseStation.Type == BaseStationTypes.LUMICODE)
					{
						channelId = 0;
					}
						else if (baseStation.Type == BaseStationTypes.WelvaDexAtivaBaseStation)
					{
						channelId = baseStation.Port;
					}
					else
					{
						channelId = baseStation.Channel;
					}
					String voterKey = GetVoterKey(channelId, keypad, i + 1);
					VoterEntry voter = new VoterEntry();
					voter.SetId(this.data.GetVoters().Count + 1);
					voter.SetKeypadId(keypad);
					voter.SetBaseStationInfo(baseStation);
					voter.SetNumberOfJoker(nbOfJoker);
					// The share number is set only when keypads are shared, so unshared voters
					// keep the default.
					if (mulitShareNumber > 1)
						voter.SetShareNumber(i+1);
					voter.SetKey(voterKey);
                    // The voter is mirrored to the backup before the local add, whatever the local
                    // add returns.
                    SendToBackup(b => b.AddVoter(voterKey, voter));
                    if (!this.data.AddVoter(voterKey, voter) && !errors.Contains(baseStation.Channel))
					{
						MessageBox.Show(MessagesRes.AddVoterProblem + " " + voterKey, MessagesRes.SolteMexCaption, MessageBoxButtons.OK);
						errors.Add(baseStation.Channel);
					}
				}
			}
			 

			return true;
		}
                     		
		public int startSession(bool newOne, String filename, String internalSessionName)
		{
			return this.startSession(newOne, filename, 0, 0, internalSessionName);
		}

		/// <summary>
		/// Always closes the previous session first, then opens a NOSAVE session named after the
		/// presentation up to its first dot plus a start stamp shaped "yyyy-MM-dd HHhmmmss";
		/// "Quiz.final.ppt" gives the prefix "Quiz". The internal name is "Presentation" followed
		/// by the same stamp.
		/// </summary>
		public bool ediVoteStartSession()
		{
			this.Close();
			ediVoteFlag = true;

			bool sessionIsOpen = false;
			this.sessionMode = SessionMode.NOSAVE;
			this.startSessionTime = System.DateTime.Now;
			String presId = ((SolteMexRendererInterface)Config.getRenderer()).getPresentationName();
			if (presId.IndexOf(".") != -1)
			{
				presId = presId.Substring(0, presId.IndexOf("."));
			}
			String ts = startSessionTime.Year.ToString("0000") + "-" + startSessionTime.Month.ToString("00") + "-" + startSessionTime.Day.ToString("00") + " " + startSessionTime.Hour.ToString("00") + "h" + startSessionTime.Minute.ToString("00") + "m" + startSessionTime.Second.ToString("00");
			String sessionName = presId + " " + ts;
            String internalSessionName = "Presentation" + ts;
			sessionIsOpen = this.internalStartSession(true, sessionName, 0, 0, internalSessionName);
			return sessionIsOpen;
		}

		public DateTime StartSessionTime
		{
			get 
			{
				return this.startSessionTime;
			}
		}

		/// <summary>
		/// The file name is stored as the last session before the attempt, and the mode is forced
		/// to FULL afterwards whether or not the start worked. Returns 0 on success and -1 on
		/// failure.
		/// </summary>
		private int startSession(bool newOne, String filename, int sharingNumber, int globalSharingNumber, String internalSessionName)
		{
			bool retVal = false;				
			Config.LastSessionName = filename;
			retVal = this.internalStartSession(newOne, filename, sharingNumber, globalSharingNumber, internalSessionName);
			this.sessionMode = SessionMode.FULL;
			if (this.data != null)
				this.data.Mode = SessionMode.FULL;
			if (retVal)
			{
				return 0;
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// Always returns 0; cancelling the sharing dialog starts nothing.
		/// </summary>
		public int startSharingSession()
		{
			SharingSession ss = new SharingSession(MAXSHARINGVOTES);
			DialogResult retVal = ss.ShowDialog();
			if (retVal == DialogResult.OK)
			{
				int sharingValue = ss.getSharingValue();
				int globalSharingValue = ss.getGlobalSharingValue();
				startSession(true, null, sharingValue, globalSharingValue, null);
			}
			return 0;
		}

		/// <summary>
		/// The chosen file is opened into a temporary session whose data is loaded against the
		/// current voters and merged in; the temporary file is then closed without saving, even
		/// when the merge failed.
		/// </summary>
		public int mergeSession()
		{																
			if (this.data == null)
			{
				MessageBox.Show(MessagesRes.MergeNotPossible);
				return -1;
			}
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.CheckFileExists = true;
			openFileDialog.InitialDirectory = Config.SessionDirectory;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				DataSession dataSession;
				dataSession = new DataSession(SessionMode.FULL, 0, 0);
				try
				{
					dataSession.OpenSessionFile(openFileDialog.FileName);
					dataSession.LoadData(this.data.GetVoters());
					this.data.MergeData(dataSession);
				}
				catch (Exception)
				{
					MessageBox.Show(MessagesRes.MergeProblem);
				}
				// on ferme volontairement sans sauver
				dataSession.CloseSessionFile();
			}
			return 0;
		}

		/// <summary>
		/// Each exit path stops the progress bar. The station list is reloaded on every start and
		/// any existing manager is cleared before the new one is built. A new session is purged and
		/// initialised; an existing one is loaded and resumes at its stored vote number.
		/// </summary>
		private bool internalStartSession(bool newOne, String filename, int sharingNumber, int globalSharingNumber, String internalSessionName)
		{
			System.Diagnostics.Trace.WriteLine("internalStartSession " + internalSessionName);

			try
			{


				this.startProgressBar();
				this.dataSource = DataSourceInfo.LoadXml();
				if (dataSource == null)
				{
					MessageBox.Show(MessagesRes.DataSourceProblem);
					this.stopProgressBar();
					return false;
				}
				if (this.bsmgr != null)
				{
					this.ClearStationMgr();
				}
				try
				{
					// When station init refuses or throws, the half-built manager is cleared
					// before leaving.
					if (!this.InitStationMgr(filename, sharingNumber, globalSharingNumber, internalSessionName))
					{
						this.ClearStationMgr();
						this.stopProgressBar();
						return false;
					}
				}
				catch (Exception e)
				{
					this.ClearStationMgr();
					this.stopProgressBar();
					throw e;
				}
				if (this.data == null)
				{
					MessageBox.Show(MessagesRes.ProblemSessionWriter);
					this.stopProgressBar();
					return false;
				}
				this.data.setSessionName(filename);
				this.data.OpenSessionFile(filename);
				if (newOne)
				{
					this.data.PurgeSession();
					this.data.InitData(true);
				}
				else
				{
					this.data.LoadData(null);
					this.currentQuestion = this.data.GetVote(data.getVoteNumber());
				}
				System.Diagnostics.Trace.WriteLine("internalStartSession connect");

				// A failed connect releases the manager and the session file, as an error does.
				bool connected = this.bsmgr.Connect();
				// A failed connect saves and closes the session file that was just opened.
				if (!connected)
				{
					this.ClearStationMgr();
					this.data.SaveAndCloseSessionFile();
					this.stopProgressBar();
					return false;
				}
			}
			catch (Exception e)
			{
				if (!this.ediVoteFlag)
				{
					MessageBox.Show(">1> " + e.Message + e.StackTrace + e.Source);
				}
				// The cleanup has its own try, so a failure there, for example with no data, does
				// not replace the original exception.
				try
				{
					this.ClearStationMgr();
					this.data.SaveAndCloseSessionFile();
				}
				catch (Exception e1)
				{
					if (!this.ediVoteFlag)
					{
						MessageBox.Show(">2> " + e1.Message + e1.StackTrace + e1.Source);
					}
				}
				this.stopProgressBar();
				// In EdiVote mode the caller receives the exception; otherwise the error has
				// already been shown and false is returned.
				if (this.ediVoteFlag)
					throw e;
				else
					return false;
			}

			this.stopProgressBar();
			return true;
		}
                     		

		public DataSession getDataSession()
		{
			return this.data;
		}

		public void showHideVotingShapes()
		{
			if (Config.getRenderer() != null)
			{
				((SolteMexRendererInterface)Config.getRenderer()).showHideVotingShapes();
			}
		}

		/// <summary>
		/// A NOSAVE session is discarded without writing and returns -1; any other mode saves and
		/// closes the file and returns 0.
		/// </summary>
		public int stopSession()
		{
			if (this.sessionMode == SessionMode.NOSAVE)
			{
				this.ClearStationMgr();
				this.data = null;
				return -1;
			}
			else
			{
				this.ClearStationMgr();
				if (this.data != null)
				{
					this.data.SaveAndCloseSessionFile();
				}
				this.data = null;
				return 0;
			}
		}

		// On efface toutes les données pour la nouvelle présentation 
		// envoyée via le systeme de messages windows depuis le plugin PPT
		public void purgeSession()
		{
			// A NOSAVE session cannot be purged; only a message is shown.
			if (this.sessionMode == SessionMode.NOSAVE)
			{
                MessageBox.Show(MessagesRes.NoSaveMode);
				return;
			}
			this.data.PurgeSession();
			this.data.InitData(false);
		}

		/// <summary>
		/// With last set, the session stored in Config.LastSessionName is reopened without asking
		/// for a file.
		/// </summary>
		public void restartSession(bool last)
		{
			String retVal;
			if (last)
			{
				retVal = Config.LastSessionName;
				this.startSession(false, retVal, null);
				return;
			}
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = Config.SessionDirectory;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.startSession(false, openFileDialog.FileName, null);
			}
		}

		/// <summary>
		/// Opens a session for viewing in mode NONE, with no station manager; any exception is
		/// ignored and data stays assigned as far as it got.
		/// </summary>
		public void loadSession()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = Config.SessionDirectory;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					this.startProgressBar();
					data = new DataSession(SessionMode.NONE, 0, 0);
					data.setSessionName(openFileDialog.FileName);
					data.OpenSessionFile(openFileDialog.FileName);
                    data.LoadData(null);
                    currentQuestion = data.GetVote(data.getVoteNumber());
				}
				catch (Exception)
				{
				}
				this.stopProgressBar();
			}
		}                     

		/// <summary>
		/// Saving under a new name also makes that file the last session for restartSession(true).
		/// </summary>
		public void saveSession()
		{
			if (this.sessionMode == SessionMode.NOSAVE)
			{
                MessageBox.Show(MessagesRes.SecretMode);
				return;
			}
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.InitialDirectory = Config.SessionDirectory;
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.data.SaveSessionFile(saveFileDialog.FileName);
				Config.LastSessionName = saveFileDialog.FileName;
			}
		}

		public void selectPage(int pageNum)
		{
			if (sessionMode == SessionMode.NOSAVE)
			{
                MessageBox.Show(MessagesRes.SecretMode);
				return;
			}
			if (Config.getRenderer() != null)
			{
				((SolteMexRendererInterface)Config.getRenderer()).selectPage(Convert.ToString(pageNum));
			}
		}

		public void soundProperties()
		{
			return;
		}

		/// <summary>
		/// Requires a station manager. All keys are locked first and then only those in the pattern
		/// are unlocked, so keys left over from the previous pattern stay locked.
		/// </summary>
		private void setPattern(String pattern)
		{
			Trace.WriteLine("Session setPattern : " + pattern);
			currentPattern = pattern;
			bsmgr.SetDigitPattern(pattern);
			bsmgr.LockAllKeys();
			bsmgr.UnLockKeys(pattern);
			
		}

		/// <summary>
		/// Builds the question from the renderer's current slide. An answer like "B: Yes" keeps
		/// only the text after its first colon, "Yes". Rights, and weights when present, are read
		/// at the same index as each answer; without weights every answer weight is 0. A slide code
		/// starting with "MultiPrio" marks preference-order voting and "MultiRating" marks a rating
		/// vote.
		/// </summary>
		private void InitQuestionFromSlide(QuestionEntry questionEntry)
		{
			String questionStr = ((SolteMexRendererInterface)Config.getRenderer()).getQuestion();
			String[] answers = ((SolteMexRendererInterface)Config.getRenderer()).getAnswers();
			bool[] rights = ((SolteMexRendererInterface)Config.getRenderer()).getRights();
            int[] weights = ((SolteMexRendererInterface)Config.getRenderer()).getWeights();

            string category = ((SolteMexRendererInterface)Config.getRenderer()).getCategory();
			int weight = ((SolteMexRendererInterface)Config.getRenderer()).getWeight();

			int noVoteWeight = 0;
			try
			{
				// An unreadable no-vote weight leaves it at 0.
				noVoteWeight = Convert.ToInt32(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.NoVoteWeight));
			}
			catch (Exception e)
			{
			}

			Question question = null;
			if (questionStr != null)
			{
				question = new Question(questionStr);
				question.setWeight(weight);
				Trace.WriteLine(">> noVoteWeight " + noVoteWeight);
				question.setNoVoteWeight(noVoteWeight);
				if (answers != null)
				{
					for (int i = 0; i < answers.Length; i++)
					{
						if (answers[i].IndexOf(":") != -1)
						{
							answers[i] = answers[i].Substring(answers[i].IndexOf(":") + 1).Trim();
						}
						Answer a = new Answer(answers[i]);
						a.setRight(rights[i]);
						if (weights == null)
							a.setWeight(0);
						else
						{
							Trace.WriteLine(">> VoteWeight " + weights[i]);
							a.setWeight(weights[i]);
						}
						question.addAnswer(a);
					}
				}
				if (category != null)
				{
					question.setCategory(category);
				}
				// it's a multi vote
				String slideCode = ((SolteMexRendererInterface)Config.getRenderer()).getSlideCode();
				if (slideCode.StartsWith("MultiPrio"))
				{
					question.SetPreferenceOrderVoting(true);
				}
				else
				{
					question.SetPreferenceOrderVoting(false);
				}

				if (slideCode.StartsWith("MultiRating"))
				{
					question.SetRatingVote(true);
				}
				else
				{
					question.SetRatingVote(false);
				}

			}
            questionEntry.setQuestion(question);
            questionEntry.SlideName = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.Name);
            questionEntry.PptFileName = ((SolteMexRendererInterface)Config.getRenderer()).getPresentationName();
            currentQuestion.Elimination = (((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.EliminationSlide).Equals(RendererValue.TRUE.ToString()));
            if (((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.SlideRevisable).Equals(RendererValue.TRUE.ToString()))
            {
                questionEntry.Revisable = true;
            }
            else
            {
                questionEntry.Revisable = false;
            }
			// Each published InfoMantis question gets the next count, starting at 1 for the first
			// one in this Session.
			if (this.bsmgr.InfoMantisBSContains())
			{
			    Trace.WriteLine("InfoMantis Publish !!!");
				this.infoMantisQCount++;
				this.bsmgr.InfoMantisBS.CreatePublish(this.infoMantisQCount, questionStr, answers, questionEntry.Revisable, questionStr);
			}
		}

		public void showDelegateVoting()
		{
			if (this.delegateVotingDlg == null)
				this.delegateVotingDlg = new DelegateVoting(this);
			this.delegateVotingDlg.Show();
		}

		/// <summary>
		/// Returns false without a manager. On resume the paused span is added to startTimeDate:
		/// paused at 20 s and resumed at 50 s moves the start 30 s later, so elapsed time leaves
		/// out the pause.
		/// </summary>
		public bool pauseUnpauseVote()
		{
			if (this.bsmgr == null)
			{
				return false;
			}
			if (pause)
			{
				this.bsmgr.RestartPolling();
				((SolteMexRendererInterface)Config.getRenderer()).setShape(RendererShapeName.VOTESTATUS, RendererStatusVote.STARTVOTE.ToString(), -1, -1);
				TimeSpan span = System.DateTime.Now.Subtract(pauseTimeDate);
				startTimeDate = startTimeDate.Add(span);
				if (timer != null)
					timer.Resume();
				pause = false;
			}
			else
			{
				pauseTimeDate = DateTime.Now;
				this.bsmgr.StopPolling();
				((SolteMexRendererInterface)Config.getRenderer()).setShape(RendererShapeName.VOTESTATUS, RendererStatusVote.PENDING.ToString(), -1, -1);
				if (timer != null)
					timer.Suspend();
				pause = true;
			}
			return true;
		}

		//remet à 0 le timer et le compteur
		public bool resetVote()
		{
			// Zeroes every counter, shows the zeros on the chairman's slide and renderer shapes,
			// and clears the current question's votes; the chairman's slide gets keypad and
			// InfoMantis counts combined.
			this.counter = 0;
            this.infomantisCounter = 0;
            this.receivedVotesCounter = 0;
			this.timeCounter = 0;											
			UpdateChairmansSlide(this.timeCounter, counter + infomantisCounter);
			((SolteMexRendererInterface)Config.getRenderer()).setCounter(this.counter, this.infomantisCounter);
			((SolteMexRendererInterface)Config.getRenderer()).setShape(RendererShapeName.TIMER, Convert.ToString(this.timeCounter), -1, -1);
            ((SolteMexRendererInterface)Config.getRenderer()).setShape(RendererShapeName.RECEIVED, Convert.ToString(this.receivedVotesCounter), -1, -1);
			if (this.currentQuestion != null)
			{
				this.currentQuestion.clearAllVotes();
			}
			return true;
		}

        /// <summary>
        /// Same reset as resetVote, plus a polling reset on the station manager when one exists.
        /// </summary>
        public bool resetPolling()
        {
            this.counter = 0;
            this.infomantisCounter = 0;
            this.receivedVotesCounter = 0;
            this.timeCounter = 0;
            UpdateChairmansSlide(this.timeCounter, counter + infomantisCounter);
            ((SolteMexRendererInterface)Config.getRenderer()).setCounter(this.counter, this.infomantisCounter);
            ((SolteMexRendererInterface)Config.getRenderer()).setShape(RendererShapeName.TIMER, Convert.ToString(this.timeCounter), -1, -1);
            ((SolteMexRendererInterface)Config.getRenderer()).setShape(RendererShapeName.RECEIVED, Convert.ToString(this.receivedVotesCounter), -1, -1);
            if (this.currentQuestion != null)
            {
                this.currentQuestion.clearAllVotes();
            }
            if (this.bsmgr != null)
            {
                this.bsmgr.ResetPolling();
            }
            return true;
        }     

		/// <summary>
		/// A null name stops and drops the current sound; any other name loads that file from the
		/// personal sound folder and plays it once or in a loop. A failure shows a message and
		/// returns false.
		/// </summary>
		private bool playSound(String soundName, bool loop)
		{
			try
			{
				if (soundName != null)
				{
					media = new EdiMediaSound(Config.PersonalSoundDirectory + soundName);
					media.LoadAsync();
					if (loop)
						media.PlayLoopAsync();
					else
						media.PlayOnceAsync();
				}
				else
				{
					if (this.media != null)
						media.Stop();
					media = null;
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(MessagesRes.BadSound1 + " " + soundName + " " + MessagesRes.BadSound2);
				media = null;
				return false;
			}
			return true;
		}
	}
}
