/*
 * Publishes two events: keypad data arriving and a keypad message timing out.
 */
using System;

namespace BaseStationMgr
{
    public interface ITransponder
    {
        event EventHandler<KeypadDataReceivedEventArgs> KeypadDataReceived;
        event EventHandler<KeypadMsgTimeoutEventArgs> KeypadMsgTimeout;
    }
}
