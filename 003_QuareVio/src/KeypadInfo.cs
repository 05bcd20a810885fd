/*
 * Holds one keypad's id and battery level behind plain get and set methods, with no checks on the
 * values; both start at -1 until set.
 */
namespace QuareVio
{
    public class KeypadInfo
    {
        public int GetId()
        {
            return this.id;
        }
        public void SetId(int id)
        {
            this.id = id;
        }
        public int GetBatteryLevel()
        {
            return this.batteryLevel;
        }
        public void SetBatteryLevel(int level)
        {
            this.batteryLevel = level;
        }
        private int id = -1;
        private int batteryLevel = -1;
    }
}
