/*
 * Holds the serial and module type written as factory settings. ToString prints both, and a null
 * serial shows as empty.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class SetFactorySettingsCommand : L3_Transport.Command.AbstractCommand
    {
        public string Serial { get; set; }
        public ModuleType ModuleType { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()} -> " +
            $"Serial: {Serial} " +
            $"ModuleType: {ModuleType} ";
        }
    }
}
