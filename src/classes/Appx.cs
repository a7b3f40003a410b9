/*
 * Pairs a form checkbox with an app package name and a registry state string.
 */
using System.Windows.Controls;

namespace Packaging_Tool.classes
{
    class Appx
    {
        public CheckBox CheckBox { get; set; }
        public string AppName { get; set; }
        public string RegState { get; set; }
    }
}
