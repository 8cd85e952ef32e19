using System;
using System.Management;

namespace BlackBox
{
    public static class HDDSerial
    {
        /// <summary>
        /// The first disk drive's serial number, read through WMI, joined with appId. Where WMI
        /// fails the serial part is empty, so one machine always gives the same value.
        /// </summary>
        public static string GetSerial(string appId)
        {
            string serial = string.Empty;
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_DiskDrive"))
                {
                    foreach (ManagementObject disk in searcher.Get())
                    {
                        serial = Convert.ToString(disk["SerialNumber"]).Trim();
                        break;
                    }
                }
            }
            catch
            {
                serial = string.Empty;
            }
            return serial + appId;
        }
    }
}
