/*
 * Gathers the options the user has checked in this window's two checkbox panels and hands them,
 * with the window's progress bar and its label, to RevertEnvChanges.ApplyChanges. When nothing is
 * checked, it logs that and shows a warning instead, so this handler never calls ApplyChanges with
 * an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Packaging_Tool.global;
using Microsoft.Win32;
using static Packaging_Tool.global.GlobalMethods;
using System.Windows;
using System.Windows.Controls;

namespace Packaging_Tool.forms
{
    /// <summary>
    /// Interaction logic for RevertEnvironmentChanges.xaml
    /// </summary>
    public partial class RevertEnvironmentChanges : System.Windows.Window
    {

        public RevertEnvironmentChanges()
        {
            InitializeComponent();
        }

        /*************************************************************************************************************** 
            * FORM EVENTS
        ***************************************************************************************************************/
        //Application Window(this) - Apply Changes button
        private void apply_changes_button_Click(object sender, RoutedEventArgs e)
        {
            GlobalLogging.log.Info("User clicked Apply Changes");

            //lets create an ienumerable object containing all ceckboxes
            IEnumerable<CheckBox> allCheckBoxes = WindowsOptionsStack.Children.OfType<CheckBox>().Concat(ActionStack.Children.OfType<CheckBox>());
            bool anyChecked = false;
            List<CheckBox> checkedBoxes = new List<CheckBox>();
            // Boxes are visited panel by panel, options before actions, so checkedBoxes keeps that
            // order when it reaches ApplyChanges.
            foreach (CheckBox cb in allCheckBoxes)
            {
                // IsChecked is a nullable bool, so a box in the indeterminate (null) state is
                // skipped just like an unchecked one.
                if (cb.IsChecked == true)
                {
                    anyChecked = true;
                    checkedBoxes.Add(cb);
                }
            }

            // anyChecked is true exactly when checkedBoxes has at least one entry, so this branch
            // means the list would have been empty.
            if(anyChecked == false)
            {
                GlobalLogging.log.Info("No options were selected by the user");
                DialogWarning("Warning", "No options have been selected, please select at least one in order to contine.");
            } else
            {
                RevertEnvChanges.ApplyChanges(checkedBoxes, revert_changes_pb, revert_changes_pb_label);
            }
        }
    }
}
