using System;
using System.Windows.Forms;
using BaseStationMgr.InfomantisBaseStation;

namespace BaseStationMgr
{
    /// <summary>
    /// The station manager of the program: makes the station that a data source entry names.
    /// </summary>
    public class WelvoNiaStationMgr : BasicBaseStationMgr
    {
        private InfoMantisBaseStation infoMantisBS;

        public WelvoNiaStationMgr()
        {
        }

        public InfoMantisBaseStation InfoMantisBS
        {
            get { return infoMantisBS; }
        }

        public override bool InfoMantisBSContains()
        {
            return infoMantisBS != null;
        }

        /// <summary>
        /// Makes the station of bs.Type with the id bs.Channel (G3 takes the channel of its base),
        /// gives it the keypads of bs.Range and registers it. A type with no station here throws.
        /// </summary>
        public override IBaseStation AddBaseStation(BaseStationInfo bs, Form form)
        {
            BasicBaseStation ibs;
            if (bs.Type == BaseStationTypes.KeyboardBaseStation)
            {
                ibs = new KeyboardBaseStation(bs.Channel);
                ibs.setBaseStationType(BaseStationType.KEYBOARD);
            }
            else if (bs.Type == BaseStationTypes.RandomBaseStation)
            {
                ibs = new RandomBaseStation(bs.Channel);
                ibs.setBaseStationType(BaseStationType.RANDOM);
            }
            else if (bs.Type == BaseStationTypes.WelvaDexG3BaseStation)
            {
                WelvaDexG3BaseStation g3 = new WelvaDexG3BaseStation(
                    String.IsNullOrEmpty(bs.IPAddress) ? bs.SerialNumber : bs.IPAddress, bs.Port);
                g3.setProperties(bs);
                g3.setBaseStationType(BaseStationType.G3);
                ibs = g3;
            }
            else if (bs.Type == BaseStationTypes.Engage)
            {
                EngageBaseStation engage = String.IsNullOrEmpty(bs.IPAddress)
                    ? new EngageBaseStation(bs.Channel, bs.SerialNumber)
                    : new EngageBaseStation(bs.IPAddress, bs.Port);
                engage.setProperties(bs);
                engage.setBaseStationType(BaseStationType.ENGAGE);
                ibs = engage;
            }
            else if (bs.Type == BaseStationTypes.InfoMantis)
            {
                infoMantisBS = new InfoMantisBaseStation(bs.Channel);
                infoMantisBS.setBaseStationType(BaseStationType.INFOMANTIS);
                ibs = infoMantisBS;
            }
            else
            {
                throw new Exception(KeypadMgrRes.NotImplemented + ": " + BaseStationInfo.GetTypeString(bs.Type));
            }
            ibs.AddKeypads(bs.Range);
            AddBaseStation(ibs);
            return ibs;
        }
    }
}
