using Packaging_Tool.forms;
using System.Windows;

namespace Packaging_Tool;

/// <summary>
/// Opens the tool windows, each modal, so one window of a kind at a time fills the shared lists.
/// </summary>
public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
    }

    private void uninstall_appx_button_Click(object sender, RoutedEventArgs e) => new Uninstall_Appx_Form().ShowDialog();

    private void disable_services_button_Click(object sender, RoutedEventArgs e) => new Disable_Services_Form().ShowDialog();

    private void gpo_settings_button_Click(object sender, RoutedEventArgs e) => new GPO_Settings().ShowDialog();

    private void find_in_files_button_Click(object sender, RoutedEventArgs e) => new FindInFiles().ShowDialog();

    private void revert_environment_changes_button_Click(object sender, RoutedEventArgs e) => new RevertEnvironmentChanges().ShowDialog();
}
