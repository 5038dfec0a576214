/*
 * Manager-level operations over base stations: connecting, polling control, key locking, keypad
 * messages and choosing a voting mode. Unlike the per-station interface, message display has no
 * keypad-number overload and plain polling takes no buffering flag.
 */
using System;

namespace BaseStationMgr
{
    public interface IBaseStationMgr
    {
        void SetDigitPattern(string pattern);
        void UnLockKeys(string range);
        void SetRevisable(bool b);
        void LockAllKeys();
        void StartSharingPolling(int sharingNumber);
        void StartPolling();
        void RestartPolling();
        void StopPolling();
        void ResetPolling();
        void Connect();
        void Disconnect();
        void DisplayKeypadMessage(string message);
        void ClearKeypadList();
        void SetRatingVote(bool b);
        void SelectSpeedScoringVoting(int count);
        void SelectSingleDigitVoting(Boolean firstDigit);
        void SelectMultipleDigitVoting(int min, int max);
        void SelectPrefrenceOrderVoting(bool pref);
        void SetFreeVote(bool b);     
    }
}
