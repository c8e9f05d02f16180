/*
 * Validates and applies text lines received from a device: a start line, an ID line carrying a
 * version and unique ID, and a state line carrying a digit from 0 to 7. ProcessLine rejects
 * invalid lines, then updates the Device and passes it to the callback.
 */
using System;
using System.Globalization;

namespace ZennoTro.Logic
{
    internal class ZennoTroLineProcessor : ILineProcessor
    {
        public bool IsValidLine(string input)
        {
            var isValid = false;
            if (input is not null)
            {
                if (input == "/GEN/START")
                {
                    isValid = true;
                }

                if (input.StartsWith("/GEN/ID"))
                {
                    isValid = IsValidIDLine(input);
                }
                else if (input.StartsWith("/TRS/") && input.Length == 8 && input[5] == '1' && input[7] >= '0' && input[7] <= '7')
                {
                    isValid = true;
                }
            }

            return isValid;
        }

        private static bool IsValidIDLine(string input)
        {
            // Example: "/GEN/ID" plus three characters plus six hex digits is 16 long; the
            // version at index 8 must be a decimal digit and the six characters from index 10
            // must parse as hex.
            var isValid = input.Length == 16;
            if (isValid)
            {
                isValid = input[8] >= '0' && input[8] <= '9' && int.TryParse(input.Substring(10), NumberStyles.HexNumber, null, out _);
            }

            return isValid;
        }

        public void ProcessLine(string line, Device device, Action<Device> processCallback)
        {
            if (device is null)
            {
                throw new ArgumentNullException(nameof(device));
            }

            if (line is null)
            {
                throw new ArgumentNullException(nameof(line));
            }

            if (!IsValidLine(line))
            {
                throw new ArgumentException("Line is not valid", nameof(line));
            }

            Logger.LogDebug($"Received line: {line}");
            if (line.StartsWith("/TRS/"))
            {
                // Enum.Parse accepts the digit as a number, so each of 0 to 7 becomes a States
                // value even without a named member for it.
                var newState = (States)Enum.Parse(typeof(States), line[7].ToString());
                // With a null callback the line is validated and logged, but the device state is
                // left unchanged.
                if (processCallback is not null)
                {
                    // PreviousState is saved before being overwritten, so the callback can see the
                    // transition.
                    device.PreviousState = device.State;
                    device.State = newState;
                    processCallback(device);
                }
            }
            else if (line.StartsWith("/GEN/ID"))
            {
                // Index 8 is a decimal digit, as IsValidLine checks.
                device.Version = Convert.ToInt32(line[8].ToString());
                device.UniqueID = line.Substring(10, 6);
            }
        }
    }
}
