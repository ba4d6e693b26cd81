/*
 * Connects to one module and keeps its parameters in step with the UI. The connect command asks
 * the port scanner for a module, and Connect wires up the found module and requests its HMI
 * defaults. The first response that comes back through OnCommandReceivedEvent builds the magnet,
 * temperature and fan child view models. Those child view models push edits back through the
 * Update methods, which write onto the module and set HasDataChanged. TransferExecute then sends
 * the values, saves them persistently and reads them back, and the read-back is compared with the
 * child view models. A timer polls status, nonzero error codes flag controls, and device requests
 * are taken under _comSyncObject.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using DorteNex.L2_Device.Communication;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using ZalleRex.GUI.Helper;
using ZalleRex.GUI.Helper.Enums;
using ZalleRex.GUI.Helper.EventArgs;
using ZalleRex.L2_Device;
using NLog;

namespace ZalleRex.GUI.ViewModels
{
    /// <summary>
    /// Disposable so that Dispose can stop and unhook the status timer started by Connect.
    /// </summary>
    public class MainViewModel : ViewModelBase, IDisposable
    {
        #region [Constants]

        // the interval to autocheck the modules status parameter
        private const int UPDATE_INTERVAL = 10000;

        // constant values for error code
        private const int NO_ERROR_CODE = 0;

        #endregion

        #region [Fields]

        private ModuleState _deviceState;
        /// <summary>
        /// Status error codes that put the magnet control into the error state;
        /// HandleDeviceErrorCodes checks this list first, so a code listed here is never looked up
        /// in the two lists below.
        /// </summary>
        private readonly int[] _magnetErrorCodes = new[] { 110, 111, 113, 114 };
        /// <summary>
        /// Codes that mark both the temperature and the fan control as in error.
        /// </summary>
        private readonly int[] _heaterFanErrorCodes = new[] { 120, 135, 136, 137, 138, 139 };
        /// <summary>
        /// Code that marks only the fan control as in error; the temperature control keeps its
        /// state.
        /// </summary>
        private readonly int[] _fanErrorCodes = new[] { 134 };
        /// <summary>
        /// Created in the constructor; its result comes back only through EventModuleFound, never
        /// as the value returned by the scan.
        /// </summary>
        private PortScanner _portScanner;
        /// <summary>
        /// Set once the first GetHmiDefaults response of a connection has built the child view
        /// models; HandleConnectionLost clears it so the next connection builds them again.
        /// </summary>
        private bool _isHmiInitialized;
        /// <summary>
        /// Initialize writes this field directly, which skips the setter, so it raises no
        /// notification and does not recompute the transfer button.
        /// </summary>
        private bool _hasDataChanged;

        // object to lock the access to the device
        private readonly object _comSyncObject;

        // reference to the magnet view model
        private MagnetViewModel _magnetViewModel;

        // reference to the temperature view model
        private TemperatureViewModel _temperatureViewModel;

        // reference to the fan view model
        private FanViewModel _fanViewModel;

        private ICommand _connectCommand;
        private ICommand _transferToDeviceCommand;
        /// <summary>
        /// Created anew for each successful connection in Connect and stopped in Dispose.
        /// </summary>
        private Timer _autoUpdateStatusTimer;
        private ConfigControlState _magnetConfigControlState;
        private ConfigControlState _temperatureConfigControlState;
        private ConfigControlState _fanConfigControlState;
        /// <summary>
        /// Null means no connection; IsConnected, FirmwareVersion and the connect command's
        /// CanExecute are all derived from it.
        /// </summary>
        private AbstractMag _connectedModule;
        private bool _isTransferButtonEnabled;
        private bool _isConnectButtonEnabled;
        private bool _isDialogShowing;
        /// <summary>
        /// Decimal text of the last nonzero system error code, for example "113"; Initialize resets
        /// it to empty.
        /// </summary>
        private string _errorCode;

        #endregion

        #region [Properties]

        /// <summary>
        /// The logger of this class
        /// </summary>
        private static Logger CurrentLogger => LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The command to connect to a device
        /// </summary>
        public ICommand ConnectCommand
        {
            get => _connectCommand;
            set
            {
                if (Equals(_connectCommand, value))
                    return;
                _connectCommand = value;
                OnPropertyChanged(nameof(ConnectCommand));
            }
        }

        /// <summary>
        /// The command to transfer the data to the device
        /// </summary>
        public ICommand TransferToDeviceCommand
        {
            get => _transferToDeviceCommand;
            set
            {
                if (Equals(_transferToDeviceCommand, value))
                    return;
                _transferToDeviceCommand = value;
                OnPropertyChanged(nameof(TransferToDeviceCommand));
            }
        }

        /// <summary>
        /// Timer to update the device status signals
        /// </summary>
        private Timer AutoUpdateStatusTimer
        {
            get => _autoUpdateStatusTimer;
            set
            {
                if (Equals(_autoUpdateStatusTimer, value))
                    return;
                _autoUpdateStatusTimer = value;
                OnPropertyChanged(nameof(AutoUpdateStatusTimer));
            }
        }

        /// <summary>
        /// The state for the visibility of the magnet configuration control
        /// </summary>
        public ConfigControlState MagnetConfigControlState
        {
            get => _magnetConfigControlState;
            set
            {
                if (_magnetConfigControlState == value)
                    return;
                _magnetConfigControlState = value;
                OnPropertyChanged(nameof(MagnetConfigControlState));
            }
        }

        /// <summary>
        /// The state for the visibility of the temperature configuration control
        /// </summary>
        public ConfigControlState TemperatureConfigControlState
        {
            get => _temperatureConfigControlState;
            set
            {
                if (_temperatureConfigControlState == value)
                    return;
                _temperatureConfigControlState = value;
                OnPropertyChanged(nameof(TemperatureConfigControlState));
            }
        }

        /// <summary>
        /// The state for the visibility of the fan configuration control
        /// </summary>
        public ConfigControlState FanConfigControlState
        {
            get => _fanConfigControlState;
            set
            {
                if (_fanConfigControlState == value)
                    return;
                _fanConfigControlState = value;
                OnPropertyChanged(nameof(FanConfigControlState));
            }
        }

        /// <summary>
        /// The connected module
        /// </summary>
        public AbstractMag ConnectedModule
        {
            get => _connectedModule;
            set
            {
                if (Equals(_connectedModule, value))
                    return;
                _connectedModule = value;
                // IsConnected and FirmwareVersion are computed from the module, so they are
                // announced together with it.
                OnPropertyChanged(nameof(IsConnected));
                OnPropertyChanged(nameof(FirmwareVersion));
                OnPropertyChanged(nameof(ConnectedModule));
                // The connect command's CanExecute reads IsConnected, so it is asked again, on
                // the UI thread that its button lives on.
                Application.Current?.Dispatcher?.Invoke(() => (ConnectCommand as IRelayCommand)?.NotifyCanExecuteChanged());
            }
        }

        /// <summary>
        /// The connection state
        /// </summary>
        public bool IsConnected => ConnectedModule != null;

        /// <summary>
        /// Gets or sets the HasDataChanged state
        /// </summary>
        public bool HasDataChanged
        {
            get => _hasDataChanged;
            set
            {
                if (_hasDataChanged == value)
                    return;
                _hasDataChanged = value;
                OnPropertyChanged(nameof(HasDataChanged));
                // The transfer button needs pending edits and a device in the OK state; it is
                // recomputed only here, so a later DeviceState change alone does not update it.
                IsTransferButtonEnabled = (_hasDataChanged && DeviceState == ModuleState.OK);
            }
        }

        /// <summary>
        /// Gets or sets the state of the transfer button
        /// </summary>
        public bool IsTransferButtonEnabled
        {
            get => _isTransferButtonEnabled;
            set
            {
                if (_isTransferButtonEnabled == value)
                    return;
                _isTransferButtonEnabled = value;
                OnPropertyChanged(nameof(IsTransferButtonEnabled));
            }
        }

        /// <summary>
        /// Gets or sets the state of the connection button
        /// </summary>
        public bool IsConnectButtonEnabled
        {
            get => _isConnectButtonEnabled;
            set
            {
                if (_isConnectButtonEnabled == value)
                    return;
                _isConnectButtonEnabled = value;
                OnPropertyChanged(nameof(IsConnectButtonEnabled));
            }
        }

        /// <summary>
        /// Gets or sets the IsDialogShowing flag
        /// </summary>
        public bool IsDialogShowing
        {
            get => _isDialogShowing;
            set
            {
                if (_isDialogShowing == value)
                    return;
                _isDialogShowing = value;
                OnPropertyChanged(nameof(IsDialogShowing));
            }
        }

        /// <summary>
        /// The firmware version of the connected module
        /// </summary>
        public string FirmwareVersion => $"{ConnectedModule?.Firmware.Major}.{ConnectedModule?.Firmware.Minor:00}";

        /// <summary>
        /// Gets or sets the device state
        /// </summary>
        public ModuleState DeviceState
        {
            get => _deviceState;
            set
            {
                if (_deviceState == value)
                    return;
                // Only HandleDeviceErrorCodes sets ERROR, and only Initialize sets OK again.
                _deviceState = value;
                OnPropertyChanged(nameof(DeviceState));
            }
        }

        /// <summary>
        /// Holds the device error code
        /// </summary>
        public string ErrorCode
        {
            get => _errorCode;
            set
            {
                if (string.Equals(_errorCode, value, StringComparison.Ordinal))
                    return;

                _errorCode = value;
                OnPropertyChanged(nameof(ErrorCode));
            }
        }

        #endregion

        #region [Events]

        /// <summary>
        /// No valid module found
        /// </summary>
        public event EventHandler EventNoModuleFound;

        /// <summary>
        /// Shows or hides the mag parameter
        /// </summary>
        public event EventHandler<ShowMagParameterEventArgs> EventShowMagParameter;

        /// <summary>
        /// Raised by TransferExecute before the values are sent to the module.
        /// </summary>
        public event EventHandler EventDataSentToModule;

        /// <summary>
        /// Carries true when the values read back from the device equal those held by the child
        /// view models, and false otherwise.
        /// </summary>
        public event EventHandler<ModuleDataReceivedEventArgs> EventModuleDataReceived;

        /// <summary>
        /// Indicates a lost connection
        /// </summary>
        public event EventHandler EventConnectionLost;

        #endregion

        #region [Methods]

        #region [Initialization]

        /// <summary>
        /// Creates a new <see cref="MainViewModel"/> instance.
        /// </summary>
        public MainViewModel()
        {
            // Sets the starting UI state before the commands and the scanner are created.
            Initialize();
            // CanExecute turns false once a module is connected; the ConnectedModule setter asks
            // the command to query it again.
            ConnectCommand = new AsyncRelayCommand(ConnectExecuteAsync, () => !IsConnected);
            TransferToDeviceCommand = new RelayCommand(TransferExecute);
            _portScanner = new PortScanner();
            // The scanner reports both outcomes through this handler, including a NullMag when it
            // finds nothing.
            _portScanner.EventModuleFound += OnEventModuleFound;

            CurrentLogger.Log(LogLevel.Info, "Application starting");

            // Connect and the timer handler both lock on this object, so it must exist before
            // either of them runs.
            _comSyncObject = new object();
        }

        /// <summary>
        /// Initializes the ViewModel
        /// </summary>
        private void Initialize()
        {
            CurrentLogger.Log(LogLevel.Info, "Initialize");
            MagnetConfigControlState = ConfigControlState.Inactive;
            TemperatureConfigControlState = ConfigControlState.Inactive;
            FanConfigControlState = ConfigControlState.Inactive;
            // Writes the field so that no notification is raised and the transfer button is not
            // recomputed from it; the next line sets the button explicitly instead.
            _hasDataChanged = false;
            IsTransferButtonEnabled = false;
            IsConnectButtonEnabled = true;
            DeviceState = ModuleState.OK;
            ErrorCode = string.Empty;
        }

        #endregion

        #region [Eventhandler]

        /// <summary>
        /// Handle the event when a module is found
        /// </summary>
        private void OnEventModuleFound(object sender, PortScannerEventArgs e)
        {
            // Connect handles both the found case and the not-found case.
            Connect(e.Module);
        }

        #endregion

        #region [Command/Actions]
        /// <summary>
        /// The execute method of the Connect command
        /// </summary>
        public async Task ConnectExecuteAsync()
        {
            // Disabled while the scan runs; Connect enables it again at its end if no module was
            // connected.
            IsConnectButtonEnabled = false;
            // The outcome is not read here; it arrives through EventModuleFound and then Connect.
            await _portScanner.CheckPortsForModule();
        }

        public void DialogVisibilityChanged(bool isDialogShowing)
        {
            IsDialogShowing = isDialogShowing;
        }

        /// <summary>
        /// Connect to the given module
        /// </summary>
        public void Connect(AbstractMag module)
        {
            // A NullMag result is treated as no module, so ConnectedModule stays as it was and
            // only EventNoModuleFound is raised.
            if (module is NullMag)
            {
                EventNoModuleFound?.Invoke(this, EventArgs.Empty);
                CurrentLogger.Log(LogLevel.Info, "Connect failed");
            }
            else
            {
                CurrentLogger.Log(LogLevel.Info, "Connected");
                ConnectedModule = module;
                // Subscribed before GetHmiDefaults is sent so that its response reaches
                // OnCommandReceivedEvent and builds the child view models.
                ConnectedModule.ComDevice.CommandReceivedEvent += OnCommandReceivedEvent;

                // Forwards the module's log events to NLog at the matching level, prefixed with
                // the sender's type name and the level it reports.
                ConnectedModule.LogInfo += (sender, level, message) =>
                {
                    CurrentLogger.Info($"{sender.GetType().Name} | {level} | {message}");
                };
                ConnectedModule.LogWarning += (sender, level, message) =>
                {
                    CurrentLogger.Warn($"{sender.GetType().Name} | {level} | {message}");
                };
                ConnectedModule.LogException += (sender, level, message) =>
                {
                    CurrentLogger.Error($"{sender.GetType().Name} | {level} | {message}");
                };

                lock (_comSyncObject)
                {
                    // The first request of a connection; its response, handled while
                    // _isHmiInitialized is false, calls OnHmiDefaultsReceived.
                    ConnectedModule.GetHmiDefaults();
                }

                // The status timer starts only after a real module is connected. It polls every
                // UPDATE_INTERVAL (10000 ms, so every 10 s) on a thread-pool thread, not the UI
                // thread. The timer of an earlier connection is disposed, so only one polls.
                AutoUpdateStatusTimer?.Dispose();
                AutoUpdateStatusTimer = new Timer(UPDATE_INTERVAL);
                AutoUpdateStatusTimer.Elapsed += AutoUpdateStatusTimer_Elapsed;
                AutoUpdateStatusTimer.Start();
            }
            // After a failed scan this enables the button that ConnectExecuteAsync disabled; after
            // a success it stays disabled.
            IsConnectButtonEnabled = !IsConnected;
        }

        /// <summary>
        /// Update the modules status parameter
        /// </summary>
        private void AutoUpdateStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Shares the lock with the requests in Connect and TransferExecute so that a poll does
            // not interleave with them; the null-conditional call skips the poll when no module is
            // connected.
            lock (_comSyncObject)
            {
                // The answer arrives as a GetStatusZalleRexCommand through OnCommandReceivedEvent.
                ConnectedModule?.GetStatusZalleRex();
            }
        }

        /// <summary>
        /// Handles the command received event
        /// </summary>
        internal void OnCommandReceivedEvent(object sender, AbstractCommand command)
        {
            // Makes bindings on ConnectedModule read the module's values again after every
            // command.
            OnPropertyChanged(nameof(ConnectedModule));

            // Only answered commands are read for data; any other command is checked below as a
            // possible disconnect.
            if (command.State == AbstractCommand.CommandState.Responsed)
            {
                if (command is GetHmiDefaultsCommand getHmiDefaultsCommand)
                {
                    // The first response of a connection builds the child view models; later
                    // responses are compared only while edits are pending, which is the case for
                    // the read-back in TransferExecute.
                    if (_isHmiInitialized == false)
                    {
                        OnHmiDefaultsReceived();
                        _isHmiInitialized = true;
                    }
                    else if (HasDataChanged)
                    {
                        // Compares the device's values with the child view model's values; for
                        // example, a view holding low 100 and high 200 against a device answering
                        // 100 and 200 gives true, while an answer of 150 for low gives false.
                        _magnetViewModel.GetValues(out var low, out var high);

                        // Temperature and fan values are compared only for a HeatMag; other
                        // modules are compared on the magnet positions alone.
                        if (ConnectedModule is HeatMag)
                        {
                            _temperatureViewModel.GetValues(out var t1, out var t2, out var t3);

                            _fanViewModel.GetValues(out var fan);

                            if (getHmiDefaultsCommand.LowMagneticPosition == low &&
                                getHmiDefaultsCommand.HighMagneticPosition == high &&
                                getHmiDefaultsCommand.TargetTemperature1 == t1 &&
                                getHmiDefaultsCommand.TargetTemperature2 == t2 &&
                                getHmiDefaultsCommand.TargetTemperature3 == t3 &&
                                getHmiDefaultsCommand.MaximalFanPower == fan)
                            {
                                EventModuleDataReceived?.Invoke(this, new ModuleDataReceivedEventArgs(true));
                            }
                            else
                            {
                                EventModuleDataReceived?.Invoke(this, new ModuleDataReceivedEventArgs(false));
                            }

                        }
                        else
                        {
                            if (getHmiDefaultsCommand.LowMagneticPosition == low &&
                                getHmiDefaultsCommand.HighMagneticPosition == high)
                            {
                                EventModuleDataReceived?.Invoke(this, new ModuleDataReceivedEventArgs(true));
                            }
                            else
                            {
                                EventModuleDataReceived?.Invoke(this, new ModuleDataReceivedEventArgs(false));
                            }
                        }

                        // Cleared after the comparison, and through the setter this also disables
                        // the transfer button.
                        HasDataChanged = false;
                    }
                }
                else if (command is GetStatusZalleRexCommand getStatusZalleRexCommand)
                {
                    // Zero means no error; in that case ErrorCode and DeviceState are left as they
                    // were, so an earlier error stays shown until Initialize runs.
                    if (getStatusZalleRexCommand.SystemErrorCode != NO_ERROR_CODE)
                    {
                        ErrorCode = getStatusZalleRexCommand.SystemErrorCode.ToString();
                        HandleDeviceErrorCodes(getStatusZalleRexCommand.SystemErrorCode);
                    }
                }
            }
            else
            {
                // An unanswered command from a MasterDevice that reports itself disconnected ends
                // the connection; other unanswered commands are only logged.
                if (sender is MasterDevice device && device.IsConnected == false)
                {
                    HandleConnectionLost();
                }
            }

            // The command is logged through the UI dispatcher; when there is no Application, the
            // null-conditional calls skip the logging.
            Application.Current?.Dispatcher?.Invoke(() => { CurrentLogger.Info($"{command}"); });
        }

        /// <summary>
        /// Evaluates the received error codes and initialize the control visibility
        /// according to the error code
        /// </summary>
        /// <param name="errorCode">the received error code</param>
        internal void HandleDeviceErrorCodes(ushort errorCode)
        {
            CurrentLogger.Log(LogLevel.Info, $"ERROR CODE: {errorCode}");
            // Any nonzero code sets ERROR, even one in none of the lists; for example, 200 sets
            // ERROR but marks no control.
            DeviceState = ModuleState.ERROR;
            // The lists are checked in order and the first match wins: 113 marks the magnet
            // control, 120 marks temperature and fan, and 134 marks only fan.
            if (_magnetErrorCodes.Any(m => m == errorCode))
            {
                MagnetConfigControlState = ConfigControlState.Error;
            }
            else if (_heaterFanErrorCodes.Any(h => h == errorCode))
            {
                TemperatureConfigControlState = ConfigControlState.Error;
                FanConfigControlState = ConfigControlState.Error;
            }
            else if (_fanErrorCodes.Any(f => f == errorCode))
            {
                FanConfigControlState = ConfigControlState.Error;
            }
        }

        internal void HandleConnectionLost()
        {
            CurrentLogger.Log(LogLevel.Info, "Connection Lost");
            // Raised first, while ConnectedModule still refers to the lost module.
            EventConnectionLost?.Invoke(this, new EventArgs());

            _isHmiInitialized = false;
            // The child view models are dropped here, so the event below carries null view models.
            _temperatureViewModel = null;
            _fanViewModel = null;
            _magnetViewModel = null;

            // ConnectedModule is cleared only after this event, so the HeatMag test still sees the
            // lost module and hides the temperature and fan controls as well.
            EventShowMagParameter?.Invoke(this,
                ConnectedModule is HeatMag
                    ? new ShowMagParameterEventArgs(false, true, _magnetViewModel, _temperatureViewModel,
                        _fanViewModel)
                    : new ShowMagParameterEventArgs(false, false, _magnetViewModel));

            // Through the setter this updates IsConnected and enables the connect command again.
            ConnectedModule = null;
            // Resets the control states, flags, DeviceState and ErrorCode; the timer keeps
            // running, but its null-conditional call polls nothing while ConnectedModule is null.
            Initialize();
        }

        internal void OnHmiDefaultsReceived()
        {
            CurrentLogger.Log(LogLevel.Info, "Hmi Defaults received");
            // ConnectedModule must be set; the child view models start from the module's current
            // values.
            MagnetConfigControlState = ConfigControlState.Active;

            _magnetViewModel = new MagnetViewModel(this,
                ConnectedModule.LowMagneticPosition,
                ConnectedModule.HighMagneticPosition);

            // A HeatMag gets all three child view models, and any other module gets only the
            // magnet one.
            if (ConnectedModule is HeatMag)
            {
                _temperatureViewModel = new TemperatureViewModel(this,
                    ConnectedModule.TemperatureThreshold1,
                    ConnectedModule.TemperatureThreshold2,
                    ConnectedModule.TemperatureThreshold3);

                _fanViewModel = new FanViewModel(this, ConnectedModule.MaximalFanPower);

                EventShowMagParameter?.Invoke(this, new ShowMagParameterEventArgs(true, true, _magnetViewModel, _temperatureViewModel, _fanViewModel));

                TemperatureConfigControlState = ConfigControlState.Active;
                FanConfigControlState = ConfigControlState.Active;
            }
            else
            {
                EventShowMagParameter?.Invoke(this, new ShowMagParameterEventArgs(true, false, _magnetViewModel));
            }
        }

        /// <summary>
        /// Transfer Modified data to the connected Module
        /// </summary>
        public void TransferExecute()
        {
            // The values are taken from the module before anything is sent.
            var hmiDefaults = GetHmiDefaultsData();
            EventDataSentToModule?.Invoke(this, EventArgs.Empty);
            // Each step takes the lock separately, so a status poll may run between them; the
            // order is send, save persistently, then read back.
            lock (_comSyncObject)
            {
                ConnectedModule.SetHmiDefaults(hmiDefaults);
            }
            lock (_comSyncObject)
            {
                ConnectedModule.SaveParameterPersistently(PersistentCategory.setHmiDefaults);
            }

            lock (_comSyncObject)
            {
                // The read-back response arrives while HasDataChanged is still true, so
                // OnCommandReceivedEvent compares it and raises EventModuleDataReceived.
                ConnectedModule.GetHmiDefaults();
            }
        }

        /// <summary>
        /// Gets the hmi defaults data to send 
        /// </summary>
        internal AbstractMag.HmiDefaults GetHmiDefaultsData()
        {
            // Reads from ConnectedModule, where the Update methods store the user's edits.
            var hmiDefaults = new AbstractMag.HmiDefaults
            {
                HighMagneticPosition = ConnectedModule.HighMagneticPosition,
                LowMagneticPosition = ConnectedModule.LowMagneticPosition
            };

            // For a module that is not a HeatMag, the temperature and fan fields keep their
            // default values.
            if (ConnectedModule is HeatMag)
            {
                hmiDefaults.Temperature1 = ConnectedModule.TemperatureThreshold1;
                hmiDefaults.Temperature2 = ConnectedModule.TemperatureThreshold2;
                hmiDefaults.Temperature3 = ConnectedModule.TemperatureThreshold3;
                hmiDefaults.MaximalFanPower = ConnectedModule.MaximalFanPower;
            }

            return hmiDefaults;
        }

        /// <summary>
        /// Update the properties of the magnet values 
        /// </summary>
        /// <param name="lowMagneticValue">the low magnetic value</param>
        /// <param name="highMagneticValue">the high magnetic value</param>
        public void UpdateMagneticValues(double lowMagneticValue, double highMagneticValue)
        {
            // The cast truncates toward zero, so a slider value of 12.7 is stored as 12.
            ConnectedModule.LowMagneticPosition = (ushort)lowMagneticValue;
            ConnectedModule.HighMagneticPosition = (ushort)highMagneticValue;
            // Through the setter this enables transfer when DeviceState is OK.
            HasDataChanged = true;
        }

        /// <summary>
        /// Update the properties of the temperature values 
        /// </summary>
        /// <param name="t1Value">the temperature value 1</param>
        /// <param name="t2Value">the temperature value 2</param>
        /// <param name="t3Value">the temperature value 3</param>
        public void UpdateTemperatureValues(double t1Value, double t2Value, double t3Value)
        {
            ConnectedModule.TemperatureThreshold1 = (ushort)t1Value;
            ConnectedModule.TemperatureThreshold2 = (ushort)t2Value;
            ConnectedModule.TemperatureThreshold3 = (ushort)t3Value;
            HasDataChanged = true;
        }

        /// <summary>
        /// Updates the properties of the fan value
        /// </summary>
        /// <param name="fanValue">the fan value</param>
        public void UpdateFanValues(double fanValue)
        {
            ConnectedModule.MaximalFanPower = (ushort)fanValue;
            HasDataChanged = true;
        }

        #endregion

        #endregion

        #region [IDisposable implementation]

        public void Dispose()
        {
            // Stops the timer and then unhooks its handler so that no further poll reaches this
            // view model.
            AutoUpdateStatusTimer?.Stop();

            if (AutoUpdateStatusTimer != null)
            {
                AutoUpdateStatusTimer.Elapsed -= AutoUpdateStatusTimer_Elapsed;
            }

            // Setting these through the properties raises PropertyChanged for each of them.
            AutoUpdateStatusTimer = null;

            ConnectCommand = null;
            TransferToDeviceCommand = null;
            _portScanner = null;
        }

        #endregion
    }
}
