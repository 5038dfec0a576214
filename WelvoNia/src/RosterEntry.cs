using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace WelvoNia
{
    /// <summary>
    /// One participant of a roster: keypad, base and the values of the roster's properties.
    /// The values are saved by position through PropertyList (see RosterXml).
    /// </summary>
    [DataContract()]
    public class RosterEntry
    {
        private Dictionary<string, string> values;

        [DataMember(Order = 1)]
        public int Id { get; set; }

        [DataMember(Order = 2)]
        public int KeypadNumber { get; set; }

        [DataMember(Order = 3)]
        public int BaseNumber { get; set; }

        [DataMember(Order = 4)]
        public EntryPropertyList PropertyList { get; set; }

        private Dictionary<string, string> Values
        {
            get
            {
                // DataContractSerializer runs no constructor or field initializer.
                if (values == null) values = new Dictionary<string, string>();
                return values;
            }
        }

        public string GetProperty(string name)
        {
            string value;
            return Values.TryGetValue(name, out value) ? value : null;
        }

        public void SetProperty(string name, string value)
        {
            Values[name] = value;
        }

        public void RemoveProperty(string name)
        {
            Values.Remove(name);
        }
    }
}
