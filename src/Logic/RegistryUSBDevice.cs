/*
 * Holds what the registry walk found for one connected serial device, including its COM port name.
 */
namespace ZennoTro.Logic
{
    public class RegistryUSBDevice
    {
        public string[] HardwareID { get; set; }
        public string FriendlyName { get; set; }
        public string COM { get; set; }
        public bool IsConnected { get; set; }
    }
}
