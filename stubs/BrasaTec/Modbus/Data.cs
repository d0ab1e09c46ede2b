// A replacement of the NModbus 1.x library's data store types (DataStore, IModbusMessageDataCollection),
// written for this project: only the members that its Modbus files call.
namespace Modbus.Data
{
    /// <summary>
    /// Data of a collection as it goes into a Modbus message.
    /// </summary>
    public interface IModbusMessageDataCollection
    {
        byte[] NetworkBytes { get; }
        byte ByteCount { get; }
    }

    /// <summary>
    /// The four tables of a slave; a register address is the index into its table.
    /// </summary>
    public class DataStore
    {
        private readonly DiscreteCollection _coilDiscretes = new DiscreteCollection();
        private readonly DiscreteCollection _inputDiscretes = new DiscreteCollection();
        private readonly RegisterCollection _holdingRegisters = new RegisterCollection();
        private readonly RegisterCollection _inputRegisters = new RegisterCollection();

        public DiscreteCollection CoilDiscretes { get { return _coilDiscretes; } }
        public DiscreteCollection InputDiscretes { get { return _inputDiscretes; } }
        public RegisterCollection HoldingRegisters { get { return _holdingRegisters; } }
        public RegisterCollection InputRegisters { get { return _inputRegisters; } }
    }
}
