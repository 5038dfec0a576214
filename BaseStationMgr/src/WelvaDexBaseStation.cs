using System;
using System.Windows.Forms;

namespace BaseStationMgr
{
    /// <summary>
    /// Base of the WelvaDex stations (G3 here): reached by a serial number or by a network
    /// address and port.
    /// </summary>
    public abstract class WelvaDexBaseStation : BasicBaseStation
    {
        protected WelvaDexBaseStationTypes type;
        protected string serialNumber;
        protected string baseVersion;
        /// <summary>
        /// Null when the base is reached by its serial number.
        /// </summary>
        protected string IPAddress;
        protected int port;
        protected int channel;
        protected int timeOut;

        public WelvaDexBaseStation(WelvaDexBaseStationTypes type, int port) : base(port)
        {
            this.type = type;
            this.port = port;
        }

        public void SetIPAddress(string address)
        {
            IPAddress = address;
        }

        public void SetSerialNumber(string serialNumber)
        {
            this.serialNumber = serialNumber;
        }

        public override int GetPort()
        {
            return port;
        }

        public abstract int GetTimeOut();
        public abstract void SetTimeOut(int timeOut);
        public abstract Control Attach(Form host);
        public abstract void Detach(Form host);
    }
}
