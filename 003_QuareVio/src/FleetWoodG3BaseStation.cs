using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

using ReplyPlusAPI;
using BaseStationMgr;
using Global;

namespace QuareVio
{
    /**
    * Defines a G3 BaseStation which implements the basic IBaseStation interface
    **/
    public class FleetWoodG3BaseStation : FleetWoodBaseStation
    {
        private ReplyPlusAPIControl plusBase = new ReplyPlusAPIControl();

        protected bool g3Started;
        protected bool batteryLevelFlag = false;
        protected bool g3Beep;
        protected bool g3BacklightPolling;
        protected System.Windows.Forms.Timer timer;
        private bool momentToMomentFlag;
        private bool softKeyYesNoAbsFlag;
        private bool smsFlag;
        protected bool timeStampFlag = true;
        private bool g3AutoLogoff = true;

        private System.Threading.Thread voteThread;

        /// <summary>
        /// Constructor to create BaseStation from its serial number
        /// </summary>
        /// <param name="serialNumber"></param>
        public FleetWoodG3BaseStation(string serialNumber)
            : base(FleetWoodBaseStationTypes.G3, 0)
        {
            if (serialNumber.IndexOf(".") != -1)
            {
                SetIPAddress(serialNumber);
            }
            else
            {
                SetSerialNumber(serialNumber);
            }
            Attach(null);
        }

        public FleetWoodG3BaseStation(string serialNumber, int port)
            : base(FleetWoodBaseStationTypes.G3, port)
        {
            if (serialNumber.IndexOf(".") != -1)
            {
                SetIPAddress(serialNumber);
            }
            else
            {
                SetSerialNumber(serialNumber);
            }
            Attach(null);
        }

        /**
         * Get the timeout value
         **/
        public override int GetTimeOut()
        {
            if (plusBase.Connected)
            {
                timeOut = plusBase.CommunicationTimeout;
            }
            return timeOut;
        }

        /**
         * Set the timeout value before disconnect event
         **/
        public override void SetTimeOut(int timeOut)
        {
            if (plusBase.Connected)
            {
                plusBase.CommunicationTimeout = timeOut;
            }
            this.timeOut = timeOut;
        }

        ///<summary>
        ///Returns the baseStation serial number
        ///</summary>
        ///<returns>Returns the baseStation serial number</returns>
        public override string GetSerialNumber()
        {
            try
            {
                if (serialNumber == null)
                {
                    serialNumber = plusBase.BaseSerial;
                }
            }
            catch (Exception e)
            {
            }
            return serialNumber;
        }

        ///<summary>
        ///Returns the baseStation version
        ///</summary>
        ///<returns>Returns the baseStation version number</returns>
        public override string GetBaseVersion()
        {
            try
            {
                if (baseVersion == null)
                {
                    baseVersion = plusBase.BaseVersion;
                }
            }
            catch (Exception e)
            {
            }
            return baseVersion;
        }

        ///<summary>
        ///Returns the voting device type
        ///</summary>
        ///<returns>Returns the base voting device type</returns>
        public override string GetProduct()
        {
            return "Reply +";
        }

        public override string ToString()
        {
            return "FleetWood ReplyPlus-" + GetSerialNumber() + "(" + GetBaseVersion() + ")";
        }

#if __MonoCS__
		public override Control Attach(Form host)
		{
			return null;
		}
#else
        /**
         * Add the Reply Control to the Panel
         **/
        public override Control Attach(Form host)
        {
            plusBase.OnDebug += new ReplyPlusAPIControl.TDebugMessage(PlusBase_OnDebug);
            plusBase.OnError += new ReplyPlusAPIControl.TErrorMessage(PlusBase_OnError);
            plusBase.OnKeypadPing += new ReplyPlusAPIControl.TOnKeypadPing(PlusBase_OnKeypadPing);
            plusBase.OnMomentToMoment += new ReplyPlusAPIControl.TOnMomentToMoment(PlusBase_OnMomentToMoment);
            plusBase.OnKeypadNotAuthorized += new ReplyPlusAPIControl.TOnKeypadNotAuthorized(PlusBase_OnKeypadNotAuthorized);
            // Licensed API fingerprint goes here
            byte[] fingerprint = new byte[32];
            plusBase.ValidateAPI(fingerprint);
            return null;
        }
#endif

        /// <summary>
        /// Detach the FleetWoodBaseStation voting functionality.
        /// </summary>
        public override void Detach(Form host)
        {
            plusBase.OnDebug -= new ReplyPlusAPIControl.TDebugMessage(PlusBase_OnDebug);
            plusBase.OnError -= new ReplyPlusAPIControl.TErrorMessage(PlusBase_OnError);
            plusBase.OnKeypadPing -= new ReplyPlusAPIControl.TOnKeypadPing(PlusBase_OnKeypadPing);
            plusBase.OnMomentToMoment -= new ReplyPlusAPIControl.TOnMomentToMoment(PlusBase_OnMomentToMoment);
            plusBase.OnKeypadNotAuthorized -= new ReplyPlusAPIControl.TOnKeypadNotAuthorized(PlusBase_OnKeypadNotAuthorized);
        }

#if __MonoCS__
		public override bool IsConnected()
		{
			return false;
		}
#else

        /// <summary>
        /// Is Base Station Connected
        /// </summary>
        /// <returns></returns>
        public override bool IsConnected()
        {
            return plusBase.Connected;
        }
#endif
#if __MonoCS__
		public override void Connect()
		{
		}
#else
        /// <summary>
        /// Open communication with the baseStation
        /// </summary>
        public override void Connect()
        {
            base.Connect();
            if (!plusBase.Connected)
            {
                Trace.WriteLine("Plus IPAddress " + IPAddress);
                if (IPAddress != null)
                {
                    plusBase.Connect(IPAddress, port);
                }
                else
                {
                    Trace.WriteLine("G3 serialNumber " + serialNumber);
                    plusBase.Connect(serialNumber);
                }
                plusBase.KeyLockFeedback = true;
                plusBase.KeypadAlertEnabled = true;
                plusBase.PingTimer = ReplyPlusAPIControl.PngTimer.tim10Seconds;
                plusBase.AutoConnect = true;
                plusBase.ShowReceived = true;
                plusBase.ShowSending = true;
                GetChannel();
                GetSerialNumber();
                GetBaseVersion();
                id = GetChannel();
                Trace.WriteLine("G3 channel " + id);
            }
        }
#endif

        /// <summary>
        /// Close the communication with the baseStation
        /// </summary>
#if __MonoCS__
		public override void Disconnect()
		{
		}
#else
        public override void Disconnect()
        {
            try
            {
                if (g3AutoLogoff)
                {
                    plusBase.KeypadsPowerDown = true;
                }
                plusBase.Disconnect();
            }
            catch (Exception e)
            {
            }
        }
#endif

#if __MonoCS__
		public override void StartPolling(bool buffering)
		{
		}
#else
        public override void StartPolling(bool buffering)
        {
            Trace.WriteLine("StartPolling Plus " + digitCount + ", freevote : " + freeVote);
            base.StartPolling(buffering);
            Connect();
            plusBase.ClearDataBuffer();
            if (freeVote == true)
            {
                digitCount = 200;
            }
            plusBase.AutoConnect = true;
            plusBase.CustomMessage = "";
            plusBase.SMSEntry = false;
            if (momentToMomentFlag == true)
            {
                plusBase.BeginQuestion(1, ReplyPlusAPIControl.AnswerType.atMomentToMoment);
            }
            else if (digitCount == -1)
            {
                if (softKeyYesNoAbsFlag == true)
                {
                    Trace.WriteLine("StartPolling Plus softKeyYesNoAbsFlag digit 1");
                    plusBase.BeginQuestion(1, ReplyPlusAPIControl.AnswerType.atMultipleChoice);
                }
                else
                {
                    plusBase.BeginQuestion(1, ReplyPlusAPIControl.AnswerType.atMultipleChoice);
                }

            }
            else if (softKeyYesNoAbsFlag == true)
            {
                Trace.WriteLine("StartPolling Plus softKeyYesNoAbsFlag");
                plusBase.BeginQuestion(1, ReplyPlusAPIControl.AnswerType.atMultipleChoice);
            }
            else if (smsFlag == true)
            {
                Trace.WriteLine("StartPolling Plus MultiAlphaNumeric SMS");
                plusBase.SMSEntry = true;
                plusBase.BeginQuestion(1, ReplyPlusAPIControl.AnswerType.atMultiAlphaNumSi);
            }
            else
            {
                Trace.WriteLine("StartPolling Plus MultiAlphaNumeric");
                plusBase.BeginQuestion(1, ReplyPlusAPIControl.AnswerType.atMultiAlphaNumSi);
            }
            g3Started = true;
            if (g3BacklightPolling)
            {
                plusBase.KeypadBacklight = true;
            }
            if (voteThread == null)
            {
                voteThread = new System.Threading.Thread(GetVotes);
                voteThread.Start();
            }
        }
#endif

#if __MonoCS__
		public override void StopPolling()
		{
		}
#else
        /// <summary>
        /// Stops Polling
        /// </summary>
        public override void StopPolling()
        {
            if (plusBase.Connected)
            {
                g3Started = false;
                batteryLevelFlag = false;
                LockAllKeys();
                plusBase.ClearDataBuffer();
                plusBase.BeginQuestion(1, ReplyPlusAPIControl.AnswerType.atMultipleChoice);
                if (g3BacklightPolling == true)
                {
                    if (timer == null)
                    {
                        timer = new System.Windows.Forms.Timer();
                        timer.Tick += new System.EventHandler(timerTick);
                        timer.Interval = 2000;
                    }
                    timer.Start();
                }

                momentToMomentFlag = false;
                softKeyYesNoAbsFlag = false;
                smsFlag = false;
            }
            if (voteThread != null)
            {
                g3Started = false;
                voteThread.Join();
                voteThread = null;
            }
            base.StopPolling();
        }
#endif

        public void timerTick(object sender, EventArgs args)
        {
            plusBase.KeypadBacklight = false;
            timer.Stop();
        }

        ///<summary>
        ///Send any message to the baseStation
        ///</summary>
        public override void DisplayKeypadMessage(string message)
        {
            if (plusBase.Connected)
            {
                plusBase.SMSEntry = false;
                plusBase.CustomMessage = message;
                if (momentToMomentFlag == true)
                {
                    plusBase.BeginQuestion(ReplyPlusAPIControl.LineOnePrompt.cmCustomBlgs, 1, ReplyPlusAPIControl.AnswerType.atMomentToMoment, "");
                }
                else if (digitCount == -1)
                {
                    if (softKeyYesNoAbsFlag == true)
                    {
                        plusBase.BeginQuestion(ReplyPlusAPIControl.LineOnePrompt.cmCustomBlgs, 1, ReplyPlusAPIControl.AnswerType.atMc, "");
                    }
                    else
                    {
                        plusBase.BeginQuestion(ReplyPlusAPIControl.LineOnePrompt.cmCustomBlgs, 1, ReplyPlusAPIControl.AnswerType.atMultipleChoice, "");
                    }
                }
                else if (smsFlag == true)
                {
                    plusBase.SMSEntry = true;
                    plusBase.BeginQuestion(ReplyPlusAPIControl.LineOnePrompt.cmCustomBlgs, 1, ReplyPlusAPIControl.AnswerType.atMultiAlphaNumSi, "");
                }
                else
                {
                    plusBase.BeginQuestion(ReplyPlusAPIControl.LineOnePrompt.cmCustomBlgs, 1, ReplyPlusAPIControl.AnswerType.atMultiAlphaNumSi, "");
                }
            }
        }

#if __MonoCS__
		///<summary>
		///Send any message to the baseStation keypads
		///</summary>
		public override void DisplayKeypadMessage(string message, int keypadNum)
		{
		}
#else
        ///<summary>
        ///Send any message to the baseStation keypads
        ///</summary>
        public override void DisplayKeypadMessage(string message, int keypadNum)
        {
            if (plusBase.Connected)
            {
                plusBase.SendMsgByID(keypadNum, message);
            }
        }
#endif

#if __MonoCS__
		///<summary>
		///Clear keypad List in the Reply+
		///</summary>
		public override void ClearKeypadList()
		{
		}
#else
        ///<summary>
        ///Clear keypad List in the Reply+
        ///</summary>
        public override void ClearKeypadList()
        {
            base.ClearKeypadList();
            if (plusBase.Connected)
            {
                plusBase.ClearKeypadList();
            }
        }
#endif

#if __MonoCS__
		///<summary>
		///Add keypads from the given range
		///</summary>
		public override void AddKeypads(string range)
		{
		}
#else
        ///<summary>
        ///Add keypads from the given range
        ///</summary>
        public override void AddKeypads(string range)
        {
            Trace.WriteLine("AddKeypads " + range);
            base.AddKeypads(range);
            if (plusBase.Connected)
            {
                Trace.WriteLine("KeypadListCount " + plusBase.KeypadListCount + plusBase.MaxKeypadsAllowed);
                plusBase.ClearKeypadList();
                plusBase.MaxKeypadsAllowed = keypads.Count;
                Trace.WriteLine("KeypadListCount " + plusBase.KeypadListCount + plusBase.MaxKeypadsAllowed);
                for (int i = 0; i < keypads.Count; i++)
                {
                    bool rc = plusBase.AddKeypad("0", keypads[i], true);
                    Trace.WriteLine("AddStaticKeypad " + keypads[i] + "," + rc);
                }
                Trace.WriteLine("KeypadListCount " + plusBase.KeypadListCount);
            }
        }
#endif

#if __MonoCS__
		///<summary>
		///Remove keypads from the given range
		///</summary>
		public override void RemoveKeypads(string range)
		{
		}
#else
        ///<summary>
        ///Remove keypads from the given range
        ///</summary>
        public override void RemoveKeypads(string range)
        {
            Trace.WriteLine("RemoveKeypads " + range);
            base.RemoveKeypads(range);
            if (plusBase.Connected)
            {
                if (range.Equals("*"))
                {
                    plusBase.ClearKeypadList();
                }
                else
                {
                    List<int> exp = ExpandRange(range);
                    foreach (int num in exp)
                    {
                        plusBase.RemoveKeypadByID(num.ToString());
                    }
                }
            }
        }
#endif

#if __MonoCS__
		///<summary>
		///Unlock individual keypad
		///</summary>
		public override void UnLockKeys(string range)
		{
		}
#else
        ///<summary>
        ///Unlock individual keypad
        ///</summary>
        public override void UnLockKeys(string range)
        {
            string list = null;
            Trace.WriteLine("G3 Range : " + range);
            if (range.Equals("*"))
            {
                list = "1,2,3,4,5,6,7,8,9,0,Left,Middle,Right,Sym,Scan";
            }
            else
            {
                List<int> exp = ExpandRange(range);
                for (int i = 0; i < exp.Count; i++)
                {
                    if (i == 0)
                    {
                        list = list ?? "";
                    }
                    else
                    {
                        list += ",";
                    }
                    int val = exp[i];
                    if (val == 10)
                    {
                        val = 0;
                    }
                    list += Convert.ToString(val);
                }
                if (maxValidDigit > 9)
                {
                    list += ",Sym";
                }
            }
            if (softKeyYesNoAbsFlag == true)
            {
                list = "1,2,3";
            }
            if (smsFlag == true)
            {
                list = "1,2,3,4,5,6,7,8,9,0,Sym";
            }
            Trace.WriteLine("UnLockKeys " + list);
            if (plusBase.Connected)
            {
                plusBase.UnlockKeys(list);
            }
        }
#endif

#if __MonoCS__
		///<summary>
		///Lock all keypads
		///</summary>
		public override void LockAllKeys()
		{
		}
#else
        ///<summary>
        ///Lock all keypads
        ///</summary>
        public override void LockAllKeys()
        {
            string list = "1,2,3,4,5,6,7,8,9,0,Left,Middle,Right,Sym,Scan";
            if (plusBase.Connected)
            {
                plusBase.LockKeys(list);
            }
        }
#endif

#if __MonoCS__
		public override bool IsBaseReady()
		{
			return true;
		}
#else
        public override bool IsBaseReady()
        {
            return true;
        }
#endif

        ///<summary>
        ///Select moment to moment count down count
        ///</summary>
        public override void SelectMomentToMomentVoting(int count, MomentToMomentVotingResolution res)
        {
            momentToMomentFlag = true;
        }

        ///<summary>
        ///Select YesNoAbs Soft key count down count
        ///</summary>
        public override void SetSoftKeyYesNoAbsFlag()
        {
            softKeyYesNoAbsFlag = true;
        }

        ///<summary>
        ///Select Additional SMS flag count down count
        ///</summary>
        public override void SetSmsFlag()
        {
            smsFlag = true;
        }

        /**
         * Powerdown all keypads
         **/
        public bool KeypadsPowerDown()
        {
            try
            {
                if (plusBase.Connected)
                {
                    plusBase.KeypadsPowerDown = true;
                }
                return true;
            }
            catch (Exception e)
            {
            }
            return false;
        }

        ///<summary>
        ///Not implemented on G3
        ///</summary>
        public override void SelectSpeedScoringVoting(int count)
        {
        }
        public override void SelectSingleDigitVoting(bool firstDigit)
        {
            base.SelectSingleDigitVoting(firstDigit);
        }

        public override void SelectMultipleDigitVoting(int min, int max)
        {
            base.SelectMultipleDigitVoting(min, max);
        }
        public override void SetActiveChannels(string channels)
        {
            throw new Exception("The method or operation is not implemented.");
        }

#if __MonoCS__
		public override int GetChannel()
		{
			return 0;
		}
#else
        /// <summary>
        /// Get the Reply Base Station RF Channel
        /// </summary>
        /// <returns></returns>
        public override int GetChannel()
        {
            Trace.WriteLine("Plus Vote GetChannel  " + channel);
            try
            {
                if (plusBase.Connected)
                {
                    channel = plusBase.BaseChannel;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Plus Vote GetChannel Error " + e.Message);
            }
            Trace.WriteLine("Plus Vote GetChannel  " + channel);
            return channel;
        }
#endif

#if __MonoCS__
		public override void SetChannel(int channel)
		{
		}
#else
        /// <summary>
        /// Set the Reply Base Station RF Channel
        /// </summary>
        public override void SetChannel(int channel)
        {
            Trace.WriteLine("Plus Vote SetChannel  " + channel);
            try
            {
                if (plusBase.Connected)
                {
                    plusBase.BaseChannel = channel;
                    id = channel;
                    port = channel;
                    this.channel = channel;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Plus Vote SetChannel Error " + e.Message);
            }
        }
#endif
        public void SetDirectChannel(int channel)
        {
            Trace.WriteLine("Plus Vote SetDirectChannel  " + channel);
            if (channel > -1)
            {
                this.id = channel;
                this.port = channel;
                this.channel = channel;
            }
        }

        /**
         * This thread is used to wait for incoming votes
         * all events are caught by the thread
         * */
        public void GetVotes()
        {
            while (g3Started)
            {
                while (plusBase.NumberOfKeypadVotes > 0)
                {
                    string NextVote = plusBase.GetNextKeypadVote();
                    string[] voteData = NextVote.Split('|');
                    string sn = voteData[0].PadLeft(6, '0');
                    string keypadID = voteData[1];
                    string timestamp = voteData[2];
                    string baseID = voteData[3];
                    string batteryLevel = voteData[4];
                    string answer = voteData[5];
                    string digitConfidence = voteData[6];
                    string valueConfidence = voteData[7];
                    Trace.WriteLine("Plus Vote " + sn + "," + keypadID + "," + timestamp + "," + batteryLevel + "," + answer);
                    int kid = int.Parse(keypadID);
                    string value = answer;
                    if (maxValidDigit > 10 && !decimalPointFlag)
                    {
                        string[] digitDelimiters = {","
							, ";"
							, "%"
							, "."
							, "+"
							, "-"
							, "|"
							, "("
							, ")"
							, "&"
							, "!"
							, "x"
							, "="};
                        for (int i = 0; i < digitDelimiters.Length; i++)
                        {
                            if (value.Contains(digitDelimiters[i]))
                            {
                                value = value.Replace(digitDelimiters[i], "*");
                            }
                        }
                        if (digitCount > 1)
                        {
                            if (value.Length > digitCount)
                            {
                                value = value.Substring(0, digitCount);
                            }
                        }
                        if (!value.EndsWith("*"))
                        {
                            value = value + "*";
                        }
                    }
                    if (!(decimalPointFlag || value.IndexOf(".") == -1))
                    {
                        value = value.Replace(".", "*");
                    }
                    if (softKeyYesNoAbsFlag == true)
                    {
                        if (value.Contains("<"))
                        {
                            value = "1";
                        }
                        else if (value.Contains(">"))
                        {
                            value = "2";
                        }
                        else if (value.Contains("="))
                        {
                            value = "3";
                        }
                        Trace.WriteLine("Plus Vote YesNoAbs " + value);
                        new System.Threading.Thread(SendSoftKeyAnswer).Start(new object[] { value, kid });
                    }
                    ProcessDigits(kid, value, sn);
                    if (timeStampFlag)
                    {
                        int time = int.Parse(timestamp);
                        BaseStationDataReceivedEvent bee = new BaseStationDataReceivedEvent(GetId(), kid, "", time, BaseStationDataReceivedEvent.FWG3);
                        bee.SerialNumber = sn;
                        RaiseBaseStationTimestamp(this, bee);
                    }
                    if (batteryLevelFlag)
                    {
                        int powerlevel = BaseStationDataReceivedEvent.BATLEVEL0;
                        Trace.WriteLine("G3 batteryLevel " + batteryLevel);
                        int bl = int.Parse(batteryLevel);
                        if (bl == 1)
                        {
                            powerlevel = BaseStationDataReceivedEvent.BATLEVEL0;
                        }
                        else if (bl == 2)
                        {
                            powerlevel = BaseStationDataReceivedEvent.BATLEVEL2;
                        }
                        else if (bl == 3)
                        {
                            powerlevel = BaseStationDataReceivedEvent.BATLEVEL3;
                        }
                        else if (bl == 4)
                        {
                            powerlevel = BaseStationDataReceivedEvent.BATLEVEL5;
                        }
                        BaseStationDataReceivedEvent bee = new BaseStationDataReceivedEvent(GetId(), kid, powerlevel, BaseStationDataReceivedEvent.FWG3, sn);
                        RaiseBaseStationBatteryLevel(this, bee);
                    }
                    Trace.WriteLine("Test Keypad Count " + keypads.Count);
                    Trace.WriteLine("Test KeypadListCount " + plusBase.MaxKeypadsAllowed + "," + plusBase.KeypadListCount + "," + plusBase.KeypadList);
                    if (!keypads.Contains(kid))
                    {
                        plusBase.RemoveKeypadByID(kid.ToString());
                        Trace.WriteLine("Remove KeypadList " + kid + "," + plusBase.KeypadListCount + "," + plusBase.KeypadList);
                    }
                }
                System.Threading.Thread.Sleep(100);

            }
        }

#if __MonoCS__
		private void SendSoftKeyAnswer(object obj)
		{
		}
#else
        private void SendSoftKeyAnswer(object obj)
        {
            try
            {
                Trace.WriteLine("SendSoftKeyAnswer");
                int period = 1000;
                System.Threading.Thread.Sleep(period);
                string value = (string)((object[])obj)[0];
                int kid = (int)((object[])obj)[1];
                if (value.Equals("1"))
                {
                    DisplayKeypadMessage("R: Yes", kid);
                }
                else if (value.Equals("2"))
                {
                    DisplayKeypadMessage("R: Abstain", kid);
                }
                else if (value.Equals("3"))
                {
                    DisplayKeypadMessage("R: No", kid);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("SendSoftKeyAnswer error");
            }
        }
#endif

        public override void RequestBatteryLevel(bool initialization)
        {
            batteryLevelFlag = true;
        }

        public override void RequestTimestamp()
        {
        }

        private void PlusBase_OnMomentToMoment(string baseSerial, string serialNumber, int keypadID, int batteryLevel, string momentData)
        {
            int val = 0;
            try
            {
                val = Convert.ToInt32(momentData.Substring(momentData.LastIndexOf(" ")));
            }
            catch (Exception e)
            {
            }
            string str = "0";
            if (val < -2)
            {
                str = "--";
            }
            else if (val < 0)
            {
                str = "-";
            }
            else if (val > 2)
            {
                str = "++";
            }
            else if (val > 0)
            {
                str = "+";
            }
            int sn = int.Parse(serialNumber);
            BaseStationDataReceivedEvent bdre = new BaseStationDataReceivedEvent(GetId(), sn, str, "");
            RaiseBaseStationDataReceived(this, bdre);
        }

        private void PlusBase_OnKeypadPing(string baseSerial, string serialNumber, int keypadID)
        {
            string format = DateTime.Now.Hour.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Millisecond.ToString().PadLeft(3, '0');
            Trace.WriteLine(format + " - " + baseSerial + ": Keypad " + serialNumber + " ID " + keypadID.ToString() + " pinged!");
        }

#if __MonoCS__
		public bool setProperties(BaseStationMgr.BaseStationInfo bsInfo)
		{
			return false;
		}
#else
        public bool setProperties(BaseStationMgr.BaseStationInfo bsInfo)
        {
            if (plusBase == null)
            {
                return false;
            }
            Connect();
            if (bsInfo.Dynamic == true)
            {
                plusBase.AddressMode = ReplyPlusAPIControl.AddrMode.amRollcall;
            }
            else
            {
                plusBase.AddressMode = ReplyPlusAPIControl.AddrMode.amDiscrete;
            }
            if (bsInfo.PowerLevel == BaseStationMgr.PowerLevelEnum.pyNormal)
            {
                plusBase.PowerLevel = ReplyPlusAPIControl.BasePowerLevel.bpMaximum;//Normal
            }
            else if (bsInfo.PowerLevel == BaseStationMgr.PowerLevelEnum.pyMinimum)
            {
                plusBase.PowerLevel = ReplyPlusAPIControl.BasePowerLevel.bpMinimum;
            }
            else if (bsInfo.PowerLevel == BaseStationMgr.PowerLevelEnum.pyMedium)
            {
                plusBase.PowerLevel = ReplyPlusAPIControl.BasePowerLevel.bpMedium;
            }
            else if (bsInfo.PowerLevel == BaseStationMgr.PowerLevelEnum.pyMaximum)
            {
                plusBase.PowerLevel = ReplyPlusAPIControl.BasePowerLevel.bpHigh;
            }
            else if (bsInfo.PowerLevel == BaseStationMgr.PowerLevelEnum.pyWiFiNormal)
            {
                plusBase.PowerLevel = ReplyPlusAPIControl.BasePowerLevel.bpWiFi;
            }
            if (bsInfo.WifiAvoidance == BaseStationMgr.WifiAvoidanceEnum.wifiNone)
            {
                plusBase.AvoidWifi = ReplyPlusAPIControl.Band.bAll;
            }
            else if (bsInfo.WifiAvoidance == BaseStationMgr.WifiAvoidanceEnum.wifiLow)
            {
                plusBase.AvoidWifi = ReplyPlusAPIControl.Band.bA;
            }
            else if (bsInfo.WifiAvoidance == BaseStationMgr.WifiAvoidanceEnum.wifiMedium)
            {
                plusBase.AvoidWifi = ReplyPlusAPIControl.Band.bB;
            }
            else if (bsInfo.WifiAvoidance == BaseStationMgr.WifiAvoidanceEnum.wifiHigh)
            {
                plusBase.AvoidWifi = ReplyPlusAPIControl.Band.bC;
            }
            else if (bsInfo.WifiAvoidance == BaseStationMgr.WifiAvoidanceEnum.wifiNone2X)
            {
                plusBase.AvoidWifi = ReplyPlusAPIControl.Band.bAll2X;
            }
            else if (bsInfo.WifiAvoidance == BaseStationMgr.WifiAvoidanceEnum.wifiLow2X)
            {
                plusBase.AvoidWifi = ReplyPlusAPIControl.Band.bA2X;
            }
            else if (bsInfo.WifiAvoidance == BaseStationMgr.WifiAvoidanceEnum.wifiMedium2X)
            {
                plusBase.AvoidWifi = ReplyPlusAPIControl.Band.bB2X;
            }
            g3AutoLogoff = bsInfo.G3AutoLogoff;
            plusBase.PowerKeyDisabled = !bsInfo.G3PowerKey;
            plusBase.KeypadsOutOfRange = !bsInfo.G3Beep;
            g3Beep = bsInfo.G3Beep;
            if (!bsInfo.G3Menu)
            {
                plusBase.MenuAccess = ReplyPlusAPIControl.MnuAccess.mSetAddrOnly;
            }
            else
            {
                plusBase.MenuAccess = ReplyPlusAPIControl.MnuAccess.mFullMenu;
            }
            g3BacklightPolling = bsInfo.G3BacklightPolling;
            plusBase.KeypadBacklight = bsInfo.G3Backlight;
            return true;
        }
#endif

		private void PlusBase_OnDebug(string baseSerial, string Message)
		{
			Trace.WriteLine("OnDebugPlus " + baseSerial + ": " + Message);
		}

		private void PlusBase_OnError(string baseSerial, string Error)
		{
			Trace.WriteLine("OnErrorPlus " + baseSerial + ": " + Error);
		}

		private void PlusBase_OnKeypadNotAuthorized(string baseSerial, string serialNumber)
		{
			Trace.WriteLine("KeypadNotAuthorized: " + serialNumber);
		}

#if __MonoCS__
		public override string[] GetSerialNumberKeypadList() 
		{
            string[] list = new string[keypads.Count];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = "";
            }
            return list;
		}
#else
        public override string[] GetSerialNumberKeypadList()
        {
            string[] list = new string[keypads.Count];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = "";
            }
            try
            {
                Trace.WriteLine("GetSerialNumberKeypadList Count " + keypads.Count);
                Trace.WriteLine("GetSerialNumberKeypadList " + plusBase.MaxKeypadsAllowed + "," + plusBase.KeypadListCount + "," + plusBase.KeypadList);
                string kl = plusBase.KeypadList;
                string[] ks = kl.Split(',');
                foreach (string k in ks)
                {
                    string[] kss = k.Split(' ');
                    int pos = Convert.ToInt32(kss[1]);
                    list[pos - 1] = kss[0];
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("GetSerialNumberKeypadList Error " + e.Message);
            }
            return list;
        }
#endif
    }
}
