/*
 * Pairs a form checkbox with two strings: a display name and a service name.
 */
using System.Windows.Controls;

namespace Packaging_Tool.classes
{
    class DisableServices
    {
        public CheckBox CheckBox { get; set; }
        public string DisplayName { get; set; }
        public string Service { get; set; }
    }
}
