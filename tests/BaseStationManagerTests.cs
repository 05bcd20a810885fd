/*
 * Tests drive the base station manager form through its grid, buttons and dialogs. Each test
 * writes a data file into a new temporary data directory, opens the form, and reads each row back
 * through its first five cell values and its Tag, which holds the BaseStationInfo behind the row.
 * A handler for each modal dialog or message box is registered with Modal before the click that
 * raises it. The constructor and Dispose both detach every simulated base, so bases and files from
 * one test never reach another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BaseStationMgr;
using Global;
using QuareVio;
using ReplyPlusAPI;
using Xunit;

namespace Tests
{
    public class BaseStationManagerTests : IDisposable
    {
        /// <summary>
        /// Kept in a field so Dispose can close whatever form a test opened; it stays null in the
        /// tests that only show the G3 properties dialog.
        /// </summary>
        BaseStationManager manager;

        /// <summary>
        /// Detaches all simulated bases and points Config.DataDirectory at a uniquely named temp
        /// folder, so Save, the sessions file and the form read and write only this test's files.
        /// </summary>
        public BaseStationManagerTests()
        {
            ReplyPlusAPIControl.DetachAll();
            Config.DataDirectory = Path.Combine(Path.GetTempPath(), "pelratia-" + Guid.NewGuid());
            Directory.CreateDirectory(Config.DataDirectory);
        }

        /// <summary>
        /// Leaves the simulated API unvalidated and empty after closing the form, because the G3
        /// tests in the other class depend on that flag being set only when they set it.
        /// </summary>
        public void Dispose()
        {
            if (manager != null)
            {
                manager.Dispose();
            }
            ReplyPlusAPIControl.MarkValidated(false);
            ReplyPlusAPIControl.DetachAll();
        }

        /// <summary>
        /// Writes the given stations as the whole data file the form loads on open; with no
        /// arguments it writes an empty list, which the restore test uses to wipe the current file.
        /// </summary>
        static void Save(params BaseStationInfo[] stations)
        {
            DataSourceInfo data = new DataSourceInfo();
            data.BaseStations = stations;
            DataSourceInfo.SaveXml(data);
        }

        /// <summary>
        /// Creates and shows the form with the licensed serial list, the keypad cap and the byopad
        /// cap, then returns its grid by control name.
        /// </summary>
        DataGridView Open(string[] serialList, int maxKeypad, int byopad)
        {
            manager = new BaseStationManager(serialList, maxKeypad, byopad);
            manager.Show();
            return Modal.Get<DataGridView>(manager, "dataGridView1");
        }

        /// <summary>
        /// Only the first five cells are compared; Convert.ToString turns a null cell value into an
        /// empty string, which is why a missing port shows as "".
        /// </summary>
        static string[] Row(DataGridViewRow row)
        {
            return row.Cells.Cast<DataGridViewCell>().Take(5).Select(c => Convert.ToString(c.Value)).ToArray();
        }

        [Fact]
        public void OpenShowsTheRowsOfTheDataFileClamped()
        {
            // Expected result: the FLEETWOOD row is dropped, the G3 USB row shows port and serial
            // as 3/100001 and its saved stop of 300 shows as the cap of 200, and the INFOMANTIS
            // row saved as 1-20 shows a stop of 5.
            Save(new BaseStationInfo { Type = BaseStationTypes.FLEETWOODG3TYPE, Range = "1-300", Port = 3, SerialNumber = "100001" },
                new BaseStationInfo { Type = BaseStationTypes.BLACKBOXTYPE, Range = "10-19", IPAddress = "127.0.0.1", Port = 4000 },
                new BaseStationInfo { Type = BaseStationTypes.FLEETWOODTYPE, Range = "1-5" },
                new BaseStationInfo { Type = BaseStationTypes.INFOMANTISTYPE, Range = "1-20" });
            DataGridView grid = Open(null, 200, 0);

            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal(new[] { "USB", "3/100001", KeypadMgrRes.KeypadG3, "1", "200" }, Row(grid.Rows[0]));
            Assert.Equal(new[] { "IP", "4000", "BLACKBOXTYPE", "10", "19" }, Row(grid.Rows[1]));
            Assert.Equal(new[] { "USB", "", "INFOMANTISTYPE", "1", "5" }, Row(grid.Rows[2]));
        }

        [Fact]
        public void AutoDetectKeepsTheListedSerialsAndRefusesOthers()
        {
            // Two bases are attached but only 100001 is in the licensed list, so detection is
            // expected to report 100002 in a message box and leave only the detected row; the
            // saved Blackbox row does not survive.
            ReplyPlusAPIControl.MarkValidated(true);
            ReplyPlusAPIControl.AttachBase("100001", 5, "1.2", null);
            ReplyPlusAPIControl.AttachBase("100002", 6, "1.2", null);
            Save(new BaseStationInfo { Type = BaseStationTypes.BLACKBOXTYPE, Range = "1-5", IPAddress = "127.0.0.1" });
            DataGridView grid = Open(new[] { "100001" }, 200, 0);
            List<string> texts = new List<string>();

            // Collects the text of each message box shown from here on, instead of letting it
            // block the test.
            Modal.AnswerMessage(texts);
            Modal.Click(manager, "buttonAutoDetectUSB");

            Assert.Equal(new[] { "Base Serial Number : 100002 not allowed by licence file." }, texts);
            Assert.Equal(new[] { "USB", "100001", KeypadMgrRes.KeypadG3, "0", "0" }, Row(Assert.Single(grid.Rows.Cast<DataGridViewRow>())));
            // The detected row's range cells read 0 to 0, while the base's channel 5 is carried in
            // the row's Tag.
            Assert.Equal(5, ((BaseStationInfo)grid.Rows[0].Tag).Channel);
        }

        [Fact]
        public void AutoDetectDropsAG3WithoutChannel()
        {
            ReplyPlusAPIControl.MarkValidated(true);
            // A base attached with channel 0 is expected to produce no row at all.
            ReplyPlusAPIControl.AttachBase("100001", 0, "1.2", null);
            DataGridView grid = Open(null, 200, 0);
            Modal.Click(manager, "buttonAutoDetectUSB");
            Assert.Empty(grid.Rows);
        }

        [Fact]
        public void AddIPBaseInfoMantisAndBlackbox()
        {
            // The single Room session with range 1-4 is what the InfoMantis dialog takes its range
            // from.
            ByopadSessions.SaveJson(new ByopadSessions { Sessions = new List<ByopadSession> { new ByopadSession { Name = "Room", Range = "1-4" } } });
            DataGridView grid = Open(null, 200, 0);

            // The IP dialog is answered before buttonAddBase opens it; the new row shows IP, port
            // 3000, the G3 type and a default range of 1 to 50.
            Modal.Answer<BaseStationIPProperties>(d =>
            {
                Modal.Get<TextBox>(d, "textIPAddress").Text = "127.0.0.1";
                Modal.Get<NumericUpDown>(d, "numericPort").Value = 3000;
                Modal.Click(d, "buttonOk");
            });
            Modal.Click(manager, "buttonAddBase");
            Modal.Answer<BaseStationInfoMantisProperties>(d =>
            {
                Modal.Get<CheckBox>(d, "checkContinueSession").Checked = true;
                Modal.Click(d, "buttonOk");
            });
            Modal.Click(manager, "buttonAddInfoMantis");
            // The InfoMantis row is read-only because its range comes from the session, not from
            // typed cells.
            Assert.True(grid.Rows[1].ReadOnly);
            Modal.Answer<BaseStationBlackboxProperties>(d => Modal.Click(d, "buttonOk"));
            Modal.Click(manager, "buttonAddBlackBox");

            Assert.Equal(new[] { "IP", "3000", KeypadMgrRes.KeypadG3, "1", "50" }, Row(grid.Rows[0]));
            Assert.Equal(new[] { "USB", "", "INFOMANTISTYPE", "1", "4" }, Row(grid.Rows[1]));
            Assert.Equal("Room", ((BaseStationInfo)grid.Rows[1].Tag).ByopadName);
            Assert.Equal("BLACKBOXTYPE", grid.Rows[2].Cells[2].Value);
        }

        [Fact]
        public void AddInfoMantisWithoutASessionAddsNoRow()
        {
            // With no sessions file written, accepting the InfoMantis dialog is expected to add no
            // row.
            DataGridView grid = Open(null, 200, 0);
            Modal.Answer<BaseStationInfoMantisProperties>(d => Modal.Click(d, "buttonOk"));
            Modal.Click(manager, "buttonAddInfoMantis");
            Assert.Empty(grid.Rows);
        }

        [Fact]
        public void PropertiesOpensTheDialogOfTheRowKind()
        {
            Save(new BaseStationInfo { Type = BaseStationTypes.REPLYINTERACTTYPE, Range = "1-10", Port = 2 },
                new BaseStationInfo { Type = BaseStationTypes.BLACKBOXTYPE, Range = "1-5", IPAddress = "127.0.0.1" },
                new BaseStationInfo { Type = BaseStationTypes.REPLYLEAFTYPE, Range = "1-5", SerialNumber = "L1" });
            DataGridView grid = Open(null, 200, 0);
            // The stop of row 0 is typed as 20 before its dialog opens, to check that OK writes
            // the edited range 1-20 into the Tag instead of the saved 1-10.
            grid.Rows[0].Cells[4].Value = "20";

            Modal.Answer<BaseStationProperties>(d =>
            {
                // A REPLYINTERACT row must get the plain properties dialog, not the ReplyLeaf one
                // used for row 2.
                Assert.IsNotType<ReplyLeafProperties>(d);
                Modal.Get<NumericUpDown>(d, "numericChannel").Value = 9;
                Modal.Get<CheckBox>(d, "checkBuzzer").Checked = true;
                Modal.Get<NumericUpDown>(d, "numericKeyOffTime").Value = 30;
                Modal.Click(d, "buttonOk");
            });
            // The handler is invoked by name with column 5 and row 0, the button cell that opens
            // the row's dialog.
            Modal.Invoke(manager, "dataGridView1_CellContentClick", grid, new DataGridViewCellEventArgs(5, 0));
            BaseStationInfo ri = (BaseStationInfo)grid.Rows[0].Tag;
            Assert.Equal(new[] { 9, 30 }, new[] { ri.Channel, ri.KeyOffTime });
            Assert.True(ri.Buzzer);
            Assert.Equal("1-20", ri.Range);
            Assert.Equal("20", grid.Rows[0].Cells[4].Value);

            // For a Blackbox row, the stop chosen in its dialog (8) is copied back into the grid's
            // stop cell.
            Modal.Answer<BaseStationBlackboxProperties>(d =>
            {
                Modal.Get<NumericUpDown>(d, "numericStop").Value = 8;
                Modal.Click(d, "buttonOk");
            });
            Modal.Invoke(manager, "dataGridView1_CellContentClick", grid, new DataGridViewCellEventArgs(5, 1));
            Assert.Equal("8", grid.Rows[1].Cells[4].Value);

            Modal.Answer<ReplyLeafProperties>(d =>
            {
                Modal.Get<NumericUpDown>(d, "numericChannel").Value = 4;
                Modal.Click(d, "buttonOk");
            });
            Modal.Invoke(manager, "dataGridView1_CellContentClick", grid, new DataGridViewCellEventArgs(5, 2));
            Assert.Equal(4, ((BaseStationInfo)grid.Rows[2].Tag).Channel);
        }

        [Fact]
        public void G3PropertiesShowTheInfoAndOkWritesItBack()
        {
            // Expected: checkMenu starts unchecked though G3Menu is true, and checkBeep and
            // checkPower start checked though neither is set. After each box is flipped, the info
            // holds the opposite of the box for beep, menu and power key, and the box's own value
            // for auto logoff and backlight polling.
            BaseStationInfo info = new BaseStationInfo { Dynamic = true, PowerLevel = PowerLevelEnum.pyWiFiNormal, WifiAvoidance = WifiAvoidanceEnum.wifiLow2X, G3Menu = true, G3AutoLogoff = true };
            List<object> shown = new List<object>();
            Modal.Answer<PelraTia.FleedWoodG3Properties>(d =>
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
                // Combo items are chosen by display text: Static clears Dynamic, Mid maps to
                // pyMedium, and the Mid and High band maps to wifiMedium2X.
                Modal.Get<ComboBox>(d, "comboAdressMode").SelectedItem = "Static";
                Modal.Get<ComboBox>(d, "comboPowerLevel").SelectedItem = "Mid";
                Modal.Get<ComboBox>(d, "comboWifi").SelectedItem = "Mid and High (CH 6 & 11)";
                Modal.Click(d, "buttonOk");
            });

            Assert.Equal(DialogResult.OK, new PelraTia.FleedWoodG3Properties(info).ShowDialog());
            Assert.Equal(new object[] { "Dynamic", "US Max", "Low and High (CH 1 & 11)", true, false, true, true, false }, shown);
            Assert.False(info.Dynamic);
            Assert.Equal(PowerLevelEnum.pyMedium, info.PowerLevel);
            Assert.Equal(WifiAvoidanceEnum.wifiMedium2X, info.WifiAvoidance);
            Assert.Equal(new[] { true, false, true, false, true }, new[] { info.G3Beep, info.G3Menu, info.G3PowerKey, info.G3AutoLogoff, info.G3BacklightPolling });
        }

        [Fact]
        public void G3PropertiesCancelKeepsTheInfoAndNullShowsTheDefaults()
        {
            // Power and beep are changed and then cancelled, so info must keep Low power and a
            // false G3Beep.
            BaseStationInfo info = new BaseStationInfo { PowerLevel = PowerLevelEnum.Low };
            Modal.Answer<PelraTia.FleedWoodG3Properties>(d =>
            {
                Modal.Get<ComboBox>(d, "comboPowerLevel").SelectedItem = "High";
                Modal.Get<CheckBox>(d, "checkBeep").Checked = false;
                Modal.Click(d, "buttonCancel");
            });
            Assert.Equal(DialogResult.Cancel, new PelraTia.FleedWoodG3Properties(info).ShowDialog());
            Assert.Equal(PowerLevelEnum.Low, info.PowerLevel);
            Assert.False(info.G3Beep);

            List<object> shown = new List<object>();
            Modal.Answer<PelraTia.FleedWoodG3Properties>(d =>
            {
                shown.Add(Modal.Get<ComboBox>(d, "comboAdressMode").SelectedItem);
                shown.Add(Modal.Get<ComboBox>(d, "comboPowerLevel").SelectedItem);
                shown.Add(Modal.Get<ComboBox>(d, "comboWifi").SelectedItem);
                Modal.Click(d, "buttonOk");
            });
            // A null info is accepted and the dialog opens on Static, Euro Max and None.
            Assert.Equal(DialogResult.OK, new PelraTia.FleedWoodG3Properties(null).ShowDialog());
            Assert.Equal(new object[] { "Static", "Euro Max", "None" }, shown);
        }

        [Fact]
        public void TheG3PropertiesOfADetectedRowEditItAndPowerItsBaseDown()
        {
            // Detection builds the G3 row from the attached base; the power-down button in that
            // row's dialog is expected to reach this simulated base, and the Mid choice lands in
            // the row's Tag.
            ReplyPlusAPIControl.MarkValidated(true);
            SimulatedBase plus = ReplyPlusAPIControl.AttachBase("100001", 5, "1.2", null);
            DataGridView grid = Open(null, 200, 0);
            Modal.Click(manager, "buttonAutoDetectUSB");

            Modal.Answer<PelraTia.FleedWoodG3Properties>(d =>
            {
                Modal.Click(d, "buttonPwerDown");
                Modal.Get<ComboBox>(d, "comboPowerLevel").SelectedItem = "Mid";
                Modal.Click(d, "buttonOk");
            });
            Modal.Invoke(manager, "dataGridView1_CellContentClick", grid, new DataGridViewCellEventArgs(5, 0));
            Assert.Equal(PowerLevelEnum.Mid, ((BaseStationInfo)grid.Rows[0].Tag).PowerLevel);
            Assert.Equal(true, plus.Settings["KeypadsPowerDown"]);
        }

        [Fact]
        public void DeleteFromTheContextMenuAndATypedStopIsClamped()
        {
            Save(new BaseStationInfo { Type = BaseStationTypes.FLEETWOODG3TYPE, Range = "1-5", SerialNumber = "A" },
                new BaseStationInfo { Type = BaseStationTypes.FLEETWOODG3TYPE, Range = "1-5", SerialNumber = "B" });
            DataGridView grid = Open(null, 200, 0);

            // Setting a stop of 500 is expected to read back straight away as the cap of 200.
            grid.Rows[1].Cells[4].Value = "500";
            Assert.Equal("200", grid.Rows[1].Cells[4].Value);

            ContextMenu menu = Modal.Get<ContextMenu>(manager, "contextMenuForColumn1");
            // The handler registered for the form clicks the first menu item, which deletes the
            // row, and then closes the menu through its non-public Hide method called by
            // reflection.
            Modal.Answer<BaseStationManager>(m =>
            {
                menu.MenuItems[0].PerformClick();
                typeof(ContextMenu).GetMethod("Hide", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, null);
            });
            // A right-button mouse-up on row 0 opens the context menu, so row A is the one deleted
            // and row B remains.
            Modal.Invoke(manager, "dataGridView1_CellMouseUp", grid, new DataGridViewCellMouseEventArgs(0, 0, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)));
            // The deletion is not seen at once; messages are pumped until a single row remains.
            Modal.Pump(() => grid.Rows.Count == 1);
            Assert.Equal("B", ((BaseStationInfo)Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Tag).SerialNumber);
        }

        [Fact]
        public void ApplySavesBothFilesAndRestoreBringsTheBackupBack()
        {
            ByopadSessions.SaveJson(new ByopadSessions { Sessions = new List<ByopadSession> { new ByopadSession { Name = "Room", Range = "1-4" } } });
            Save(new BaseStationInfo { Type = BaseStationTypes.FLEETWOODG3TYPE, Range = "1-100", SerialNumber = "A" },
                new BaseStationInfo { Type = BaseStationTypes.INFOMANTISTYPE, Range = "1-4", ByopadName = "Room" });
            // Stop 3 is typed on the InfoMantis row; Apply is expected to write it back to the
            // Room session as 1-3 and save both rows.
            DataGridView grid = Open(null, 200, 0);
            grid.Rows[1].Cells[4].Value = "3";
            Modal.Click(manager, "buttonApply");

            Assert.Equal("1-3", ByopadSessions.LoadJson().Sessions[0].Range);
            // The data file is emptied, so Restore must bring both rows back from the backup and
            // write them to the data file again.
            Save();
            Modal.Click(manager, "buttonRestore");
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal(new[] { "1-100", "1-3" }, DataSourceInfo.LoadXml().BaseStations.Select(b => b.Range));
        }

        [Fact]
        public void TooManyKeypadsKeepTheFormOpenUntilCancel()
        {
            Save(new BaseStationInfo { Type = BaseStationTypes.FLEETWOODG3TYPE, Range = "1-150", SerialNumber = "A" },
                new BaseStationInfo { Type = BaseStationTypes.FLEETWOODG3TYPE, Range = "1-100", SerialNumber = "B" });
            // The form is shown modally here instead of through Open, so the test can check its
            // DialogResult. Ranges 1-150 and 1-100 total 250 keypads against a cap of 200, so
            // Apply shows SecurityKeypad.
            manager = new BaseStationManager(null, 200, 0);
            List<string> texts = new List<string>();
            bool openAfterApply = false;
            Modal.Answer<BaseStationManager>(m =>
            {
                Modal.AnswerMessage(texts);
                Modal.Click(m, "buttonApply");
                // This nested handler runs only if the form is still open after the refused Apply;
                // it records that and then cancels.
                Modal.Answer<BaseStationManager>(m2 =>
                {
                    openAfterApply = true;
                    Modal.Click(m2, "buttonCancel");
                });
            });

            Assert.Equal(DialogResult.Cancel, manager.ShowDialog());
            Assert.True(openAfterApply);
            Assert.Equal(new[] { KeypadMgrRes.SecurityKeypad }, texts);
            Assert.False(File.Exists(Config.DataDirectory + "DataSource.bak.xml"));
        }

        [Fact]
        public void AnInfoMantisRangePastItsCapShowsSecurityByopad()
        {
            Save(new BaseStationInfo { Type = BaseStationTypes.INFOMANTISTYPE, Range = "1-5", ByopadName = "Room" });
            // The byopad cap is 3, and the InfoMantis stop of 5 exceeds it, so Apply is expected
            // to show SecurityByopad.
            DataGridView grid = Open(null, 200, 3);
            grid.Rows[0].Cells[4].Value = "5";
            List<string> texts = new List<string>();
            Modal.AnswerMessage(texts);
            Modal.Click(manager, "buttonApply");
            Assert.Equal(new[] { KeypadMgrRes.SecurityByopad }, texts);
            Assert.False(File.Exists(Config.DataDirectory + "DataSource.bak.xml"));
        }
    }
}
