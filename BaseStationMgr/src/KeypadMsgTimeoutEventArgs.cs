using System;

namespace BaseStationMgr
{
    /// <summary>
    /// Event arguments of provds the data timeout on keypad response date.
    /// (No data has been received yet within requested durations.)
    /// </summary>
    public class KeypadMsgTimeoutEventArgs : EventArgs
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
        /// Like the received-data args, fields are fixed at construction and exposed read-only.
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

        //-----Constructor-----//

        /// <param name="transponderID">Transponder Id(Base Station Id).</param>
        /// <param name="keypadID">Keypad Id(0-70).</param>
        /// <param name="serialNumber">Serial number of keypad.</param>
        public KeypadMsgTimeoutEventArgs(int transponderID, int keypadID, string serialNumber)
        {
            // Stored unchanged; a timeout carries no value or time stamp, only which keypad was
            // silent.
            TransponderID = transponderID;
            KeypadID = keypadID;
            SerialNumber = serialNumber;
        }
    }
}
