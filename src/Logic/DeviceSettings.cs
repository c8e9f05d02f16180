/*
 * Stored per-device configuration keyed by ID, which matches Device.UniqueID. The six trigger
 * flags pair each contact pair (tip/ring, ring/sleeve, tip/sleeve) with a high or low condition.
 * StartApp holds an App ConfigName.
 */
namespace ZennoTro.Logic
{
    public class DeviceSettings
    {
        public string ID { get; set; }
        public string FriendlyName { get; set; }
        public bool TriggerOnTipRingHigh { get; set; }
        public bool TriggerOnTipRingLow { get; set; }
        public bool TriggerOnRingSleeveHigh { get; set; }
        public bool TriggerOnRingSleeveLow { get; set; }
        public bool TriggerOnTipSleeveHigh { get; set; }
        public bool TriggerOnTipSleeveLow { get; set; }
        /// <summary>
        /// New devices get "spotify" here from DeviceManager.RegisterNewDevices.
        /// </summary>
        public string StartApp { get; set; }
        public bool CustomStartStop { get; internal set; }
        public string CustomKeys { get; internal set; }
        public string CustomApp { get; internal set; }
        public string HttpTrueUrl { get; internal set; }
        public string HttpFalseUrl { get; internal set; }
    }
}
