/*
 * Lets the user choose which app packages are marked for uninstall, and stores each choice as a
 * DWORD of 1 or 0 under a per-user registry key, with the package name as the value name. On load
 * it rebuilds the shared GlobalData.appx_list, which pairs each of the form's 47 package
 * checkboxes with a package name, and then ticks every box whose stored value is 1. A select-all
 * button toggles every checkbox in the four panels, and Apply writes one value per list entry
 * before closing the window. Loading and applying both work only through appx_list, so
 * CreateClassObjects has to run before either reads it.
 */
using Microsoft.Win32;
using Packaging_Tool.classes;
using Packaging_Tool.global;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static Packaging_Tool.global.GlobalMethods;

namespace Packaging_Tool.forms
{
    /// <summary>
    /// Interaction logic for uninstall_appx_form.xaml
    /// </summary>
    public partial class Uninstall_Appx_Form : System.Windows.Window
    {
        public Uninstall_Appx_Form()
        {
            InitializeComponent();
        }

        /*************************************************************************************************************** 
            * SETUP FORMS AND FORM ACTIONS
        ***************************************************************************************************************/

        #region UNINSTALL APPX FORM

        //first action on load
        private void Uninstall_Appx_Form_Loaded(object sender, RoutedEventArgs e)
        {
            // Order matters: SetCheckBoxState reads appx_list, which is empty or holds stale
            // entries until CreateClassObjects has refilled it.
            CreateClassObjects();
            SetCheckBoxState();
        }

        //Create an instance of the Appx class for each checkbox
        private void CreateClassObjects()
        {
            // The list is shared, so clearing it first means reopening the form replaces the
            // entries. Without the clear, a second set of 47 would be appended, and the older set
            // would still point at a previous window's checkboxes.
            GlobalData.appx_list.Clear();
            // Each package name is also the registry value name that SetCheckBoxState reads and
            // Apply_Changes_Button_Click writes, so renaming an entry here stops it from seeing
            // any value stored under the old name. Each checkbox must stay paired with its own
            // name; for example, appx_cb1 always controls the first entry.
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb1 , AppName = "Microsoft.3DBuilder" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb2 , AppName = "Microsoft.BingFinance" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb3 , AppName = "Microsoft.BingNews" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb4 , AppName = "Microsoft.BingSports" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb5 , AppName = "Microsoft.BingWeather" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb6 , AppName = "Microsoft.DesktopAppInstaller" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb7 , AppName = "Microsoft.GetHelp" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb8 , AppName = "Microsoft.Getstarted" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb9 , AppName = "Microsoft.Microsoft3DViewer" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb10, AppName = "Microsoft.MicrosoftOfficeHub" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb11, AppName = "Microsoft.MicrosoftSolitaireCollection" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb12, AppName = "Microsoft.MicrosoftStickyNotes" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb13, AppName = "Microsoft.MixedReality.Portal" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb14, AppName = "Microsoft.MSPaint" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb15, AppName = "Microsoft.OfficeLens" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb16, AppName = "Microsoft.Office.OneNote" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb17, AppName = "Microsoft.Office.Sway" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb18, AppName = "Microsoft.NetworkSpeedTest" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb19, AppName = "Microsoft.OneConnect" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb20, AppName = "Microsoft.People" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb21, AppName = "Microsoft.Print3D" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb22, AppName = "Microsoft.RemoteDesktop" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb23, AppName = "Microsoft.ScreenSketch" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb24, AppName = "Microsoft.SkypeApp" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb25, AppName = "Microsoft.StorePurchaseApp" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb26, AppName = "Microsoft.Todos" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb27, AppName = "Microsoft.Wallet" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb28, AppName = "Microsoft.Whiteboard" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb29, AppName = "Microsoft.Windows.Photos" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb30, AppName = "Microsoft.WindowsAlarms" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb31, AppName = "Microsoft.WindowsCalculator" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb32, AppName = "Microsoft.WindowsCamera" });
            // Registry value names are case-insensitive, so this lower-case spelling reads and
            // writes the same value whatever casing the stored name has.
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb33, AppName = "microsoft.windowscommunicationsapps" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb34, AppName = "Microsoft.WindowsFeedbackHub" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb35, AppName = "Microsoft.WindowsMaps" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb36, AppName = "Microsoft.WindowsSoundRecorder" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb37, AppName = "Microsoft.WindowsStore" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb38, AppName = "Microsoft.XboxApp" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb39, AppName = "Microsoft.XboxGameOverlay" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb40, AppName = "Microsoft.XboxGamingOverlay" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb41, AppName = "Microsoft.XboxIdentityProvider" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb42, AppName = "Microsoft.Xbox.TCUI" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb43, AppName = "Microsoft.YourPhone" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb44, AppName = "Microsoft.ZuneMusic" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb45, AppName = "Microsoft.ZuneVideo" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb46, AppName = "SpotifyAB.SpotifyMusic" });
            GlobalData.appx_list.Add(new Appx { CheckBox = appx_cb47, AppName = "Disney.37853FC22B2CE" });
        }
        //check the boxes on Appx Form that are set in the registry
        private static void SetCheckBoxState()
        {
            // Walks the list in insertion order and makes one registry read per package.
            foreach (Appx appx in GlobalData.appx_list)
            {
                // Reads from the same subkey path that Apply writes to, using the package name as
                // the value name.
                GetCurrentUserKeyValue(appx.AppName, @"Software\JallaTia\Packaging Tool\UninstallAppx\", out string regstate);
                // Only a stored value of 1 ticks a box. Any other number leaves the box in the
                // state the XAML gave it, because nothing here unchecks a box.
                if (int.Parse(regstate) == 1)
                {
                    appx.CheckBox.IsChecked = true;
                }
            }
        }

        #endregion

        /*************************************************************************************************************** 
            * ACTION EVENTS
        ***************************************************************************************************************/

        #region UNINSTALL APPX SELECTON EVENTS
        //Check/Uncheck All Checkboxes
        private void Select_All_Button_Click(object sender, RoutedEventArgs e)
        {
            //lets create an ienumerable object containing all ceckboxes
            IEnumerable<CheckBox> allCheckBoxes = uninstall_appx_stack1.Children.OfType<CheckBox>().Concat(uninstall_appx_stack2.Children.OfType<CheckBox>().Concat(uninstall_appx_stack3.Children.OfType<CheckBox>().Concat(uninstall_appx_stack4.Children.OfType<CheckBox>())));

            //Is is checked or unchecked
            if (Select_All_Button.Content.ToString() == "Select All")
            {
                //check all
                foreach (CheckBox cb in allCheckBoxes)
                {
                    // The button's caption doubles as the toggle state. While it reads "Select
                    // All", every box is checked and the caption flips, so the next click unchecks
                    // them all. The boxes are gathered fresh from the four panels rather than from
                    // appx_list, so every checkbox placed in those panels is affected.
                    cb.IsChecked = true;
                }
                //update button selection
                Select_All_Button.Content = "Deselect All";
            }
            else
            {
                //uncheck all 
                foreach (CheckBox cb in allCheckBoxes)
                {
                    // Any caption other than the exact "Select All" text lands here, so changing
                    // that caption in the XAML without updating the comparison makes the first
                    // click deselect.
                    cb.IsChecked = false;
                }
                //update button selection
                Select_All_Button.Content = "Select All";
            }
        }
        #endregion

        /*************************************************************************************************************** 
            * UPDATE OR CLOSE EVENTS
        ***************************************************************************************************************/
        #region CLOSE EVENTS
        //Uninstall_Appx_Form - Apply Changes
        private void Apply_Changes_Button_Click(object sender, RoutedEventArgs e)
        {
            // Every list entry gets a value written, checked or not, so unticking a box stores 0
            // rather than leaving an old 1 in place. For example, a package stored as 1 and
            // unticked now is written as 0 and loads unchecked next time.
            foreach (Appx appx in GlobalData.appx_list)
            {
                // A box in the indeterminate (null) state fails this test and is stored as 0.
                if (appx.CheckBox.IsChecked == true)
                {
                    // The value is passed as an eight-digit string with DWord kind, and
                    // SetCheckBoxState later parses the stored value back and compares it with 1.
                    AddRegKeyHKCU(@"Software\JallaTia\Packaging Tool\UninstallAppx\", appx.AppName, "00000001", RegistryValueKind.DWord);
                }
                else
                {
                    AddRegKeyHKCU(@"Software\JallaTia\Packaging Tool\UninstallAppx\", appx.AppName, "00000000", RegistryValueKind.DWord);
                }
            }

            // The window closes only after all values are written. The checkbox references in
            // appx_list then point at a closed window until the next load clears them.
            Close();
        }
        #endregion
    }
}
