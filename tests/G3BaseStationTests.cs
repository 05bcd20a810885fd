using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BaseStationMgr;
using Global;
using QuareVio;
using ReplyPlusAPI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class G3BaseStationTests : IDisposable
    {
        /// <summary>
        /// The base attached in the constructor, read by the tests to see what the station sent.
        /// </summary>
        SimulatedBase plus;

        /// <summary>
        /// Validation is marked before the base is attached, so Connect succeeds unless a test
        /// clears the mark.
        /// </summary>
        public G3BaseStationTests()
        {
            ReplyPlusAPIControl.DetachAll();
            ReplyPlusAPIControl.MarkValidated(true);
            plus = ReplyPlusAPIControl.AttachBase("100001", 5, "1.2", "127.0.0.1");
            Config.DataDirectory = Path.Combine(Path.GetTempPath(), "pelratia-" + Guid.NewGuid());
            Directory.CreateDirectory(Config.DataDirectory);
        }

        public void Dispose()
        {
            ReplyPlusAPIControl.MarkValidated(false);
            ReplyPlusAPIControl.DetachAll();
        }

        /// <summary>
        /// Checks up to 50 times, 100 ms apart (about five seconds), then asserts the condition
        /// once more, so a timeout fails the test rather than returning quietly.
        /// </summary>
        internal static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 50 && !done(); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(done());
        }

        [Fact]
        public void ConnectsBySerialAndByIPAddress()
        {
            FleetWoodG3BaseStation bySerial = new FleetWoodG3BaseStation("100001");
            bySerial.Connect();
            Assert.True(bySerial.IsConnected());
            Assert.Equal(5, bySerial.GetId());
            Assert.Equal("1.2", bySerial.GetBaseVersion());
            // The serial connection is disposed before the same base is reached through its IP
            // address, where the serial is read back from the base.
            bySerial.Dispose();

            FleetWoodG3BaseStation byIP = new FleetWoodG3BaseStation("127.0.0.1");
            byIP.Connect();
            Assert.True(byIP.IsConnected());
            Assert.Equal("100001", byIP.GetSerialNumber());
        }

        [Fact]
        public void WithoutTheAPICheckConnectLeavesTheStationUnconnected()
        {
            // With the mark cleared, Connect leaves the station unconnected and the version null.
            ReplyPlusAPIControl.MarkValidated(false);
            FleetWoodG3BaseStation bs = new FleetWoodG3BaseStation("100001");
            bs.Connect();
            Assert.False(bs.IsConnected());
            Assert.Null(bs.GetBaseVersion());
        }

        [Fact]
        public void VoteOfAnEnrolledKeypadReachesTheEventsAndOthersLeaveTheBaseList()
        {
            FleetWoodG3BaseStation bs = new FleetWoodG3BaseStation("100001");
            bs.Connect();
            // Keypads 1-3 are enrolled; keypad 9 is put straight into the base list under serial
            // 77, so its removal after it votes can be seen.
            bs.AddKeypads("1-3");
            plus.Keypads.Add(new KeyValuePair<string, int>("77", 9));
            List<BaseStationDataReceivedEvent> data = new List<BaseStationDataReceivedEvent>();
            List<BaseStationDataReceivedEvent> times = new List<BaseStationDataReceivedEvent>();
            List<BaseStationDataReceivedEvent> battery = new List<BaseStationDataReceivedEvent>();
            bs.BaseStationDataReceived += (s, e) => data.Add(e);
            bs.BaseStationTimestamp += (s, e) => times.Add(e);
            bs.BaseStationBatteryLevel += (s, e) => battery.Add(e);

            bs.SelectMultipleDigitVoting(1, 100);
            bs.RequestBatteryLevel(true);
            bs.StartPolling(false);
            // Both votes raise timestamp and battery events, but only keypad 2's vote reaches
            // BaseStationDataReceived. Its value 4.5 arrives as 4*5* and serial 12 is padded to
            // 000012. Keypad 9 is dropped from the base list, leaving 3 entries.
            plus.Vote("12", 9, 700, 1, "5");
            plus.Vote("12", 2, 1500, 4, "4.5");
            WaitFor(() => battery.Count == 2);
            bs.StopPolling();

            BaseStationDataReceivedEvent vote = Assert.Single(data);
            Assert.Equal(2, vote.KeypadId);
            Assert.Equal("4*5*", vote.Value);
            Assert.Equal("000012", vote.SerialNumber);
            Assert.Equal(1500, times[1].Timestamp);
            Assert.Equal(BaseStationDataReceivedEvent.BATLEVEL0, battery[0].BatteryLevel);
            Assert.Equal(BaseStationDataReceivedEvent.BATLEVEL5, battery[1].BatteryLevel);
            Assert.DoesNotContain(plus.Keypads, k => k.Value == 9);
            Assert.Equal(3, plus.Keypads.Count);

            // Stopped while disconnected, polling takes no more votes once the base is back.
            bs.StartPolling(false);
            bs.Disconnect();
            bs.StopPolling();
            bs.Connect();
            plus.Vote("12", 2, 1600, 4, "7");
            // A fixed half-second wait gives any polling still running time to raise an event
            // before the count is checked.
            Thread.Sleep(500);
            Assert.Single(data);
        }

        [Fact]
        public void YesNoAbstainVoteIsMappedAndAnsweredOnTheKeypad()
        {
            FleetWoodG3BaseStation bs = new FleetWoodG3BaseStation("100001");
            bs.Connect();
            bs.AddKeypads("1-3");
            List<string> values = new List<string>();
            bs.BaseStationDataReceived += (s, e) => values.Add(e.Value);
            bs.SelectSingleDigitVoting(true);
            bs.SetSoftKeyYesNoAbsFlag();
            bs.StartPolling(false);
            // The keys <, > and = are expected to arrive as 1, 2 and 3, and each keypad gets a
            // reply: value 1 is Yes, 2 is Abstain and 3 is No, indexed by keypad.
            plus.Vote("1", 1, 10, 3, "<");
            plus.Vote("2", 2, 10, 3, ">");
            plus.Vote("3", 3, 10, 3, "=");
            WaitFor(() => plus.KeypadMessages.Count == 3);
            bs.StopPolling();

            Assert.Equal(new[] { "1", "2", "3" }, values);
            Assert.Equal("R: Yes", plus.KeypadMessages[1]);
            Assert.Equal("R: Abstain", plus.KeypadMessages[2]);
            Assert.Equal("R: No", plus.KeypadMessages[3]);
        }

        [Fact]
        public void MomentDataGivesTheTrendOfItsLastNumber()
        {
            FleetWoodG3BaseStation bs = new FleetWoodG3BaseStation("100001");
            bs.Connect();
            List<string> values = new List<string>();
            bs.BaseStationDataReceived += (s, e) => values.Add(e.Value);
            bs.SelectMomentToMomentVoting(0, default(MomentToMomentVotingResolution));
            bs.StartPolling(false);
            Assert.Equal(ReplyPlusAPIControl.AnswerType.atMomentToMoment, plus.Settings["AnswerType"]);
            // Each moment's last number gives the trend: 3 gives ++, -1 gives -, and 0 gives 0.
            plus.SendMoment("11", 1, 3, "M 3");
            plus.SendMoment("12", 2, 3, "M -1");
            plus.SendMoment("13", 3, 3, "M 0");
            bs.StopPolling();

            Assert.Equal(new[] { "++", "-", "0" }, values);
        }

        [Fact]
        public void KeypadRangesReachTheBaseList()
        {
            FleetWoodG3BaseStation bs = new FleetWoodG3BaseStation("100001");
            bs.Connect();
            // Each keypad from 1-3,5 is enrolled with serial 0; removing 2 leaves 1, 3 and 5,
            // which GetKeypadsRange reports as single-keypad ranges.
            bs.AddKeypads("1-3,5");
            Assert.Equal("0 1,0 2,0 3,0 5", string.Join(",", plus.Keypads.Select(k => k.Key + " " + k.Value)));
            bs.RemoveKeypads("2");
            Assert.Equal(new[] { 1, 3, 5 }, plus.Keypads.Select(k => k.Value));
            Assert.Equal("1-1,3-3,5-5", bs.GetKeypadsRange());

            bs.ClearKeypadList();
            bs.AddKeypads("1-2");
            // Keypad 1's serial is replaced on the base, so the list returned next shows that
            // serials are read back from the base; "*" then removes every keypad.
            plus.Keypads[0] = new KeyValuePair<string, int>("A1", 1);
            Assert.Equal(new[] { "A1", "0" }, bs.GetSerialNumberKeypadList());
            bs.RemoveKeypads("*");
            Assert.Empty(plus.Keypads);
        }

        [Fact]
        public void UnLockKeysSendsTheKeysOfTheVotingMode()
        {
            FleetWoodG3BaseStation bs = new FleetWoodG3BaseStation("100001");
            bs.Connect();
            bs.SelectSingleDigitVoting(false);
            // In single-digit mode, 1-10 unlocks digits 1 to 9 and then 0. Multi-digit mode adds
            // Sym, and "*" unlocks every key. The yes/no/abstain flag caps a range of 1-5 at keys
            // 1-3, and the SMS flag unlocks all digits and Sym whatever range is given.
            bs.UnLockKeys("1-10");
            Assert.Equal("1,2,3,4,5,6,7,8,9,0", plus.Settings["UnlockedKeys"]);
            bs.SelectMultipleDigitVoting(1, 100);
            bs.UnLockKeys("0-2");
            Assert.Equal("0,1,2,Sym", plus.Settings["UnlockedKeys"]);
            bs.UnLockKeys("*");
            Assert.Equal("1,2,3,4,5,6,7,8,9,0,Left,Middle,Right,Sym,Scan", plus.Settings["UnlockedKeys"]);
            bs.SetSoftKeyYesNoAbsFlag();
            bs.UnLockKeys("1-5");
            Assert.Equal("1,2,3", plus.Settings["UnlockedKeys"]);
            bs.SetSmsFlag();
            bs.UnLockKeys("1-3");
            Assert.Equal("1,2,3,4,5,6,7,8,9,0,Sym", plus.Settings["UnlockedKeys"]);
        }

        [Fact]
        public void SetPropertiesReachesTheBaseUnderBothSetsOfNames()
        {
            FleetWoodG3BaseStation bs = new FleetWoodG3BaseStation("100001");
            var power = new[] {
                Tuple.Create(PowerLevelEnum.pyMinimum, PowerLevelEnum.Low, ReplyPlusAPIControl.BasePowerLevel.bpMinimum),
                Tuple.Create(PowerLevelEnum.pyMedium, PowerLevelEnum.Mid, ReplyPlusAPIControl.BasePowerLevel.bpMedium),
                Tuple.Create(PowerLevelEnum.pyMaximum, PowerLevelEnum.High, ReplyPlusAPIControl.BasePowerLevel.bpHigh),
                Tuple.Create(PowerLevelEnum.pyNormal, PowerLevelEnum.EuroMax, ReplyPlusAPIControl.BasePowerLevel.bpMaximum),
                Tuple.Create(PowerLevelEnum.pyWiFiNormal, PowerLevelEnum.UsMax, ReplyPlusAPIControl.BasePowerLevel.bpWiFi) };
            foreach (var p in power)
            {
                // The old and new names of each power level must be the same enum value, and both
                // map to one BasePowerLevel; for example EuroMax equals pyNormal and sends
                // bpMaximum.
                Assert.Equal(p.Item1, p.Item2);
                Assert.True(bs.setProperties(new BaseStationInfo { PowerLevel = p.Item2 }));
                Assert.Equal(p.Item3, plus.Settings["PowerLevel"]);
            }
            var wifi = new[] {
                Tuple.Create(WifiAvoidanceEnum.wifiNone, WifiAvoidanceEnum.None, ReplyPlusAPIControl.Band.bAll),
                Tuple.Create(WifiAvoidanceEnum.wifiLow, WifiAvoidanceEnum.Low, ReplyPlusAPIControl.Band.bA),
                Tuple.Create(WifiAvoidanceEnum.wifiMedium, WifiAvoidanceEnum.Mid, ReplyPlusAPIControl.Band.bB),
                Tuple.Create(WifiAvoidanceEnum.wifiHigh, WifiAvoidanceEnum.High, ReplyPlusAPIControl.Band.bC),
                Tuple.Create(WifiAvoidanceEnum.wifiNone2X, WifiAvoidanceEnum.LowMid, ReplyPlusAPIControl.Band.bAll2X),
                Tuple.Create(WifiAvoidanceEnum.wifiLow2X, WifiAvoidanceEnum.LowHigh, ReplyPlusAPIControl.Band.bA2X),
                Tuple.Create(WifiAvoidanceEnum.wifiMedium2X, WifiAvoidanceEnum.MidHigh, ReplyPlusAPIControl.Band.bB2X) };
            foreach (var w in wifi)
            {
                Assert.Equal(w.Item1, w.Item2);
                // Dynamic and G3Menu are set on every pass, so after the loop the base holds
                // rollcall addressing and full menu access. With G3PowerKey left at its default,
                // the power key ends up disabled.
                bs.setProperties(new BaseStationInfo { WifiAvoidance = w.Item2, Dynamic = true, G3Menu = true });
                Assert.Equal(w.Item3, plus.Settings["AvoidWifi"]);
            }
            Assert.Equal(ReplyPlusAPIControl.AddrMode.amRollcall, plus.Settings["AddressMode"]);
            Assert.Equal(ReplyPlusAPIControl.MnuAccess.mFullMenu, plus.Settings["MenuAccess"]);
            Assert.Equal(true, plus.Settings["PowerKeyDisabled"]);
        }

        [Fact]
        public void KeypadsPowerDownReachesTheConnectedBase()
        {
            FleetWoodG3BaseStation bs = new FleetWoodG3BaseStation("100001");
            // Before Connect the call must not reach the base; after Connect it returns true and
            // sets the flag.
            bs.KeypadsPowerDown();
            Assert.False(plus.Settings.ContainsKey("KeypadsPowerDown"));
            bs.Connect();
            Assert.True(bs.KeypadsPowerDown());
            Assert.Equal(true, plus.Settings["KeypadsPowerDown"]);
        }

        [Fact]
        public void DiscoveryFindsTheG3BasesAttached()
        {
            // A second base with id 6 is attached; discovery is expected to list both in attach
            // order, each with a channel equal to the id given to AttachBase.
            ReplyPlusAPIControl.AttachBase("100002", 6, "1.3", null);
            List<IBaseStation> found = new FleetWoodBaseStationMgr().DiscoverBaseStations(null, 16, false, false, true, false, false);
            Assert.Equal(new[] { "100001", "100002" }, found.Select(b => b.GetSerialNumber()));
            Assert.Equal(new[] { 5, 6 }, found.Select(b => b.GetChannel()));
        }
    }
}
