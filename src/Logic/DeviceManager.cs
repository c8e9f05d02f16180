/*
 * Keeps the list of live devices and turns their state changes into actions. Scan reads the COM
 * blacklist, finds connected USB serial ports and stops and drops devices whose port is gone. It
 * then probes each new, non-blacklisted port through a listener and adds settings for IDs not yet
 * known. Listeners report back through WhenDeviceStateChanged, on the serial event thread. That
 * method looks up the device's settings and app, then calls the starter using either edge or level
 * logic. DeviceSettings is locked both here and when settings are added, because scans and serial
 * callbacks run on different threads.
 */
using System.Linq;
using System.Collections.Generic;
using System;

namespace ZennoTro.Logic
{
    public class DeviceManager : IDeviceManager
    {
        private readonly IUSBSerialSearcher _searcher;
        private readonly IDeviceListenerFactory _deviceListenerFactory;
        private readonly ISettings _settings;
        private readonly IStarter _starter;
        private readonly IComBlacklist _comBlacklist;

        /// <summary>
        /// Only Scan adds or removes devices; callbacks change the Device objects, not this list.
        /// </summary>
        public List<Device> Devices { get; } = new List<Device>();
        public event EventHandler DeviceStateChanged;

        public DeviceManager(IUSBSerialSearcher searcher, IDeviceListenerFactory deviceListenerFactory, ISettings settings, IStarter starter, IComBlacklist comBlacklist)
        {
            _searcher = searcher;
            _deviceListenerFactory = deviceListenerFactory;
            _settings = settings;
            _starter = starter;
            _comBlacklist = comBlacklist;
        }

        public void Scan()
        {
            try
            {
                // Read on every scan, so a changed registry value takes effect at the next Scan.
                var comsToAvoid = _comBlacklist.GetItems();
                var connectedDevices = FindConnectedUSBDevices(USBDevice.GetAll());
                comsToAvoid.ToList().ForEach(bli => Logger.LogDebug("Ignored device: " + bli.COM + " (" + bli.Reason + ")"));

                RemoveDisconnectedDevices(connectedDevices);
                // A port is probed only if its COM is non-blank, not already tracked and not
                // blacklisted. ToArray runs the probes now, one after another. A port that stays
                // silent costs about 1.5 s, and one that replies without an ID up to about 3 s.
                var newDevices = connectedDevices.Where(cd => !string.IsNullOrWhiteSpace(cd.COM))
                    .Where(cd => !Devices.Select(d => d.COM).Contains(cd.COM))
                    .Where(cd => !comsToAvoid.Select(d => d.COM).Contains(cd.COM))
                    .Select(cd => TryConnectDevice(cd.COM)).Where(d => d != null).ToArray();
                // Failed probes return null and are filtered out before this point, so only
                // identified devices join the list.
                Devices.AddRange(newDevices);

                RegisterNewDevices(newDevices);

                // Raised after every completed scan, whether or not anything changed.
                if (DeviceStateChanged != null)
                {
                    DeviceStateChanged(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the scan here; steps that already ran, such as removals, stay
                // in effect.
                Logger.Log($"Exception while scanning: {ex}");
            }
        }

        private void RegisterNewDevices(Device[] newDevices)
        {
            // Matching is by ID, not by port, so a known device on a new COM port keeps its
            // existing settings.
            var newDevicesNotRegistered = newDevices.Where(ud => !_settings.DeviceSettings.Any(ds => ds.ID == ud.UniqueID)).ToArray();
            if (newDevicesNotRegistered.Any())
            {
                // New devices start with the "spotify" app and no triggers enabled, so nothing
                // fires until configured. The lock keeps the serial thread's lookups out while the
                // list grows.
                lock (_settings.DeviceSettings)
                    _settings.DeviceSettings.AddRange(newDevicesNotRegistered.Select(ud => new DeviceSettings
                    {
                        ID = ud.UniqueID,
                        FriendlyName = "ZENNOTRO " + ud.UniqueID,
                        StartApp = "spotify"
                    }));
                // Settings are saved only when at least one entry was added.
                _settings.Save();
            }
        }

        /// <summary>
        /// Stops the listeners of devices whose COM is no longer among the connected ports, then
        /// removes those devices and returns how many were removed.
        /// </summary>
        private int RemoveDisconnectedDevices(RegistryUSBDevice[] connectedDevices)
        {
            Devices.Where(d => !connectedDevices.Any(cd => cd.COM == d.COM)).ToList().ForEach(dd => dd?.DeviceListener?.Stop());
            return Devices.RemoveAll(d => !connectedDevices.Any(cd => cd.COM == d.COM));
        }

        private RegistryUSBDevice[] FindConnectedUSBDevices(USBDevice[] searchForDevices)
        {
            return _searcher.FindUSBDevices(searchForDevices).Where(d => d.IsConnected).ToArray();
        }

        /// <summary>
        /// Passes WhenDeviceStateChanged as the callback, so every line the listener processes for
        /// this port reports back here.
        /// </summary>
        private Device TryConnectDevice(string com)
        {
            return _deviceListenerFactory.CreateDeviceListener(com, WhenDeviceStateChanged).GetDevice();
        }

        /// <summary>
        /// Edge test: true only when the trigger is enabled, the flag differs between PreviousState
        /// and State, and its new value equals flagValueMustBe. For example, if RS goes from clear
        /// to set, the high trigger fires and the low trigger does not.
        /// </summary>
        static internal bool ShouldFire(bool configCondition, States state, bool flagValueMustBe, Device device)
        {
            if (configCondition)
            {
                bool previous = device.PreviousState.HasFlag(state);
                bool current = device.State.HasFlag(state);
                return (previous != current) && (current == flagValueMustBe);
            }
            return false;
        }

        static bool GetPreviousValue(bool configCondition, States state, bool flagValueMustBe, Device device)
        {
            return GetValue(configCondition, state, flagValueMustBe, device.PreviousState);
        }

        static bool GetCurrentValue(bool configCondition, States state, bool flagValueMustBe, Device device)
        {
            return GetValue(configCondition, state, flagValueMustBe, device.State);
        }

        /// <summary>
        /// Level test: true when the trigger is enabled and the flag currently equals the required
        /// value. With TriggerOnTipRingLow enabled and TR clear, it returns true.
        /// </summary>
        static bool GetValue(bool configCondition, States testState, bool flagValueMustBe, States valueStates)
        {
            return configCondition && (valueStates.HasFlag(testState) == flagValueMustBe);
        }

        public void WhenDeviceStateChanged(Device device)
        {
            DeviceSettings ds;
            lock (_settings.DeviceSettings)
                ds = _settings.DeviceSettings.SingleOrDefault(s => s.ID == device.UniqueID);

            if (ds != null)
            {
                // Single throws unless exactly one app has this ConfigName, so StartApp must name
                // an entry of Program.Apps.
                var app = Program.Apps.Single(a => a.ConfigName == ds.StartApp);

                if (!app.IsTwoState) // 6 state
                {
                    // The || chain short-circuits, so a single callback calls FireTrue at most
                    // once even if several edges match.
                    if (ShouldFire(ds.TriggerOnRingSleeveHigh, States.RS, true, device) ||
                        ShouldFire(ds.TriggerOnRingSleeveLow, States.RS, false, device) ||
                        ShouldFire(ds.TriggerOnTipRingHigh, States.TR, true, device) ||
                        ShouldFire(ds.TriggerOnTipRingLow, States.TR, false, device) ||
                        ShouldFire(ds.TriggerOnTipSleeveHigh, States.TS, true, device) ||
                        ShouldFire(ds.TriggerOnTipSleeveLow, States.TS, false, device))
                    {
                        _starter.FireTrue(ds);
                    }
                }
                else //2 state
                {
                    // Two-state mode ORs all enabled level conditions before and after the change.
                    // It calls FireTrue on false to true and FireFalse on true to false. If both
                    // the high and the low trigger of one contact pair are enabled, the OR is
                    // always true and nothing ever fires.
                    var wasTrue = GetPreviousValue(ds.TriggerOnRingSleeveHigh, States.RS, true, device) ||
                        GetPreviousValue(ds.TriggerOnRingSleeveLow, States.RS, false, device) ||
                        GetPreviousValue(ds.TriggerOnTipRingHigh, States.TR, true, device) ||
                        GetPreviousValue(ds.TriggerOnTipRingLow, States.TR, false, device) ||
                        GetPreviousValue(ds.TriggerOnTipSleeveHigh, States.TS, true, device) ||
                        GetPreviousValue(ds.TriggerOnTipSleeveLow, States.TS, false, device);

                    var isTrue = GetCurrentValue(ds.TriggerOnRingSleeveHigh, States.RS, true, device) ||
                        GetCurrentValue(ds.TriggerOnRingSleeveLow, States.RS, false, device) ||
                        GetCurrentValue(ds.TriggerOnTipRingHigh, States.TR, true, device) ||
                        GetCurrentValue(ds.TriggerOnTipRingLow, States.TR, false, device) ||
                        GetCurrentValue(ds.TriggerOnTipSleeveHigh, States.TS, true, device) ||
                        GetCurrentValue(ds.TriggerOnTipSleeveLow, States.TS, false, device);

                    if (wasTrue != isTrue)
                    {
                        if (isTrue)
                        {
                            _starter.FireTrue(ds);
                        }
                        else
                        {
                            _starter.FireFalse(ds);
                        }
                    }
                }
            }

            // Raised on every callback, including for devices with no settings, so that listeners
            // can refresh the display.
            if (DeviceStateChanged != null)
            {
                DeviceStateChanged(this, EventArgs.Empty);
            }
        }
    }
}
