using System;
using System.IO;
using JaldaDex;

namespace WelvoNia
{
    /// <summary>
    /// The licence check: the product is Pro only when the licence record, kept in the data
    /// folder and read through LicenceSecurityData, says so. No record, or one that cannot be
    /// decoded, means not Pro.
    /// </summary>
    public class Security
    {
        public const string LicenceFile = "Licence.dat";

        public bool productIsPro()
        {
            string file = Config.DataDirectory + LicenceFile;
            if (!File.Exists(file))
            {
                return false;
            }
            try
            {
                LicenceSecurityData licence = new LicenceSecurityData();
                return licence.FillData(File.ReadAllText(file).Trim()) && licence.pro;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
