/*
 * Pairs a form checkbox with the name of the setting it controls.
 */
using System.Windows.Controls;

namespace Packaging_Tool.classes
{
    class GPOSettings
    {
        public CheckBox CheckBox { get; set; }
        public string SettingName { get; set; }
    }
}
