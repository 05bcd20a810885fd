using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace PelraTia
{
    /// <summary>
    /// The licence: this machine's phone key, and the activation code made for it, kept in a file
    /// in Global.Config.DataDirectory and read through LicenceSerialSecurityData. A licence is
    /// valid when its user is this machine's phone key.
    /// </summary>
    class Security
    {
        private static string filename = "PelraTia.lic";

        /// <summary>
        /// This machine's key: 16 hexadecimal digits drawn from its name and its user.
        /// </summary>
        public string GetPhoneKey()
        {
            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.UserName));
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < 8; i++)
                {
                    sb.Append(hash[i].ToString("X2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// The licence's user, or an empty text when there is no licence that can be read.
        /// </summary>
        public string GetUser()
        {
            LicenceSerialSecurityData data = ReadLicence();
            if (data == null)
            {
                return "";
            }
            return data.user;
        }

        public bool productIsValid()
        {
            return ReadLicence() != null;
        }

        /// <summary>
        /// Writes the activation code as the licence when it holds a valid licence for phoneKey;
        /// any other code is refused and nothing is written.
        /// </summary>
        public bool getPhoneKeyAndWriteData(string activationCode, string dateTime, string phoneKey)
        {
            Trace.WriteLine("getPhoneKeyAndWriteData " + dateTime);
            LicenceSerialSecurityData data = Check(activationCode, phoneKey);
            if (data == null)
            {
                return false;
            }
            File.WriteAllText(Global.Config.DataDirectory + filename, activationCode);
            return true;
        }

        /// <summary>
        /// The licence of the file when it is valid for this machine, else null.
        /// </summary>
        internal LicenceSerialSecurityData ReadLicence()
        {
            string path = Global.Config.DataDirectory + filename;
            if (!File.Exists(path))
            {
                return null;
            }
            return Check(File.ReadAllText(path), GetPhoneKey());
        }

        private LicenceSerialSecurityData Check(string code, string phoneKey)
        {
            LicenceSerialSecurityData data = new LicenceSerialSecurityData();
            data.checkuser = phoneKey;
            try
            {
                if (data.FillData(code) && data.IsValid())
                {
                    return data;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Licence refused " + e.Message);
            }
            return null;
        }
    }
}
