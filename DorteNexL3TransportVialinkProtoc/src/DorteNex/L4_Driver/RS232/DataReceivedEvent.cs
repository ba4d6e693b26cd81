/*
 * Handler type for incoming data; contravariant T lets broader handlers subscribe.
 */
namespace DorteNex.L4_Driver.RS232 {
    public delegate void DataReceivedEvent<in T>(T data);
}
