/*
 * Lists the USB-serial chips to look for by vendor and product ID, each with the Enum registry key
 * under which its devices appear.
 */
using System;

namespace ZennoTro.Logic
{
    public class USBDevice
    {
        public string RegistryEnumKey { get; set; }
        public string VendorID { get; set; }
        public string ProductID { get; set; }

        public static USBDevice[] GetAll()
        {
            return new USBDevice[]
            {
                new USBDevice() { VendorID = "1A86", ProductID = "7523", RegistryEnumKey = "SYSTEM\\CurrentControlSet\\Enum\\USB" },
                new USBDevice() { VendorID = "0403", ProductID = "6001", RegistryEnumKey = "SYSTEM\\CurrentControlSet\\Enum\\FTDIBUS" }
            };
        }

        /// <summary>
        /// Example: vendor 1A86 and product 7523 give VID_1A86&amp;PID_7523, which is matched as a
        /// substring of registry hardware IDs.
        /// </summary>
        public string GetHardwareName()
        {
            return "VID_" + VendorID + "&PID_" + ProductID;
        }
    }
}
