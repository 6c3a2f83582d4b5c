using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Garvavan.Protocols.StdCommands
{
    /// <summary>
    /// A variable of the board: its value as the program holds it. Setting Value changes only that
    /// copy and raises PropertyChanged("Value") on a change; reading from the board (Decode) puts
    /// the value in place, and NotifyChanged then raises the same notifications.
    /// </summary>
    public class TargetVariable<T> : ITargetVariable, IMemoryImage
    {
        private T _value;

        public event PropertyChangedEventHandler PropertyChanged;

        public TargetVariable(string name, uint address, int size, TargetDataType dataType)
        {
            Name = name;
            Address = address;
            Size = size;
            DataType = dataType;
            if (typeof(T) == typeof(string)) _value = (T)(object)string.Empty;
        }

        public string Name { get; private set; }
        public uint Address { get; private set; }
        public int Size { get; private set; }
        public TargetDataType DataType { get; private set; }

        public T Value
        {
            get { return _value; }
            set
            {
                if (!EqualityComparer<T>.Default.Equals(_value, value))
                {
                    _value = value;
                    NotifyChanged();
                }
            }
        }

        public void NotifyChanged()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ValAsString"));
        }

        /// <summary>The value as text: numbers in the current culture, strings as they are.</summary>
        public virtual string ValAsString
        {
            get { return Convert.ToString(_value, CultureInfo.CurrentCulture); }
            set
            {
                string text = value.Trim();
                if (DataType == TargetDataType.Float) text = text.Replace(',', '.');
                Value = (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>The value's bytes as the board keeps them (little-endian; strings zero-padded).</summary>
        public byte[] Encode()
        {
            byte[] bytes;
            object v = _value;
            switch (DataType)
            {
                case TargetDataType.Byte: bytes = new[] { (byte)v }; break;
                case TargetDataType.UInt16: bytes = BitConverter.GetBytes((ushort)v); break;
                case TargetDataType.Int16: bytes = BitConverter.GetBytes((short)v); break;
                case TargetDataType.UInt32: bytes = BitConverter.GetBytes((uint)v); break;
                case TargetDataType.Float: bytes = BitConverter.GetBytes((float)v); break;
                case TargetDataType.String: bytes = Encoding.ASCII.GetBytes((string)v ?? ""); break;
                default: bytes = ((List<byte>)v ?? new List<byte>()).ToArray(); break;
            }
            Array.Resize(ref bytes, Size);
            return bytes;
        }

        /// <summary>Puts the value read from the board in place, raising nothing: true when it changed.</summary>
        public bool Decode(byte[] memory, int offset)
        {
            object v;
            switch (DataType)
            {
                case TargetDataType.Byte: v = memory[offset]; break;
                case TargetDataType.UInt16: v = BitConverter.ToUInt16(memory, offset); break;
                case TargetDataType.Int16: v = BitConverter.ToInt16(memory, offset); break;
                case TargetDataType.UInt32: v = BitConverter.ToUInt32(memory, offset); break;
                case TargetDataType.Float: v = BitConverter.ToSingle(memory, offset); break;
                case TargetDataType.String: v = Encoding.ASCII.GetString(memory, offset, Size).TrimEnd('\0'); break;
                default:
                    List<byte> bytes = memory.Skip(offset).Take(Size).ToList();
                    if (_value != null && ((List<byte>)(object)_value).SequenceEqual(bytes)) return false;
                    v = bytes;
                    break;
            }
            if (EqualityComparer<T>.Default.Equals(_value, (T)v)) return false;
            _value = (T)v;
            return true;
        }
    }
}
