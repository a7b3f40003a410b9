using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Packaging_Tool.global
{
    internal static class RevertEnvChanges
    {
        /// <summary>
        /// Runs the change of each ticked box on the UI thread, moving the bar one equal step a box.
        /// </summary>
        public static void ApplyChanges(List<CheckBox> boxes, ProgressBar bar, Label label)
        {
            double step = 100.0 / boxes.Count;
            bar.Value = 0;

            foreach (CheckBox cb in boxes)
            {
                switch (cb.Name)
                {
                    case "enable_windows_updates_cb":
                        Report(label, "Enabling Windows Updates...");
                        Run("sc.exe", "config wuauserv start= auto");
                        Run("sc.exe", "start wuauserv");
                        break;
                    case "enable_windows_firewall_cb":
                        Report(label, "Enabling Windows Firewall...");
                        Run("netsh.exe", "advfirewall set allprofiles state on");
                        break;
                    case "enable_windows_action_center_cb":
                        Report(label, "Enabling Windows Action Center...");
                        GlobalMethods.AddRegKeyHKCU(@"Software\Policies\Microsoft\Windows\Explorer", "DisableNotificationCenter", "00000000", RegistryValueKind.DWord);
                        break;
                }
                bar.Value += step;
            }

            // Summed steps can fall short of 100 through rounding, e.g. 3 boxes give 33.33… each.
            bar.Value = 100;
            Report(label, "All changes have been applied.");
        }

        private static void Report(Label label, string text)
        {
            label.Content = text;
            // code to allow UI to update while the work runs on the UI thread
            label.Dispatcher.Invoke(new Action(() => { }), DispatcherPriority.Background);
        }

        private static void Run(string fileName, string arguments)
        {
            using Process process = Process.Start(new ProcessStartInfo(fileName, arguments) { CreateNoWindow = true, UseShellExecute = false });
            process.WaitForExit();
            GlobalLogging.log.Info($"{fileName} {arguments} exited with code {process.ExitCode}");
        }
    }
}
