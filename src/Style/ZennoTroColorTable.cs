/*
 * Gives tool strips and menus a black-and-blue look. ZennoTroColorTable maps the professional
 * colour slots to one black background and three darker shades of the brand blue.
 * ZennoTroToolStripRenderer draws with that table. ZennoTroMenuStripStyle.Apply sets the same
 * foreground and background colours on a strip, each of its items and, recursively, every
 * drop-down item, and installs the renderer on the strip.
 */
using System.Diagnostics.CodeAnalysis;

namespace ZennoTro.Style
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;


    [ExcludeFromCodeCoverage]
    internal class ZennoTroColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// The Minus shades step the foreground blue down: green goes 167, 137, 107, 78 and blue
        /// goes 228, 179, 131, 83, while red stays at 72 or 73.
        /// </summary>
        private Color BrandBack { get; set; }
        private Color BrandFore { get; set; }
        private Color BrandMinus1 { get; set; }
        private Color BrandMinus2 { get; set; }
        private Color BrandMinus3 { get; set; }

        public ZennoTroColorTable() : base()
        {
            BrandBack = Color.Black;
            // Brand foreground blue; ZennoTroMenuStripStyle repeats the same RGB, so change both
            // together.
            BrandFore = Color.FromArgb(72, 167, 228);
            BrandMinus1 = Color.FromArgb(72, 137, 179);
            BrandMinus2 = Color.FromArgb(72, 107, 131);
            BrandMinus3 = Color.FromArgb(73, 78, 83);
        }

        /// <summary>
        /// The drop-down background and the check background both use black, matching the item
        /// BackColor that Apply sets.
        /// </summary>
        public override Color ToolStripDropDownBackground { get { return BrandBack; } }
        public override Color CheckBackground { get { return BrandBack; } }
        public override Color MenuItemBorder { get { return BrandMinus3; } }

        public override Color MenuBorder { get { return BrandMinus3; } }
        /// <summary>
        /// Begin and end are the same colour, so a selected item is drawn flat with no visible
        /// gradient.
        /// </summary>
        public override Color MenuItemSelectedGradientBegin { get { return BrandMinus3; } }
        public override Color MenuItemSelectedGradientEnd { get { return BrandMinus3; } }

        /// <summary>
        /// The only slot pair with different ends: pressed items shade from Minus1 down to Minus3.
        /// </summary>
        public override Color MenuItemPressedGradientBegin { get { return BrandMinus1; } }
        public override Color MenuItemPressedGradientEnd { get { return BrandMinus3; } }

        public override Color SeparatorDark { get { return BrandBack; } }
        public override Color SeparatorLight { get { return BrandMinus1; } }
        public override Color ToolStripBorder { get { return BrandMinus3; } }
        public override Color ButtonCheckedHighlightBorder { get { return BrandMinus3; } }
        public override Color ButtonPressedBorder { get { return BrandMinus3; } }
        public override Color ButtonPressedHighlightBorder { get { return BrandMinus3; } }
        public override Color ButtonSelectedBorder { get { return BrandMinus3; } }
        public override Color ButtonSelectedHighlightBorder { get { return BrandMinus3; } }
        /// <summary>
        /// Hovered items and hovered check marks share Minus2, one step darker than the pressed
        /// start colour.
        /// </summary>
        public override Color MenuItemSelected { get { return BrandMinus2; } }
        public override Color CheckSelectedBackground { get { return BrandMinus2; } } // hover over
        //many have medium and middle, i don't known why. I set same as end to sotp gradien transation
        public override Color ImageMarginGradientBegin { get { return BrandBack; } }
        public override Color ImageMarginGradientEnd { get { return BrandBack; } }
        public override Color ImageMarginGradientMiddle { get { return BrandBack; } }
        public override Color ImageMarginRevealedGradientBegin { get { return BrandBack; } }
        public override Color ImageMarginRevealedGradientEnd { get { return BrandBack; } }
        public override Color ImageMarginRevealedGradientMiddle { get { return BrandBack; } }
    }

    public static class ZennoTroMenuStripStyle
    {
        /// <summary>
        /// Throws ArgumentNullException for a null strip. The renderer is set only on the strip
        /// itself, and the ToolStripItem overload colours each of its items.
        /// </summary>
        public static void Apply(ToolStrip item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }

            var myBack = Color.Black;
            var myFore = Color.FromArgb(72, 167, 228);

            item.ForeColor = myFore;
            item.BackColor = myBack;

            // A new renderer, and with it a new colour table, is created on every call.
            item.Renderer = new ZennoTroToolStripRenderer();

            foreach (var toolStripItem in item.Items)
            {
                Apply((ToolStripItem)toolStripItem);
            }
        }

        /// <summary>
        /// Only ToolStripMenuItem entries are walked further. For example, strip, then File, then a
        /// submenu, then its items all get the colours; other item types are coloured but not
        /// descended into.
        /// </summary>
        public static void Apply(ToolStripItem item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }

            var myBack = Color.Black;
            var myFore = Color.FromArgb(72, 167, 228);

            item.ForeColor = myFore;
            item.BackColor = myBack;

            var menu = item as ToolStripMenuItem;

            if (menu != null)
            {
                foreach (var toolStripItem in menu.DropDownItems)
                {
                    Apply((ToolStripItem)toolStripItem);
                }
            }
        }
    }

    /// <summary>
    /// Renderer that draws with ZennoTroColorTable instead of the default professional colours.
    /// </summary>
    public class ZennoTroToolStripRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Hands a new ZennoTroColorTable to the base renderer, so each renderer has its own table.
        /// </summary>
        public ZennoTroToolStripRenderer()
            : base(new ZennoTroColorTable())
        {
        }
    }
}
