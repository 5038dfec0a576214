/*
 * Keeps a roster of entries, each with a keypad number and named string values, along with an
 * ordered list of the value names (columns) that apply to every entry. RosterMgr fills that roster
 * from the first sheet of an Excel workbook in one of three layouts. It can also rename or remove
 * a column across every entry, or list the distinct values of one column. RosterXml carries the
 * roster as XML: Init copies the names and entries and flattens each entry's values into a list
 * ordered like the names, GetXmlString and LoadXmlString write and read it with
 * DataContractSerializer, and ProcessHashtable puts the listed values back on the entries after
 * loading. Values and names are matched only by index, so the name order must not change between
 * Init and ProcessHashtable.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using ExcelMgr;
using JaldaDex;

namespace WelvoNia
{
    /// <summary>
    /// Serializable snapshot of the roster; with DataContract only the DataMember members are
    /// written, Properties first and Entries second, so the two private fields are carried only
    /// through those properties.
    /// </summary>
    [DataContract()]
    [XmlRoot()]
    public class RosterXml
    {
        /// <summary>
        /// Both arrays must be non-null, since foreach over null throws. Each entry gets a fresh
        /// list holding one string per name, in name order. Example: names [name, team] and an
        /// entry with only name=Ann gets ["Ann", ""]. Call this before serializing so every entry's
        /// list lines up with Properties.
        /// </summary>
        public void Init(string[] propList, RosterEntry[] entryList)
        {
            properties.Clear();
            foreach (string s in propList)
            {
                properties.Add(s);
            }
            entries.Clear();

            foreach (RosterEntry r in entryList)
            {
                entries.Add(r);
            }

            EntryPropertyList pl;
            int i;
            string val;

            foreach (RosterEntry r in entries)
            {
                pl = new EntryPropertyList();

                for (i = 0; i < properties.Count; i++)
                {

                    val = r.GetProperty(properties[i]);
                    // Storing "" instead of skipping keeps every list exactly properties.Count
                    // long, so value i still belongs to name i.
                    if (val == null)
                    {
                        Trace.WriteLine("properties[i] " + properties[i] + " null ");
                        pl.Add("");
                    }
                    else
                    {
                        pl.Add(val);
                    }
                }

                r.PropertyList = pl;
            }
        }

        /// <summary>
        /// Reverse of Init, used after LoadXmlString: value i of each entry's list is set under
        /// name i. A list shorter than properties.Count makes the indexer throw, and extra items
        /// are ignored. Example: names [name, team] and list ["Ann", "A"] set name=Ann and team=A.
        /// </summary>
        public void ProcessHashtable()
        {
            EntryPropertyList pl;
            int i;

            foreach (RosterEntry r in entries)
            {
                pl = r.PropertyList;
                Trace.WriteLine("prop.Length " + pl.Count);
                for (i = 0; i < properties.Count; i++)
                {
                    r.SetProperty(properties[i], pl[i]);
                }
            }
        }

        [XmlElement("Properties")]
        [DataMember(Name = "Properties", Order = 1)]
        public PropertyList Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        [DataMember(Name = "Entries", Order = 2)]
        [XmlElement("Entries")]
        public RosterEntry[] Entries
        {
            // Returns a new array, but it holds the same RosterEntry objects, so changing an entry
            // from it changes the roster.
            get
            {
                RosterEntry[] ret = new RosterEntry[entries.Count];
                entries.CopyTo(ret);
                return ret;
            }
            // DataContractSerializer creates the object without running field initializers, so
            // entries can be null when this runs during loading; the check creates the list. A
            // null value leaves the list empty.
            set
            {
                if (entries == null) entries = new List<RosterEntry>();
                entries.Clear();
                if (value == null) return;
                foreach (RosterEntry s in value)
                {
                    entries.Add(s);
                }
            }
        }

        PropertyList properties = new PropertyList();
        List<RosterEntry> entries = new List<RosterEntry>();

        /// <summary>
        /// Writes through a StringWriter and returns the collected XML text, or null after tracing
        /// the message if serialization throws.
        /// </summary>
        public static string GetXmlString(RosterXml data)
        {
            string txt = null;
            TextWriter writer = null;
            try
            {
                DataContractSerializer serializer;

                serializer = new DataContractSerializer(typeof(RosterXml));
                writer = new StringWriter();
                XmlTextWriter xmlwrite = new XmlTextWriter(writer);

                serializer.WriteObject(xmlwrite, data);
                txt = ((StringWriter)writer).GetStringBuilder().ToString();
                writer.Close();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("RosterXml GetXmlString error : " + ex.Message);
                if (writer != null) writer.Close();
            }
            return txt;
        }

        /// <summary>
        /// DTDs cause an error and no external resources are resolved while parsing. Any failure,
        /// including a null string, which StringReader rejects, is traced and gives null. A loaded
        /// object still needs ProcessHashtable to put values back on its entries.
        /// </summary>
        public static RosterXml LoadXmlString(string xml)
        {
            RosterXml ret = null;
            StringReader reader = null;
            try
            {
                reader = new StringReader(xml);
                DataContractSerializer serializer = new DataContractSerializer(typeof(RosterXml));

                XmlTextReader xmlread = new XmlTextReader(reader);
                xmlread.DtdProcessing = DtdProcessing.Prohibit;
                xmlread.XmlResolver = null;
                ret = (RosterXml)serializer.ReadObject(xmlread);
                reader.Close();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("RosterXml LoadXmlString error : " + ex.Message + ex.StackTrace);
                if (reader != null) reader.Close();
            }
            return ret;
        }        
    }

    /// <summary>
    /// Serialized with each name as a Property element.
    /// </summary>
    [CollectionDataContract(ItemName = "Property")]
    public class PropertyList : List<string>
    {
        public PropertyList()
        {

        }
    }

    /// <summary>
    /// Serialized with each value as a P element; one list per entry, aligned with PropertyList by
    /// index.
    /// </summary>
    [CollectionDataContract(ItemName = "P")]
    public class EntryPropertyList : List<string>
    {
        public EntryPropertyList()
        {

        }
    }

    /// <summary>
    /// Column names in properties and rows in entries; ImportFromTemplate and ImportFromTemplate2
    /// replace both, ImportExcel adds to them.
    /// </summary>
    public class RosterMgr
    {
        readonly List<string> properties = new List<string>();
        readonly List<RosterEntry> entries = new List<RosterEntry>();

        /// <summary>
        /// Header texts are compared with Equals, so case and spacing must match exactly. IDCOL,
        /// NAMECOL and TEAMCOL check the first template, and IDCOL2, NAMECOL2, WEIGHTCOL, TEAMCOL2
        /// and BASECOL check the second.
        /// </summary>
        String IDCOL = "Keypad ID";
        String IDCOL2 = "KeypadID";
        String FIRSTNAMECOL = "Firstname";
        String LASTNAMECOL = "LastName";
        String NAMECOL = "name";
        String WEIGHTCOL = "Weight";
        String TEAMCOL = "team";
        String BASECOL = "Basechannel";

        String TEAMCOL2 = "Team";
        String NAMECOL2 = "Name";

        /// <summary>
        /// Both directions copy, so callers never hold the internal list; setting null just clears
        /// it.
        /// </summary>
        public string[] Properties
        {
            get
            {
                string[] ret = new string[properties.Count];
                properties.CopyTo(ret);
                return ret;
            }

            set
            {
                properties.Clear();
                if (value == null) return;
                foreach (string s in value) properties.Add(s);
 
            }
        }

        public RosterEntry[] Entries
        {
            get
            {
                RosterEntry[] ret = new RosterEntry[entries.Count];
                entries.CopyTo(ret);
                return ret;
            }

            set
            {
                entries.Clear();
                if (value == null) return;
                foreach (RosterEntry r in value) entries.Add(r);
            }
        }


        /// <summary>
        /// An unknown name changes nothing; otherwise the name leaves the column list and every
        /// entry.
        /// </summary>
        public void RemoveProperty(string name)
        {
            if (!properties.Contains(name)) return;
            properties.Remove(name);
            foreach (RosterEntry r in entries)
            {
                r.RemoveProperty(name);
            }
        }

        /// <summary>
        /// Does nothing if the old name is missing or the new one already exists, so two columns
        /// never share a name here. The new name is appended, so the column moves to the end:
        /// renaming team to group in [name, team, class] gives [name, class, group]. Whatever
        /// GetProperty returns for each entry is set under the new name.
        /// </summary>
        public void RenameProperty(string name, string newName)
        {
            if (!properties.Contains(name)) return;
            if (properties.Contains(newName)) return;
            properties.Remove(name);
            properties.Add(newName);

            string val;
            foreach (RosterEntry r in entries)
            {
                val = r.GetProperty(name);
                r.RemoveProperty(name);
                r.SetProperty(newName, val);
            }
        }

        /// <summary>
        /// Collects distinct non-empty values in first-seen order: team values A, B, A, "" give [A,
        /// B]. An unknown name gives an empty array.
        /// </summary>
        public string[] GetPropertyValue(string name)
        {
            List<string> list = new List<string>();

            if (!properties.Contains(name)) return new string[0];

            string val;
            foreach (RosterEntry r in entries)
            {
                val = r.GetProperty(name);
                if (!string.IsNullOrEmpty(val) && !list.Contains(val)) list.Add(val);
            }

            string[] ret = new string[list.Count];
            list.CopyTo(ret);
            return ret;
        }

        
        public bool ExportExcel()
        {
            return true;
        }

        /// <summary>
        /// Opens Roster.xlt from Config.DataDirectory through ExcelManager. A missing file or any
        /// exception is reported by message box and gives false.
        /// </summary>
        public bool OpenTemplate()
        {
            try
            {
                string templateFile;

                templateFile = System.IO.Path.Combine(Config.DataDirectory, "Roster.xlt");
                FileInfo f = new FileInfo(templateFile);
                if (!f.Exists)
                {
                    MessageBox.Show(EdiVoteRes.FileNotExists);
                    return false;
                }

                ExcelInterface excel = new ExcelManager();
                excel.loadFile(templateFile);
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Roster Template Excel File Open Error " + ex.Message + ex.StackTrace);
                MessageBox.Show(EdiVoteRes.RosterTemplateError + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Same as OpenTemplate but for EdiVoteRoster.xlt.
        /// </summary>
        public bool OpenTemplate2() 
        {
            try
            {
                string templateFile;
                templateFile = System.IO.Path.Combine(Config.DataDirectory, "EdiVoteRoster.xlt");
       
                FileInfo f = new FileInfo(templateFile);
                if (!f.Exists)
                {
                    MessageBox.Show(EdiVoteRes.FileNotExists);
                    return false;
                }

                   ExcelInterface excel = new ExcelManager();
                    excel.loadFile(templateFile);
 
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Roster Template Excel File Open Error " + ex.Message + ex.StackTrace);
                MessageBox.Show(EdiVoteRes.RosterTemplateError + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// First layout: the header row is at sheet row 6 from column 1 and must start with IDCOL,
        /// NAMECOL and TEAMCOL; data rows follow it. Returns true once all rows are read.
        /// </summary>
        public bool ImportFromTemplate(string fileName)
        {
            ExcelInterface excel = null;
            try
            {
                FileInfo f = new FileInfo(fileName);

                if (!f.Exists)
                {
                    MessageBox.Show(EdiVoteRes.FileNotExists);
                    return false;
                }

                excel = new ExcelManager();
                excel.loadFile(fileName);

                // Clearing comes before the header check, so a rejected file leaves the roster
                // empty.
                entries.Clear();
                properties.Clear();
                string[] allSheets = excel.GetSheetList();

                // Reads a one-row block of 30 cells from the first sheet; vals[0, i] is header
                // cell i.
                string[,] vals = excel.getSheetInfo(allSheets[0], 6, 1, 1, 30);

                if (!vals[0, 0].Equals(IDCOL) || !vals[0, 1].Equals(NAMECOL) || !vals[0, 2].Equals(TEAMCOL))
                {
                    excel.closeApplication();
                    MessageBox.Show(EdiVoteRes.TemplateBadFormat);
                    return false;
                }

                // size ends up as the number of header cells before the first blank one, or 30 if
                // none is blank. A repeated header gets "-1" appended. The ID column is left out,
                // so properties[i] names sheet column i + 1.
                int size = vals.GetLength(1);
                for (int i = 0; i < vals.GetLength(1); i++)
                {
                    string s = vals[0, i];
                    if (s.Equals(""))
                    {
                        size = i;
                        break;
                    }
                    if (properties.Contains(s))
                    {
                        MessageBox.Show(@"Two same entries (" + s + "). Last renamed.");
                        s = s + @"-1";
                    }

                    if (!s.Equals(IDCOL))
                        properties.Add(s);
                }

                // Data starts on row 7 and stops at the first row whose first cell is blank, or
                // after 4999 rows.
                for (int j = 1; j < 5000; j++)
                {
                    vals = excel.getSheetInfo(allSheets[0], 6 + j, 1, 1, size);
 
                    if (vals[0, 0].Equals("")) break;

                    RosterEntry r = new RosterEntry();
                    
                    try
                    {
                         // A first cell that is not a whole number is ignored, leaving
                         // KeypadNumber at its default.
                         r.KeypadNumber = Convert.ToInt32(vals[0, 0]);
                    }
                    catch (Exception)
                    {
                    }

                    // Example: headers Keypad ID | name | team | class give size 4 and properties
                    // [name, team, class]; row 12 | Ann | A | 3 gives KeypadNumber 12, name=Ann,
                    // team=A, class=3.
                    for (int i = 0; i < vals.GetLength(1) - 1; i++)
                    {
                        string s = properties[i];
                        if (s.Equals(IDCOL))
                        {
                            try
                            {
                                r.KeypadNumber = Convert.ToInt32(vals[0, i + 1]);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                            r.SetProperty(s, vals[0, i + 1]);
                    }
                    entries.Add(r);
                }

                excel.closeApplication();
                excel = null;
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Roster Template Excel File Import Error " + ex.Message + ex.StackTrace);
                MessageBox.Show("Roster Template Excel File Import Error! " + ex.Message);
                if (excel != null) excel.closeApplication();
                return false;
            }
        }
        /// <summary>
        /// Second layout: the header row is sheet row 1 and must start with IDCOL2, NAMECOL2,
        /// WEIGHTCOL, TEAMCOL2 and BASECOL in that order. Data rows start at row 2.
        /// </summary>
        public bool ImportFromTemplate2(string fileName)
        {
            ExcelInterface excel = null;
            try
            {
                FileInfo f = new FileInfo(fileName);

                if (!f.Exists)
                {
                    MessageBox.Show(EdiVoteRes.FileNotExists);
                    return false;
                }

                excel = new ExcelManager();
                excel.loadFile(fileName);

                entries.Clear();
                properties.Clear();
                string[] allSheets = excel.GetSheetList();

                string[,] vals = excel.getSheetInfo(allSheets[0], 1, 1, 1, 30);

                if (!vals[0, 0].Equals(IDCOL2) || !vals[0, 1].Equals(NAMECOL2) || !vals[0, 2].Equals(WEIGHTCOL)
                    || !vals[0, 3].Equals(TEAMCOL2) || !vals[0, 4].Equals(BASECOL))
                {
                    excel.closeApplication();
                    MessageBox.Show(EdiVoteRes.TemplateBadFormat);
                    return false;
                }

                int size = vals.GetLength(1);
                for (int i = 0; i < vals.GetLength(1); i++)
                {
                    string s = vals[0, i];
                    if (s.Equals(""))
                    {
                        size = i;
                        break;
                    }
                    if (properties.Contains(s))
                    {
                        MessageBox.Show(EdiVoteRes.SameEntries + " (" + s + "). " + EdiVoteRes.LastRenamed);
                        s = s + @"-1";
                    }
                    // The ID and base channel columns become numeric fields instead of properties,
                    // so properties hold columns 1, 2, 3 and 5 onward, in order.
                    if (!s.Equals(IDCOL2) && !s.Equals(BASECOL))
                        properties.Add(s);
                }
                Trace.WriteLine("Roster" + properties.Count + "," + size);

                for (int j = 2; j < 5000; j++)
                {
                    vals = excel.getSheetInfo(allSheets[0], j, 1, 1, size);
                    if (vals[0, 0].Equals("")) break;

                    RosterEntry r = new RosterEntry();
                    // Id counts data rows from 1, so sheet row 2 gets Id 1.
                    r.Id = j - 1;

                    try
                    {
                        r.KeypadNumber = Convert.ToInt32(vals[0, 0]);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        // Column 4 is the base channel; a value that is not a whole number leaves
                        // BaseNumber unchanged.
                        r.BaseNumber = Convert.ToInt32(vals[0, 4]);
                    }
                    catch (Exception)
                    {
                    }
                    // i walks the sheet columns while k walks properties, advancing only on
                    // columns other than 0 and 4. Example: headers KeypadID | Name | Weight | Team
                    // | Basechannel | Grade and row 5 | Bo | 1 | Red | 3 | 7 give Keypad 5, Base
                    // 3, Name=Bo, Weight=1, Team=Red, Grade=7.
                    int k = 0;
                    for (int i = 0; i < vals.GetLength(1); i++)
                    {
                        switch (i)
                        {
                            case 0:
                                continue;
                            case 4:
                                continue;
                        }
                        string s = properties[k];
                        r.SetProperty(s, vals[0, i]);
                        k++;
                    }
                    entries.Add(r);
                }

                excel.closeApplication();
                excel = null;
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Roster Template Excel File Import Error " + ex.Message + ex.StackTrace);
                MessageBox.Show(EdiVoteRes.TemplateRosterError + ex.Message);
                if (excel != null)
                {
                    excel.closeApplication();
                    excel = null;
                }
                return false;
            }
        }


        /// <summary>
        /// Generic layout: the header row sits at firstRow and firstCol, and every header, ID
        /// included, becomes a property. Nothing is cleared, so this adds columns and entries to
        /// the current roster.
        /// </summary>
        public bool ImportExcel(string fileName, int firstRow, int firstCol)
        {
            ExcelInterface excel = null;
            try
            {
                FileInfo f = new FileInfo(fileName);

                if (!f.Exists)
                {
                    MessageBox.Show(EdiVoteRes.FileNotExists);
                    return false;
                }

                excel = new ExcelManager();
                excel.loadFile(fileName);

                string[] allSheets = excel.GetSheetList();

                string[,] vals = excel.getSheetInfo(allSheets[0], firstRow, firstCol, 1, 30);

                int size = vals.GetLength(1);
                for (int i = 0; i < vals.GetLength(1); i++)
                {
                    string s = vals[0, i];
                    if (s.Equals(""))
                    {
                        size = i;
                        break;
                    }
                    // A header already present, from this file or an earlier import, is added with
                    // "-1" appended. The count still matches size, which keeps the new columns as
                    // the last size names.
                    if (properties.Contains(s))
                    {
                        MessageBox.Show(EdiVoteRes.SameEntries + " (" + s + "). " + EdiVoteRes.LastRenamed);
                        s = s + @"-1";
                    }
                    properties.Add(s);
                }

                // Rows below the header are read until the first cell of a row is blank, or for at
                // most 4999 rows.
                for (int j = 1; j < 5000; j++)
                {
                    vals = excel.getSheetInfo(allSheets[0], firstRow + j, firstCol, 1, size);
                    if (vals[0, 0].Equals("")) break;
                    RosterEntry rosterEntry = new RosterEntry();
                    // This file's headers are the last size properties, so column i is stored under
                    // the i-th of them.
                    for (int i = 0; i < vals.GetLength(1); i++)
                    {
                        string propertyName = properties[properties.Count - size + i];
                        rosterEntry.SetProperty(propertyName, vals[0, i]);
                    }
                    entries.Add(rosterEntry);
                }

                excel.closeApplication();
                excel = null;
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Roster Excel File Import Error " + ex.Message + ex.StackTrace);
                MessageBox.Show(EdiVoteRes.TemplateRosterError + ex.Message);
                if (excel != null) excel.closeApplication();
                return false;
            }
        }
    }
}
