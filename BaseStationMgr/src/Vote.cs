/*
 * Holds one keypad answer: the entered value, the base station and keypad that sent it, the keypad
 * serial number, a sharing count and a completion flag. Each field sits behind a plain read-write
 * property with no validation.
 */
using System;

namespace BaseStationMgr
{
    public class Vote
    {
        private int baseId;
        private string value;      
        private bool complete;
        private int kid;
        private int sharingCount;
        private string serialNumber;

        /// <summary>
        /// A value-only vote gets base id 0, keypad id 0 and an empty serial number.
        /// </summary>
        public Vote(string value)
            : this(0,0,value,"")
        { 

        }
        
        /// <summary>
        /// SharingCount and VoteComplete are not set here, so they start at 0 and false.
        /// </summary>
        public Vote(int baseId, int kid, string value, string serialNumber)
        {
            this.baseId = baseId;
            this.value = value;
            this.kid = kid;
            this.serialNumber = serialNumber;
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public int BaseId
        {
            get { return baseId; }
            set { baseId = value; }
        }

        public int KeypadId
        {
            get { return kid; }
            set { kid = value; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        public int SharingCount
        {
            get { return sharingCount; }
            set { sharingCount = value; }
        }

        public Boolean VoteComplete
        {
            get { return complete; }
            set { complete = value; }
        }

        /// <summary>
        /// Keypad 7 with value "3" gives "7 =&gt; 3"; a null value gives "7 =&gt; ".
        /// </summary>
        public override string ToString()
        {
            if (value == null)
            {
                return Convert.ToString(KeypadId) + " => ";
            }
            else 
            {
                return Convert.ToString(KeypadId) + " => " + Convert.ToString(value);
 
            }
 
        }
    }
}
