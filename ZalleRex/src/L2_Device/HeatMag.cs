/*
 * Specializes the base device for the heat-capable module so that the HMI-defaults command carries
 * all six presets, including the three temperatures and the fan limit.
 */
using DorteNex.L3_Transport;
using DorteNex.L3_Transport.VialinkProtocol;
using DorteNex.L3_Transport.VialinkProtocol.Commands;

namespace ZalleRex.L2_Device
{
	public class HeatMag : Mag
	{
		public HeatMag(string portName) : base(portName)
		{
		}

		public HeatMag(ConnectableModule module) : base(module)
		{
		}

		public override void SetHmiDefaults(HmiDefaults values)
		{
			var commandObj = CommandFactory.CreateCommand(Command.SetHmiDefaults);
			// If the factory returns another command type, no fields are set but the command is
			// still sent.
			if (commandObj is SetHmiDefaultsCommand command)
			{
				command.LowMagneticPosition = values.LowMagneticPosition;
				command.HighMagneticPosition = values.HighMagneticPosition;
				command.TargetTemperature1 = values.Temperature1;
				command.TargetTemperature2 = values.Temperature2;
				command.TargetTemperature3 = values.Temperature3;
				// Narrowed to a byte, so 300 becomes 44 (300 − 256).
				command.MaximalFanPower = (byte)values.MaximalFanPower;
			}
			ComDevice?.Send(commandObj);
		}
	}
}
