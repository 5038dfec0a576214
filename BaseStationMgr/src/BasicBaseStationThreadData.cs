using System;

namespace BaseStationMgr
{
    /// <summary>
    /// One event queued for a manager worker thread.
    /// </summary>
    public class BasicBaseStationThreadData
    {
        public object sender;
        public EventArgs ev;

        public BasicBaseStationThreadData(object sender, EventArgs ev)
        {
            this.sender = sender;
            this.ev = ev;
        }
    }
}
