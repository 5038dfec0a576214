/*
 * Holds the user's keyboard shortcuts and persists them as XML through XmlSerializer. Each
 * HotKeyInfo pairs a key name and Shift, Control and Alt flags with an action identifier, a
 * display label and action text. HotKeyMgr keeps the entries in an ArrayList that its HotKeys
 * array property exposes to the serializer. SaveXml and LoadXml write and read the whole manager
 * at a path joined from Config.DataDirectory and Config.HotKeyFile, and report failure by
 * returning false or null instead of throwing. getAvailableKeys supplies a shared table from key
 * names to Windows Forms Keys values.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace JaldaDex {
    /// <summary>
    /// Public get/set properties as XmlSerializer needs; each is written as an element named after
    /// its property, so the label field appears as KeyLabel.
    /// </summary>
    public class HotKeyInfo {
        private bool shift;
        private bool control;
        private bool alt;
        private string key;
        private string label;
        private string action;
        private string actionText;        
        
        [XmlElement()]
        public bool Shift {
            get { return shift; }
            set { shift = value; }
        }

        [XmlElement()]
        public bool Control {
            get { return control; }
            set { control = value; }
        }

        [XmlElement()]
        public bool Alt {
            get { return alt; }
            set { alt = value; }
        }

        [XmlElement()]
        public String Key {
            get { return key; }
            set { key = value; }
        }

        [XmlElement()]
        public String KeyLabel {
            get { return label; }
            set { label = value; }
        }

        [XmlElement()]
        public String Action {
            get { return action; }
            set { action = value; }
        }

        [XmlElement()]
        public String ActionText {
            get { return actionText; }
            set { actionText = value; }
        }
    }

    [XmlRoot()]
    public class HotKeyMgr {
        /// <summary>
        /// Entries in insertion order with no duplicate check, so a lookup by action finds the
        /// earliest match.
        /// </summary>
        private ArrayList hotKeys = new ArrayList();       
        
        /// <summary>
        /// Built on the first call to getAvailableKeys, then reused by every later caller.
        /// </summary>
        private static Hashtable availableKeys;

        [XmlElement("HotKey")]
        public HotKeyInfo[] HotKeys {
            get {
                // The getter returns a new array each time: changing its slots leaves the list
                // alone, though the HotKeyInfo objects themselves are shared.
                HotKeyInfo[] infos = new HotKeyInfo[hotKeys.Count];
                hotKeys.CopyTo(infos);
                return infos;
            }
            set {
                // The setter replaces the whole list; null leaves it empty instead of throwing.
                hotKeys.Clear();
                if (value == null) {
                    return;
                }
                foreach (HotKeyInfo info in value) {
                    hotKeys.Add(info);
                }
            }
        }

        public bool addHotKey(HotKeyInfo hotKey) {
            // Appends even when the action or key is already bound; the result is always true.
            hotKeys.Add(hotKey);
            return true;
        }

        public string getHotKeyLabel(string action) {
            for (int i = 0; i < hotKeys.Count; i++) {
                HotKeyInfo info = (HotKeyInfo)hotKeys[i];
                // Case-sensitive match; an entry whose Action is null makes this call throw
                // NullReferenceException.
                if (info.Action.Equals(action)) {
                    // With the leading space, appending to "Save" gives text like "Save Ctrl+S";
                    // when no entry matches, an empty string is returned.
                    return " " + info.KeyLabel;
                }
            }
            return "";
        }

        public static bool SaveXml(HotKeyMgr mgr) {
            TextWriter textOut = null;
            try {
                // Directory and file name are joined by plain concatenation, so DataDirectory must
                // end with a separator; StreamWriter replaces any existing file.
                textOut = new StreamWriter(Config.DataDirectory + Config.HotKeyFile);
                XmlSerializer s = new XmlSerializer(typeof(HotKeyMgr));
                s.Serialize(textOut, mgr);
                textOut.Close();
                return true;
            } catch (Exception) {
                if (textOut != null) {
                    textOut.Close();
                }
                return false;
            }
        }

        public static HotKeyMgr LoadXml() {
            FileStream fileMemory = null;
            try {                
                string fileXml = Config.DataDirectory + Config.HotKeyFile;   
                // FileMode.Open throws when the file is missing, which leads to the catch and a
                // null result that callers must check for.
                fileMemory = new FileStream(fileXml, FileMode.Open);                         
                XmlSerializer s = new XmlSerializer(typeof(HotKeyMgr));
                HotKeyMgr mgr = (HotKeyMgr)s.Deserialize(fileMemory);
                fileMemory.Close();
                return mgr;        
            } catch (Exception) {
                if (fileMemory != null) {
                    fileMemory.Close();
                }
                return null;
            }
        }

        public static Hashtable getAvailableKeys() {
            if (availableKeys == null) {
                availableKeys = new Hashtable();
                // 49 entries in total: A to Z, "[PAUSE]", F1 to F12 and NumPad0 to NumPad9;
                // Hashtable lookups by these names are case-sensitive.
                availableKeys.Add("A", Keys.A);
                availableKeys.Add("B", Keys.B);
                availableKeys.Add("C", Keys.C);
                availableKeys.Add("D", Keys.D);
                availableKeys.Add("E", Keys.E);
                availableKeys.Add("F", Keys.F);
                availableKeys.Add("G", Keys.G);
                availableKeys.Add("H", Keys.H);
                availableKeys.Add("I", Keys.I);
                availableKeys.Add("J", Keys.J);
                availableKeys.Add("K", Keys.K);
                availableKeys.Add("L", Keys.L);
                availableKeys.Add("M", Keys.M);
                availableKeys.Add("N", Keys.N);
                availableKeys.Add("O", Keys.O);
                availableKeys.Add("P", Keys.P);
                availableKeys.Add("Q", Keys.Q);
                availableKeys.Add("R", Keys.R);
                availableKeys.Add("S", Keys.S);
                availableKeys.Add("T", Keys.T);
                availableKeys.Add("U", Keys.U);
                availableKeys.Add("V", Keys.V);
                availableKeys.Add("W", Keys.W);
                availableKeys.Add("X", Keys.X);
                availableKeys.Add("Y", Keys.Y);
                availableKeys.Add("Z", Keys.Z);

                availableKeys.Add("[PAUSE]", Keys.Pause);

                availableKeys.Add("F1", Keys.F1);
                availableKeys.Add("F2", Keys.F2);
                availableKeys.Add("F3", Keys.F3);
                availableKeys.Add("F4", Keys.F4);
                availableKeys.Add("F5", Keys.F5);
                availableKeys.Add("F6", Keys.F6);
                availableKeys.Add("F7", Keys.F7);
                availableKeys.Add("F8", Keys.F8);
                availableKeys.Add("F9", Keys.F9);
                availableKeys.Add("F10", Keys.F10);
                availableKeys.Add("F11", Keys.F11);
                availableKeys.Add("F12", Keys.F12);

                availableKeys.Add("NumPad0", Keys.NumPad0);
                availableKeys.Add("NumPad1", Keys.NumPad1);
                availableKeys.Add("NumPad2", Keys.NumPad2);
                availableKeys.Add("NumPad3", Keys.NumPad3);
                availableKeys.Add("NumPad4", Keys.NumPad4);
                availableKeys.Add("NumPad5", Keys.NumPad5);
                availableKeys.Add("NumPad6", Keys.NumPad6);
                availableKeys.Add("NumPad7", Keys.NumPad7);
                availableKeys.Add("NumPad8", Keys.NumPad8);
                availableKeys.Add("NumPad9", Keys.NumPad9);
            }
            return availableKeys;
        }
    }
}
