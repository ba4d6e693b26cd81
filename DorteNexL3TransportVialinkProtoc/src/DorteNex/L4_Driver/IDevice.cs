/*
 * Device contract generic in its data type: Write and Receive report success as a bool, and
 * DataReceivedEvent pushes incoming data.
 */
using UTILS;

namespace DorteNex.L4_Driver {
    public interface IDevice<TBaseType> : IDevice, ILoggable {
        event RS232.DataReceivedEvent<TBaseType> DataReceivedEvent;

        bool Write(TBaseType data);

        bool Receive(out TBaseType data);

        bool Open();
        bool Close();
        bool IsOpen { get; }
    }

    /// <summary>
    /// A device without its data type.
    /// </summary>
    public interface IDevice {
    }
}
