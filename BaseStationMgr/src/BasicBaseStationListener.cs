/*
 * Callback contract through which received base station data reaches its consumer, with sender.
 */
using System;

namespace BaseStationMgr
{
    public interface BasicBaseStationListener
    {
         void OnBaseStationDataReceived(Object sender, BaseStationDataReceivedEvent ev);
    }
}
