using System;

namespace BaseStationMgr
{
    /// <summary>
    /// Event arguments of provds the data of complete keypad response data.
    /// </summary>
    public class KeypadDataReceivedEventArgs : EventArgs
    {
        //-----Properties------//

        private int transponderID;
        /// <summary>
        /// Transponder Id(Base Station Id).
        /// </summary>
        public int TransponderID
        {
            get { return transponderID; }
            private set { transponderID = value; }
        }

        /// <summary>
        /// Event data is set once in the constructor and read-only to subscribers.
        /// </summary>
        private int keypadID;
        /// <summary>
        /// Keypad Id(0-70).
        /// </summary>
        public int KeypadID
        {
            get { return keypadID; }
            private set { keypadID = value; }
        }

        private string serialNumber;
        /// <summary>
        /// Serial number of keypad.
        /// </summary>
        public string SerialNumber
        {
            get { return serialNumber; }
            private set { serialNumber = value; }
        }

        private string value;
        /// <summary>
        /// Collected response value.
        /// </summary>
        public string Value
        {
            get { return this.value; }
            private set { this.value = value; }
        }

        /// <summary>
        /// Stored as an int as given by the caller; no unit or clock is applied here.
        /// </summary>
        private int timeStamp;
        /// <summary>
        /// System time for keypad.
        /// </summary>
        public int TimeStamp
        {
            get { return timeStamp; }
            private set { timeStamp = value; }
        }

        //-----Constructor-----//

        /// <param name="transponderID">Transponder Id(Base Station Id).</param>
        /// <param name="keypadID">Keypad Id(0-70).</param>
        /// <param name="serialNumber">Serial number of keypad.</param>
        /// <param name="value">Collected response value.</param>
        /// <param name="timeStamp">System time for keypad.</param>
        public KeypadDataReceivedEventArgs(int transponderID, int keypadID, 
            string serialNumber, string value, int timeStamp)
        {
            // Values are stored unchanged; no range check is done on KeypadID despite the
            // documented 0-70.
            TransponderID = transponderID;
            KeypadID = keypadID;
            SerialNumber = serialNumber;
            Value = value;
            TimeStamp = timeStamp;
        }
    }
}
