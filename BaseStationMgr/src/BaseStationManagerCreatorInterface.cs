/*
 * Factory contract that builds a manager object around a data-received listener.
 */
using System;

namespace BaseStationMgr
{
    public interface BaseStationManagerCreatorInterface
    {
         Object CreateBaseStationMgr(BasicBaseStationListener listener);
    }
}
