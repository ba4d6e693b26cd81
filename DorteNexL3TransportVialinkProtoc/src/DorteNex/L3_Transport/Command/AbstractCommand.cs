/*
 * Base for every protocol command. It tracks the state, sequence number and an optional raw binary
 * form, and marks each of these JsonIgnore so they stay out of JSON output.
 */
using DorteNex.Utils;
using System;
using System.Text.Json.Serialization;
using UTILS;

namespace DorteNex.L3_Transport.Command
{
    public abstract class AbstractCommand : Serializable
    {
        public enum CommandState
        {
            Sent,
            Responsed,
            Errored,
            Timeout,
            WrongCommunicationMode
        }

        [JsonIgnore]
        public BinarySerializable? RawCommand { get; set; }

        /// <summary>
        /// Virtual so that a subclass can return false; the base always returns true.
        /// </summary>
        [JsonIgnore]
        public virtual bool HasResponse { get => true; }

        [JsonIgnore]
        public int SequenceNumber { get; set; }

        [JsonIgnore]
        public CommandState State { get; set; }

        public override string ToString() => $"{GetType().Name} ({State})";
    }
}
