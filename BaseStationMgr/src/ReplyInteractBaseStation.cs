using System;

namespace BaseStationMgr
{
    /// <summary>
    /// The ReplyInteract station, whose keypads send a vote only on the commit (OK) key when the
    /// commit mode is on. Its driver is not in this version, so WelvoNiaStationMgr makes none of
    /// these and its calls throw, as the stations do for what they have no means for.
    /// </summary>
    public class ReplyInteractBaseStation : BasicBaseStation
    {
        public ReplyInteractBaseStation(int id) : base(id)
        {
        }

        public void applyCommitMode(int mode)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public void resetCommitMode()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }
    }
}
