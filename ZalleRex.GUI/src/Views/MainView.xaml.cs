/*
 * Hosts the main screen and turns the main view model's events into UI changes. It swaps the
 * magnet, temperature and fan panels in and out as a module connects or disconnects. It shows a
 * transfer dialog while data is sent and closes it when the reply comes. It raises one message
 * dialog for no module, a lost connection or a transfer result. The dialog's buttons close it, and
 * on the no-devices dialog the right button also runs ConnectCommand again. Dialog visibility is
 * reported back through MainViewModel.DialogVisibilityChanged.
 */
namespace ZalleRex.GUI.Views
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using Controls;
    using Dialogs;
    using Helper.Enums;
    using Helper.EventArgs;
    using Telerik.Windows.Controls;
    using Utility;
    using ViewModels;
    using ViewModels.Dialogs;
    using Application = System.Windows.Application;

    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : UserControl
    {
        /// <summary>
        /// Created here and kept for the view's lifetime; all of its events are subscribed once in
        /// the constructor.
        /// </summary>
        private readonly MainViewModel MainViewModel;
        /// <summary>
        /// The single message dialog; ShowMainDialog reuses it while it is visible instead of
        /// opening a second one.
        /// </summary>
        private MainDialog? MainDialog;
        /// <summary>
        /// Replaced each time a send starts; the reply handler closes it if it is still open.
        /// </summary>
        private TransferDialog? TransferDialog;

        public MainView()
        {
            InitializeComponent();
            MainViewModel = new MainViewModel();
            MainViewModel.EventNoModuleFound += OnEventNoModuleFound;
            MainViewModel.EventShowMagParameter += OnEventShowMagParameter;
            MainViewModel.EventDataSentToModule += OnEventDataSentToModule;
            MainViewModel.EventModuleDataReceived += OnEventModuleDataReceived;
            MainViewModel.EventConnectionLost += OnEventConnectionLost;
            DataContext = MainViewModel;
        }

        /// <summary>
        /// The dialog work runs through Dispatcher.Invoke because the triggering events can come
        /// from a non-UI thread, as module replies do. If a dialog is already visible it is only
        /// focused, so the view model built for this call goes unused and its message is not shown.
        /// </summary>
        private void ShowMainDialog(DialogType parameter)
        {
            MainDialogViewModel dialogVM = new(parameter);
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
                    // Both the visibility change and the close feed DialogVisibilityChanged, so
                    // the view model learns when the dialog appears and when it goes away.
                    MainDialog.IsVisibleChanged += DialogVisibilityChanged;
                    MainDialog.Closed += DialogClosed;
                    MainDialog.ShowDialogExtended();
                    MainDialog.WindowState = WindowState.Normal;
                });
        }

        private void DialogClosed(object sender, Telerik.Windows.Controls.WindowClosedEventArgs e)
        {
            MainViewModel.DialogVisibilityChanged(false);
        }

        private void DialogVisibilityChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            MainViewModel.DialogVisibilityChanged((bool)e.NewValue);
        }

        private void OnEventNoModuleFound(object sender, System.EventArgs e)
        {
            ShowMainDialog(DialogType.NoDevices);
        }

        private void OnEventRightButtonCommand(object sender, System.EventArgs e)
        {
            // Only MainDialogViewModel instances subscribe to this handler, in ShowMainDialog, so
            // the cast on sender holds. Of the dialog types, only NoDevices does more than close:
            // it retries the connection.
            if (MainDialog.IsOpen)
            {
                MainDialog.Close();
                switch (((MainDialogViewModel)sender).DialogType)
                {
                    case DialogType.NoDevices:
                        MainViewModel.ConnectCommand.Execute(null);
                        break;
                }
            }
        }

        private void OnEventLeftButtonCommand(object sender, System.EventArgs e)
        {
            if (MainDialog.IsOpen)
            {
                MainDialog.Close();
            }
        }

        /// <summary>
        /// When connected, a magnet panel is always shown, plus temperature and fan panels if the
        /// module is a heat magnet. When disconnected, the same panels are cleared, and temperature
        /// and fan are touched only for a heat magnet.
        /// </summary>
        private void OnEventShowMagParameter(object sender, ShowMagParameterEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(
                delegate
                {
                    if (e.IsConnected)
                    {
                        MagnetContentControl.Content = new MagnetView(e.MagnetViewModel);
                        if (e.IsHeatMag)
                        {
                            TemperatureContentControl.Content = new TemperatureView(e.TemperatureViewModel);
                            FanContentControl.Content = new FanView(e.FanViewModel);
                        }
                    }
                    else
                    {
                        MagnetContentControl.Content = null;
                        if (e.IsHeatMag)
                        {
                            TemperatureContentControl.Content = null;
                            FanContentControl.Content = null;
                        }
                    }
                });
        }

        private void OnEventDataSentToModule(object sender, System.EventArgs e)
        {
            TransferDialog = new TransferDialog();
            // Shown once the sends are on their way: the modal dialog would otherwise hold them
            // back until it is closed.
            Application.Current.Dispatcher.BeginInvoke(() => TransferDialog.ShowDialogExtended());
        }

        private void OnEventModuleDataReceived(object sender, ModuleDataReceivedEventArgs e)
        {
            // The transfer dialog may be missing or already closed when a reply arrives, so it is
            // checked before closing.
            // The reply arrives on the serial thread; the dialog belongs to the UI thread.
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (TransferDialog is not null && TransferDialog.IsOpen)
                {
                    TransferDialog.Close();
                }
            });
            // ShowMainDialog does its own dispatching, so it is called outside the Invoke above.
            // Because Invoke is synchronous, this happens only after the transfer dialog has been
            // closed.
            if (e.IsTransferSuccessful) 
            {
                ShowMainDialog(DialogType.TransferSuccessful);
            }
            else
            {
                ShowMainDialog(DialogType.TransferFailed);
            }
        }

        private void OnEventConnectionLost(object sender, System.EventArgs e)
        {
            ShowMainDialog(DialogType.ConnectionLost);
        }
    }
}
