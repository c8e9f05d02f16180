/*
 * Builds the list of COM ports that device scanning must not probe, read from registry values that
 * other meter software leaves behind. Each lookup goes through the injected registry searcher. A
 * lookup whose value is missing or blank adds no item.
 */
using System.Linq;
using System.Collections.Generic;

namespace ZennoTro.Logic
{
    public class ComBlacklist : IComBlacklist
    {
        private IRegistrySearcher _currentUserRegistrySearcher;

        public ComBlacklist(IRegistrySearcher currentUserRegistrySearcher)
        {
            _currentUserRegistrySearcher = currentUserRegistrySearcher;
        }

        /// <summary>
        /// Nulls from the two lookups are filtered out, so the result holds zero to two items and
        /// is never null.
        /// </summary>
        public ComBlacklistItem[] GetItems()
        {
            return new List<ComBlacklistItem>{
                GetAirmeterBlacklistItem(),
                GetAirenceMeterBlacklistItem()
            }.Where(i => i != null).ToArray();
        }

        /// <summary>
        /// Returns null when the serialport value is null, empty or whitespace; otherwise the item
        /// carries the stored port name unchanged.
        /// </summary>
        public ComBlacklistItem GetAirmeterBlacklistItem()
        {
            var airmeterBlacklist = _currentUserRegistrySearcher.GetValue(@"Software\BRASANIA Electronica B.V.\Airmeter", "serialport");
            return string.IsNullOrWhiteSpace(airmeterBlacklist) ? null : new ComBlacklistItem(airmeterBlacklist, "BRASANIA AirMeter configured");
        }

        private ComBlacklistItem GetAirenceMeterBlacklistItem()
        {
            var airmeterBlacklist = _currentUserRegistrySearcher.GetValue(@"Software\BRASANIA Electronica B.V.\Airence Meters", "serialport");
            return string.IsNullOrWhiteSpace(airmeterBlacklist) ? null : new ComBlacklistItem(airmeterBlacklist, "BRASANIA Airence configured");
        }
    }
}
