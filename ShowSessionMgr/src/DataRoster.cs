/*
 * Imports a roster of voters from comma-separated text or an Excel sheet into an opened
 * DataSession, then saves the changes through the session's writer. Both paths first read a header
 * row. They find the ID, NAME and WEIGHT columns in any letter case and record every other column
 * in properties under its zero-based index. Each data row is then matched to a voter by ID, or by
 * row number when there is no ID column, and that voter's name, weight and properties are set.
 * StoreRosterData runs only after the whole file has been read, so a rejected line stops the
 * import before anything goes through the session writer.
 */
namespace ShowSessionMgr
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Windows.Forms;
    using JaldaDex;
    using ExcelMgr;

    class DataRoster
    {
    
        private String IDCOL = "ID";
        /// <summary>
        /// Header text is compared after ToUpper, so "Id" or "weight" also match. Each index stays
        /// -1 until its header is seen, and nothing resets it, so a second import on the same
        /// instance keeps the indexes found by the first.
        /// </summary>
        private int IDCOLNUM = -1;
        private String NAMECOL = "NAME";
        private int NAMECOLNUM = -1;
        private String WEIGHTCOL = "WEIGHT";        
        private int WEIGHTCOLNUM = -1;

        /// <summary>
        /// Maps a zero-based column index to the header text of each column that is not ID, NAME or
        /// WEIGHT; each import starts it afresh, and StoreRosterData turns every entry into a
        /// session property.
        /// </summary>
        private Hashtable properties = new Hashtable();
        private DataSession data;
        /// <summary>
        /// Number of header columns: each CSV row must have this many fields, the Excel reader
        /// fetches this many cells per row, and StoreRosterData scans property indexes below it.
        /// </summary>
        private int tokensNum;


        /// <summary>
        /// Dispatches on the extension in lower case, so only .csv and .xls are accepted; a missing
        /// file or any other extension shows a message and returns false.
        /// </summary>
        public bool Import(String fileName, DataSession data)
        {
            this.data = data;
            FileInfo inf = new FileInfo(fileName);
            if (!inf.Exists)
            {
                MessageBox.Show("File does not exists!");
                return false;
            }
            if (inf.Extension.ToLower().Equals(".csv"))
            {
                return this.ImportCSV(fileName);
            }
            if (inf.Extension.ToLower().Equals(".xls"))
            {
                return this.ImportExcel(fileName);
            }
            MessageBox.Show("Roster File Format not Known!");
            return false;
        }
        /// <summary>
        /// Lines are split at every comma with no quoting, so a field that holds a comma changes
        /// the field count and fails the per-line check.
        /// </summary>
        private bool ImportCSV(String fileName)
        {
            if (data == null)
            {
                MessageBox.Show("Roster CSV File Import not possible if no opened session! ");
                return false;
            }

            try
            {
                this.properties = new Hashtable();
                // An empty file has no first line, so the header read throws and the catch below
                // returns false.
                String[] lines = File.ReadAllLines(fileName);
                // first line is header
                String[] tokens = lines[0].Split(',');
                this.tokensNum = tokens.Length;
                for (int i = 0; i < tokens.Length; i++)
                {
                    if (tokens[i].ToUpper().Equals(this.IDCOL))
                    {
                        this.IDCOLNUM = i;
                    }
                    else if (tokens[i].ToUpper().Equals(this.NAMECOL))
                    {
                        this.NAMECOLNUM = i;
                    }
                    else if (tokens[i].ToUpper().Equals(this.WEIGHTCOL))
                    {
                        this.WEIGHTCOLNUM = i;
                    }
                    else
                    {
                        properties.Add(i, tokens[i]);
                    }
                }
                // all other lines are delegates voting
                for (int l = 1; l < lines.Length; l++)
                {
                    tokens = lines[l].Split(',');
                    if (this.tokensNum != tokens.Length)
                    {
                        MessageBox.Show("Check the line " + (l + 1));
                        return false;
                    }
                    // get voter
                    int id = l;
                    // With no ID column, the line index is the id, so the first line after the
                    // header updates voter 1; an ID that is not a number throws and ends the whole
                    // import.
                    if(this.IDCOLNUM >= 0)
                    {
                        id = Convert.ToInt32(tokens[this.IDCOLNUM]);                   
                    }
                    VoterEntry voter = data.GetVoter(id);
                    // Rows whose id matches no voter are skipped without a message.
                    if (voter != null)
                    {
                        // name        
                        if (this.NAMECOLNUM >= 0)
                        {
                            voter.SetName(tokens[this.NAMECOLNUM]);
                        }
                        // weight            
                        if (this.WEIGHTCOLNUM >= 0)
                        {
                            voter.SetWeight(Convert.ToInt32(tokens[this.WEIGHTCOLNUM]));
                        }
                        // other properties
                        for (int p = 0; p < tokens.Length; p++)
                        {
                            if (properties.ContainsKey(p))
                            {
                                String key = (String)properties[p];
                                voter.SetProperty(key, tokens[p]);
                            }
                        }
                    }
                }
                return StoreRosterData();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Roster CSV File Import Error! " + ex.Message);
                return false;
            }
        }
        private bool ImportExcel(String fileName)
        {
            ExcelInterface excel = null;
            try
            {
                this.properties = new Hashtable();
                excel = new ExcelManager();
                excel.loadFile(fileName);
                // first sheet
                String[] sheetList = excel.GetSheetList();
                // row first
                String[,] sheetInfo = excel.getSheetInfo(sheetList[0], 1, 1, 1, 30);
                // header 
                for (int i = 0; i < sheetInfo.GetLength(1); i++)
                {
                    String token = sheetInfo[0, i];
                    // The header ends at the first empty cell, and its index becomes tokensNum; at
                    // most the 30 cells asked for are read, and if none is empty tokensNum is not
                    // set here.
                    if (token.Equals(""))
                    {
                        this.tokensNum = i;
                        break;
                    }
                    if (token.ToUpper().Equals(this.IDCOL))
                    {
                        this.IDCOLNUM = i;
                    }
                    else if (token.ToUpper().Equals(this.NAMECOL))
                    {
                        this.NAMECOLNUM = i;
                    }
                    else if (token.ToUpper().Equals(this.WEIGHTCOL))
                    {
                        this.WEIGHTCOLNUM = i;
                    }
                    else
                    {
                        properties.Add(i, token);
                    }
                }
                // all other lines are delegates voting
                for (int l = 1; l < 5000; l++)
                {
                    // Each pass reads sheet row 1 + l, limited to tokensNum cells; reading stops
                    // at the first row whose first cell is empty, or at the 5000-pass bound.
                    sheetInfo = excel.getSheetInfo(sheetList[0], 1 + l, 1, 1, this.tokensNum);
                    // Column 0 decides the end even when it is not the ID column, so an empty
                    // first cell hides every row after it.
                    if (sheetInfo[0, 0].Equals(""))
                    {
                        // no more entry
                        break;
                    }
                    // get voter
                    int id = l;
                    // As in the CSV path, the row counter is used as the id when there is no ID
                    // column.
                    if (this.IDCOLNUM >= 0)
                    {
                        id = Convert.ToInt32(sheetInfo[0, this.IDCOLNUM]);
                    }
                    VoterEntry voter = data.GetVoter(id);
                    if (voter != null)
                    {
                        // name 
                        if (this.NAMECOLNUM >= 0)
                        {
                            voter.SetName(sheetInfo[0, this.NAMECOLNUM]);
                        }
                        // weight            
                        if (this.WEIGHTCOLNUM >= 0)
                        {
                            voter.SetWeight(Convert.ToInt32(sheetInfo[0, this.WEIGHTCOLNUM]));
                        }
                        // other properties
                        for (int p = 0; p < sheetInfo.GetLength(1); p++)
                        {
                            if (properties.ContainsKey(p))
                            {
                                String key = (String)properties[p];
                                voter.SetProperty(key, sheetInfo[0, p]);
                            }
                        }
                    }
                }
                excel.closeApplication();
                // Excel is closed before storing, and the reference is cleared so the catch does
                // not close it again.
                excel = null;

                return StoreRosterData();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Roster Excel File Import Error! " + ex.Message);
                if (excel != null) excel.closeApplication();
                return false;
            }
        }

        /// <summary>
        /// Names and weights are written only when their column existed. Then each recorded column
        /// becomes a session property, and the session reloads its properties. Any exception shows
        /// a message and returns false.
        /// </summary>
        private bool StoreRosterData()
        {
            try 
            {
                if (this.NAMECOLNUM >= 0)
                {
                    // update voter names
                    data.GetSessionWriter().WriteNames(data.GetSortedVoters(false));
                }
                if (this.WEIGHTCOLNUM >= 0)
                {
                    // update weights
                    data.GetSessionWriter().WriteWeights(data.GetSortedVoters(false));
                }
                for (int t = 0; t < this.tokensNum; t++)
                {
                    if (properties.ContainsKey(t))
                    {
                        // update properties
                        String property = (String)properties[t];
                        ArrayList values = new ArrayList();
                        // Collects the distinct non-null values in the order they first appear
                        // across the sorted voters.
                        for (int i = 0; i < data.GetSortedVoters(false).Length; i++)
                        {
                            VoterEntry ve = data.GetSortedVoters(false)[i];
                            String value = ve.GetProperty(property);
                            if (value != null && !values.Contains(value))
                            {
                                values.Add(value);
                            }
                        }
                        // too many for having a menu select
                        String[] valuesA = new String[0];
                        // Fewer than ten distinct values are passed on as choices, so 3 region
                        // names become a 3-item array; with 10 or more, the property is written
                        // with an empty array.
                        if (values.Count < 10)
                        {
                            valuesA = new String[values.Count];
                            for (int p = 0; p < values.Count; p++)
                            {
                                valuesA[p] = (String)values[p];
                            }
                        }
                        // the property already exist ?
                        if (data.ContainsProperty(property))
                        {
                            // An existing property is rewritten in place; writer positions count
                            // from 1, so a match at index p is written at position p + 1.
                            for (int p = 0; p < data.GetPropertiesList().Length; p++)
                            {
                                if (data.GetPropertiesList()[p].Equals(property))
                                {
                                    data.GetSessionWriter().WriteProperty(p + 1, property, valuesA, data.GetSortedVoters(false));
                                }
                            }
                        }
                        else
                        {
                            // new one so add at the end (positions count from 1), and count it so
                            // that ReloadProperties reads it back
                            data.AddProperty(property, valuesA);
                            data.GetSessionWriter().WriteProperty(data.GetPropertiesList().Length, property, valuesA, data.GetSortedVoters(false));
                            data.GetSessionWriter().SetPropertiesNumber(data.GetPropertiesList().Length);
                        }
                    }
                }
                // Runs even when no property column was found, so names or weights alone still end
                // with a reload.
                data.ReloadProperties();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Roster Store Data Error! " + ex.Message);
                return false;
            }
        }

    }
}
