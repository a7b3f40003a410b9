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

        /// <summary>
        /// The list must be filled before SetCheckBoxState runs, because the states are read by
        /// walking GlobalData.service_list.
        /// </summary>
        private void Disable_Services_Window_Loaded(object sender, RoutedEventArgs e)
        {
            CreateClassObjects();
            SetCheckBoxState();
        }

        /// <summary>
        /// Each entry ties a check box to a display name and a service short name. ServiceName is
        /// also the registry value name, so renaming it makes the box read and write a different
        /// stored flag.
        /// </summary>
        private void CreateClassObjects()
        {
            GlobalData.service_list.Clear();
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB1, ServiceName = "AppX Deployment Service (AppXSVC)", Service = "AppXSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB2, ServiceName = "BITS", Service = "bits" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB3, ServiceName = "Client License Service (ClipSVC)", Service = "ClipSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB4, ServiceName = "Connected User Experiences and Telemetry", Service = "DiagTrack" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB5, ServiceName = "Downloaded Maps Manager", Service = "MapsBroker" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB6, ServiceName = "Geolocation Service", Service = "lfsvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB7, ServiceName = "Internet Connection Sharing (ICS)", Service = "SharedAccess" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB8, ServiceName = "Windows Media Player Network Sharing Service", Service = "WMPNetworkSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB9, ServiceName = "Microsoft Edge Elevation Service", Service = "MicrosoftEdgeElevationService" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB10, ServiceName = "Microsoft Edge Update Service 1", Service = "edgeupdate" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB11, ServiceName = "Microsoft Edge Update Service 2", Service = "edgeupdatem" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB12, ServiceName = "Program Compatibility Assistant Service", Service = "PcaSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB13, ServiceName = "Remote Desktop Configuration", Service = "SessionEnv" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB14, ServiceName = "Retail Demo Service", Service = "RetailDemo" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB15, ServiceName = "Time Broker", Service = "TimeBrokerSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB16, ServiceName = "Windows Error Reporting Service", Service = "WerSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB17, ServiceName = "Windows Image Acquisition (WIA)", Service = "stisvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB18, ServiceName = "Windows Mobile Hotspot Service", Service = "icssvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB19, ServiceName = "Windows Insider Service", Service = "wisvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB20, ServiceName = "Windows Time", Service = "W32Time" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB21, ServiceName = "Xbox Live Auth Manager", Service = "XblAuthManager" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB22, ServiceName = "Xbox Live Game Save", Service = "XboxNetApiSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB23, ServiceName = "Xbox Live Networking Service", Service = "XboxNetApiSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB24, ServiceName = "Xbox Accessory Management Service", Service = "XboxGipSvc" });
            GlobalData.service_list.Add(new DisableServices() {CheckBox = Disable_Service_CB25, ServiceName = "Fax", Service = "Fax" });
        }

        /// <summary>
        /// Reads one flag per entry from the current user's key. Only a stored value of exactly 1
        /// ticks the box; any other number leaves the XAML default, unchecked. The stored text must
        /// parse as an integer.
        /// </summary>
        private static void SetCheckBoxState()
        {
            foreach (var service in GlobalData.service_list)
            {
                GlobalMethods.GetCurrentUserKeyValue(service.ServiceName, "Software\\JallaTia\\Packaging Tool\\DisableServices\\", out var reg_storage_data);
                if (int.Parse(reg_storage_data) == 1)
                {
                    service.CheckBox.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// Writes a flag for every entry, ticked or not, so unticking a box overwrites an earlier 1
        /// with 0. The window closes only after all values are written.
        /// </summary>
        private void Apply_Changes_Button_Click(object sender, RoutedEventArgs e)
        {
            foreach (var service in GlobalData.service_list)
            {
                // IsChecked is a nullable bool, so an indeterminate box (null) is saved as 0.
                if (service.CheckBox.IsChecked == true)
                {
                    GlobalMethods.AddRegKeyHKCU("Software\\JallaTia\\Packaging Tool\\DisableServices\\", service.ServiceName, "00000001", Microsoft.Win32.RegistryValueKind.DWord);
                }
                else
                {
                    GlobalMethods.AddRegKeyHKCU("Software\\JallaTia\\Packaging Tool\\DisableServices\\", service.ServiceName, "00000000", Microsoft.Win32.RegistryValueKind.DWord);
                }
            }
            Close();
        }
    }
}
