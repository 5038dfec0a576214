/*
 * Treats a set of keypad base stations as one: each command goes to every station in the list, and
 * events from each BasicBaseStation are re-raised as the manager's own events. Adding a station
 * subscribes the manager to its events; removing it disposes the station and unsubscribes. While
 * Buffering is on, data-received, timestamp and battery-level events that arrive on any other
 * thread are queued. They are then re-raised on one of three lazily started worker threads, one
 * per kind, which all wait and signal on the manager instance as a shared monitor. StartPolling
 * shares the combined channel list with every station and waits until all report ready before
 * starting them; Dispose stops the workers and removes every station.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;


namespace BaseStationMgr
{
    /// <summary>
    /// Gestionnaire de base stations.
    /// si on a besoin de prendre en compte plusieurs telecommandes comme une telecommande
    /// unique
    /// </summary>
    public class BasicBaseStationMgr : IDisposable, IKeypadDataValidator
    {

        //
        // Mimic BaseStation events
        //
        public delegate void OnBaseStationDataReceived(object sender, BaseStationDataReceivedEvent ev);
        public delegate void OnBaseStationConnected(object sender, BaseStationConnectedEvent ev);
        public delegate void OnBaseStationDisconnected(object sender, BaseStationDisconnectedEvent ev);
        public delegate void OnBaseStationTimestamp(object sender, BaseStationDataReceivedEvent ev);
        public delegate void OnBaseStationBatteryLevel(object sender, BaseStationDataReceivedEvent ev);

        /// <summary>
        /// event OnBaseStationDataReceived
        /// </summary>
        public event OnBaseStationDataReceived BaseStationDataReceived;
        /// <summary>
        /// event OnBaseStationConnected
        /// </summary>
        public event OnBaseStationConnected BaseStationConnected;
        /// <summary>
        /// event OnBaseStationDisconnected
        /// </summary>
        public event OnBaseStationDisconnected BaseStationDisconnected;
        /// <summary>
        /// event OnBaseStationTimestamp
        /// </summary>
        public event OnBaseStationTimestamp BaseStationTimestamp;
        /// <summary>
        /// event OnBaseStationBatteryLevel
        /// </summary>
        public event OnBaseStationBatteryLevel BaseStationBatteryLevel;

        /// <summary>
        /// Identifier given to the int constructor; the parameterless constructor passes 0 and the
        /// list constructor leaves it at 0.
        /// </summary>
        protected int id;
        /// <summary>
        /// Stations that receive every command. The list constructor stores the caller's list
        /// itself, so later changes made through either reference are seen by both; use the
        /// BaseStations property for a snapshot.
        /// </summary>
        public List<IBaseStation> baseStations;
        protected List<IBaseStation> disabledBaseStations;

        //
        // Threading
        //
        protected List<BasicBaseStationThreadData> threadData;
        /// <summary>
        /// Thread that drains threadData and re-raises data-received events while buffering is on.
        /// It is created on the first queued event and replaced, with a new queue, whenever it is
        /// found no longer alive.
        /// </summary>
        protected Thread worker;

        //
        // Threading for Timestamp
        //
        protected List<BasicBaseStationThreadData> timeStampThreadData;
        /// <summary>
        /// Same scheme as worker, for timestamp events queued in timeStampThreadData.
        /// </summary>
        protected Thread timeStampWorker;

        //
        // Threading for BatteryLevel
        //
        protected List<BasicBaseStationThreadData> batteryLevelThreadData;
        /// <summary>
        /// Same scheme as worker, for battery-level events queued in batteryLevelThreadData.
        /// </summary>
        protected Thread batteryLevelWorker;

        /// <summary>
        /// When true (the default), data, timestamp and battery events arriving on a non-worker
        /// thread are queued for their worker; when false they are raised on the thread that
        /// delivered them. The StartPolling parameter of the same name never changes this field.
        /// </summary>
        protected bool buffering = true;
        /// <summary>
        /// Sharing keypad number handed to each station just before it starts polling:
        /// StartPolling() resets it to 0, StartSharingPolling sets it, and RestartPolling keeps the
        /// last value.
        /// </summary>
        protected int sharingNumber;

        /// <summary>
        /// Constructeur BasicBaseStationMgr
        /// </summary>
        public BasicBaseStationMgr()
            : this(0)
        {
        }
        /// <summary>
        /// Constructeur de BasicBaseStationMgr
        /// </summary>
        /// <param name="id">identifiant</param>
        public BasicBaseStationMgr(int id)
        {
            this.id = id;
            baseStations = new List<IBaseStation>();

        }

        /// <summary>
        /// Constructeur de BasicBaseStationMgr
        /// </summary>
        /// <param name="baseStations"></param>
        public BasicBaseStationMgr(List<IBaseStation> baseStations)
        {
            // Stations already in this list are not subscribed to; only stations passed through
            // AddBaseStation get their events forwarded by the manager.
            this.baseStations = baseStations;
        }

        /// <summary>
        /// No Mantis keypad so returns False
        /// </summary>
        /// <returns></returns>
        public virtual bool InfoMantisBSContains()
        {
           return false;
        }

        /// <summary>
        /// Virtal method to be implement by Vendor
        /// </summary>
        /// <param name="bs"></param>
        /// <param name="form"></param>
        /// <returns></returns>
        public virtual IBaseStation AddBaseStation(BaseStationInfo bs, Form form)
        {
            // Returns null and adds nothing; only an override can create and register a station
            // from the info and form.
            return null;
        }


        /// <summary>
        /// Un dispose du manager, il s'occupe de remettre  à plat 
        /// les bases stations
        /// </summary>
        public void Dispose()
        {

            // Workers are stopped first so no queued event is re-raised while stations are being
            // torn down; events still waiting in the queues are dropped.
            KillWorker();
            KillTimeStampWorker();
            KillTimeBatteryLevel();

            // Iterates over a copy because RemoveBaseStation removes each station from
            // baseStations, and changing the live list during its own enumeration would throw.
            List<IBaseStation> tmp1 = new List<IBaseStation>(baseStations);
            foreach (IBaseStation baseStation in tmp1)
            {
                RemoveBaseStation(baseStation);
            }

            // An event raised before a station was unsubscribed may have started a new worker.
            KillWorker();
            KillTimeStampWorker();
            KillTimeBatteryLevel();
        }

        public bool Buffering
        {
            get
            {
                return buffering;
            }
            set
            {
                buffering = value;
            }
        }

        /// <summary>
        /// Abort raises ThreadAbortException in the worker, which its routine catches to leave the
        /// loop; Join then waits until the thread has ended before the field is cleared, so the
        /// next queued event creates a new worker.
        /// </summary>
        protected void KillWorker()
        {
            if (worker != null)
            {
                worker.Abort();
                worker.Join();
                worker = null;
            }
        }

        /// <summary>
        /// Runs with the monitor held, from dispatchEvent. A worker that has already ended is
        /// discarded and a new thread starts with a new, empty threadData list, so items left in
        /// the old list are dropped; a live worker keeps its queue. The thread is a foreground
        /// thread by default and keeps running until KillWorker aborts it.
        /// </summary>
        protected void CreateWorker()
        {
            if (worker != null && !worker.IsAlive)
            {
                worker.Abort();
                worker = null;
            }
            if (worker == null)
            {
                threadData = new List<BasicBaseStationThreadData>();
                worker = new Thread(WorkerThreadRoutine);
                worker.Start();
            }
        }

        /// <summary>
        /// Same as KillWorker, for the timestamp worker.
        /// </summary>
        protected void KillTimeStampWorker()
        {
            if (timeStampWorker != null)
            {
                timeStampWorker.Abort();
                timeStampWorker.Join();
                timeStampWorker = null;
            }
        }

        /// <summary>
        /// Same as CreateWorker, for the timestamp worker and its queue.
        /// </summary>
        protected void CreateTimeStampWorker()
        {
            if (timeStampWorker != null && !timeStampWorker.IsAlive)
            {
                timeStampWorker.Abort();
                timeStampWorker = null;
            }
            if (timeStampWorker == null)
            {
                timeStampThreadData = new List<BasicBaseStationThreadData>();
                timeStampWorker = new Thread(TimeStampWorkerThreadRoutine);
                timeStampWorker.Start();
            }
        }

        /// <summary>
        /// Same as KillWorker, for the battery-level worker.
        /// </summary>
        protected void KillTimeBatteryLevel()
        {
            if (batteryLevelWorker != null)
            {
                batteryLevelWorker.Abort();
                batteryLevelWorker.Join();
                batteryLevelWorker = null;
            }
        }

        /// <summary>
        /// Same as CreateWorker, for the battery-level worker and its queue.
        /// </summary>
        protected void CreateBatteryLevelWorker()
        {
            if (batteryLevelWorker != null && !batteryLevelWorker.IsAlive)
            {
                batteryLevelWorker.Abort();
                batteryLevelWorker = null;
            }
            if (batteryLevelWorker == null)
            {
                batteryLevelThreadData = new List<BasicBaseStationThreadData>();
                batteryLevelWorker = new Thread(BatteryLevelWorkerThreadRoutine);
                batteryLevelWorker.Start();
            }
        }

        /// <summary>
        /// Ajout de plusieurs bases stations
        /// </summary>
        /// <param name="baseStations">Station de base </param>
        public void AddBaseStations(List<IBaseStation> baseStations)
        {
            // Each station goes through the virtual AddBaseStation, so overrides and event
            // subscription apply to every one.
            foreach (IBaseStation bs in baseStations)
            {
                AddBaseStation(bs);
            }
        }

        /// <summary>
        /// Ajout d'une base station
        /// </summary>
        /// <param name="baseStation"></param>
        public virtual void AddBaseStation(IBaseStation baseStation)
        {
            // Nothing stops a duplicate: adding the same station twice lists it twice and
            // subscribes twice, so its events are raised twice and each command reaches it twice.
            // Only BasicBaseStation instances are subscribed below; other IBaseStation
            // implementations receive commands but their events are not forwarded.
            baseStations.Add(baseStation);

            //
            // if already connected, raise the event so the upper level gets a chance
            // to perform initialization and connection recovery
            //
            if (baseStation.IsConnected())
            {
                RaiseBaseStationConnected(baseStation, new BaseStationConnectedEvent(baseStation.GetId()));
            }

            //
            // register to the base station events and feed them upwards
            //
            if (baseStation is BasicBaseStation)
            {
                ((BasicBaseStation)baseStation).BaseStationDataReceived +=
                    new BasicBaseStation.OnBaseStationDataReceived(RaiseBaseStationDataReceived);
                ((BasicBaseStation)baseStation).BaseStationConnected +=
                    new BasicBaseStation.OnBaseStationConnected(RaiseBaseStationConnected);
                ((BasicBaseStation)baseStation).BaseStationDisconnected +=
                    new BasicBaseStation.OnBaseStationDisconnected(RaiseBaseStationDisconnected);
                ((BasicBaseStation)baseStation).BaseStationTimestamp +=
                    new BasicBaseStation.OnBaseStationTimestamp(RaiseBaseStationTimestamp);
                ((BasicBaseStation)baseStation).BaseStationBatteryLevel +=
                    new BasicBaseStation.OnBaseStationBatteryLevel(RaiseBaseStationBatteryLevel);
            }
        }

        /// <summary>
        /// Remove plusieur bases stations
        /// </summary>
        /// <param name="baseStations">le liste de stations de base à retirer </param>
        public void RemoveBaseStations(List<IBaseStation> baseStations)
        {
            // A throwing removal ends the loop, leaving later stations registered. Passing the
            // live baseStations field itself would change it during enumeration; pass a copy such
            // as BaseStations.
            foreach (IBaseStation bs in baseStations)
            {
                RemoveBaseStation(bs);
            }
        }

        /// <summary>
        /// Remove a  base station
        /// </summary>
        /// <param name="baseStation"></param>
        public virtual void RemoveBaseStation(IBaseStation baseStation)
        {
            try
            {
                // Remove drops only the first occurrence; a station that is not in the list is
                // still disposed and unsubscribed.
                baseStations.Remove(baseStation);
                baseStation.Dispose();
            }
            finally
            {
                // In finally so the manager stops forwarding this station's events even when
                // Dispose throws; the exception still reaches the caller. Unsubscribing with new
                // delegates works because delegates with the same target and method compare equal.
                if (baseStation is BasicBaseStation)
                {
                    ((BasicBaseStation)baseStation).BaseStationDataReceived -=
                        new BasicBaseStation.OnBaseStationDataReceived(RaiseBaseStationDataReceived);
                    ((BasicBaseStation)baseStation).BaseStationConnected -=
                        new BasicBaseStation.OnBaseStationConnected(RaiseBaseStationConnected);
                    ((BasicBaseStation)baseStation).BaseStationDisconnected -=
                        new BasicBaseStation.OnBaseStationDisconnected(RaiseBaseStationDisconnected);
                    ((BasicBaseStation)baseStation).BaseStationTimestamp -=
                        new BasicBaseStation.OnBaseStationTimestamp(RaiseBaseStationTimestamp);
                    ((BasicBaseStation)baseStation).BaseStationBatteryLevel -=
                        new BasicBaseStation.OnBaseStationBatteryLevel(RaiseBaseStationBatteryLevel);
                }
            }
        }

        /// <summary>
        /// List des base stations actives
        /// </summary>
        public List<IBaseStation> BaseStations
        {
            get
            {
                // Returns a copy, so callers can enumerate it while stations are added or removed,
                // and changes to the copy do not affect the manager.
                return new List<IBaseStation>(baseStations);
            }
        }

        /// <summary>
        /// List des base stations desactivées
        /// </summary>
        public List<IBaseStation> DisabledBaseStations
        {
            get
            {
                return new List<IBaseStation>(disabledBaseStations);
            }
        }

        /// <summary>
        /// Set le digit pattern.
        /// </summary>
        /// <param name="pattern">the pattern</param>  

        public void SetDigitPattern(string pattern)
        {
            // An exception from one station is swallowed so the pattern still reaches the rest; no
            // failure is reported to the caller.
            foreach (IBaseStation baseStation in baseStations)
            {
                try
                {
                    baseStation.SetDigitPattern(pattern);
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// set will unlock all the digit or lock them.
        /// </summary>
        /// <param name="range">the range allowed</param>
        public void UnLockKeys(string range)
        {
            // Same per-station swallowing as SetDigitPattern.
            foreach (IBaseStation baseStation in baseStations)
            {
                try
                {
                    baseStation.UnLockKeys(range);
                }
                catch (System.Exception)
                {
                }
            }
        }
        /// <summary>
        /// set the keypad revise enabled
        /// </summary>
        /// <param name="b">true : to set the revise</param>
        public void SetRevisable(bool b)
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                try
                {
                    baseStation.SetRevisable(b);
                }
                catch (System.Exception)
                {
                }

            }
        }
        /// <summary>
        /// lock all the keys
        /// </summary>
        public void LockAllKeys()
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                try
                {
                    baseStation.LockAllKeys();
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// StartSharingPolling the polling
        /// </summary>
        public void StartSharingPolling(int sharingNumber)
        {
            // Stored before StartPolling(true), which hands it to each station before that station
            // starts polling.
            this.sharingNumber = sharingNumber;            //set sharing Keypad number
            StartPolling(true);
        }

        /// <summary>
        /// start the polling
        /// </summary>
        public void StartPolling()
        {
            // A plain start clears any sharing number left by StartSharingPolling.
            sharingNumber = 0;
            StartPolling(true);
        }

        /// <summary>
        /// restart the polling
        /// </summary>
        public void RestartPolling()
        {
            // Unlike StartPolling(), keeps whatever sharingNumber was last set.
            StartPolling(true);
        }

        /// <summary>
        /// start the polling
        /// </summary>
        public virtual void StartPolling(bool buffering)
        {

            Trace.WriteLine("Base Mgr StartPolling Start  : " + DateTime.Now.Ticks + "-" +DateTime.Now.Millisecond);

            // Comma-separated channels of all stations: stations on channels 11, 12 and 15 give
            // "11,12,15". A station whose GetChannel throws is left out.
            string channels = "";
            // Discards events still queued for the three workers, so events received before this
            // restart are never raised. Each list is null until its worker has first been created.
            if (threadData != null)
            {
                threadData.Clear();
            }

            if (timeStampThreadData != null)
            {
                timeStampThreadData.Clear();
            }

            if (batteryLevelThreadData != null)
            {
                batteryLevelThreadData.Clear();
            }

            Trace.WriteLine("Channel  : " + DateTime.Now.Ticks + "-" +DateTime.Now.Millisecond);
            Trace.WriteLine("Channel  : " + baseStations.Count);

            foreach (IBaseStation baseStation in baseStations)
            {
                try
                {
                    if (channels.Equals(""))
                    {
                        channels = Convert.ToString(baseStation.GetChannel());
                    }
                    else {
                        channels = channels + "," + Convert.ToString(baseStation.GetChannel());
                    }       
                }
                catch (System.Exception)
                {
                }
            }
            Trace.WriteLine("SetActiveChannels  : " + DateTime.Now.Ticks + "-" +DateTime.Now.Millisecond);
            //write the active channel in the data
            foreach (IBaseStation baseStation in baseStations)
            {
                try
                {                    
                    // Every station receives the same full list, its own channel included.
                    baseStation.SetActiveChannels(channels);                   
                }
                catch (System.Exception)
                {
                }
            }

            Trace.WriteLine("bs.IsBaseReady  : " + DateTime.Now.Ticks + "-" +DateTime.Now.Millisecond);
            foreach (IBaseStation bs in baseStations)
            {
                // Polls every 50 ms with no timeout, so the calling thread blocks until each
                // station reports ready. An exception from IsBaseReady is not caught and ends
                // StartPolling before any station starts polling.
                while (bs.IsBaseReady()==false)
                {
                    Trace.WriteLine("Thread.Sleep  : " + DateTime.Now.Ticks + "-" +DateTime.Now.Millisecond);
                    Thread.Sleep(50);
                }
            }           
            Trace.WriteLine("StartPolling : " + DateTime.Now.Ticks + "-" +DateTime.Now.Millisecond);
            foreach (IBaseStation baseStation in baseStations)
            {
                try
                {                    
                    // The parameter buffering, not the field, is passed to the stations. A failure
                    // is logged and the next station is still started.
                    baseStation.SetSharingNumber(sharingNumber);
                    baseStation.StartPolling(buffering);
                }
                catch (System.Exception ex)
                {
                    Trace.WriteLine("Basic Base StartPolling Error " + ex.Message + ex.StackTrace);
                }
            }

            Trace.WriteLine("Base Mgr StartPolling End  : " + DateTime.Now.Ticks + "-" +DateTime.Now.Millisecond);
        }

        /// <summary>
        /// stop the polling mode
        /// </summary> 
        public void StopPolling()
        {                          
            // Failures are logged per station and the remaining stations are still stopped.
            foreach (IBaseStation baseStation in baseStations)
            {
                try
                {
                    baseStation.StopPolling();
                }
                catch (System.Exception ex)
                {
                    Trace.WriteLine("StopPolling error " + ex.Message);
                    Trace.WriteLine("StopPolling error " + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Reset the polling mode.
        /// </summary>
        public void ResetPolling()
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                try
                {
                    baseStation.ResetPolling();
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// connect the object ( the serial port for example)
        /// </summary>
        /// <returns></returns>
        public bool Connect()
        {
            // Stops at the first station that returns false or throws, so stations after it are
            // not tried and earlier ones stay connected. An empty list returns true.
            foreach (IBaseStation baseStation in baseStations)
            {
                try
                {
                    if (!baseStation.Connect())
                    {
                        return false;
                    }
                }
                catch (System.Exception ex)
                {      
                    Trace.WriteLine("BasicBaseMgr Error : " + ex.Message + ">>" + ex);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// disconnect the object
        /// </summary>
        public void Disconnect()
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                try
                {
                    baseStation.Disconnect();
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Display the keypad message
        /// </summary>
        public void DisplayKeypadMessage(string message)
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                try
                {
                    baseStation.DisplayKeypadMessage(message);
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Clear the scrutiny keypad list
        /// </summary>
        public void ClearKeypadList()
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                try
                {
                    baseStation.ClearKeypadList();
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// test if the bases are ready
        /// </summary>
        /// <returns></returns>
        public bool IsBaseReady()
        {
            // Starts true, so an empty list counts as ready. Once b is false the && short-circuits
            // and the remaining stations are not queried.
            bool b = true;
            foreach (IBaseStation baseStation in baseStations)
            {
                b = b && baseStation.IsBaseReady();
            }
            return b;
        }
        /// <summary>
        /// Select moment to moment voting result which is usefull for dial
        /// </summary>
        /// <param name="count"></param>
        /// <param name="res"></param>
        public void SelectMomentToMomentVoting(int count, MomentToMomentVotingResolution res)
        {
            // This and the voting setters below have no try/catch: the first station that throws
            // ends the loop and the exception reaches the caller, so stations after it keep their
            // previous setting.
            foreach (IBaseStation baseStation in baseStations)
            {
                baseStation.SelectMomentToMomentVoting(count, res);
            }
        }

        /// <summary>
        /// SetSmsVote
        /// </summary>
        /// <param name="smsKeys"></param>
        /// <param name="decimalPoint"></param>
        public void SetSmsVoteType(bool smsKeys, bool decimalPoint)
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                // False leaves each station's SMS flag untouched, while the decimal-point flag is
                // sent either way.
                if (smsKeys)
                {
                    baseStation.SetSmsFlag();
                }
                baseStation.SetDecimalPointFlag(decimalPoint);
            }
        }

        /// <summary>
        /// SetSoftKeyYesNoAbs
        /// </summary>
        public void SetSoftKeyYesNoAbs()
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                baseStation.SetSoftKeyYesNoAbsFlag();
            }
        }

        /// <summary>
        /// SetRatingVote
        /// </summary>
        /// <param name="b"></param>
        public void SetRatingVote(bool b)
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                baseStation.SetRatingVote(b);
            }
        }

        /// <summary>
        /// SelectSpeedScoringVoting
        /// </summary>
        /// <param name="count"></param>
        public void SelectSpeedScoringVoting(int count)
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                baseStation.SelectSpeedScoringVoting(count);
            }
        }

        /// <summary>
        /// Select single-digit voting
        /// </summary>
        public void SelectSingleDigitVoting()
        {
            SelectSingleDigitVoting(true);
        }

        /// <summary>
        /// Select single-digit voting
        /// </summary>
        /// <param name="firstDigit"></param>
        public void SelectSingleDigitVoting(bool firstDigit)
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                baseStation.SelectSingleDigitVoting(firstDigit);
            }
        }

        /// <summary>
        /// Select multiple-digits voting.
        /// Uses 99999 has a max number.
        /// </summary>
        public void SelectMultipleDigitVoting()
        {
            SelectMultipleDigitVoting(0, 99999);
        }

        /// <summary>
        /// Select multiple-digits voting
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public void SelectMultipleDigitVoting(int min, int max)
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                baseStation.SelectMultipleDigitVoting(min, max);
            }
        }

        /// <summary>
        /// Select Prefrence order voting
        /// </summary>
        /// <param name="pref"></param>
        public void SelectPrefrenceOrderVoting(bool pref)
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                baseStation.SelectPrefrenceOrderVoting(pref);
            }
        }

        /// <summary>
        /// SetFreeVote
        /// </summary>
        /// <param name="b"> count</param>
        public void SetFreeVote(bool b)
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                baseStation.SetFreeVote(b);
            }
        }

        /// <summary>
        /// Request the timestamp from every base station
        /// </summary>
        public void RequestTimestamp()
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                try
                {
                    baseStation.RequestTimestamp();
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Request the battery level from every base station
        /// </summary>
        public void RequestBatteryLevel(bool initialization)
        {
            foreach (IBaseStation baseStation in baseStations)
            {
                try
                {
                    baseStation.RequestBatteryLevel(initialization);
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// internal events mgt
        /// </summary>

        protected bool forwardEvent()
        {
            // True when the event should be raised directly: buffering is off, or the call is the
            // worker re-raising a queued event. Any other thread with buffering on gets false, and
            // the event is queued.
            return !buffering || Thread.CurrentThread == worker;
        }

        protected void dispatchEvent(object sender, EventArgs ev)
        {
            // The manager instance itself is the monitor, the same one all three workers wait on.
            bool lockTaken = false;
            try
            {               
                Monitor.Enter(this, ref lockTaken);
                // The worker is created under the lock, so it and its list exist before the item
                // is added.
                CreateWorker();
                threadData.Add(new BasicBaseStationThreadData(sender, ev));
                // PulseAll wakes all three workers since they share this monitor. Each checks only
                // its own queue, so a worker woken for another queue takes an empty batch and
                // waits again.
                Monitor.PulseAll(this);
            }

            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        protected void RaiseBaseStationDataReceived(object sender, BaseStationDataReceivedEvent ev)
        {
            // On the worker thread forwardEvent is true, which keeps a dequeued event from being
            // queued a second time.
            if (forwardEvent())
            {
                if (BaseStationDataReceived != null)
                    BaseStationDataReceived(sender, ev);
            }
            else
            {
                dispatchEvent(sender, ev);
            }
        }

        protected void RaiseBaseStationConnected(object sender, BaseStationConnectedEvent ev)
        {
            // Connected and disconnected events are never queued; subscribers run on whichever
            // thread the station, or AddBaseStation, raised them.
            if (BaseStationConnected != null)
                BaseStationConnected(sender, ev);
        }

        protected void RaiseBaseStationDisconnected(object sender, BaseStationDisconnectedEvent ev)
        {
            if (BaseStationDisconnected != null)
                BaseStationDisconnected(sender, ev);
        }

        //
        // Timestamp event mgt
        //

        protected bool forwardTimestampEvent()
        {
            return !buffering || Thread.CurrentThread == timeStampWorker;
        }

        /// <summary>
        /// Same as dispatchEvent, but queues into timeStampThreadData and starts the timestamp
        /// worker.
        /// </summary>
        protected void dispatchTimestampEvent(object sender, EventArgs ev)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                CreateTimeStampWorker();
                timeStampThreadData.Add(new BasicBaseStationThreadData(sender, ev));
                Monitor.PulseAll(this);
            }

            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        protected void RaiseBaseStationTimestamp(object sender, BaseStationDataReceivedEvent ev)
        {
            // Same routing as RaiseBaseStationDataReceived, through the timestamp worker.
            if (forwardTimestampEvent())
            {
                if (BaseStationTimestamp != null)
                    BaseStationTimestamp(sender, ev);
            }
            else
            {
                dispatchTimestampEvent(sender, ev);
            }
        }

        //
        // BatteryLevel event mgt
        //

        protected bool forwardBatteryLevelEvent()
        {
            return !buffering || Thread.CurrentThread == batteryLevelWorker;
        }

        /// <summary>
        /// Same as dispatchEvent, but queues into batteryLevelThreadData and starts the
        /// battery-level worker.
        /// </summary>
        protected void dispatchBatteryLevelEvent(object sender, EventArgs ev)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                CreateBatteryLevelWorker();
                batteryLevelThreadData.Add(new BasicBaseStationThreadData(sender, ev));
                Monitor.PulseAll(this);
            }

            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        protected void RaiseBaseStationBatteryLevel(object sender, BaseStationDataReceivedEvent ev)
        {
            // Same routing as RaiseBaseStationDataReceived, through the battery-level worker.
            if (forwardBatteryLevelEvent())
            {
                if (BaseStationBatteryLevel != null)
                    BaseStationBatteryLevel(sender, ev);
            }
            else
            {
                dispatchBatteryLevelEvent(sender, ev);
            }
        }

       //
       // Threading mgt
       //
       private void WorkerThreadRoutine()
       {
           try
           {
               while (true)
               {
                   List<BasicBaseStationThreadData> list = null;
                   bool lockTaken = false;
                   try
                   {
                       Monitor.Enter(this, ref lockTaken);
                       // Waits only once and only when the queue is empty; Monitor.Wait releases
                       // the lock while waiting and takes it back on wake-up, so the queue may
                       // still be empty afterwards.
                       if (threadData.Count == 0)
                           Monitor.Wait(this);
                       //
                       // we're here: ok process this list
                       //
                       list = new List<BasicBaseStationThreadData>(threadData);
                       // The whole queue is copied and emptied under the lock, so events added
                       // later land in the next batch and arrival order is kept within a batch.
                       foreach (BasicBaseStationThreadData d in list)
                           threadData.Remove(d);
                   }
                   finally
                   {
                       if (lockTaken) Monitor.Exit(this);
                   }
                   //
                   // Process the event outside the lock block
                   //
                   if (list != null)
                       foreach (BasicBaseStationThreadData d in list)
                       {
                           // Handlers run outside the lock so a slow one does not block
                           // dispatchEvent; each handler exception is swallowed so one failing
                           // event does not end the worker.
                           try
                           {
                               // The cast holds because only RaiseBaseStationDataReceived queues
                               // into threadData, always with a BaseStationDataReceivedEvent.
                               RaiseBaseStationDataReceived(d.sender, (BaseStationDataReceivedEvent)d.ev);
                           }
                           catch (System.Exception )
                           {
                           }
                       }
               }
           }
           catch (ThreadAbortException)
           {
               // Reached when KillWorker aborts the thread; the runtime rethrows
               // ThreadAbortException at the end of this block, which ends the thread.
               Trace.WriteLine("Working Thread exiting !");
           }
       }

       /// <summary>
       /// Identical to WorkerThreadRoutine for the timestamp queue, except that it leaves without
       /// tracing on abort.
       /// </summary>
       private void TimeStampWorkerThreadRoutine()
       {
           try
           {
               while (true)
               {
                   List<BasicBaseStationThreadData> list = null;
                   bool lockTaken = false;
                   try
                   {
                       Monitor.Enter(this, ref lockTaken);
                       if (timeStampThreadData.Count == 0)
                           Monitor.Wait(this);
                       //
                       // we're here: ok process this list
                       //
                       list = new List<BasicBaseStationThreadData>(timeStampThreadData);
                       foreach (BasicBaseStationThreadData d in list)
                           timeStampThreadData.Remove(d);
                   }
                   finally
                   {
                       if (lockTaken) Monitor.Exit(this);
                   }
                   //
                   // Process the event outside the lock block
                   //
                   if (list != null)
                       foreach (BasicBaseStationThreadData d in list)
                       {
                           try
                           {
                               RaiseBaseStationTimestamp(d.sender, (BaseStationDataReceivedEvent)d.ev);
                           }
                           catch (System.Exception )
                           {
                           }
                       }
               }
           }
           catch (ThreadAbortException)
           {
           }
       }

       /// <summary>
       /// Identical to WorkerThreadRoutine for the battery-level queue, except that it leaves
       /// without tracing on abort.
       /// </summary>
       private void BatteryLevelWorkerThreadRoutine()
       {
           try
           {
               while (true)
               {
                   List<BasicBaseStationThreadData> list = null;
                   bool lockTaken = false;
                   try
                   {
                       Monitor.Enter(this, ref lockTaken);
                       if (batteryLevelThreadData.Count == 0)
                           Monitor.Wait(this);
                       //
                       // we're here: ok process this list
                       //
                       list = new List<BasicBaseStationThreadData>(batteryLevelThreadData);
                       foreach (BasicBaseStationThreadData d in list)
                           batteryLevelThreadData.Remove(d);
                   }
                   finally
                   {
                       if (lockTaken) Monitor.Exit(this);
                   }
                   //
                   // Process the event outside the lock block
                   //
                   if (list != null)
                       foreach (BasicBaseStationThreadData d in list)
                       {
                           try
                           {
                               RaiseBaseStationBatteryLevel(d.sender, (BaseStationDataReceivedEvent)d.ev);
                           }
                           catch (System.Exception )
                           {
                           }
                       }
               }
           }
           catch (ThreadAbortException)
           {
           }
       }

    }



}
