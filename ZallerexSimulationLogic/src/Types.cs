/*
 * Declares a PropertyChanged delegate; the events here use the namespace-level one.
 */
namespace ZallerexSimulationLogic
{
    public class Types
    {
        public Types() { }
        public delegate void PropertyChanged(object sender);
    }

    public delegate void PropertyChanged(object sender);
}
