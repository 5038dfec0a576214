using System;
using System.Collections.Generic;
using System.Linq;

namespace BaseStationMgr
{
//*
// *	@info identifies base station interface
// */


    public enum PowerLevelEnum
    {        
        /// <summary>
        /// Explicit values 0 to 4; keep them fixed if they are passed to hardware as numbers.
        /// </summary>
        Low = 0, 
        Mid = 1, 
        High = 2, 
        EuroMax = 3, 
        USmax = 4
    }
    
    /// <summary>
    /// Two-band entries come before single bands; None is 0.
    /// </summary>
    public enum WifiAvoidanceEnum
    {
        None = 0,
        LowMid = 1,
        LowHigh = 2,
        MidHigh = 3,
        Low = 4,
        Mid = 5,
        High = 6
    }

    /// <summary>
    /// Driver contract for one base station; IDisposable means callers should dispose it when
    /// finished.
    /// </summary>
    public interface IBaseStation : IDisposable
    {
        void setBaseStationType(BaseStationType type);
        BaseStationType getBaseStationType();
        bool IsConnected();
        bool Connect();
        void Disconnect();
        /// <summary>
        /// Keypads are passed as a range string, matching the string returned by GetKeypadsRange.
        /// </summary>
        void AddKeypads(string range);
        void RemoveKeypads(string range);
        List<int> GetKeypads();
        string GetKeypadsRange();	// returns the list of subscribed keypads
        int GetNumberOfKeypads();	// returns the number of the subscribed keypads
        void DisplayKeypadMessage(string message);
        void DisplayKeypadMessage(string message, int keypadNum);	// displays a message on the specified keypad
        /// <summary>
        /// The buffering flag is passed through to the driver; its effect is up to each
        /// implementation.
        /// </summary>
        void StartPolling(bool buffering);
        void StopPolling();
        void ResetPolling();
        void ClearKeypadList();
        int GetId();		// base station Id
        bool IsBaseReady();
        int GetChannel();
        void SetChannel(int channel);
        void UnLockKeys(string range);
        void LockAllKeys();		// locks all keys on all subscribed keypads
        void SetActiveChannels(string channels);
        /// <summary>
        /// Count together with the resolution enum sets moment-to-moment sampling; None is 0.
        /// </summary>
        void SelectMomentToMomentVoting(int count, MomentToMomentVotingResolution res);
        void SetSoftKeyYesNoAbsFlag();
        void SetRatingVote(bool b);
        void SetSmsFlag();
        void SetDecimalPointFlag(Boolean decimalPoint);
        void SelectSpeedScoringVoting(int count);
        void SelectSingleDigitVoting(Boolean firstDigit);
        /// <summary>
        /// Minimum and maximum digit count for multi-digit entry.
        /// </summary>
        void SelectMultipleDigitVoting(int min, int max);
        void SelectPrefrenceOrderVoting(bool pref);
        void SetFreeVote(bool b);
        void SetDigitPattern(string pattern);
        void SetSharingNumber(int num);
        // *
        // 	 * Requests the timestamp from the BaseStation
        // 	 */
        void RequestTimestamp();

        // *
        // 	 * Requests the battery levels from a base station, In the case of initialization, 
        // 	 * this will trigger a call to startPolling after a battery level has been received
        // 	 * @param initialization
        // 	 */
        void RequestBatteryLevel(bool initialization);
        /// <summary>
        /// Whether a keypad may change its vote after sending it.
        /// </summary>
        void SetRevisable(bool b);
        int GetPort();
        string GetProduct();
        string GetBaseVersion();
        string GetSerialNumber();
        void SpecialMode(int mode);
        /// <summary>
        /// Minimum and maximum accepted vote values.
        /// </summary>
        void SetVoteRange(int min, int max);
        string[] GetSerialNumberKeypadList();
        
    }
}
