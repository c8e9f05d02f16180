/*
 * Declares a flag enum of states and the interfaces that split device scanning, serial-port
 * listening, line parsing, registry lookups, settings storage and start/stop actions into separate
 * contracts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZennoTro.Logic
{
    /// <summary>
    /// Each value is a distinct bit, so states combine with bitwise OR. For example, RS | TR is 5,
    /// and None (0) means no flag is set.
    /// </summary>
    [Flags]
    public enum States
    {
        None = 0,
        RS = 1,
        TS = 2,
        TR = 4
    }

    public interface IComBlacklist
    {
        ComBlacklistItem[] GetItems();
    }

    public interface IDeviceListener
    {
        Device GetDevice();
    }

    public interface IDeviceListenerFactory
    {
        /// <summary>
        /// Creates a listener for the named COM port, which is given a callback that receives a
        /// Device.
        /// </summary>
        IDeviceListener CreateDeviceListener(string comPort, Action<Device> callbackAction);
    }

    public interface IDeviceManager
    {
        List<Device> Devices { get; }
        void Scan();

        /// <summary>
        /// Raised so that subscribers can react when a device's state changes.
        /// </summary>
        event EventHandler DeviceStateChanged;
    }

    public interface ILineProcessor
    {
        bool IsValidLine(string line);
        /// <summary>
        /// Callers can use IsValidLine to filter lines first. ProcessLine takes the device being
        /// updated and a callback that receives a Device.
        /// </summary>
        void ProcessLine(string line, Device device, Action<Device> processCallback);
    }

    public interface IRegistrySearcher
    {
        string[] GetSubNames(string key);
        string[] GetValueNames(string key);
        string GetValue(string key, string value);
        string[] GetValues(string key, string value);
    }

    public interface ISettings
    {
        List<DeviceSettings> DeviceSettings { get; set; }
        bool OnTray { get; set; }
        void Read();
        void Save();
    }

    public interface ISettingsEditor
    {
        string[] GetSubNames();
        bool GetBoolean(string name);
        /// <summary>
        /// The overloads let a caller supply the value to use when the name is absent and, in the
        /// third form, a subkey to read from.
        /// </summary>
        bool GetBoolean(string name, bool defaultValue);
        bool GetBoolean(string name, bool defaultValue, string subkey);
        Dictionary<string, object> GetSubValues();
        Dictionary<string, object> GetSubValues(string subkey);
        void SetBoolean(string name, bool value);
        void DeleteSubNames();
        void SetSubValues(string name, Dictionary<string, object> dictionary);
    }

    public interface IStarter
    {
        void FireTrue(DeviceSettings settings);
        void FireFalse(DeviceSettings settings);
    }

    public interface IUSBSerialSearcher
    {
        RegistryUSBDevice[] FindUSBDevices(USBDevice[] searchForDevices);
    }
}
