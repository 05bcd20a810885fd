/*
 * Exercises the base station layer through public members and, for private handlers and tables,
 * through reflection on ReplyInteractBaseStation. Call reaches instance methods, while Field reads
 * static non-public fields; because every instance shares those fields, a test that reads them
 * must reset them or account for earlier instances. The constructor gives each test a fresh
 * temporary data directory, so the XML and JSON load tests start with no files. The remaining
 * tests cover keypad range lists, data source backups, session files and ASCII conversion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BaseStationMgr;
using Global;
using QuareVio;
using Xunit;

namespace Tests
{
    public class QuareVioTests
    {
        public QuareVioTests()
        {
            Config.DataDirectory = Path.Combine(Path.GetTempPath(), "pelratia-" + Guid.NewGuid());
            Directory.CreateDirectory(Config.DataDirectory);
        }

        static object Call(object target, string name, params object[] args)
        {
            // Public and non-public instance methods are both searched, so private event handlers
            // and public commands go through the same helper.
            return typeof(ReplyInteractBaseStation).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        static T Field<T>(string name)
        {
            // Static lookup: the value belongs to the class, so no target object is passed.
            return (T)typeof(ReplyInteractBaseStation).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        [Fact]
        public void ReplyInteractConnectionStringAddsEachPortOnceAndEveryAddress()
        {
            // The connection strings are static and grow with each construction, so they are
            // cleared first to keep out ports from earlier tests.
            ReplyInteractBaseStation.resetConnectionString();
            new ReplyInteractBaseStation(12);
            new ReplyInteractBaseStation(1);
            new ReplyInteractBaseStation(3);
            new ReplyInteractBaseStation("127.0.0.1", 4);
            new ReplyInteractBaseStation("127.0.0.1", 4);
            // Ports keep construction order without sorting, and the repeated port 4 is added
            // once, while the repeated address is listed twice.
            Assert.Equal("12,1,3,4", Field<string>("stringConnection"));
            Assert.Equal("127.0.0.1,127.0.0.1", Field<string>("iPAddressList"));
        }

        [Fact]
        public void ReplyInteractSetPropertiesMapsTheFlags()
        {
            ReplyInteractBaseStation bs = new ReplyInteractBaseStation(1);
            // Booleans become 1 and 0: Buzzer true gives BuzzerMode 1, CommitMode false gives 0,
            // and KeyOffTime 30 is copied as is.
            bs.setProperties(new BaseStationInfo { Buzzer = true, KeyOffTime = 30, CommitMode = false });
            Assert.Equal(1, bs.BuzzerMode);
            Assert.Equal(30, bs.KeyOffTime);
            Assert.Equal(0, bs.CommitMode);
        }

        [Fact]
        public void ReplyInteractKeyHandlersConvertFilterAndTimeTheValues()
        {
            // The cast selects the constructor overload that takes a Control.
            ReplyInteractBaseStation bs = new ReplyInteractBaseStation(2, (System.Windows.Forms.Control)null);
            // Only keypads 1 to 5 are registered, which is what filters out keypad 9 below.
            bs.AddKeypads("1-5");
            List<BaseStationDataReceivedEvent> data = new List<BaseStationDataReceivedEvent>();
            List<int> times = new List<int>();
            bs.BaseStationDataReceived += (s, e) => data.Add(e);
            bs.BaseStationTimestamp += (s, e) => times.Add(e.Timestamp);

            Assert.Equal("0", bs.ConvertValue("J"));
            Assert.Equal("", bs.ConvertValue("K"));
            // Keypad 3 answers BD at 1.2345 seconds; the expected results are value 24 and
            // timestamp 1234, so B and D become 2 and 4 and seconds become whole milliseconds.
            Call(bs, "choices_KeyStatus", "2", 3, "BD", 1.2345);
            // This sequence answer adds neither a data event nor a timestamp: no 1000 appears in
            // times.
            Call(bs, "sequence_KeyStatus", "1", 3, "A", 1.0);
            Call(bs, "number_KeyStatus", "2", 4, "42", 0.5);
            // Keypad 9 is outside 1-5, so no data event is raised, but its timestamp 2000 is still
            // reported.
            Call(bs, "choices_KeyStatus", "2", 9, "A", 2.0);

            Assert.Equal(new[] { "24", "42" }, data.ConvertAll(e => e.Value));
            Assert.Equal(3, data[0].KeypadId);
            Assert.Equal(new[] { 1234, 500, 2000 }, times);
        }

        [Fact]
        public void ReplyInteractBatteryVoltageThresholds()
        {
            ReplyInteractBaseStation bs = new ReplyInteractBaseStation(2, (System.Windows.Forms.Control)null);
            List<BaseStationDataReceivedEvent> levels = new List<BaseStationDataReceivedEvent>();
            bs.BaseStationBatteryLevel += (s, e) => levels.Add(e);
            // 2.9 volts maps to level 4, 2.7 to level 2 and 2.5 to level 0; the non-numeric id x
            // is reported as base 2, the first constructor argument.
            Call(bs, "hardwareTest_KeyMonitorStatus", "5", 1, 0, 0, 2.9, 0);
            Call(bs, "hardwareTest_KeyMonitorStatus", "5", 1, 0, 0, 2.7, 0);
            Call(bs, "hardwareTest_KeyMonitorStatus", "x", 1, 0, 0, 2.5, 0);
            Assert.Equal(new[] { BaseStationDataReceivedEvent.BATLEVEL4, BaseStationDataReceivedEvent.BATLEVEL2, BaseStationDataReceivedEvent.BATLEVEL0 },
                levels.ConvertAll(e => e.BatteryLevel));
            Assert.Equal(new[] { 5, 5, 2 }, levels.ConvertAll(e => e.BaseId));
        }

        [Fact]
        public void ReplyInteractBaseTablesAreIndexedByBaseIdAndIgnoreOutOfRangeIds()
        {
            ReplyInteractBaseStation bs = new ReplyInteractBaseStation(1);
            // Base ids 9 and 0 fall outside the tables and are ignored; id 3 is stored at index 2,
            // since the tables are indexed by id minus one.
            Call(bs, "conn_BaseOnLine", 3, 1);
            Call(bs, "conn_BaseOnLine", 9, 1);
            Call(bs, "conn_BaseOnLine", 0, 1);
            bs.mgr_BaseConfig(3, 7, 1, 100, 0);
            bs.mgr_BaseConfig(0, 7, 1, 100, 0);
            bs.mgr_BasicFeature(3, 0, 45, 0, 1, 0);
            bs.mgr_BasicFeature(9, 0, 45, 0, 1, 0);
            Assert.True(Field<bool[]>("baseAvailableTable")[2]);
            Assert.Equal(7, Field<int[]>("replyInteractChannelTable")[2]);
            Assert.Equal(45, Field<int[]>("baseTurnOffTable")[2]);
        }

        [Fact]
        public void BasicStationExpandsRangesAndKeepsItsKeypadList()
        {
            // Each dash range expands to every number it covers, and single numbers are kept.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 8 }, BasicBaseStation.ExpandRange("1-5,8"));
            ReplyInteractBaseStation bs = new ReplyInteractBaseStation(1);
            // An empty keypad list reads as 0-0.
            Assert.Equal("0-0", bs.GetKeypadsRange());
            bs.AddKeypads("5-7,1-3");
            // Adding gives 1,2,3,5,6,7 and removing 2 and 6 leaves 1,3,5,7, each printed as a
            // one-number range.
            bs.RemoveKeypads("2,6");
            Assert.Equal("1-1,3-3,5-5,7-7", bs.GetKeypadsRange());
            bs.AddKeypads("2");
            // Adding 2 joins 1 and 3 into the single range 1-3.
            Assert.Equal("1-3,5-5,7-7", bs.GetKeypadsRange());
            // The star removes every keypad.
            bs.RemoveKeypads("*");
            Assert.Equal("0-0", bs.GetKeypadsRange());
        }

        [Fact]
        public void DataSourceSaveLoadBackupAndRestore()
        {
            // With no file yet, loading gives an empty station list rather than null.
            Assert.Empty(DataSourceInfo.LoadXml().BaseStations);
            DataSourceInfo data = new DataSourceInfo();
            data.BaseStations = new[] { new BaseStationInfo { Type = BaseStationTypes.FLEETWOODG3TYPE, Range = "1-50", SerialNumber = "100001", PowerLevel = PowerLevelEnum.UsMax, WifiAvoidance = WifiAvoidanceEnum.MidHigh } };
            DataSourceInfo.SaveXml(data);
            DataSourceInfo.SaveBackupXml(data);
            // Assigning null and reading back gives an empty list.
            data.BaseStations = null;
            Assert.Empty(data.BaseStations);
            DataSourceInfo.SaveXml(data);
            Assert.Empty(DataSourceInfo.LoadXml().BaseStations);

            DataSourceInfo.RestoreBackupXml();
            BaseStationInfo bs = Assert.Single(DataSourceInfo.LoadXml().BaseStations);
            Assert.Equal("1-50", bs.Range);
            // The test expects UsMax to load back as pyWiFiNormal and MidHigh as wifiMedium2X, not
            // as the values that were saved.
            Assert.Equal(PowerLevelEnum.pyWiFiNormal, bs.PowerLevel);
            Assert.Equal(WifiAvoidanceEnum.wifiMedium2X, bs.WifiAvoidance);
            Assert.Equal("EPS SRSv3 Base + SRF", bs.TypeString);
        }

        [Fact]
        public void ByopadSessionsSaveAndLoadAndAMissingFileGivesNull()
        {
            // A missing session file gives null, unlike LoadXml, which gives an empty list.
            Assert.Null(ByopadSessions.LoadJson());
            ByopadSessions sessions = new ByopadSessions { Sessions = new List<ByopadSession> { new ByopadSession { Name = "Room", Range = "1-5" } } };
            Assert.True(ByopadSessions.SaveJson(sessions));
            Assert.Equal("1-5", ByopadSessions.LoadJson().Sessions[0].Range);
        }

        [Fact]
        public void ConvertToAsciiDropsAccentsAndOtherCharacters()
        {
            // Accented letters lose their accents, the euro sign is dropped, and the hyphen and
            // digits are kept.
            Assert.Equal("AbceE-12", Tools.ConvertToAscii("Àbçé€É-12"));
        }
    }
}
