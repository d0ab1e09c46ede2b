using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Modbus.Utility;

namespace Modbus.Data
{
    /// <summary>
    /// Represents a collection of IModbusMessageDataCollection objects.
    /// </summary>
    public class DiscreteCollection : Collection<bool>, IModbusMessageDataCollection
    {
	    /// <summary>
	    /// Initializes a new instance of the ModbusDataCollection class.
	    /// </summary>
	    public DiscreteCollection()
        {
        }

	    /// <summary>
	    /// Initializes a new instance of the ModbusDataCollection class.
	    /// </summary>
	    /// <param name="bits">The bits.</param>
	    public DiscreteCollection(params bool[] bits)
            : this((IList<bool>)bits)
        {
        }

	    /// <summary>
	    /// Initializes a new instance of the ModbusDataCollection class.
	    /// </summary>
	    /// <param name="bytes">The bytes.</param>
	    public DiscreteCollection(params byte[] bytes)
		: this((IList<bool>)new BitArray(bytes).ToBoolArray())
	        {
	        }

	    /// <summary>
	    /// Initializes a new instance of the ModbusDataCollection class.
	    /// </summary>
	    /// <param name="bits">The bits.</param>
	    public DiscreteCollection(IList<bool> bits)
		: base(bits.IsReadOnly ? new List<bool>(bits) : bits)
	        {
	        }


	    /// <summary>
	    /// Transform the discrete collection into an array of bytes where each discrete is converted to
	    /// actual bit that will be sent as part of modbus message.
	    /// </summary>
	    /// <returns>array of bytes</returns>
	    public byte[] NetworkBytes
	    {
		get
		{
			var bools = new bool[this.Count];
			this.CopyTo(bools, 0);
			// BitArray puts element 0 in the lowest bit of byte 0, the bit order this collection
			// sends.
			var bits = new BitArray(bools);
			// Length rounds up to whole bytes, and unused high bits of the last byte stay 0: 10
			// discretes give 2 bytes.
			var bytes = new byte[this.ByteCount];
			bits.CopyTo(bytes, 0);
			return bytes;
		}
	    }
	    /// <summary>
	    /// Gets the encoded byte count of the discrete collection.
	    /// </summary>
	    public byte ByteCount
	    {
		// Example: 9 discretes give (9 + 7) / 8 = 2. The result fits a byte only up to 2040
		// discretes (255 bytes).
		get { return (byte)((this.Count + 7)/8); }
	    }
    }
}
