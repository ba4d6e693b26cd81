/*
 * Main application window that builds the main view and a settings backstage sharing the same
 * space. It switches between them on the view model's open and close events. It also shows a
 * message dialog when the view model asks for one. Only one message dialog is open at a time: a
 * request while one is visible just focuses it. Both dialog buttons simply close it.
 */
namespace ZalleRex.GUI.Views
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Dialogs;
    using Helper.Enums;
    using Helper.EventArgs;
    using Telerik.Windows.Controls;
    using Themes;
    using Utility;
    using ViewModels;
    using ViewModels.Dialogs;
    using Application = System.Windows.Application;

    /// <summary>
    /// Interaction logic for MainWindowView.xaml
    /// </summary>
    public partial class MainWindowView : RadWindow
    {
        public System.Windows.Controls.UserControl MainContent { get; private set; }
        public System.Windows.Controls.UserControl SettingsBackstageContent { get; private set; }
        /// <summary>
        /// Also serves as DataContext for the settings backstage, so both panels bind to the same
        /// view model.
        /// </summary>
        public MainWindowViewModel ViewModel { get; private set; }

        private MainDialog? MainDialog;

        public MainWindowView()
        {
            InitializeComponent();
            ViewModel = new();
            ViewModel.EventOpenSettingsBackstage += OnEventOpenSettingsBackstage;
            ViewModel.EventCloseSettingsBackstage += OnEventCloseSettingsBackstage;
            ViewModel.EventShowDialog += OnEventShowDialog;
            DataContext = ViewModel;
            MainContent = new MainView();
            // Starts collapsed so that the main content is what shows first.
            SettingsBackstageContent = new SettingsBackstage()
            {
                DataContext = ViewModel,
                Visibility = Visibility.Collapsed
            };
        }

        /// <summary>
        /// Dispatcher.Invoke runs the dialog work on the UI thread, whatever thread raised the
        /// event. When a dialog is already visible, the view model built above is not used.
        /// </summary>
        private void OnEventShowDialog(object sender, ShowDialogEventArgs e)
        {
            MainDialogViewModel dialogVM = new (e.DialogType);
            dialogVM.EventRightButtonCommand += OnEventRightButtonCommand;
            dialogVM.EventLeftButtonCommand += OnEventLeftButtonCommand;
            Application.Current.Dispatcher.Invoke(
                delegate 
                {
                    if (MainDialog is not null && MainDialog.IsVisible)
                    {
                        MainDialog.Focus();
                        return;
                    }
                    MainDialog = new MainDialog()
                    {
                        DataContext = dialogVM
                    };
                    MainDialog.ShowDialogExtended();
                    MainDialog.WindowState = WindowState.Normal;
                });
        }

        private void OnEventRightButtonCommand(object sender, System.EventArgs e)
        {
            if (MainDialog.IsOpen)
            {
                MainDialog.Close();
            }
        }

        private void OnEventLeftButtonCommand(object sender, System.EventArgs e)
        {
            if (MainDialog.IsOpen)
            {
                MainDialog.Close();
            }
        }

        private void OnEventOpenSettingsBackstage(object sender, System.EventArgs e)
        {
            if (SettingsBackstageContent is null)
            {
                SettingsBackstageContent = new SettingsBackstage() {DataContext = ViewModel };
            }
            // Each switch sets both IsEnabled and Visibility, so exactly one of the two panels is
            // shown and enabled at a time.
            MainContent.IsEnabled = false;
            MainContent.Visibility = Visibility.Collapsed;
            SettingsBackstageContent.IsEnabled = true;
            SettingsBackstageContent.Visibility = Visibility.Visible;
        }

        private void OnEventCloseSettingsBackstage(object sender, System.EventArgs e) 
        {
            SettingsBackstageContent.IsEnabled = false;
            SettingsBackstageContent.Visibility = Visibility.Collapsed;
            MainContent.IsEnabled = true;
            MainContent.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Clicking anywhere in the window moves keyboard focus to LayoutRoot, taking it away from
        /// the control that held it.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            LayoutRoot.Focus();
        }
    }
}
