/*
 * Wraps a serial port in a master device that speaks the Vialink V18 protocol, opens it with an
 * info request, and picks the device class for a module type.
 */
using DorteNex.L2_Device.Communication;
using DorteNex.L3_Transport;
using DorteNex.L3_Transport.VialinkProtocol;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using UTILS;


namespace ZalleRex.L2_Device
{
	public class ConnectableModule
	{
		public string PortName { get; private set; }
		public MasterDevice ComDevice { get; private set; }

		public ConnectableModule(string portName)
		{
			PortName = portName;
			ComDevice = new MasterDevice(portName, Protocols.Vialink_V18);
		}

		public void OpenConnection()
		{
			ComDevice?.Open();
			// Sent only after Open, so the first exchange on the port is an info request.
			ComDevice?.Send(CommandFactory.CreateCommand(Command.GetInfo));
		}

		public static AbstractMag GetConnectedModule(ModuleType moduleType, ConnectableModule module)
		{
			switch (moduleType)
			{
				case ModuleType.ZALLEREX_MAG:
					return new Mag(module);
				case ModuleType.ZALLEREX_HEATMAG:
					return new HeatMag(module);
				// Any other module type yields a NullMag rather than null.
				default:
					return new NullMag();
			}
		}
	}
}
