/*
 * Command carrying a module's usage statistics as eleven unsigned 32-bit counters and times. Its
 * ToString prints every one of them after the base command text.
 */
using System.Text.Json.Serialization;
using DorteNex.L3_Transport.Command;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands.ExternalModules
{
    public class GetCycleCounterValueCommand : AbstractCommand
    {

        public uint CounterHeatingActivation { get; set; }

        public uint CounterCoolingActivation { get; set; }

        public uint TimeHeatingActivation { get; set; }

        public uint TimeCoolingActivation { get; set; }

        public uint CounterMotorActivation { get; set; }

        public uint CounterPersistentSavings { get; set; }

        public uint CounterErrors { get; set; }

        public uint CounterOnOffButtonPresses { get; set; }

        public uint CounterPositionButtonPresses { get; set; }

        public uint CounterTemperatureButtonPresses { get; set; }
        public uint CounterTotalOnTime { get; set; }

        /// <summary>
        /// Builds a single line: the base text (type name and state), then " -&gt; ", then each
        /// name and value separated by spaces. Example: "GetCycleCounterValueCommand (Responsed)
        /// -&gt; CounterHeatingActivation: 3 CounterCoolingActivation: 0 ...". The last pair,
        /// CounterTotalOnTime, has no trailing space, and each value prints as a non-negative whole
        /// number because every field is a uint.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + " -> " +
                $"CounterHeatingActivation: {CounterHeatingActivation} " +
                $"CounterCoolingActivation: {CounterCoolingActivation} " +
                $"TimeHeatingActivation: {TimeHeatingActivation} " +
                $"TimeCoolingActivation: {TimeCoolingActivation} " +
                $"CounterMotorActivation: {CounterMotorActivation} " +
                $"CounterPersistentSavings: {CounterPersistentSavings} " +
                $"CounterErrors: {CounterErrors} " +
                $"CounterOnOffButtonPresses: {CounterOnOffButtonPresses} " +
                $"CounterPositionButtonPresses: {CounterPositionButtonPresses} " +
                $"CounterTemperatureButtonPresses: {CounterTemperatureButtonPresses} " +
                $"CounterTotalOnTime: {CounterTotalOnTime}";
        }
    }
}
