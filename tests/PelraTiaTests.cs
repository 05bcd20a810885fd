using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BaseStationMgr;
using Global;
using PelraTia;
using ReplyPlusAPI;
using Xunit;

namespace Tests
{
    public class PelraTiaTests : IDisposable
    {
        public PelraTiaTests()
        {
            ReplyPlusAPIControl.DetachAll();
            Config.DataDirectory = Path.Combine(Path.GetTempPath(), "pelratia-" + Guid.NewGuid());
            Directory.CreateDirectory(Config.DataDirectory);
        }

        public void Dispose()
        {
            LicenceSerialSecurityData.SECWORD1 = "";
            LicenceSerialSecurityData.SECWORD2 = "";
            ReplyPlusAPIControl.MarkValidated(false);
            ReplyPlusAPIControl.DetachAll();
        }

        /// <summary>
        /// The test's own words: the shipped ones are empty.
        /// </summary>
        static void TestWords()
        {
            LicenceSerialSecurityData.SECWORD1 = "TestKey1";
            LicenceSerialSecurityData.SECWORD2 = "TestIV_2";
        }

        [Fact]
        public void G3PropertiesShowTheInfoAndOkWritesItBack()
        {
            BaseStationInfo info = new BaseStationInfo { Dynamic = true, PowerLevel = PowerLevelEnum.pyWiFiNormal, WifiAvoidance = WifiAvoidanceEnum.wifiLow2X, G3Menu = true, G3AutoLogoff = true };
            List<object> shown = new List<object>();
            Modal.Answer<FleedWoodG3Properties>(d =>
            {
                shown.Add(Modal.Get<ComboBox>(d, "comboAdressMode").SelectedItem);
                shown.Add(Modal.Get<ComboBox>(d, "comboPowerLevel").SelectedItem);
                shown.Add(Modal.Get<ComboBox>(d, "comboWifi").SelectedItem);
                foreach (string check in new[] { "checkBeep", "checkMenu", "checkPower", "checkAutoLogoff", "checkBacklightPolling" })
                {
                    CheckBox box = Modal.Get<CheckBox>(d, check);
                    shown.Add(box.Checked);
                    box.Checked = !box.Checked;
                }
                Modal.Get<ComboBox>(d, "comboAdressMode").SelectedItem = "Static";
                Modal.Get<ComboBox>(d, "comboPowerLevel").SelectedItem = "Mid";
                Modal.Get<ComboBox>(d, "comboWifi").SelectedItem = "Mid and High (CH 6 & 11)";
                Modal.Click(d, "buttonOk");
            });

            Assert.Equal(DialogResult.OK, new FleedWoodG3Properties(info).ShowDialog());
            Assert.Equal(new object[] { "Dynamic", "US Max", "Low and High (CH 1 & 11)", true, false, true, true, false }, shown);
            Assert.False(info.Dynamic);
            Assert.Equal(PowerLevelEnum.pyMedium, info.PowerLevel);
            Assert.Equal(WifiAvoidanceEnum.wifiMedium2X, info.WifiAvoidance);
            Assert.Equal(new[] { true, false, true, false, true }, new[] { info.G3Beep, info.G3Menu, info.G3PowerKey, info.G3AutoLogoff, info.G3BacklightPolling });
        }

        [Fact]
        public void G3PropertiesCancelKeepsTheInfoAndNullShowsTheDefaults()
        {
            BaseStationInfo info = new BaseStationInfo { PowerLevel = PowerLevelEnum.Low };
            Modal.Answer<FleedWoodG3Properties>(d =>
            {
                Modal.Get<ComboBox>(d, "comboPowerLevel").SelectedItem = "High";
                Modal.Get<CheckBox>(d, "checkBeep").Checked = false;
                Modal.Click(d, "buttonCancel");
            });
            Assert.Equal(DialogResult.Cancel, new FleedWoodG3Properties(info).ShowDialog());
            Assert.Equal(PowerLevelEnum.Low, info.PowerLevel);
            Assert.False(info.G3Beep);

            List<object> shown = new List<object>();
            Modal.Answer<FleedWoodG3Properties>(d =>
            {
                shown.Add(Modal.Get<ComboBox>(d, "comboAdressMode").SelectedItem);
                shown.Add(Modal.Get<ComboBox>(d, "comboPowerLevel").SelectedItem);
                shown.Add(Modal.Get<ComboBox>(d, "comboWifi").SelectedItem);
                Modal.Click(d, "buttonOk");
            });
            Assert.Equal(DialogResult.OK, new FleedWoodG3Properties(null).ShowDialog());
            Assert.Equal(new object[] { "Static", "Euro Max", "None" }, shown);
        }

        [Fact]
        public void PowerDownReachesTheG3BaseAndPowersItsKeypadsDown()
        {
            ReplyPlusAPIControl.MarkValidated(true);
            SimulatedBase plus = ReplyPlusAPIControl.AttachBase("100001", 5, "1.2", null);
            Modal.Answer<FleedWoodG3Properties>(d =>
            {
                Modal.Click(d, "buttonPwerDown");
                Modal.Click(d, "buttonCancel");
            });
            new FleedWoodG3Properties(new BaseStationInfo { SerialNumber = "100001" }).ShowDialog();
            Assert.Equal(true, plus.Settings["KeypadsPowerDown"]);
            Assert.True(new QuareVio.FleetWoodG3BaseStation("100001").KeypadsPowerDown());
        }

        string Register(string code)
        {
            List<string> texts = new List<string>();
            List<string> shown = new List<string>();
            Modal.Answer<PhoneRegisterDlg>(d =>
            {
                foreach (string box in new[] { "textKey1", "textKey2", "textKey3", "textKey4", "textUser" })
                {
                    shown.Add(Modal.Get<TextBox>(d, box).Text);
                }
                int part = code.Length / 4;
                Modal.Get<TextBox>(d, "textCode1").Text = code.Substring(0, part);
                Modal.Get<TextBox>(d, "textCode2").Text = code.Substring(part, part);
                Modal.Get<TextBox>(d, "textCode3").Text = code.Substring(2 * part, part);
                Modal.Get<TextBox>(d, "textCode4").Text = code.Substring(3 * part);
                Modal.AnswerMessage(texts);
                Modal.Click(d, "buttonRegister");
                Modal.Click(d, "buttonClose");
            });
            new PhoneRegisterDlg().ShowDialog();
            Assert.Equal(new Security().GetPhoneKey().Substring(0, 16), string.Concat(shown.GetRange(0, 4)));
            texts.Add(shown[4]);
            return string.Join("|", texts);
        }

        [Fact]
        public void RegisterRefusesAWrongCode()
        {
            Assert.Equal(PelraTiaRes.PhoneProcessingError + "|", Register("ABCDEFGHIJKLMNOP"));
            Assert.False(new Security().productIsValid());
        }

        [Fact]
        public void RegisterAcceptsACodeMadeForThisMachineBehindTheTestWords()
        {
            Security sec = new Security();
            LicenceSerialSecurityData licence = new LicenceSerialSecurityData();
            licence.user = sec.GetPhoneKey();
            licence.serialList = new[] { "100001" };
            string code;
            try
            {
                TestWords();
                code = licence.GetFullData();
            }
            finally
            {
                LicenceSerialSecurityData.SECWORD1 = "";
                LicenceSerialSecurityData.SECWORD2 = "";
            }
            Assert.Equal(PelraTiaRes.PhoneProcessingError + "|", Register(code));

            TestWords();
            Assert.Equal(PelraTiaRes.PhoneProcessingOK + "|", Register(code));
            Assert.True(sec.productIsValid());
            Assert.Equal(sec.GetPhoneKey(), sec.GetUser());
            Assert.Equal(PelraTiaRes.PhoneProcessingOK + "|" + sec.GetPhoneKey(), Register(code));
        }

        [Fact]
        public void LicenceDataRoundTripsWithTheTestWordsOnly()
        {
            LicenceSerialSecurityData data = new LicenceSerialSecurityData();
            data.serialList = new[] { "100001", "100002" };
            Assert.ThrowsAny<Exception>(() => data.GetFullData());

            TestWords();
            data.user = "KEY";
            data.pro = true;
            data.keypadNumber = 120;
            LicenceSerialSecurityData read = new LicenceSerialSecurityData();
            read.checkuser = "KEY";
            Assert.True(read.FillData(data.GetFullData()));
            Assert.True(read.IsValid());
            Assert.Equal(new object[] { true, false, 120, "100001", "100002" }, new object[] { read.pro, read.trial, read.keypadNumber, read.serialList[0], read.serialList[1] });
            read.checkuser = "OTHER";
            Assert.False(read.IsValid());
            Assert.False(read.FillData(""));
        }

        [Fact]
        public void StartWithoutLicenceOpensTheRegistrationAndEnds()
        {
            bool opened = false;
            Modal.Answer<PhoneRegisterDlg>(d =>
            {
                opened = true;
                Modal.Click(d, "buttonClose");
            });
            typeof(Security).Assembly.GetType("PelraTia.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            Assert.True(opened);
        }
    }
}
