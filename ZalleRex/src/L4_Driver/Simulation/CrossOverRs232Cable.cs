/*
 * Simulates a crossover RS-232 cable: each endpoint's data-received event is wired to the other
 * endpoint's handler, so data from one side reaches the other.
 */
using DorteNex.L4_Driver.RS232;


namespace ZalleRex.L4_Driver.Simulation
{
	public class CrossOverRs232Cable
	{
		public MasterEndpoint MasterEndpoint { get; }
		public SlaveEndpoint SlaveEndpoint { get; }

		public CrossOverRs232Cable()
		{
			MasterEndpoint = new MasterEndpoint();
			SlaveEndpoint = new SlaveEndpoint();

			MasterEndpoint.MasterDataReceivedEvent += SlaveEndpoint.OnDataReceivedEvent;
			SlaveEndpoint.SlaveDataReceivedEvent += MasterEndpoint.OnDataReceivedEvent;
		}
	}
}
