/*
 * Base class for station drivers. It keeps the set of keypad numbers a station accepts:
 * ExpandRange reads range text such as "1-5,8" into that set, and GetKeypadsRange writes it back
 * as ranges. It also holds the voting-mode fields that SelectSingleDigitVoting and
 * SelectMultipleDigitVoting set. ProcessDigits filters incoming keypad values and passes on only
 * those from listed keypads, through the BaseStationDataReceived event. Subclasses report through
 * the protected Raise methods. Connect, Disconnect and the polling methods do nothing unless a
 * driver overrides them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using BaseStationMgr;
using Global;

namespace QuareVio
{
    /// <summary>
    /// What every station driver shares: its id, its keypad list, the voting mode and the events
    /// through which it reports keypad values, timestamps and battery levels.
    /// </summary>
    public abstract class BasicBaseStation : IBaseStation
    {
        /// <summary>
        /// GetId returns this value and it is stamped on every data event; nothing in this class
        /// assigns it, so it stays 0 unless a subclass sets it.
        /// </summary>
        protected int id;
        /// <summary>
        /// Holds each keypad number at most once, because AddKeypads checks Contains, and keeps the
        /// order in which numbers were added; GetKeypadsRange sorts a copy instead.
        /// </summary>
        protected List<int> keypads = new List<int>();

        // Voting mode: -1 digits for single-digit voting, else the number of digits of the
        // highest valid value.
        protected int digitCount = -1;
        /// <summary>
        /// This is 9 in single-digit mode; in multiple-digit mode it holds the highest value
        /// itself, for example 100.
        /// </summary>
        protected int maxValidDigit = 9;
        protected bool freeVote;
        protected bool decimalPointFlag;

        public event EventHandler<BaseStationDataReceivedEvent> BaseStationDataReceived;
        public event EventHandler<BaseStationDataReceivedEvent> BaseStationTimestamp;
        public event EventHandler<BaseStationDataReceivedEvent> BaseStationBatteryLevel;

        protected BasicBaseStation(int port)
        {
        }

        public int GetId()
        {
            return id;
        }

        /// <summary>
        /// "1-5,8" gives 1, 2, 3, 4, 5 and 8; "*" gives nothing.
        /// </summary>
        public static List<int> ExpandRange(string range)
        {
            List<int> list = new List<int>();
            // A part whose first bound does not parse as an int is skipped, so "*", an empty part
            // and "-3" (which splits into "" and "3") all add nothing.
            foreach (string part in range.Split(','))
            {
                string[] bounds = part.Split('-');
                int start;
                if (!int.TryParse(bounds[0].Trim(), out start))
                {
                    continue;
                }
                int stop = start;
                if (bounds.Length > 1)
                {
                    // Unlike the first bound, the second is converted with Convert.ToInt32, which
                    // throws FormatException on text such as "1-x".
                    stop = Convert.ToInt32(bounds[1].Trim());
                }
                // A reversed range adds nothing: "5-3" gives no numbers.
                for (int i = start; i <= stop; i++)
                {
                    list.Add(i);
                }
            }
            return list;
        }

        /// <summary>
        /// The keypad list as ranges "start-stop", joined by commas; an empty list gives "0-0".
        /// </summary>
        public string GetKeypadsRange()
        {
            // The sort works on a copy, so the add order of keypads is kept.
            List<int> sorted = new List<int>(keypads);
            sorted.Sort();
            List<string> ranges = new List<string>();
            int i = 0;
            while (i < sorted.Count)
            {
                int j = i;
                // Extends the run while the next number is at most one above the current one;
                // [1,2,3,5,8] gives "1-3,5-5,8-8", so a lone number is written as "n-n".
                while (j + 1 < sorted.Count && sorted[j + 1] <= sorted[j] + 1)
                {
                    j++;
                }
                ranges.Add(sorted[i] + "-" + sorted[j]);
                i = j + 1;
            }
            // An empty list cannot produce a range, so it is reported as "0-0".
            if (ranges.Count == 0)
            {
                return "0-0";
            }
            return string.Join(",", ranges);
        }

        public virtual void ClearKeypadList()
        {
            keypads.Clear();
        }

        public virtual void AddKeypads(string range)
        {
            foreach (int k in ExpandRange(range))
            {
                // Overlapping ranges merge: adding "1-3" and then "2-4" leaves 1, 2, 3, 4. Adding
                // "*" adds nothing, because ExpandRange yields no numbers for it.
                if (!keypads.Contains(k))
                {
                    keypads.Add(k);
                }
            }
        }

        /// <summary>
        /// "*" removes every keypad.
        /// </summary>
        public virtual void RemoveKeypads(string range)
        {
            // "*" must be checked before ExpandRange, which would turn it into an empty list and
            // remove nothing.
            if (range.Equals("*"))
            {
                keypads.Clear();
                return;
            }
            foreach (int k in ExpandRange(range))
            {
                keypads.Remove(k);
            }
        }

        public virtual void SelectSingleDigitVoting(bool firstDigit)
        {
            digitCount = -1;
            maxValidDigit = 9;
            freeVote = false;
        }

        /// <summary>
        /// Values from min to max: max = 100 takes up to 3 digits.
        /// </summary>
        public virtual void SelectMultipleDigitVoting(int min, int max)
        {
            // The digit count is the length of max's decimal text: 100 gives 3, 9 gives 1, and a
            // negative max counts its minus sign, so -5 gives 2.
            digitCount = max.ToString().Length;
            maxValidDigit = max;
            freeVote = false;
        }

        /// <summary>
        /// Reports the value of a keypad of the list; others are ignored.
        /// </summary>
        protected void ProcessDigits(int kid, string value, string sn)
        {
            // Values from keypads not in the list are only traced and dropped; accepted ones go
            // out with this station's GetId(), the keypad number, the value and the serial number.
            if (!keypads.Contains(kid))
            {
                Trace.WriteLine("ProcessDigits keypad not in list " + kid);
                return;
            }
            RaiseBaseStationDataReceived(this, new BaseStationDataReceivedEvent(GetId(), kid, value, sn));
        }

        protected void RaiseBaseStationDataReceived(object sender, BaseStationDataReceivedEvent e)
        {
            // The null check means raising with no subscriber does nothing; the same pattern is
            // used in the timestamp and battery Raise methods below.
            if (BaseStationDataReceived != null)
            {
                BaseStationDataReceived(sender, e);
            }
        }

        protected void RaiseBaseStationTimestamp(object sender, BaseStationDataReceivedEvent e)
        {
            if (BaseStationTimestamp != null)
            {
                BaseStationTimestamp(sender, e);
            }
        }

        protected void RaiseBaseStationBatteryLevel(object sender, BaseStationDataReceivedEvent e)
        {
            if (BaseStationBatteryLevel != null)
            {
                BaseStationBatteryLevel(sender, e);
            }
        }

        public virtual void Connect()
        {
        }

        public virtual void Disconnect()
        {
        }

        public virtual void StartPolling(bool buffering)
        {
        }

        public virtual void StopPolling()
        {
        }

        public abstract int GetPort();
        public abstract string GetProduct();
        public abstract string GetSerialNumber();
        public abstract string GetBaseVersion();
        public abstract bool IsConnected();
        public abstract void DisplayKeypadMessage(string message);
        public abstract void DisplayKeypadMessage(string message, int keypadNum);
        public abstract void UnLockKeys(string range);
        public abstract void LockAllKeys();
        public abstract bool IsBaseReady();
        public abstract void SelectMomentToMomentVoting(int count, MomentToMomentVotingResolution res);
        public abstract void SetSoftKeyYesNoAbsFlag();
        public abstract void SetSmsFlag();
        public abstract void SelectSpeedScoringVoting(int count);
        public abstract void SetActiveChannels(string channels);
        public abstract int GetChannel();
        public abstract void SetChannel(int channel);
        public abstract void RequestBatteryLevel(bool initialization);
        public abstract void RequestTimestamp();
        public abstract string[] GetSerialNumberKeypadList();
    }
}
