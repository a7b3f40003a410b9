/*
 * Keeps a set of options, currently one, as check boxes whose flags live in the current user's
 * registry under the GPO Settings key, one DWORD per setting, named by its SettingName. Loading
 * rebuilds the shared GlobalData.gpo_list and then sets each box from its flag. The done button
 * writes 1 or 0 for every setting and closes the window.
 */
using Packaging_Tool.classes;
using Packaging_Tool.global;
using System.Windows;

namespace Packaging_Tool.forms
{
    public partial class GPO_Settings : Window
    {
        public GPO_Settings()
        {
            InitializeComponent();
        }

        private void gpo_setting_window_Loaded(object sender, RoutedEventArgs e)
        {
            CreateClassObjects();
            SetCheckBoxState();
        }

        private void CreateClassObjects()
        {
            // Cleared first, so reopening the window does not add a second entry pointing at an
            // old window's check box.
            GlobalData.gpo_list.Clear();
            GlobalData.gpo_list.Add(new GPOSettings() { CheckBox = disable_inventory_collector_cb, SettingName = "Disable Inventory Collector" });
        }

        private void SetCheckBoxState()
        {
            foreach (var setting in GlobalData.gpo_list)
            {
                GlobalMethods.GetCurrentUserKeyValue(setting.SettingName, "Software\\JallaTia\\Packaging Tool\\GPO Settings\\", out var reg_storage_data);
                // Only a stored 1 checks the box; the read text must parse as an integer.
                if (int.Parse(reg_storage_data) == 1)
                {
                    setting.CheckBox.IsChecked = true;
                }
            }
        }

        private void done_button_Click(object sender, RoutedEventArgs e)
        {
            foreach (var setting in GlobalData.gpo_list)
            {
                if (setting.CheckBox.IsChecked == true) GlobalMethods.AddRegKeyHKCU("Software\\JallaTia\\Packaging Tool\\GPO Settings\\", setting.SettingName, "00000001", Microsoft.Win32.RegistryValueKind.DWord);
                else GlobalMethods.AddRegKeyHKCU("Software\\JallaTia\\Packaging Tool\\GPO Settings\\", setting.SettingName, "00000000", Microsoft.Win32.RegistryValueKind.DWord);
            }
            Close();
        }
    }
}
