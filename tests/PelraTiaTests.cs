/*
 * Drives the licence registration dialog and the program's start-up through the Modal helper and
 * reflection, and checks which licence codes are accepted. The constructor gives each test a fresh
 * temporary data directory, and Dispose clears the two static secret words, so words set by
 * TestWords never reach the next test. Register and the start-up tests queue their form answers
 * before showing the form, because the form is answered from a helper thread while ShowDialog or
 * Main runs on the test thread. The secret words in force when a code is registered decide whether
 * it is accepted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Global;
using PelraTia;
using Xunit;

namespace Tests
{
    public class PelraTiaTests : IDisposable
    {
        public PelraTiaTests()
        {
            // A new GUID-named folder under the temp path keeps each test's saved licence and data
            // files apart from other tests and earlier runs.
            Config.DataDirectory = Path.Combine(Path.GetTempPath(), "pelratia-" + Guid.NewGuid());
            Directory.CreateDirectory(Config.DataDirectory);
        }

        public void Dispose()
        {
            // Static fields outlive the test instance, so clearing them here restores the shipped
            // empty words even when an assertion failed partway through.
            LicenceSerialSecurityData.SECWORD1 = "";
            LicenceSerialSecurityData.SECWORD2 = "";
        }

        /// <summary>
        /// The test's own words: the shipped ones are empty.
        /// </summary>
        static void TestWords()
        {
            LicenceSerialSecurityData.SECWORD1 = "TestKey1";
            LicenceSerialSecurityData.SECWORD2 = "TestIV_2";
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
                // Splits the code into four equal parts and gives the remainder to the last box:
                // 16 characters give 4,4,4,4, and 18 characters give 4,4,4,6.
                int part = code.Length / 4;
                Modal.Get<TextBox>(d, "textCode1").Text = code.Substring(0, part);
                Modal.Get<TextBox>(d, "textCode2").Text = code.Substring(part, part);
                Modal.Get<TextBox>(d, "textCode3").Text = code.Substring(2 * part, part);
                Modal.Get<TextBox>(d, "textCode4").Text = code.Substring(3 * part);
                // Queued inside the dialog's answer and before the Register click that raises the
                // box, so the helper thread is already polling when the box appears.
                Modal.AnswerMessage(texts);
                Modal.Click(d, "buttonRegister");
                Modal.Click(d, "buttonClose");
            });
            new PhoneRegisterDlg().ShowDialog();
            // The four key boxes together must show the first 16 characters of this machine's
            // phone key.
            Assert.Equal(new Security().GetPhoneKey().Substring(0, 16), string.Concat(shown.GetRange(0, 4)));
            // The user box text is appended after the message texts, so an empty user box leaves a
            // trailing bar, as in the expected strings.
            texts.Add(shown[4]);
            return string.Join("|", texts);
        }

        [Fact]
        public void RegisterRefusesAWrongCode()
        {
            // A code not built from the test words is refused and leaves the product unlicensed.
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
                // The finally block limits the test words to building the code, so the first
                // registration below runs with the empty words.
                code = licence.GetFullData();
            }
            finally
            {
                LicenceSerialSecurityData.SECWORD1 = "";
                LicenceSerialSecurityData.SECWORD2 = "";
            }
            // Run with the empty words, the same code is refused, which shows that acceptance
            // depends on the words in force at registration.
            Assert.Equal(PelraTiaRes.PhoneProcessingError + "|", Register(code));

            TestWords();
            Assert.Equal(PelraTiaRes.PhoneProcessingOK + "|", Register(code));
            Assert.True(sec.productIsValid());
            Assert.Equal(sec.GetPhoneKey(), sec.GetUser());
            // A second registration finds the stored user, the phone key, and shows it in the user
            // box.
            Assert.Equal(PelraTiaRes.PhoneProcessingOK + "|" + sec.GetPhoneKey(), Register(code));
        }

        [Fact]
        public void LicenceDataRoundTripsWithTheTestWordsOnly()
        {
            LicenceSerialSecurityData data = new LicenceSerialSecurityData();
            data.serialList = new[] { "100001", "100002" };
            // With the empty words, building the data throws; any exception type passes.
            Assert.ThrowsAny<Exception>(() => data.GetFullData());

            TestWords();
            data.user = "KEY";
            data.pro = true;
            data.keypadNumber = 120;
            LicenceSerialSecurityData read = new LicenceSerialSecurityData();
            // IsValid compares checkuser against the stored user, so KEY passes here and OTHER
            // fails below.
            read.checkuser = "KEY";
            Assert.True(read.FillData(data.GetFullData()));
            Assert.True(read.IsValid());
            Assert.Equal(new object[] { true, false, 120, "100001", "100002" }, new object[] { read.pro, read.trial, read.keypadNumber, read.serialList[0], read.serialList[1] });
            read.checkuser = "OTHER";
            Assert.False(read.IsValid());
            // An empty string is not accepted as licence data.
            Assert.False(read.FillData(""));
        }

        static void Start()
        {
            // Main is non-public, so it is found by reflection and run on the test thread with no
            // arguments.
            typeof(Security).Assembly.GetType("PelraTia.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        }

        [Fact]
        public void StartOpensTheRegistrationWithoutLicenceAndTheManagerWithOne()
        {
            bool opened = false;
            Modal.Answer<PhoneRegisterDlg>(d =>
            {
                opened = true;
                Modal.Click(d, "buttonClose");
            });
            // With no licence saved in the fresh data directory, start-up is expected to open the
            // registration dialog.
            Start();
            Assert.True(opened);

            TestWords();
            LicenceSerialSecurityData licence = new LicenceSerialSecurityData();
            licence.user = new Security().GetPhoneKey();
            licence.serialList = new[] { "100001" };
            licence.keypadNumber = 120;
            Assert.Equal(PelraTiaRes.PhoneProcessingOK + "|", Register(licence.GetFullData()));
            List<object> shown = new List<object>();
            Modal.Answer<QuareVio.BaseStationManager>(m =>
            {
                shown.AddRange(Modal.Get<string[]>(m, "serialList"));
                shown.Add(Modal.Get<int>(m, "maxKeypad"));
                Modal.Click(m, "buttonApply");
            });
            Start();
            Assert.Equal(new object[] { "100001", 120 }, shown);
            // Applying in the manager is expected to write DataSource.xml into the data directory.
            Assert.True(File.Exists(Config.DataDirectory + "DataSource.xml"));

            // A third start answers the manager with Cancel; the test only needs this to return
            // without throwing.
            Modal.Answer<QuareVio.BaseStationManager>(m => Modal.Click(m, "buttonCancel"));
            Start();
        }
    }
}
