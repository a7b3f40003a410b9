/*
 * Starts a packaging tool, but only when the process has administrator rights; otherwise it shows
 * a warning dialog and exits. With rights, it shows a toast and looks for a runtime uninstall
 * entry in the registry. If that entry is missing, it runs the bundled installer quietly and waits
 * for it to finish. It then starts the main executable from the launcher's Bin folder and exits at
 * once.
 */
using Microsoft.Toolkit.Uwp.Notifications;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Security.Principal;
using System.Windows;
using System.Windows.Shell;

namespace Packaging_Tool_Launcher
{
    internal class Program
    {
        /// <summary>
        /// Setting this to false makes CheckIfDotNetInstalled report the runtime as present, so the
        /// installer is skipped.
        /// </summary>
        private static readonly bool checkDotNet = true;

        private static void Main(string[] args)
        {
            if (!IsAdministrator())
            {
                DialogWarning("Permissions", "This application must be run as administrator.");
                // Exits with code 0 even when launch is refused.
                Environment.Exit(0);
            }
            else
            {
                DisplayToastNotification();
                CheckDotNetAndStartApp();
            }
        }

        private static void CheckDotNetAndStartApp()
        {
            // The empty catch ignores any exception, such as a missing installer file, so the main
            // app is still started.
            try
            {
                if (CheckIfDotNetInstalled() == false)
                {
                    //Installs DotNet
                    Process DotNetInstallProcess = new Process();
                    // Path is relative to the launcher's own folder, whatever the current
                    // directory is.
                    DotNetInstallProcess.StartInfo.FileName = AppContext.BaseDirectory + "Bin\\INST\\windowsdesktop-runtime-6.0.6-win-x64.exe";
                    DotNetInstallProcess.StartInfo.Arguments = "/install /quiet /norestart";
                    DotNetInstallProcess.Start();
                    // Waiting here means the runtime install ends before the main app starts.
                    DotNetInstallProcess.WaitForExit();
                    DotNetInstallProcess.Dispose();
                }
            }
            catch (Exception)
            {
            }

            //starts main application
            Process StartMainApp = new Process();
            StartMainApp.StartInfo.FileName = AppContext.BaseDirectory + "Bin\\DAT\\Packaging-Tool.exe";
            StartMainApp.Start();
            // The launcher does not wait for the main app.
            Environment.Exit(0);
        }

        private static bool CheckIfDotNetInstalled()
        {
            string Key = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{8a683f18-94a7-4665-ae48-bd663b522964}";
            string Value = "UninstallString";

            // checkDotNet is always true here, so the registry check always runs.
            if (checkDotNet == true)
            {
                // GetValue yields null when either the key or the value is absent, and both cases
                // count as not installed.
                if (Registry.GetValue(Key, Value, null) == null) return false;
                else return true;
            }
            else
            {
                return true;
            }
        }

        public static bool IsAdministrator()
        {
            var identity = WindowsIdentity.GetCurrent();
            var principal = new WindowsPrincipal(identity);
            // Under UAC, an unelevated token does not count as Administrators here.
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        public static bool DialogWarning(string title, string message)
        {
            // A null title or message is shown as empty text.
            var result = MessageBox.Show(message ?? "", title ?? "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            if (result == MessageBoxResult.Yes) { return true; }
            else return false;
        }

        public static void DisplayToastNotification()
        {
            Debug.WriteLine("Displaying Toast");
            try
            {
                new ToastContentBuilder()
     .AddText("JallaTia Packaging Tool")
     .AddText("The JallaTia Packaging Tool is launching. If this is the first time you launched this app it can take a minute.")
     .Show();
            }
            catch (Exception ex)
            {
                // A toast failure only shows this box, and startup continues.
                MessageBox.Show("Something went wrong: " + ex.Message, "JallaTia - Packaging Tool", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
