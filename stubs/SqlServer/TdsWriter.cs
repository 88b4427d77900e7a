// Stand-in for SQL Server (not the real product): builds the tokens of a TDS 7.4 response (MS-TDS 2.2.7).
using System;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>The column types that the stand-in sends.</summary>
    internal enum ColumnKind { NVarChar, Int, BigInt, Bit, DateTime, Decimal, Float, VarBinary }

    internal sealed class TdsWriter
    {
        // Latin1_General_CI_AS
        internal static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        internal static readonly DateTime BaseDate = new DateTime(1900, 1, 1);
        private const string ServerName = "STANDIN";

        private readonly MemoryStream buffer = new MemoryStream();

        internal byte[] ToArray() { return buffer.ToArray(); }

        internal void Byte(int value) { buffer.WriteByte((byte)value); }
        internal void Bytes(byte[] value) { buffer.Write(value, 0, value.Length); }
        internal void UShort(int value) { Bytes(BitConverter.GetBytes((ushort)value)); }
        internal void Int(int value) { Bytes(BitConverter.GetBytes(value)); }
        internal void Long(long value) { Bytes(BitConverter.GetBytes(value)); }
        internal void BVarChar(string value) { Byte(value.Length); Bytes(Encoding.Unicode.GetBytes(value)); }
        internal void UsVarChar(string value) { UShort(value.Length); Bytes(Encoding.Unicode.GetBytes(value)); }

        /// <summary>ENVCHANGE with B_VARCHAR values (database, packet size).</summary>
        internal void EnvChange(int type, string newValue, string oldValue)
        {
            Byte(0xE3);
            UShort(3 + 2 * (newValue.Length + oldValue.Length));
            Byte(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        /// <summary>ENVCHANGE with B_VARBYTE values (collation, transactions).</summary>
        internal void EnvChange(int type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3);
            UShort(3 + newValue.Length + oldValue.Length);
            Byte(type);
            Byte(newValue.Length);
            Bytes(newValue);
            Byte(oldValue.Length);
            Bytes(oldValue);
        }

        internal void LoginAck()
        {
            const string program = "SQL Server stand-in";
            Byte(0xAD);
            UShort(1 + 4 + 1 + 2 * program.Length + 4);
            Byte(1);
            Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(program);
            Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
        }

        /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).</summary>
        internal void Done(int token, int status, int curCmd, long rowCount)
        {
            Byte(token);
            UShort(status);
            UShort(curCmd);
            Long(rowCount);
        }

        internal void ReturnStatus(int value)
        {
            Byte(0x79);
            Int(value);
        }

        /// <summary>ERROR (0xAA) when severity is over 10, else INFO (0xAB).</summary>
        internal void Message(int number, int severity, string text)
        {
            Byte(severity > 10 ? 0xAA : 0xAB);
            UShort(4 + 1 + 1 + 2 + 2 * text.Length + 1 + 2 * ServerName.Length + 1 + 4);
            Int(number);
            Byte(1);
            Byte(severity);
            UsVarChar(text);
            BVarChar(ServerName);
            BVarChar("");
            // The line number is always 1 and the procedure name is always empty, whereas SQL
            // Server reports where the message arose.
            Int(1);
        }

        internal void ColumnMetadata(string[] names, ColumnKind[] kinds, int[] scales)
        {
            Byte(0x81);
            UShort(names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                Int(0);
                // Every column is sent as nullable with user type 0, whatever the real column is,
                // whereas SQL Server sends each column's own flags.
                UShort(0x0001);
                switch (kinds[i])
                {
                    // Text and binary columns are always described as max (PLP) types, and
                    // decimals always have precision 38. SQL Server sends the declared length and
                    // precision instead.
                    case ColumnKind.NVarChar: Byte(0xE7); UShort(0xFFFF); Bytes(Collation); break;
                    case ColumnKind.Int: Byte(0x26); Byte(4); break;
                    case ColumnKind.BigInt: Byte(0x26); Byte(8); break;
                    case ColumnKind.Bit: Byte(0x68); Byte(1); break;
                    case ColumnKind.DateTime: Byte(0x6F); Byte(8); break;
                    case ColumnKind.Float: Byte(0x6D); Byte(8); break;
                    case ColumnKind.Decimal: Byte(0x6A); Byte(17); Byte(38); Byte(scales[i]); break;
                    case ColumnKind.VarBinary: Byte(0xA5); UShort(0xFFFF); break;
                }
                BVarChar(names[i]);
            }
        }

        internal void Row(object[] values, ColumnKind[] kinds, int[] scales)
        {
            Byte(0xD1);
            for (int i = 0; i < values.Length; i++)
                Value(values[i], kinds[i], scales[i]);
        }

        private void Value(object value, ColumnKind kind, int scale)
        {
            bool isNull = value == null || value == DBNull.Value;
            switch (kind)
            {
                case ColumnKind.NVarChar:
                case ColumnKind.VarBinary:
                    if (isNull) { Long(-1); return; }
                    byte[] data = kind == ColumnKind.VarBinary ? (byte[])value : Encoding.Unicode.GetBytes(Convert.ToString(value, SqlEngine.Invariant));
                    Long(data.Length);
                    if (data.Length > 0) { Int(data.Length); Bytes(data); }
                    Int(0);
                    return;
            }
            if (isNull) { Byte(0); return; }
            switch (kind)
            {
                case ColumnKind.Int: Byte(4); Int(Convert.ToInt32(value)); break;
                case ColumnKind.BigInt: Byte(8); Long(Convert.ToInt64(value)); break;
                case ColumnKind.Bit: Byte(1); Byte(Convert.ToInt64(value) != 0 ? 1 : 0); break;
                case ColumnKind.Float: Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(value))); break;
                case ColumnKind.DateTime:
                    DateTime date = SqlEngine.ParseDate(value);
                    int ticks = (int)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3);
                    int days = (date.Date - BaseDate).Days;
                    if (ticks >= 300 * 86400) { days++; ticks = 0; }
                    Byte(8); Int(days); Int(ticks);
                    break;
                case ColumnKind.Decimal:
                    decimal number = Convert.ToDecimal(value, SqlEngine.Invariant);
                    decimal scaled = Math.Abs(number);
                    for (int k = 0; k < scale; k++)
                        scaled *= 10;
                    int[] bits = decimal.GetBits(decimal.Truncate(scaled));
                    Byte(17); Byte(number < 0 ? 0 : 1); Int(bits[0]); Int(bits[1]); Int(bits[2]); Int(0);
                    break;
            }
        }
    }
}
