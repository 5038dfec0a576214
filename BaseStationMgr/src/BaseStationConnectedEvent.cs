/*
 * Event raised when a base station connects, carrying its id.
 */
namespace BaseStationMgr
{
    public class BaseStationConnectedEvent : BaseStationEvent
    {
        public BaseStationConnectedEvent(int id) : base(id)
        {
        }
    }
}
