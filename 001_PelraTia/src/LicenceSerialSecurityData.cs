/*
 * Packs licence settings (a user name, pro and trial flags, a keypad count and a list of serials)
 * into one delimited string, encrypts it with DES and Base64-encodes it, and can reverse that to
 * restore the fields. GetFullData builds and encrypts the string, FillData decrypts, splits and
 * assigns the fields, and IsValid then compares the loaded user against checkuser. The static
 * SECWORD1 and SECWORD2 supply the key and IV in both directions, so they must hold the same
 * values when data is written and when it is read back.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Diagnostics;

namespace PelraTia
{
    class LicenceSerialSecurityData
    {
        /// <summary>
        /// Both names start out equal, so IsValid returns true until FillData loads a different
        /// user.
        /// </summary>
        public string user = "CheckSerial";
        public string checkuser = "CheckSerial";

        public bool pro;
        public bool trial;
        public string[] serialList;
        public int keypadNumber = 50;
        /// <summary>
        /// Separates the top-level values. No value may contain this token, or FillData will split
        /// in the wrong place.
        /// </summary>
        private string[] splitSeparators1 = new string[] { @"[&@&]" };
        /// <summary>
        /// Separates the individual serials inside the last top-level field.
        /// </summary>
        private string[] splitSeparators2 = new string[] { @"[&#&]" };
        public static string SECWORD1 = "";
        public static string SECWORD2 = "";

        public LicenceSerialSecurityData()
        {
        }

        internal bool IsValid()
        {
            Trace.WriteLine("IsValid >" + checkuser + "," + user);
            if (user.Equals(checkuser))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a string such as
        /// "CheckSerial[&amp;@&amp;]True[&amp;@&amp;]False[&amp;@&amp;]50[&amp;@&amp;]A[&amp;#&amp;]B"
        /// and returns it encrypted. serialList must be non-null, and an empty array leaves the
        /// last field empty.
        /// </summary>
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
            // The separator goes only between serials, so a single serial produces no separator.
            for (int i = 0; i < serialList.Length; i++)
            {
                if (i != 0)
                {
                    sb.Append(splitSeparators2[0]);
                }
                sb.Append(serialList[i]);
            }
            Trace.WriteLine("serial unsecData1>" + sb.Length);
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
            Trace.WriteLine("serial unsecData>" + unsecData.Length);
            // Splitting with None keeps empty fields, so each value stays at its fixed position.
            string[] data = unsecData.Split(splitSeparators1, StringSplitOptions.None);
            Trace.WriteLine("serial unsecData>" + data.Length);
            // With fewer than four fields, no property changes and the method returns false.
            if (data.Length > 3)
            {
                user = data[0];
                Trace.WriteLine("serial user >" + user);
                if (data[1].Equals("True"))
                {
                    pro = true;
                }
                else
                {
                    pro = false;
                }
                if (data[2].Equals("True"))
                {
                    trial = true;
                }
                else
                {
                    trial = false;
                }
                string slist = data[3];
                // With five or more fields, the fourth is the keypad count and the fifth is the
                // serial list. With exactly four, the fourth is the serial list and keypadNumber
                // keeps its current value. Convert.ToInt32 throws if the fourth field is not
                // numeric.
                if (data.Length > 4)
                {
                    keypadNumber = Convert.ToInt32(data[3]);
                    slist = data[4];
                }
                Trace.WriteLine("serial unsecData keypadNumber >" + keypadNumber);
                serialList = slist.Split(splitSeparators2, StringSplitOptions.None);
                Trace.WriteLine("serialList Data>" + serialList.Length);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reverses GetSecureString: decodes Base64, decrypts with DES using the static key and IV,
        /// then reads the bytes as ASCII. Invalid Base64 or a mismatched key throws an exception
        /// rather than returning false.
        /// </summary>
        private string GetUnsecureString(string value)
        {
            UTF8Encoding DE = new UTF8Encoding();
            DESCryptoServiceProvider ds = new DESCryptoServiceProvider();
            ds.Key = DE.GetBytes(SECWORD1);
            ds.IV = DE.GetBytes(SECWORD2);
            ICryptoTransform desdecrypt = ds.CreateDecryptor();
            byte[] scv = Convert.FromBase64String(value);
            byte[] r = desdecrypt.TransformFinalBlock(scv, 0, scv.GetLength(0));
            string des = System.Text.Encoding.ASCII.GetString(r);
            return des;
        }

        private string GetSecureString(string value)
        {
            UTF8Encoding DE = new UTF8Encoding();
            DESCryptoServiceProvider ds = new DESCryptoServiceProvider();
            ds.Key = DE.GetBytes(SECWORD1);
            ds.IV = DE.GetBytes(SECWORD2);
            ICryptoTransform desencrypt = ds.CreateEncryptor();
            // ASCII encoding turns any non-ASCII character into '?', so such characters do not
            // survive the round trip.
            byte[] b1 = System.Text.Encoding.ASCII.GetBytes(value);
            byte[] bscv = desencrypt.TransformFinalBlock(b1, 0, b1.GetLength(0));
            string s = Convert.ToBase64String(bscv);
            return s;
        }
    }
}
