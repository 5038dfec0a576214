/*
 * Carries a serial-number licence record and converts it to and from an encrypted string. It uses
 * the same DES and Base64 scheme as LicenceSecurityData, with its own static SECWORD1 and SECWORD2
 * as key and IV. The plain text holds user, pro, trial and keypadNumber joined by "[&@&]",
 * followed by the serials joined by "[&#&]". FillData accepts this layout or one without
 * keypadNumber. After FillData, IsValid tells whether the decrypted user equals checkuser.
 */
using JaldaDex;
using System;
using System.Security.Cryptography;
using System.Text;

namespace WelvoNia
{
    class LicenceSerialSecurityData
    {
        public string user = "CheckSerial";
        public string checkuser = "CheckSerial";
        public int keypadNumber = 50;
        public bool pro = false;
        public bool trial = false;
        /// <summary>
        /// Has no default value; it must be assigned before GetFullData, which iterates it.
        /// </summary>
        public string[] serialList;
        public static string SECWORD1 = "";
        public static string SECWORD2 = "";
        private string[] splitSeparators1 = { "[&@&]" };
        private string[] splitSeparators2 = { "[&#&]" };

        private static readonly EdiLogger logger = new EdiLogger(typeof(LicenceSerialSecurityData).Namespace, "EdiVote20");

        /// <summary>
        /// Both names start as CheckSerial, so a new instance is valid; after FillData the result
        /// depends on the decrypted first part.
        /// </summary>
        internal bool IsValid()
        {
            logger.Debug("IsValid >" + checkuser + "," + user);
            if (user.Equals(checkuser)) return true;
            return false;
        }
        internal string GetFullData()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(user);
            sb.Append(splitSeparators1[0]);
            if (pro)
            {
                sb.Append("True");
            }
            else
            {
                sb.Append("False");
            }
            sb.Append(splitSeparators1[0]);
            if (trial)
            {
                sb.Append("True");
            }
            else
            {
                sb.Append("False");
            }
            sb.Append(splitSeparators1[0]);
            sb.Append(keypadNumber.ToString());
            sb.Append(splitSeparators1[0]);
            // Serials use their own separator so the whole list stays one [&@&] part; for example,
            // pro false, trial true, keypadNumber 50 and serials A, B give
            // CheckSerial[&@&]False[&@&]True[&@&]50[&@&]A[&#&]B.
            for (int i = 0; i < serialList.Length; i++)
            {
                if (i != 0) sb.Append(splitSeparators2[0]);
                sb.Append(serialList[i]);
            }
            logger.Debug("serial unsecData1> length " + sb.Length);
            string secData = GetSecureString(sb.ToString());
            return secData;
        }

        internal bool FillData(string fullData)
        {
            if (string.IsNullOrEmpty(fullData)) return false;
            string unsecData = GetUnsecureString(fullData);
            logger.Debug("serial unsecData> length " + unsecData.Length);
            string[] items = unsecData.Split(splitSeparators1, System.StringSplitOptions.None);
            logger.Debug("serial unsecData>" + items.Length);

            // At least four parts are needed; any parts beyond the fifth are ignored.
            if (items.Length > 3)
            {
                user = items[0];
                logger.Debug("serial user >" + user);
                if (items[1].Equals("True"))
                {
                    pro = true;
                }
                else
                {
                    pro = false;
                }
                if (items[2].Equals("True"))
                {
                    trial = true;
                }
                else
                {
                    trial = false;
                }
                // Four parts means there is no keypadNumber, so it keeps its current value and
                // part 3 holds the serials; five or more means part 3 is keypadNumber and part 4
                // holds the serials.
                string lic = items[3];
                if (items.Length > 4)
                {
                    keypadNumber = Convert.ToInt32(items[3]);
                    lic = items[4];
                }
                logger.Debug("serial unsecData keypadNumber >" + keypadNumber);
                // An empty serial part still yields one empty entry, so an empty list written by
                // GetFullData reads back as a single empty string.
                serialList = lic.Split(splitSeparators2, System.StringSplitOptions.None);
                logger.Debug("serialList Data>" + serialList.Length);
                return true;
            }
            return false;
        }

        private string GetUnsecureString(string value)
        {
            // Initialize the crypto provider.
            var encoding = new UTF8Encoding();
            var cryptoProvider = new DESCryptoServiceProvider();

            cryptoProvider.Key = encoding.GetBytes(SECWORD1);
            cryptoProvider.IV = encoding.GetBytes(SECWORD2);

            var decryptor = cryptoProvider.CreateDecryptor();
            byte[] encoded = Convert.FromBase64String(value);
            // There is no try here, unlike LicenceSecurityData, so a wrong key, wrong IV or
            // corrupt input throws to FillData's caller instead of returning false.
            var result = decryptor.TransformFinalBlock(encoded, 0, encoded.GetLength(0));

            string unsecString = Encoding.ASCII.GetString(result);
            return unsecString;
        }
        private string GetSecureString(string value)
        {
            // Initialize the crypto provider.
            var encoding = new UTF8Encoding();
            var cryptoProvider = new DESCryptoServiceProvider();

            // Each static string must encode to 8 UTF-8 bytes, the DES key and IV size, or the
            // assignment throws.
            cryptoProvider.Key = encoding.GetBytes(SECWORD1);
            cryptoProvider.IV = encoding.GetBytes(SECWORD2);

            var encryptor = cryptoProvider.CreateEncryptor();

            byte[] decoded = Encoding.ASCII.GetBytes(value);
            var result = encryptor.TransformFinalBlock(decoded, 0, decoded.GetLength(0));

            string secString = Convert.ToBase64String(result);
            return secString;
        }
    }
}
