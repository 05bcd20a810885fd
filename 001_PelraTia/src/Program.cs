using System;
using System.Windows.Forms;

namespace PelraTia
{
    static class Program
    {
        /// <summary>
        /// Without a valid licence the registration dialog opens, and the program ends if the
        /// licence is still not valid; with one, the base station manager runs with the licence's
        /// serial list and keypad number.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Security sec = new Security();
            if (!sec.productIsValid())
            {
                using (PhoneRegisterDlg dlg = new PhoneRegisterDlg())
                {
                    dlg.ShowDialog();
                }
                if (!sec.productIsValid())
                {
                    return;
                }
            }
            LicenceSerialSecurityData licence = sec.ReadLicence();
            using (QuareVio.BaseStationManager manager = new QuareVio.BaseStationManager(licence.serialList, licence.keypadNumber, 0))
            {
                manager.ShowDialog();
            }
        }
    }
}
