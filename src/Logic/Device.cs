/*
 * The state of one connected device: its port, its ID, its current and previous state flags, and
 * the listener that feeds it.
 */
using System.IO.Ports;
using System;

namespace ZennoTro.Logic
{
    public class Device
    {
        public int Version { get; set; }
        public string UniqueID {get;set;}
        public string COM { get; set; }
        public States State { get; set; }
        public States PreviousState { get; set; }
        public DeviceListener DeviceListener { get; set; }
    }
}
