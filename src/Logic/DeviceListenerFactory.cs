/*
 * Creates one listener per COM port, each with its own new ZennoTroLineProcessor, so no processor
 * instance is shared between ports.
 */
using System;

namespace ZennoTro.Logic
{
    public class DeviceListenerFactory : IDeviceListenerFactory
    {
        public IDeviceListener CreateDeviceListener(string comPort, Action<Device> callbackAction)
        {
            var lineProcessor = new ZennoTroLineProcessor();

            return new DeviceListener(comPort, callbackAction, lineProcessor);
        }
    }
}
