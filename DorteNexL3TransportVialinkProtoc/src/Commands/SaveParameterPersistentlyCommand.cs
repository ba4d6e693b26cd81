/*
 * Carries the persistent category to save, and appends that category to the base text.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class SaveParameterPersistentlyCommand : L3_Transport.Command.AbstractCommand
    {
        public PersistentCategory SaveCategory { get; set; }
        public override string ToString()
        {
            return $"{base.ToString()} -> " +
            $"SaveCategory: {SaveCategory} ";
        }
    }
}
