/*
 * Holds button and home sensor states. ToString labels the home sensor value ActivationState, its
 * type's name, not its property name.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class GetSensorStateCommand : L3_Transport.Command.AbstractCommand
    {
        public Buttons ButtonState { get; set; }
        public ActivationState HomeSensorState { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()} -> " +
            $"ButtonState: {ButtonState} " +
            $"ActivationState: {HomeSensorState}";
        }
    }
}
