/*
 * Shows a fixed set of Windows services as check boxes and keeps one on/off flag per service in
 * the current user's registry, under the DisableServices key, with each service's display name as
 * the value name. When the window loads, the shared GlobalData.service_list is rebuilt to point at
 * this window's boxes, and then each box is set from its stored flag; the order matters because
 * the read walks that list. Applying writes a flag for every entry, checked or not, and then
 * closes the window.
 */
using Packaging_Tool.classes;
using Packaging_Tool.global;
using System.Windows;

namespace Packaging_Tool.forms
{
    public partial class Disable_Services_Form : Window
    {
        public Disable_Services_Form()
        {
            InitializeComponent();
        }

        private void Disable_Services_Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Must run before SetCheckBoxState, which walks the list this call fills; with the
            // list still empty, no box would be set.
            CreateClassObjects();
            SetCheckBoxState();
        }

        /// <summary>
        /// Each entry ties a check box to a display name and a service short name. DisplayName is
        /// also the registry value name, so changing one makes the box read and write a different
        /// stored flag.
        /// </summary>
        private void CreateClassObjects()
        {
            // The list is global and outlives the window, so without clearing, each opening would
            // append another 25 entries. The older entries would hold check boxes of a closed
            // window, and later loops would still read and write them.
            GlobalData.service_list.Clear();
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB1, DisplayName = "AppX Deployment Service (AppXSVC)", Service = "AppXSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB2, DisplayName = "BITS", Service = "bits" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB3, DisplayName = "Client License Service (ClipSVC)", Service = "ClipSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB4, DisplayName = "Connected User Experiences and Telemetry", Service = "DiagTrack" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB5, DisplayName = "Downloaded Maps Manager", Service = "MapsBroker" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB6, DisplayName = "Geolocation Service", Service = "lfsvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB7, DisplayName = "Internet Connection Sharing (ICS)", Service = "SharedAccess" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB8, DisplayName = "Windows Media Player Network Sharing Service", Service = "WMPNetworkSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB9, DisplayName = "Microsoft Edge Elevation Service", Service = "MicrosoftEdgeElevationService" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB10, DisplayName = "Microsoft Edge Update Service 1", Service = "edgeupdate" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB11, DisplayName = "Microsoft Edge Update Service 2", Service = "edgeupdatem" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB12, DisplayName = "Program Compatibility Assistant Service", Service = "PcaSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB13, DisplayName = "Remote Desktop Configuration", Service = "SessionEnv" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB14, DisplayName = "Retail Demo Service", Service = "RetailDemo" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB15, DisplayName = "Time Broker", Service = "TimeBrokerSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB16, DisplayName = "Windows Error Reporting Service", Service = "WerSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB17, DisplayName = "Windows Image Acquisition (WIA)", Service = "stisvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB18, DisplayName = "Windows Mobile Hotspot Service", Service = "icssvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB19, DisplayName = "Windows Insider Service", Service = "wisvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB20, DisplayName = "Windows Time", Service = "W32Time" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB21, DisplayName = "Xbox Live Auth Manager", Service = "XblAuthManager" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB22, DisplayName = "Xbox Live Game Save", Service = "XboxNetApiSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB23, DisplayName = "Xbox Live Networking Service", Service = "XboxNetApiSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB24, DisplayName = "Xbox Accessory Management Service", Service = "XboxGipSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB25, DisplayName = "Fax", Service = "Fax" });
        }

        /// <summary>
        /// Can be static because it reaches the boxes only through the shared list entries, not
        /// through this instance.
        /// </summary>
        private static void SetCheckBoxState()
        {
            foreach (var service in GlobalData.service_list)
            {
                // Reads the flag named by the entry's display name; the text handed back must be
                // something int.Parse accepts.
                GlobalMethods.GetCurrentUserKeyValue(service.DisplayName, "Software\\JallaTia\\Packaging Tool\\DisableServices\\", out var reg_storage_data);
                // Only a stored 1 checks the box; 0 or any other number leaves the box as it
                // already is.
                if (int.Parse(reg_storage_data) == 1)
                {
                    service.CheckBox.IsChecked = true;
                }
            }
        }

        private void Apply_Changes_Button_Click(object sender, RoutedEventArgs e)
        {
            foreach (var service in GlobalData.service_list)
            {
                // IsChecked is a nullable bool, so comparing with true treats both false and an
                // indeterminate null as off.
                if (service.CheckBox.IsChecked == true)
                {
                    // Every entry is written, not only the checked ones, so unchecking a box
                    // replaces an earlier stored 1 with 0. The flag is passed as text together
                    // with the DWord kind.
                    GlobalMethods.AddRegKeyHKCU("Software\\JallaTia\\Packaging Tool\\DisableServices\\", service.DisplayName, "00000001", Microsoft.Win32.RegistryValueKind.DWord);
                }
                else
                {
                    GlobalMethods.AddRegKeyHKCU("Software\\JallaTia\\Packaging Tool\\DisableServices\\", service.DisplayName, "00000000", Microsoft.Win32.RegistryValueKind.DWord);
                }
            }
            // Closes only after every flag has been written; closing the window any other way
            // stores nothing from this file.
            Close();
        }
    }
}
