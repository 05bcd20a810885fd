/*
 * Carries one keypad report from a station to its event handlers. Each of the three constructors
 * fills a different subset of the fields, and the rest keep their defaults: a value or timestamp
 * report leaves BatteryLevel at -1, a value report leaves Product and Timestamp at 0, a timestamp
 * report leaves SerialNumber null, and a battery report leaves Value null. Only SerialNumber can
 * change after construction.
 */
using System;

namespace Global
{
    /// <summary>
    /// What a station reports about one keypad: a value, a timestamp or a battery level.
    /// </summary>
    public class BaseStationDataReceivedEvent : EventArgs
    {
        /// <summary>
        /// Product codes passed to the timestamp and battery constructors; a value report leaves
        /// Product at 0, which is neither code.
        /// </summary>
        public const int FWG3 = 1;
        public const int SUNVOTE = 2;

        /// <summary>
        /// Six battery levels, 0 to 5.
        /// </summary>
        public const int BATLEVEL0 = 0;
        public const int BATLEVEL1 = 1;
        public const int BATLEVEL2 = 2;
        public const int BATLEVEL3 = 3;
        public const int BATLEVEL4 = 4;
        public const int BATLEVEL5 = 5;

        private int baseId;
        private int keypadId;
        private string value;
        private int timestamp;
        /// <summary>
        /// -1 lies outside the BATLEVEL range and stays unless the battery constructor runs, so a
        /// handler can tell battery reports apart by BatteryLevel != -1.
        /// </summary>
        private int batteryLevel = -1;
        private int product;

        /// <summary>
        /// A keypad's value.
        /// </summary>
        public BaseStationDataReceivedEvent(int baseId, int keypadId, string value, string serialNumber)
        {
            this.baseId = baseId;
            this.keypadId = keypadId;
            this.value = value;
            this.SerialNumber = serialNumber;
        }

        /// <summary>
        /// A keypad's timestamp, in ms.
        /// </summary>
        public BaseStationDataReceivedEvent(int baseId, int keypadId, string value, int timestamp, int product)
        {
            this.baseId = baseId;
            this.keypadId = keypadId;
            this.value = value;
            this.timestamp = timestamp;
            this.product = product;
        }

        /// <summary>
        /// A keypad's battery level, one of the BATLEVEL constants.
        /// </summary>
        public BaseStationDataReceivedEvent(int baseId, int keypadId, int batteryLevel, int product, string serialNumber)
        {
            this.baseId = baseId;
            this.keypadId = keypadId;
            this.batteryLevel = batteryLevel;
            this.product = product;
            this.SerialNumber = serialNumber;
        }

        public string SerialNumber { get; set; }

        public int BaseId
        {
            get { return baseId; }
        }

        public int KeypadId
        {
            get { return keypadId; }
        }

        public string Value
        {
            get { return value; }
        }

        public int Timestamp
        {
            get { return timestamp; }
        }

        public int BatteryLevel
        {
            get { return batteryLevel; }
        }

        public int Product
        {
            get { return product; }
        }
    }
}
