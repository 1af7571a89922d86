namespace ScannerHardware
{
    // A battery report of the scanner (the reader itself, or its pistol grip).
    public class ScannerBatteryInfo
    {
        /// <summary>
        /// Immutable: each value is set once here, without range checks, so Percent and Voltage
        /// pass through exactly as given.
        /// </summary>
        public ScannerBatteryInfo(int percent, float voltage, bool charging, string scannerName, bool isPistol)
        {
            Percent = percent;
            Voltage = voltage;
            Charging = charging;
            ScannerName = scannerName;
            IsPistol = isPistol;
        }

        public int Percent { get; }
        public float Voltage { get; }
        public bool Charging { get; }
        public string ScannerName { get; }
        public bool IsPistol { get; }
    }
}
