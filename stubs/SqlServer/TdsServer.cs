// Stand-in for SQL Server (not the real product): a TDS 7.4 listener (MS-TDS) on 127.0.0.1 that serves
// System.Data.SqlClient, one SQLite connection for each client connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public sealed class TdsServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly string database;
        private int nextSpid = 51;

        /// <summary>Runs the script on the database file when the file is new.</summary>
        public TdsServer(int port, string databaseFile, string scriptFile)
        {
            database = databaseFile;
            SqlEngine.CreateDatabase(databaseFile, scriptFile);
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Stop();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                TdsSession session = new TdsSession(client, new SqlEngine(database), Interlocked.Increment(ref nextSpid));
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>One client connection: reads its requests and answers them.</summary>
    internal sealed class TdsSession
    {
        private const int PacketBatch = 1, PacketRpc = 3, PacketReply = 4, PacketTransaction = 14, PacketLogin = 16, PacketPrelogin = 18;
        private const int Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        private const int DoneError = 0x02;

        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly SqlEngine engine;
        private readonly int spid;
        private int packetSize = 4096, newPacketSize;
        private long transactionID;

        internal TdsSession(TcpClient client, SqlEngine engine, int spid)
        {
            this.client = client;
            this.stream = client.GetStream();
            this.engine = engine;
            this.spid = spid;
        }

        internal void Run()
        {
            try
            {
                int type, status;
                byte[] message;
                while ((message = ReadMessage(out type, out status)) != null)
                {
                    if ((status & 0x08) != 0)
                        engine.Reset();
                    TdsWriter w = new TdsWriter();
                    try
                    {
                        switch (type)
                        {
                            case PacketPrelogin: Prelogin(w); break;
                            case PacketLogin: Login(message, w); break;
                            case PacketBatch: Batch(message, w); break;
                            case PacketRpc: Rpc(message, w); break;
                            case PacketTransaction: Transaction(message, w); break;
                            default: throw new NotSupportedException("Request type " + type + " is not served.");
                        }
                    }
                    catch (Exception e)
                    {
                        w = new TdsWriter();
                        // Every failure becomes error 50000 at severity 16, with the exception
                        // message as its text. SQL Server instead sends the number of the actual
                        // error, such as 208 for an unknown object.
                        w.Message(50000, 16, e.Message);
                        w.Done(Done, DoneError, 0, 0);
                    }
                    Send(w.ToArray());
                    if (newPacketSize > 0)
                    {
                        packetSize = newPacketSize;
                        newPacketSize = 0;
                    }
                }
            }
            catch (IOException) { }
            finally
            {
                engine.Dispose();
                client.Close();
            }
        }

        /// <summary>The payload of one request, which may span several packets; null at the end of the stream.</summary>
        private byte[] ReadMessage(out int type, out int status)
        {
            MemoryStream payload = new MemoryStream();
            byte[] header = new byte[8];
            type = status = 0;
            do
            {
                if (!ReadFully(header, 8))
                    return null;
                if (payload.Length == 0)
                {
                    type = header[0];
                    status = header[1];
                }
                int length = (header[2] << 8) | header[3];
                byte[] data = new byte[length - 8];
                if (!ReadFully(data, data.Length))
                    return null;
                payload.Write(data, 0, data.Length);
            }
            while ((header[1] & 0x01) == 0);
            return payload.ToArray();
        }

        private bool ReadFully(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                    return false;
                read += n;
            }
            return true;
        }

        /// <summary>Sends a response in packets of the negotiated size.</summary>
        private void Send(byte[] payload)
        {
            int chunk = packetSize - 8, packetID = 1;
            for (int offset = 0; offset == 0 || offset < payload.Length; offset += chunk)
            {
                int length = Math.Min(chunk, payload.Length - offset);
                bool last = offset + length >= payload.Length;
                byte[] packet = new byte[length + 8];
                packet[0] = PacketReply;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                packet[4] = (byte)(spid >> 8);
                packet[5] = (byte)spid;
                packet[6] = (byte)packetID++;
                Array.Copy(payload, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
            }
        }

        /// <summary>Options VERSION, ENCRYPTION (not supported), INSTOPT, THREADID and MARS (off).</summary>
        private static void Prelogin(TdsWriter w)
        {
            byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                w.Byte(i);
                w.Byte(offset >> 8); w.Byte(offset);
                w.Byte(options[i].Length >> 8); w.Byte(options[i].Length);
                offset += options[i].Length;
            }
            w.Byte(0xFF);
            foreach (byte[] option in options)
                w.Bytes(option);
        }

        /// <summary>Accepts any LOGIN7; takes its packet size and database.</summary>
        private void Login(byte[] login, TdsWriter w)
        {
            int requested = BitConverter.ToInt32(login, 8);
            string database = Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, 68), 2 * BitConverter.ToUInt16(login, 70));
            if (database.Length == 0)
                database = "master";
            // Any database name is accepted without checking that it exists, whereas SQL Server
            // refuses a login to a database it does not have.
            engine.Database = database;
            w.EnvChange(1, database, "master");
            w.EnvChange(7, TdsWriter.Collation, new byte[0]);
            w.LoginAck();
            int size = Math.Max(512, Math.Min(32767, requested == 0 ? 4096 : requested));
            w.EnvChange(4, size.ToString(), packetSize.ToString());
            w.Done(Done, 0, 0, 0);
            newPacketSize = size;
        }

        /// <summary>Skips ALL_HEADERS (MS-TDS 2.2.5.3).</summary>
        private static TdsReader Body(byte[] message)
        {
            TdsReader r = new TdsReader(message);
            r.Position = BitConverter.ToInt32(message, 0);
            return r;
        }

        private void Batch(byte[] message, TdsWriter w)
        {
            TdsReader r = Body(message);
            string sql = Encoding.Unicode.GetString(message, r.Position, message.Length - r.Position);
            engine.Run(sql, new Dictionary<string, object>(), w, Done);
        }

        /// <summary>sp_executesql (ProcID 10) or a stored procedure by name.</summary>
        private void Rpc(byte[] message, TdsWriter w)
        {
            TdsReader r = Body(message);
            int nameLength = r.UShort();
            // Other system procedures called by ProcID get an empty name here and go to
            // RunProcedure, whereas SQL Server runs them.
            string name = nameLength == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "") : r.Unicode(nameLength);
            r.UShort();
            List<string> names = new List<string>();
            List<object> values = new List<object>();
            while (r.Position < message.Length)
            {
                names.Add(r.Unicode(r.Byte()));
                // The parameter status byte is skipped, so output parameters never come back as
                // RETURNVALUE tokens, which SQL Server sends for them.
                r.Byte();
                values.Add(r.Value());
            }
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            for (int i = 0; i < names.Count; i++)
            {
                if (names[i].Length > 0)
                    parameters[names[i]] = values[i];
            }
            bool ok = name == "sp_executesql"
                ? engine.Run((string)values[0], parameters, w, DoneInProc)
                : engine.RunProcedure(name, parameters, w);
            w.ReturnStatus(ok ? 0 : -6);
            w.Done(DoneProc, ok ? 0 : DoneError, 0, 0);
        }

        /// <summary>TransactionManager requests: begin (5), commit (7), rollback (8).</summary>
        private void Transaction(byte[] message, TdsWriter w)
        {
            TdsReader r = Body(message);
            int request = r.UShort();
            byte[] current = BitConverter.GetBytes(transactionID);
            switch (request)
            {
                case 5:
                    // The isolation level and transaction name that follow a begin request are
                    // ignored here, whereas SQL Server applies them.
                    engine.Execute("BEGIN");
                    transactionID++;
                    w.EnvChange(8, BitConverter.GetBytes(transactionID), new byte[0]);
                    break;
                case 7:
                    engine.Execute("COMMIT");
                    w.EnvChange(9, new byte[0], current);
                    break;
                case 8:
                    engine.Execute("ROLLBACK");
                    w.EnvChange(10, new byte[0], current);
                    break;
                // Other TransactionManager requests, such as promote (6) or save (9), get an error
                // here, whereas SQL Server serves them.
                default:
                    throw new NotSupportedException("Transaction request " + request + " is not served.");
            }
            w.Done(Done, 0, 0, 0);
        }
    }

    /// <summary>Reads the values of a request (little-endian, MS-TDS 2.2.5).</summary>
    internal sealed class TdsReader
    {
        private readonly byte[] data;
        internal int Position;

        internal TdsReader(byte[] data) { this.data = data; }

        internal int Byte() { return data[Position++]; }
        internal int UShort() { Position += 2; return BitConverter.ToUInt16(data, Position - 2); }
        internal byte[] Bytes(int count)
        {
            byte[] value = new byte[count];
            Array.Copy(data, Position, value, 0, count);
            Position += count;
            return value;
        }
        internal string Unicode(int chars) { return Encoding.Unicode.GetString(Bytes(2 * chars)); }

        /// <summary>A parameter's TYPE_INFO and value: nvarchar, varbinary (also max), int, bigint, bit, float, decimal, datetime.</summary>
        internal object Value()
        {
            int type = Byte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F:
                    Byte();
                    int length = Byte();
                    if (length == 0)
                        return DBNull.Value;
                    byte[] b = Bytes(length);
                    if (type == 0x68)
                        return b[0] != 0;
                    if (type == 0x6D)
                        return length == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                    if (type == 0x6F)
                        return TdsWriter.BaseDate.AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
                    return length == 8 ? BitConverter.ToInt64(b, 0) : length == 4 ? BitConverter.ToInt32(b, 0) : length == 2 ? BitConverter.ToInt16(b, 0) : (object)b[0];
                case 0x6A: case 0x6C:
                    Byte(); Byte();
                    int scale = Byte(), size = Byte();
                    if (size == 0)
                        return DBNull.Value;
                    bool positive = Byte() == 1;
                    byte[] m = new byte[16];
                    Array.Copy(Bytes(size - 1), m, size - 1);
                    return new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), !positive, (byte)scale);
                case 0xE7: case 0xA5:
                    int max = UShort();
                    if (type == 0xE7)
                        Bytes(5);
                    byte[] value = max == 0xFFFF ? Plp() : ShortValue();
                    if (value == null)
                        return DBNull.Value;
                    return type == 0xE7 ? Encoding.Unicode.GetString(value) : (object)value;
                default:
                    throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not served.");
            }
        }

        private byte[] ShortValue()
        {
            int length = UShort();
            return length == 0xFFFF ? null : Bytes(length);
        }

        /// <summary>A partially length-prefixed value: total length, then chunks up to a zero-length one.</summary>
        private byte[] Plp()
        {
            ulong total = BitConverter.ToUInt64(Bytes(8), 0);
            if (total == ulong.MaxValue)
                return null;
            MemoryStream value = new MemoryStream();
            int chunk;
            while ((chunk = BitConverter.ToInt32(Bytes(4), 0)) != 0)
                value.Write(Bytes(chunk), 0, chunk);
            return value.ToArray();
        }
    }
}
