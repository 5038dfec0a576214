/*
 * Event raised when a base station disconnects, carrying its id.
 */
namespace BaseStationMgr
{
    public class BaseStationDisconnectedEvent : BaseStationEvent
    {
        public BaseStationDisconnectedEvent(int id) : base(id)
        {
        }
    }
}
