using System;

namespace BaseStationMgr
{
    /// <summary>
    /// Base of the station events: the id of the station that raised it.
    /// </summary>
    public class BaseStationEvent : EventArgs
    {
        private int id;

        public BaseStationEvent(int id)
        {
            this.id = id;
        }

        public int BaseStationId
        {
            get { return id; }
        }
    }
}
