/*
 * Scans all serial ports for a module and raises EventModuleFound with the first module whose
 * GetInfo command comes back answered, or with a NullMag when no open port is left.
 * CheckPortsForModule closes the ports of an earlier scan, resets both lists and the connected
 * flag, then opens each port in turn. CommandReceivedEvent, which each port's device raises, picks
 * the connected module and moves failed ports, and ports that reply after a module was found, from
 * the open list to the closed list. The scan loop and the handler share both lists and the flag.
 */
using System;
using System.Threading.Tasks;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;
using DorteNex.L2_Device.Communication;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using ZalleRex.GUI.Helper.EventArgs;
using ZalleRex.L2_Device;
using NLog;

namespace ZalleRex.GUI.Helper
{
    internal class PortScanner
    {
        #region Members

        /// <summary>
        /// Ports that opened and have not failed yet; the connected port stays in this list.
        /// </summary>
        private readonly List<ConnectableModule> _openPorts;
        /// <summary>
        /// Ports that failed to open, answered with an error or timeout, or replied after another
        /// port connected.
        /// </summary>
        private readonly List<ConnectableModule> _closedPorts;
        /// <summary>
        /// Set by the first answered GetInfo reply; from then on replies only retire ports.
        /// </summary>
        private bool _isConnected;
        #endregion

        #region Properties

        /// <summary>
        /// The logger is looked up on each access.
        /// </summary>
        private static Logger CurrentLogger => LogManager.GetCurrentClassLogger();

        #endregion

        #region Public Constructor

        public PortScanner()
        {
            _openPorts = new List<ConnectableModule>();
            _closedPorts = new List<ConnectableModule>();
            _isConnected = false;
        }

        #endregion

        #region Events

        /// <summary>
        /// Carries the found module, or a NullMag when nothing was found.
        /// </summary>
        public event EventHandler<PortScannerEventArgs> EventModuleFound;

        #endregion

        #region internal Methods
        internal async Task CheckPortsForModule()
        {
            // The previous scan's devices are closed before the lists are cleared; otherwise they
            // would stay open with no reference left here.
            foreach (var earlierPort in _openPorts.Concat(_closedPorts))
            {
                earlierPort.ComDevice.Close();
            }

            _openPorts.Clear();
            _closedPorts.Clear();
            _isConnected = false;

            // Ports are checked one after another, while replies from ports already opened can
            // reach CommandReceivedEvent meanwhile.
            foreach (var port in SerialPort.GetPortNames())
            {
                await CheckPort(port);
            }

            // With no port to ask, no reply can end the scan, so the scan ends here without a
            // module.
            if (_openPorts.Count == 0 && !_isConnected)
            {
                EventModuleFound?.Invoke(this, new PortScannerEventArgs(new NullMag()));
            }
        }

        internal async Task CheckPort(string port)
        {
            CurrentLogger.Log(LogLevel.Info, "Check port: " + port);
            ConnectableModule module = new ConnectableModule(port);
            // Listed as open before opening, so that a reply arriving while the port opens finds
            // its module.
            _openPorts.Add(module);
            bool isOpen = await IsPortOpen(module);

            // A port that failed to open is moved straight to the closed list.
            if (!isOpen)
            {
                _openPorts.Remove(module);
                _closedPorts.Add(module);
            }
        }

        internal async Task<bool> IsPortOpen(ConnectableModule module)
        {
            try
            {
                // Attached before opening so the earliest reply is handled; any exception while
                // opening yields false.
                module.ComDevice.CommandReceivedEvent += CommandReceivedEvent;
                // The open runs on the thread pool so the calling thread is not held while it
                // runs.
                await Task.Run(() => module.OpenConnection());
                CurrentLogger.Log(LogLevel.Info, "Open port: " + module.PortName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal void CommandReceivedEvent(object sender, AbstractCommand command)
        {
            if (!_isConnected)
            {
                // Only a GetInfo command in the Responsed state counts; the property pattern
                // checks the state and casts in one step.
                if (command is GetInfoCommand { State: AbstractCommand.CommandState.Responsed } getInfoCommand)
                {
                    // The sender is the port's ComDevice, so replies from devices no longer in the
                    // open list are ignored.
                    ConnectableModule module = _openPorts.FirstOrDefault(m => m.ComDevice == sender);
                    if (module == null) return;
                    // The module type in the reply chooses the concrete AbstractMag that wraps
                    // this port.
                    AbstractMag abstractMag = ConnectableModule.GetConnectedModule(getInfoCommand.ModuleType, module);
                    abstractMag.InitializeInfoCommandData(command);

                    EventModuleFound?.Invoke(this, new PortScannerEventArgs(abstractMag));
                    // Only this port's handler is removed; the module stays in the open list.
                    module.ComDevice.CommandReceivedEvent -= CommandReceivedEvent;
                    _isConnected = true;
                    CurrentLogger.Log(LogLevel.Info, "Connected to: " + module.PortName);

                    return;
                }
            }

            // Before a connection only Errored or Timeout retire a port and other states are
            // ignored; afterwards any command from another port retires it. Example: port A times
            // out and is closed, port B answers GetInfo and connects, then port C's next command
            // closes C.
            if (_isConnected || command.State is AbstractCommand.CommandState.Errored or AbstractCommand.CommandState.Timeout)
            {
                try
                {
                    ConnectableModule module = _openPorts.FirstOrDefault(m => m.ComDevice == sender);
                    if (module == null) return;
                    module.ComDevice.CommandReceivedEvent -= CommandReceivedEvent;

                    CurrentLogger.Log(LogLevel.Info, "Not connected: " + module.PortName);

                    _closedPorts.Add(module);
                    _openPorts.Remove(module);

                    // When the last open port fails and nothing connected, the scan ends here with
                    // a NullMag.
                    if (_openPorts.Count == 0 && !_isConnected)
                    {
                        EventModuleFound?.Invoke(this, new PortScannerEventArgs(new NullMag()));
                        CurrentLogger.Log(LogLevel.Info, "No Module found");
                    }
                }
                catch (Exception e)
                {
                    // Errors while retiring a port are logged and swallowed.
                    CurrentLogger.Log(LogLevel.Info, "Error during disconnect: " + e.Message);
                }
            }
        }

        #endregion

    }
}
