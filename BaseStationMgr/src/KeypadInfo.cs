/*
 * Holds one keypad's id and battery level behind plain get and set methods; both start as unset
 * markers (-1 and the no-level constant) until a caller stores values.
 */
namespace BaseStationMgr
{
    /// <summary>
    /// Model 
    /// </summary>
    public class KeypadInfo
    {
        public KeypadInfo()
        {
        }

        private int id = -1;

        public int GetId()
        {
            return id;
        }

        public void SetId(int id)
        {
            this.id = id;
        }

        private int batteryLevel = BaseStationDataReceivedEvent.BATNOLEVEL;
        public int GetBatteryLevel()
        {
            return batteryLevel;
        }

        /// <summary>
        /// Stores the level as given, with no range check.
        /// </summary>
        public void SetBatteryLevel(int level)
        {
            batteryLevel = level;
        }

    }
}
