/*
 * Searches the files of a chosen directory for a piece of text and lists each file that contains
 * it, showing progress as it goes. Picking a directory, editing its path or toggling the recursive
 * box each re-lists the files into the static files array. The search button then reads every
 * listed file line by line on the UI thread. A file is added once, at its first matching line, and
 * double-clicking a result selects it in the file explorer. Directories or files that cannot be
 * read are logged and skipped rather than stopping the work.
 */
using Microsoft.Win32;
using Packaging_Tool.global;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Packaging_Tool.forms
{
    public partial class FindInFiles : Window
    {
        /// <summary>
        /// Static, so the list is shared by every instance of this window and can still hold files
        /// from an earlier window. It stays null until a directory is first listed, which the
        /// search checks for.
        /// </summary>
        private static string[] files;

        public FindInFiles()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the files of directory; one that cannot be listed is logged and gives an empty list.
        /// </summary>
        private static string[] ListFiles(string directory, SearchOption option)
        {
            try
            {
                return Directory.GetFiles(directory, "*.*", option);
            }
            catch (Exception ex)
            {
                GlobalLogging.log.Error(ex, $"Failed to access directory: ({directory})");
                return Array.Empty<string>();
            }
        }

        private void Directory_finder_button_Click(object sender, RoutedEventArgs e)
        {
            // Setting the text box next also fires directory_tb_TextChanged, which lists the same
            // directory once before the listing below runs.
            var browsed_directory = GlobalMethods.DirectoryBrowser();

            directory_tb.Text = browsed_directory;

            // A browse that returns no existing directory leaves the previous file list and count
            // in place.
            if (Directory.Exists(browsed_directory))
            {
                if (Recursive_search_cb.IsChecked == true)
                {
                    files = ListFiles(browsed_directory, SearchOption.AllDirectories);
                }
                else
                {
                    files = ListFiles(browsed_directory, SearchOption.TopDirectoryOnly);
                }

                file_count_label.Content = $"File to Scan: {files.Length}";
            }
        }

        private void Start_String_Search_Button_Click(object sender, RoutedEventArgs e)
        {
            Strings_found_list.Items.Clear();

            int file_scan_count = 0;
            int match_found_count = 0;

            // Nothing happens when the search text is empty or no directory has been listed yet;
            // an empty file list still runs and reports 0 of 0.
            if (string_to_find_tb.Text != string.Empty && files != null)
            {
                Progress_TextBox.Text = $"Scanned: 0/{files.Length}\nMatches Found: 0";

                // Each file adds an equal share to the bar: with 8 files, each one adds 12.5. The
                // zero check avoids dividing by zero.
                var progress = files.Length > 0 ? 100.0 / files.Length : 0;
                FindInFiles_PB.Value = 0;
                FindInFiles_PB.Visibility = Visibility.Visible;

                foreach (string file in files)
                {
                    bool matched = false;

                    try
                    {
                        // The whole file is read into memory first. A file that cannot be read
                        // throws here and is logged by the catch below, and the loop moves on to
                        // the next file.
                        foreach (string line in File.ReadAllLines(file))
                        {
                            // The case setting is read again for every line, so changing the box
                            // mid-search affects the lines that follow.
                            if (case_sensitive_cb.IsChecked == true && matched == false)
                            {
                                if (line.Contains(string_to_find_tb.Text))
                                {
                                    Strings_found_list.Items.Add(file);
                                    matched = true;

                                    Scroll.ToBottom(Strings_found_list);

                                    match_found_count++;
                                }
                            }
                            else if (case_sensitive_cb.IsChecked == false && matched == false)
                            {
                                // Case-insensitive matching lowercases both the line and the
                                // search text before comparing them.
                                if (line.ToLower().Contains(string_to_find_tb.Text.ToLower()))
                                {
                                    Strings_found_list.Items.Add(file);
                                    matched = true;

                                    Scroll.ToBottom(Strings_found_list);

                                    match_found_count++;
                                }
                            }

                            // Stops reading the file at its first match, so each file appears in
                            // the list at most once and is counted once.
                            if (matched == true)
                            {
                                break;
                            }
                        }
                        matched = false;
                    }
                    catch (Exception ex)
                    {
                        GlobalLogging.log.Error(ex, "Could not read the following file: " + file);
                    }

                    // Also runs for files that failed to read, so the bar still advances past
                    // them.
                    FindInFiles_PB.Value += progress;

                    Debug.WriteLine("Testing the following file: " + file);

                    file_scan_count++;

                    // The search runs on the UI thread, so this text only reaches the screen
                    // through the background-priority dispatcher call that follows.
                    Progress_TextBox.Text = $"Scanned: {file_scan_count}/{files.Length}\nMatches Found: {match_found_count}\nCurrently Testing: {Path.GetFileName(file)}";

                    // code to allow UI to update on each loop itteration
                    Dispatcher.Invoke(new Action(() => { }), System.Windows.Threading.DispatcherPriority.Background);
                }

                // The summed shares can fall short through rounding; with 3 files each adds
                // 33.333…, so the bar is set to exactly 100 at the end.
                FindInFiles_PB.Value = 100;

                Progress_TextBox.Text = $"Scanned: {files.Length}/{files.Length}\nMatches Found: {match_found_count}\nScan Complete...";

                // code to allow UI to update on last loop itteration
                Dispatcher.Invoke(new Action(() => { }), System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// Re-lists files only when the box names an existing directory; otherwise the previous
        /// list stays. A directory that cannot be listed leaves an empty list.
        /// </summary>
        private void Recursive_search_cb_Checked(object sender, RoutedEventArgs e)
        {
            if (Directory.Exists(directory_tb.Text))
            {
                files = ListFiles(directory_tb.Text, SearchOption.AllDirectories);
                file_count_label.Content = $"File to Scan: {files.Length}";
            }
        }

        /// <summary>
        /// Same as the checked handler but lists only the top directory, so unchecking drops files
        /// in subfolders from the next search.
        /// </summary>
        private void Recursive_search_cb_Unchecked(object sender, RoutedEventArgs e)
        {
            if (Directory.Exists(directory_tb.Text))
            {
                files = ListFiles(directory_tb.Text, SearchOption.TopDirectoryOnly);
                file_count_label.Content = $"File to Scan: {files.Length}";
            }
        }

        private void Strings_found_list_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking empty space leaves SelectedItem null, and nothing is opened.
            if (Strings_found_list.SelectedItem != null)
            {
                GlobalMethods.SelectFileInExplorer(Strings_found_list.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Fires on every keystroke, and also when the browse button sets the text. A directory
        /// that cannot be listed is logged and leaves an empty list.
        /// </summary>
        private void directory_tb_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Text that does not name an existing directory, such as a partly typed path, leaves
            // the previous list and count unchanged.
            if (Directory.Exists(directory_tb.Text))
            {
                if (Recursive_search_cb.IsChecked == true)
                {
                    try
                    {
                        files = Directory.GetFiles(directory_tb.Text, "*.*", SearchOption.AllDirectories);
                    }
                    catch (Exception ex)
                    {
                        files = Array.Empty<string>();
                        GlobalLogging.log.Error(ex, $"Failed to access directory from {nameof(directory_tb)} data: ({directory_tb.Text}) .. This can be ignored!");
                    }
                }
                else
                {
                    try
                    {
                        files = Directory.GetFiles(directory_tb.Text, "*.*", SearchOption.TopDirectoryOnly);
                    }
                    catch (Exception ex)
                    {
                        files = Array.Empty<string>();
                        GlobalLogging.log.Error(ex, $"Failed to access directory from {nameof(directory_tb)} data: ({directory_tb.Text}) .. This can be ignored!");
                    }
                }

                file_count_label.Content = $"File to Scan: {files.Length}";
            }
        }

        private void FindInFiles1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
