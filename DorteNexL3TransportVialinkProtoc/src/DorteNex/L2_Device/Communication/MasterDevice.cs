/*
 * Sends commands through a driver and watches each one for a reply. Send stamps an increasing
 * sequence number, serializes the command through the protocol, starts a background watcher and
 * writes the bytes. Driver_DataReceivedEvent cancels the latest watcher, parses the reply into
 * commands and reports each one as Responsed. A watcher that sees no cancellation within
 * AnswerTimeoutMs marks its command Timeout and raises the same received event. Only one token
 * source field is kept, so incoming data cancels only the most recent Send's watcher.
 */
using DorteNex.L3_Transport;
using DorteNex.L3_Transport.Command;
using UTILS;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace DorteNex.L2_Device.Communication
{
    public class MasterDevice : VialinkDeviceBase
    {
        protected int SequenceNumber { get; set; }

        public int AnswerTimeoutMs { get; set; }
        /// <summary>
        /// The token source of the latest Send, which a reply cancels. Each watcher is handed its
        /// own source, so a newer Send does not change what an earlier watcher reads or cancels.
        /// </summary>
        private CancellationTokenSource CancellationToken { get; set; }
        private readonly int DEFAULT_ANSWER_TIMEOUT_MS = 1000;
        public bool IsConnected => Driver.IsOpen;

        public MasterDevice(string portName, Protocols protocol) : base(portName, protocol)
        {
            SequenceNumber = 0;
            AnswerTimeoutMs = DEFAULT_ANSWER_TIMEOUT_MS;
        }

        /// <summary>
        /// Polls every 20 ms until the source is cancelled or AnswerTimeoutMs has passed. The final
        /// Cancel closes the watcher's own source on both outcomes. If obj is not a (command,
        /// source) tuple, the method returns at once.
        /// </summary>
        public void SuperviseTimeoutMethod(object? obj)
        {
            Stopwatch watch = Stopwatch.StartNew();
            if (obj is (AbstractCommand command, CancellationTokenSource cancellation))
            {
                while (!cancellation.IsCancellationRequested && watch.Elapsed.TotalMilliseconds < AnswerTimeoutMs)
                {
                    Thread.Sleep(20);
                }

                if (watch.Elapsed.TotalMilliseconds > AnswerTimeoutMs)
                {
                    //timeout command
                    command.State = AbstractCommand.CommandState.Timeout;
                    NotifyCommandReceivedEvent(this, command);
                }

                cancellation.Cancel();
            }
        }

        public bool Send(AbstractCommand command)
        {
            // Post-increment: the first command sent gets 0, the next 1, and so on.
            command.SequenceNumber = SequenceNumber++;

            if ((Protocol as IProtocol<byte[], AbstractCommand>).AssembleRequest(command, out byte[] serializedMessage))
            {
                CancellationToken = new CancellationTokenSource();
                // The token goes into the state tuple and also into StartNew. If a reply cancels
                // it before the task is scheduled, the watcher never runs.
                Task.Factory.StartNew(SuperviseTimeoutMethod, (command, CancellationToken), CancellationToken.Token);
                Driver.Write(serializedMessage);
                NotifyLogInfo(this, ILoggable.Level.Debug, $"Send command {command.GetType().Name}");
                return true;
            }
            else
            {
                NotifyLogWarning(this, ILoggable.Level.Debug, $"Could not assemble request for command {command.GetType().Name}");
                return false;
            }
        }

        protected override void Driver_DataReceivedEvent(byte[] data)
        {
            IProtocol<byte[], AbstractCommand> protocol = (Protocol as IProtocol<byte[], AbstractCommand>)!;
            // The cancel happens before parsing, so even data that fails to parse stops the latest
            // watcher from reporting a timeout.
            CancellationToken?.Cancel();
            if (protocol.ParseResponse(data, out List<AbstractCommand> commands))
            {
                foreach (var command in commands)
                {
                    command.State = AbstractCommand.CommandState.Responsed;
                    NotifyCommandReceivedEvent(this, command);
                }
            }
            else
            {
                NotifyLogWarning(this, ILoggable.Level.Debug, $"Could not parse response");
            }
        }
    }
}
