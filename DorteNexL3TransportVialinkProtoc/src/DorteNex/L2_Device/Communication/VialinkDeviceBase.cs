using DorteNex.L3_Transport;
using DorteNex.L3_Transport.Command;
using DorteNex.L4_Driver;
using DorteNex.L4_Driver.RS232;
using System.Collections.Generic;
using UTILS;

namespace DorteNex.L2_Device.Communication {
    /// <summary>
    /// Contravariant in T, so a handler written for a base command type can be attached where a
    /// more derived command is raised.
    /// </summary>
    public delegate void CommandReceived<in T>(object sender, T command);

    /// <summary>
    /// Base for a device on a serial port. It builds the protocol and driver and relays both their
    /// log events through this object's own log notifications.
    /// </summary>
    public abstract class VialinkDeviceBase : Loggable {
        /// <summary>
        /// Public and readonly, so every caller locks on the same instance for the lifetime of the
        /// device.
        /// </summary>
        public readonly object _syncObject;

        /// <summary>
        /// The protocol is created and its log events wired before the driver exists, so messages
        /// from either layer reach listeners as soon as both are built.
        /// </summary>
        protected VialinkDeviceBase(string portName, Protocols protocol) {
            _syncObject = new object();
            Protocol = ProtocolFactory.CreateProtocol(protocol);
            Protocol.LogInfo += (sender, level, message) => NotifyLogInfo(sender, level, message);
            Protocol.LogWarning += (sender, level, message) => NotifyLogWarning(sender, level, message);
            Protocol.LogException += (sender, level, message) => NotifyLogException(sender, level, message);
            // Always starts on an RS232 driver for the given port. SetDriver can replace it
            // afterwards.
            Driver = new RS232Driver(portName);
            // Must run after Driver is assigned, because it subscribes to the driver's events.
            AttachDriverEvents();
        }


        /// <summary>
        /// Any code that replaces the driver should go through SetDriver so the data handler moves
        /// with it.
        /// </summary>
        public IDevice<byte[]> Driver { get; protected set; }
        public IProtocol Protocol { get; protected set; }
        public Queue<AbstractCommand> Queue { get; set; }

        /// <summary>
        /// Event used to signal the reception of a command.
        /// </summary>
        public event CommandReceived<AbstractCommand> CommandReceivedEvent;

        /// <summary>
        /// Notify about a received command.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="command"></param>
        protected void NotifyCommandReceivedEvent(object sender, AbstractCommand command) {
            // The null-conditional call makes raising the event a no-op when nothing is
            // subscribed.
            CommandReceivedEvent?.Invoke(sender, command);
        }

        /// <summary>
        /// Attach all device driver events.
        /// </summary>
        private void AttachDriverEvents() {
            Driver.LogInfo += NotifyLogInfo;
            Driver.LogWarning += NotifyLogWarning;
            Driver.LogException += NotifyLogException;
            // Received bytes go to the subclass's handler, which decides how to parse them.
            Driver.DataReceivedEvent += Driver_DataReceivedEvent;
        }

        /// <summary>
        /// Assign a device driver.
        /// All events will be reattached to the new driver.
        /// </summary>
        /// <param name="driver">Device driver</param>
        public void SetDriver(IDevice<byte[]> driver) {
            // Detach the data handler and the log relays from the old driver first, so data from
            // both drivers is not handled twice and the old driver's logs are no longer relayed.
            Driver.DataReceivedEvent -= Driver_DataReceivedEvent;
            Driver.LogInfo -= NotifyLogInfo;
            Driver.LogWarning -= NotifyLogWarning;
            Driver.LogException -= NotifyLogException;
            Driver = driver;
            // Subscribes the log relays and the data handler on the new driver.
            AttachDriverEvents();
        }

        /// <summary>
        /// Driver event for data received.
        /// </summary>
        /// <param name="data">Received data</param>
        protected abstract void Driver_DataReceivedEvent(byte[] data);

        /// <summary>
        /// Close serial port.
        /// </summary>
        /// <returns>Indicating success</returns>
        public bool Close() {
            // This is logged before the close is attempted, so it appears even when the close
            // fails.
            NotifyLogInfo(this, ILoggable.Level.Info, "Close serial port.");
            // Returns the driver's result unchanged, and Open does the same.
            return Driver.Close();
        }

        /// <summary>
        /// Open serial port.
        /// </summary>
        /// <returns>Indicating success</returns>
        public bool Open() {
            return Driver.Open();
        }
    }
}
