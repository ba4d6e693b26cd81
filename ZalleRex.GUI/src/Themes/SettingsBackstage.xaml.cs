/*
 * Routes touch input on ribbon backstage items. A touch release runs the item's executable
 * command, or else selects the item. Stylus-promoted mouse-up events are swallowed unless raised
 * inside the content scroll viewer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using ZalleRex.GUI.Utility;

namespace ZalleRex.GUI.Themes
{
    public partial class SettingsBackstage : UserControl
    {
        public SettingsBackstage()
        {
            InitializeComponent();
        }

        #region Ribbon

        private void RadRibbonBackstageItem_TouchUp(object sender, StylusEventArgs e)
        {
            RadRibbonBackstageItem item = sender as RadRibbonBackstageItem;

            if (item != null)
            {
                // Without an enclosing backstage, the touch is ignored.
                RadRibbonBackstage backstage = item.FindParent<RadRibbonBackstage>();

                if (backstage != null)
                {
                    // An item whose command can't execute falls back to being selected.
                    if (item.Command != null && item.Command.CanExecute(item.CommandParameter))
                    {
                        item.Command.Execute(item.CommandParameter);
                    }
                    else
                    {
                        backstage.SelectedItem = item;
                    }
                }
            }
        }

        private void RadRibbonBackstageItem_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only stylus-promoted mouse-ups are filtered; plain mouse clicks pass through.
            if (e.StylusDevice != null)
            {
                FrameworkElement originalSource = e.OriginalSource as FrameworkElement;
                if (originalSource != null)
                {
                    ScrollViewer mainContent = null;

                    // Climbs ScrollViewer ancestors until it finds one named ContentScrollViewer
                    // or SideScrollbar, or runs out of ancestors.
                    do
                    {
                        mainContent = (mainContent ?? (DependencyObject)originalSource).FindParent<ScrollViewer>();
                    } while (mainContent != null && mainContent.Name != "ContentScrollViewer" &&
                        mainContent.Name != "SideScrollbar");

                    // Hits under SideScrollbar, or outside any named viewer, are marked handled.
                    if (mainContent?.Name != "ContentScrollViewer")
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    // Non-FrameworkElement sources are always swallowed.
                    e.Handled = true;
                }
            }
        }
        #endregion
    }
}
