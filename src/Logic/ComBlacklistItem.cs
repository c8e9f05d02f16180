/*
 * An immutable pair of a COM port name and the reason it is skipped, logged during scans.
 */
namespace ZennoTro.Logic
{
    public class ComBlacklistItem
    {
        public string COM { get; private set; }
        public string Reason { get; private set; }

        public ComBlacklistItem(string com, string reason)
        {
            COM = com;
            Reason = reason;
        }
    }
}
