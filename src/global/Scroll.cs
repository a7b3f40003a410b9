/*
 * Scrolls a list box just far enough to bring its last item into view.
 */
using System.Windows.Controls;

namespace Packaging_Tool.global
{
    internal static class Scroll
    {
        public static void ToBottom(ListBox list)
        {
            list.ScrollIntoView(list.Items[list.Items.Count - 1]);
        }
    }
}
