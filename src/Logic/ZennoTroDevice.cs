/*
 * Maps the three named contact states to readable pair names for display; any other state value
 * gives an empty string.
 */
namespace ZennoTro.Logic
{
    public static class ZennoTroDevice
    {
        public static string ToFriendlyString(this States state)
        {
            switch (state)
            {
                case States.RS:
                    return "Ring-Sleeve";
                case States.TS:
                    return "Tip-Sleeve";
                case States.TR:
                    return "Tip-Ring";
                default:
                    return "";
            }
        }
    }
}
