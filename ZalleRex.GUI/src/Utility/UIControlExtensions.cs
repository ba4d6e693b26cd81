/*
 * Reads localized resources through WPFLocalizeExtension and shows Telerik RadWindow dialogs.
 * GetLocalizedValue and GetLocalizedString look a key up in the dictionary's current culture, and
 * GetAllLocalizedStrings looks it up in every culture of the default provider. ShowExtended and
 * ShowDialogExtended set owner and position, attach Window_Loaded and show the dialog. On load,
 * the handler lets the hosting window show in the taskbar, maximizes a dialog larger than its
 * screen's working area and brings it forward.
 */
using WPFLocalizeExtension.Extensions;
using WPFLocalizeExtension.Engine;
using System.Collections.Generic;
using System.Windows;
using Telerik.Windows.Controls;
using System;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;

namespace ZalleRex.GUI.Utility
{
    public static class UiControlExtensions
    {
        /// <summary>
        /// A missing or non-string value gives "Key: " plus the key, so the key "Main.Title"
        /// without an entry shows "Key: Main.Title"; a blank key throws as in GetLocalizedValue.
        /// </summary>
        public static string? GetLocalizedString(this string key, DependencyObject dependencyObject = null)
        {
            string? retVal = GetLocalizedValue<string>(key, dependencyObject);
            return retVal ?? "Key: " + key;
        }

        /// <summary>
        /// Get the localized version of the requested key.
        /// If no value can be found the default value (null) will be returned.
        /// </summary>
        /// <typeparam name="T">Expected return type</typeparam>
        /// <param name="key">The key to look for (resource name, consist of file name followed by ".")</param>
        /// <param name="dependencyObject">Optional dependency to screen where xaml is located</param>
        public static T? GetLocalizedValue<T>(this string key, DependencyObject dependencyObject = null)
        {
            if (!string.IsNullOrWhiteSpace(key))
            {
                // Looked up in the dictionary's current culture; dependencyObject may be null.
                object? obj = LocalizeDictionary.Instance.GetLocalizedObject(key, dependencyObject,
                    LocalizeDictionary.Instance.Culture);

                // A value of another type also gives default, just like a missing one.
                if (obj != null && obj is T value) return value;
                return default;
            }

            // A null, empty or whitespace key throws NotImplementedException instead of returning
            // default.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Adds one string per available culture that has a string value; cultures without one are
        /// skipped, so the list can be shorter than the culture count or empty.
        /// </summary>
        public static List<string?> GetAllLocalizedStrings(this string key, DependencyObject dependencyObject = null)
        {
            List<string?> localizedStrings = new List<string?>();

            if (!string.IsNullOrWhiteSpace(key))
            {
                foreach (var culture in LocalizeDictionary.GetDefaultProvider(null).AvailableCultures)
                {
                    string? localizedValue =
                        LocalizeDictionary.Instance.GetLocalizedObject(key, dependencyObject, culture) as string;

                    if (localizedValue != null) localizedStrings.Add(localizedValue);
                }

                return localizedStrings;
            }

            // A null, empty or whitespace key throws here as well.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Show the specified window
        /// </summary>
        /// <param name="dialog">The window to show.</param>
        public static void ShowExtended(this RadWindow dialog, bool forceForeground = true, bool showInTaskbar = false)
        {
            // Non-modal: Show returns at once, and the main window as owner makes the dialog open
            // centered over it.
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.Owner = System.Windows.Application.Current.MainWindow;
            dialog.Loaded += Window_Loaded;

            dialog.Show();
            // The Window that hosts the RadWindow carries the taskbar flag.
            dialog.FindParent<Window>().ShowInTaskbar = showInTaskbar;

            // Clearing the owner after showing keeps the centered position but stops the dialog
            // from staying above the main window.
            if (!forceForeground) dialog.Owner = null;
        }

        /// <summary>
        /// Shows the specified window modally.
        /// </summary>
        /// <param name="dialog">The window to show.</param>
        /// <param name="ownerWindow">Owner window</param>
        public static void ShowDialogExtended(this RadWindow dialog, ContentControl? ownerWindow = null,
            Tuple<double, double> manualDialogLoc = null)
        {
            // Manual coordinates override centering; a tuple of (100, 50) puts the dialog's left
            // edge at 100 and its top at 50.
            SetDialogLocation(dialog, manualDialogLoc);

            // Without an owner argument the main window owns the dialog; ShowDialog then blocks
            // until it closes.
            dialog.Owner = ownerWindow ?? System.Windows.Application.Current.MainWindow;
            dialog.Loaded += Window_Loaded;
            dialog.ShowDialog();
        }

        /// <summary>
        /// Shared load handler for both show methods; senders other than a RadWindow are ignored.
        /// </summary>
        public static void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is RadWindow window)
            {
                var parent = window.ParentOfType<Window>();
                if (parent != null)
                {
                    parent.ShowInTaskbar = true;
                    //Will resize current window to user windowsWindow
                    var workingArea = GetScreen(parent)
                        .WorkingArea;

                    // Either dimension is enough: a 2000×800 dialog on a 1920×1040 working area is
                    // maximized, while a 1200×800 one is not.
                    if (window.Width > workingArea.Width || window.Height > workingArea.Height)
                        window.WindowState = WindowState.Maximized;
                    parent.Activate();
                }

                window.Focus();
            }
        }

        /// <summary>
        /// Returns the Windows Forms screen that holds the window's handle.
        /// </summary>
        public static Screen GetScreen(this Window window)
        {
            return Screen.FromHandle(new WindowInteropHelper(window).Handle);
        }

        private static void SetDialogLocation(RadWindow dialog, Tuple<double, double> manualDialogLoc)
        {
            // A null location centers the dialog on its owner; otherwise the given coordinates are
            // used.
            dialog.WindowStartupLocation = manualDialogLoc == null
                ? WindowStartupLocation.CenterOwner
                : WindowStartupLocation.Manual;
            if (manualDialogLoc != null)
            {
                dialog.Left = manualDialogLoc.Item1;
                dialog.Top = manualDialogLoc.Item2;
            }
        }

    }
}
