/*
 * Three connection states; Unknown is zero, the default for an unset value.
 */
namespace BaseStationMgr
{
    public enum BaseStationStatus
    {
        Unknown = 0, Connected = 1, NotConnected = 2
    }
}
