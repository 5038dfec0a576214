/*
 * Carries one licence record as public fields and converts it to and from a single encrypted
 * string. GetFullData joins nine values with the "[&@&]" separator, encodes the text as ASCII,
 * encrypts it with DES and returns Base64. FillData runs those steps in reverse and fills the
 * fields only when exactly nine parts come back. Both directions take the key and IV from the
 * static SECWORD1 and SECWORD2, so these must be set, the same on both sides, before either method
 * is called.
 */
using JaldaDex;
using System;
using System.Security.Cryptography;
using System.Text;

namespace WelvoNia
{
    class LicenceSecurityData
    {
        public string user = "";
        public string pwd = "";
        public string check = "";
        public string data = "";
        public string licenceInfo = "";
        public bool pro = false;
        public int keypadNumber = 50;
        public bool trial = false;
        public string trialData = "";
        public static string SECWORD1 = "";
        public static string SECWORD2 = "";
        /// <summary>
        /// Held as an array so it can be passed straight to string.Split; only element 0 is used.
        /// </summary>
        private string[] splitSeparators = { "[&@&]" };

        private static readonly EdiLogger logger = new EdiLogger(typeof(LicenceSecurityData).Namespace, "EdiVote20");

        /// <summary>
        /// The order here fixes the indexes FillData reads: with user "a", pwd "b", pro true,
        /// keypadNumber 50 and the rest empty, the text is
        /// a[&amp;@&amp;]b[&amp;@&amp;][&amp;@&amp;][&amp;@&amp;][&amp;@&amp;]True[&amp;@&amp;]False[&amp;@&amp;][&amp;@&amp;]50,
        /// which has eight separators and nine parts.
        /// </summary>
        internal string GetFullData()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(user);
            sb.Append(splitSeparators[0]);
            sb.Append(pwd);
            sb.Append(splitSeparators[0]);
            sb.Append(check);
            sb.Append(splitSeparators[0]);
            sb.Append(data);
            sb.Append(splitSeparators[0]);
            sb.Append(licenceInfo);
            sb.Append(splitSeparators[0]);
            if (pro)
            {
                sb.Append("True");
            }
            else
            {
                sb.Append("False");
            }
            sb.Append(splitSeparators[0]);
            if (trial)
            {
                sb.Append("True");
            }
            else
            {
                sb.Append("False");
            }
            sb.Append(splitSeparators[0]);
            sb.Append(trialData);
            sb.Append(splitSeparators[0]);
            sb.Append(keypadNumber.ToString());
            logger.Debug("unsecData1> length " + sb.Length);
            string secData = GetSecureString(sb.ToString());
            return secData;
        }

        internal bool FillData(string fullData)
        {
            if (string.IsNullOrEmpty(fullData))
            {
                return false;
            }
            string unsecData = GetUnsecureString(fullData);
            logger.Debug("unsecData> length " + unsecData.Length);
            // StringSplitOptions.None keeps empty parts, so empty fields still count toward nine;
            // a field containing the separator adds parts and the record is rejected.
            string[] items = unsecData.Split(splitSeparators, System.StringSplitOptions.None);
            if (items.Length == 9)
            {
                user = items[0];
                logger.Debug("file user >" + user);
                pwd = items[1];
                check = items[2];
                data = items[3];
                licenceInfo = items[4];
                // Only the exact, case-sensitive text True sets the flag; any other value reads as
                // false.
                if (items[5].Equals("True"))
                {
                    pro = true;
                }
                else
                {
                    pro = false;
                }
                if (items[6].Equals("True"))
                {
                    trial = true;
                }
                else
                {
                    trial = false;
                }
                trialData = items[7];
                // A non-numeric last part throws here, after the earlier fields have already been
                // overwritten.
                keypadNumber = Convert.ToInt32(items[8]);
                return true;
            }
            return false;
        }

        private string GetUnsecureString(string value)
        {
            // Initialize the crypto provider.
            var encoding = new UTF8Encoding();
            var cryptoProvider = new DESCryptoServiceProvider();
            // DES needs an 8-byte key and IV, so each static string must encode to 8 UTF-8 bytes
            // or the assignment throws.
            cryptoProvider.Key = encoding.GetBytes(SECWORD1);
            cryptoProvider.IV = encoding.GetBytes(SECWORD2);
            var decryptor = cryptoProvider.CreateDecryptor();
            // Invalid Base64 throws here, outside the try, so it reaches FillData's caller; only
            // decryption failures are caught below.
            byte[] encoded = Convert.FromBase64String(value);
            logger.Debug("TransformFinalBlock" + Encoding.ASCII.GetString(encoded));
            try
            {
                var result = decryptor.TransformFinalBlock(encoded, 0, encoded.GetLength(0));
                string unsecString = Encoding.ASCII.GetString(result);
                return unsecString;
            }
            catch (Exception e)
            {
                logger.Debug("TransformFinalBlock exception " + e.ToString());
                // An empty result splits into one part, so FillData returns false instead of
                // throwing.
                return "";
            }
        }

        private string GetSecureString(string value)
        {
            // Initialize the crypto provider.
            var encoding = new UTF8Encoding();
            var cryptoProvider = new DESCryptoServiceProvider();
            cryptoProvider.Key = encoding.GetBytes(SECWORD1);
            cryptoProvider.IV = encoding.GetBytes(SECWORD2);
            var encryptor = cryptoProvider.CreateEncryptor();

            // ASCII encoding turns any non-ASCII character into '?', so such characters do not
            // come back unchanged from FillData.
            byte[] decoded = Encoding.ASCII.GetBytes(value);
            var result = encryptor.TransformFinalBlock(decoded, 0, decoded.GetLength(0));

            string secString = Convert.ToBase64String(result);
            return secString;
        }
    }
}
