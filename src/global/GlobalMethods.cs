using Microsoft.Win32;
using System.Diagnostics;
using System.Windows;

namespace Packaging_Tool.global
{
    internal static class GlobalMethods
    {
        /// <summary>
        /// Gives the text of valueName under HKEY_CURRENT_USER\subKey; a missing key or value
        /// reads "0", as nothing is stored before the first Apply.
        /// </summary>
        public static void GetCurrentUserKeyValue(string valueName, string subKey, out string value)
        {
            using RegistryKey key = Registry.CurrentUser.OpenSubKey(subKey);
            value = key?.GetValue(valueName)?.ToString() ?? "0";
        }

        /// <summary>
        /// Creates HKEY_CURRENT_USER\subKey where it is missing and writes valueName with the given
        /// kind; for DWord, a text such as "00000001" is stored as the number it reads.
        /// </summary>
        public static void AddRegKeyHKCU(string subKey, string valueName, string value, RegistryValueKind kind)
        {
            using RegistryKey key = Registry.CurrentUser.CreateSubKey(subKey);
            key.SetValue(valueName, value, kind);
        }

        /// <summary>
        /// Shows a folder picker and gives the chosen folder's full path, or an empty string when
        /// it is cancelled.
        /// </summary>
        public static string DirectoryBrowser()
        {
            using var dialog = new System.Windows.Forms.FolderBrowserDialog();
            return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.SelectedPath : string.Empty;
        }

        public static void SelectFileInExplorer(string path)
        {
            Process.Start("explorer.exe", $"/select,\"{path}\"");
        }

        public static bool DialogWarning(string title, string message)
        {
            var result = MessageBox.Show(message ?? "", title ?? "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            // Only an OK button is shown, so this returns false in every case.
            if (result == MessageBoxResult.Yes) { return true; }
            else return false;
        }
    }
}
