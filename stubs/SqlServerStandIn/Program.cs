// Stand-in for Microsoft SQL Server: the staging, provider and user databases that the code reaches through
// System.Data.SqlClient. A small TDS 7.4 server on 127.0.0.1 that speaks the part of the protocol the client
// uses (pre-login without encryption, login, SQL batches, RPC calls, transaction manager requests, attention)
// and runs the statements against a SQLite file through Mono.Data.Sqlite, returning its result sets, row counts
// and errors. Any login is accepted. A new file gets the tables of schema.sql.
// Start: mono SqlServerStandIn.exe <port> [sqlite file]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string file = args.Length > 1 ? args[1] : "staging.db";
            TdsServer server = new TdsServer(int.Parse(args[0]), file);
            server.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1," + server.Port + " over " + file);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// Listens on 127.0.0.1 and serves each client connection on its own thread and SQLite connection.
    /// Port 0 takes a free port, read back from Port.
    /// </summary>
    public class TdsServer
    {
        readonly TcpListener listener;
        readonly string file;
        readonly List<TcpClient> clients = new List<TcpClient>();

        public TdsServer(int port, string file)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            this.file = file;
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public void Start()
        {
            if (!File.Exists(file))
            {
                using (SqliteConnection db = TdsSession.OpenDatabase(file))
                using (StreamReader schema = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("SqlServerStandIn.schema.sql")))
                using (SqliteCommand cmd = new SqliteCommand(schema.ReadToEnd(), db))
                    cmd.ExecuteNonQuery();
            }
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            lock (clients)
                foreach (TcpClient client in clients) client.Close();
        }

        void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                lock (clients) clients.Add(client);
                new Thread(() => new TdsSession(client, file).Run()) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>
    /// One client connection: reads TDS messages, answers each with one tabular-result message.
    /// </summary>
    class TdsSession
    {
        const byte SqlBatch = 1, Rpc = 3, Attention = 6, TransactionManager = 14, Login7 = 16, PreLogin = 18;
        const byte DoneToken = 0xFD, DoneProcToken = 0xFE, DoneInProcToken = 0xFF;
        const ushort DoneMore = 1, DoneError = 2, DoneCount = 0x10, DoneAttention = 0x20;
        const byte CurCmdSelect = 0xC1, CurCmdOther = 0xC3;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS
        static readonly DateTime SqlEpoch = new DateTime(1900, 1, 1);

        /// <summary>
        /// Stored procedures, written from their callers: their parameters in order, AS, their body.
        /// SP_GETVENDORS gives the active vendors of a return with their multipliers (StagDbBAL.GetDbProviders; its
        /// Oracle branch runs the same selection inline). sp_columns_managed is what SqlConnection.GetSchema("Columns")
        /// runs (ClsCollapsibleList): the columns of the tables, read from SQLite's own catalogue.
        /// </summary>
        static readonly Dictionary<string, string> Procedures = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "SP_GETVENDORS", "@RETURNID AS SELECT VENDORCODE, MULTIPLIER FROM TBL_XTRACTSCHEDULEAPP WHERE RETURNID = @RETURNID AND ISACTIVE = 1" },
            { "sp_columns_managed", "@Catalog, @Owner, @Table, @Column, @SchemaType AS SELECT 'dbo' AS TABLE_SCHEMA, m.name AS TABLE_NAME, "
                + "c.name AS COLUMN_NAME, c.cid + 1 AS ORDINAL_POSITION, lower(c.type) AS DATA_TYPE FROM sqlite_master m JOIN pragma_table_info(m.name) c "
                + "WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite\\_%' ESCAPE '\\' AND (@Owner IS NULL OR @Owner = 'dbo') "
                + "AND (@Table IS NULL OR m.name = @Table) AND (@Column IS NULL OR c.name = @Column) ORDER BY m.name, c.cid" }
        };

        readonly TcpClient client;
        readonly Stream net;
        readonly string file;
        SqliteConnection db;
        long transaction, lastTransaction;
        MemoryStream reply;
        BinaryWriter w;
        byte packetId;

        public TdsSession(TcpClient client, string file)
        {
            this.client = client;
            this.file = file;
            net = client.GetStream();
        }

        public static SqliteConnection OpenDatabase(string file)
        {
            SqliteConnection db = new SqliteConnection("Data Source=" + file + ";Version=3;Default Timeout=30");
            db.Open();
            return db;
        }

        public void Run()
        {
            try
            {
                using (client)
                using (db = OpenDatabase(file))
                {
                    byte type;
                    byte[] msg;
                    while ((msg = Read(out type)) != null)
                    {
                        reply = new MemoryStream();
                        w = new BinaryWriter(reply);
                        try
                        {
                            switch (type)
                            {
                                case PreLogin: PreLoginReply(); break;
                                case Login7: LoginReply(msg); break;
                                case SqlBatch:
                                    int headers = BitConverter.ToInt32(msg, 0);
                                    Execute(Encoding.Unicode.GetString(msg, headers, msg.Length - headers), null, false);
                                    break;
                                case Rpc: RpcReply(msg); break;
                                case TransactionManager: TransactionReply(msg); break;
                                case Attention: Done(DoneToken, DoneAttention, 0, 0); break;
                                default: throw new NotSupportedException("TDS message type " + type + " is not supported.");
                            }
                        }
                        catch (Exception ex)
                        {
                            // a request it cannot read: the reply so far is dropped for the error
                            reply = new MemoryStream();
                            w = new BinaryWriter(reply);
                            Error(ex.Message, 50000);
                            Done(DoneToken, DoneError, 0, 0);
                        }
                        Send();
                    }
                }
            }
            catch (Exception)
            {
                // the client went away or the server stopped: this connection ends, the server goes on
            }
        }

        byte[] Read(out byte type)
        {
            MemoryStream body = new MemoryStream();
            type = 0;
            while (true)
            {
                byte[] header = ReadExactly(8);
                if (header == null) return null;
                type = header[0];
                byte[] data = ReadExactly(((header[2] << 8) | header[3]) - 8);
                if (data == null) return null;
                body.Write(data, 0, data.Length);
                if ((header[1] & 1) != 0) return body.ToArray();
            }
        }

        byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            for (int done = 0, n; done < count; done += n)
                if ((n = net.Read(buffer, done, count - done)) == 0) return null;
            return buffer;
        }

        void Send()
        {
            byte[] data = reply.ToArray();
            // Every reply is cut into packets of at most 4096 bytes, header included, whatever
            // packet size the client asked for at login. SQL Server uses the negotiated size and
            // reports it in an environment change, which this code never sends.
            const int size = 4096 - 8;
            int offset = 0;
            do
            {
                int n = Math.Min(size, data.Length - offset);
                bool last = offset + n == data.Length;
                byte[] header = { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, ++packetId, 0 };
                net.Write(header, 0, 8);
                net.Write(data, offset, n);
                offset += n;
            } while (offset < data.Length);
        }

        /// <summary>
        /// Unlike SQL Server, which can negotiate TLS, this answer always refuses encryption, so a
        /// client that demands encryption fails at pre-login.
        /// </summary>
        void PreLoginReply()
        {
            // VERSION 12.0.2000, ENCRYPTION = not supported, INSTOPT = 0 (the instance matches), MARS = off.
            w.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF });
            w.Write(new byte[] { 12, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 });
        }

        /// <summary>
        /// Unlike SQL Server, no user name or password is checked here. Any Login7 gets the
        /// database environment change and a LOGINACK, and an empty database name gives master.
        /// </summary>
        void LoginReply(byte[] msg)
        {
            string database = Encoding.Unicode.GetString(msg, BitConverter.ToUInt16(msg, 68), BitConverter.ToUInt16(msg, 70) * 2);
            EnvChange(1, BVarchar(database == "" ? "master" : database), BVarchar("master"));
            EnvChange(7, new byte[] { 5 }, Collation, new byte[] { 0 });
            // The program name and build in the LOGINACK are fixed here, while SQL Server reports
            // its own. The build 12.0.2000 matches the one in the pre-login reply.
            byte[] name = BVarchar("SqlServerStandIn");
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + name.Length + 4));
            w.Write(new byte[] { 1, 0x74, 0, 0, 4 });
            w.Write(name);
            w.Write(new byte[] { 12, 0, 0x07, 0xD0 });
            Done(DoneToken, 0, 0, 0);
        }

        void RpcReply(byte[] msg)
        {
            int headers = BitConverter.ToInt32(msg, 0);
            BinaryReader r = new BinaryReader(new MemoryStream(msg, headers, msg.Length - headers));
            ushort nameLength = r.ReadUInt16();
            string proc = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "") : Ucs(r, nameLength);
            r.ReadUInt16();   // option flags
            List<SqliteParameter> prms = new List<SqliteParameter>();
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                string name = Ucs(r, r.ReadByte());
                r.ReadByte();   // status flags
                prms.Add(new SqliteParameter(name, ReadValue(r) ?? DBNull.Value));
            }
            string bare = proc.Substring(proc.LastIndexOf('.') + 1).Trim('[', ']');
            string sql;
            bool ok;
            if (proc == "sp_executesql")
            {
                sql = (string)prms[0].Value;
                prms.RemoveRange(0, Math.Min(2, prms.Count));   // the statement and the parameter declarations
                ok = Execute(sql, prms, true);
            }
            else if (Procedures.TryGetValue(bare, out sql))
                ok = Execute(sql.Substring(sql.IndexOf(" AS ") + 4), prms, true);
            else
            {
                // Only the names in Procedures exist here, and every other name gives error 2812.
                // SQL Server runs any procedure stored in the database.
                Error("Could not find stored procedure '" + proc + "'.", 2812);
                ok = false;
            }
            w.Write((byte)0x79);   // RETURNSTATUS
            w.Write(ok ? 0 : -6);
            Done(DoneProcToken, ok ? (ushort)0 : DoneError, 0, 0);
        }

        void TransactionReply(byte[] msg)
        {
            ushort request = BitConverter.ToUInt16(msg, BitConverter.ToInt32(msg, 0));
            if (request == 5)   // begin
            {
                new SqliteCommand("BEGIN", db).ExecuteNonQuery();
                transaction = ++lastTransaction;
                EnvChange(8, new byte[] { 8 }, BitConverter.GetBytes(transaction), new byte[] { 0 });
            }
            else if (request == 7 || request == 8)   // commit, rollback
            {
                new SqliteCommand(request == 7 ? "COMMIT" : "ROLLBACK", db).ExecuteNonQuery();
                EnvChange((byte)(request == 7 ? 9 : 10), new byte[] { 0, 8 }, BitConverter.GetBytes(transaction));
                transaction = 0;
            }
            else
                throw new NotSupportedException("Transaction manager request " + request + " is not supported.");
            Done(DoneToken, 0, 0, 0);
        }

        /// <summary>
        /// Runs one batch or procedure body; each result set goes out as column metadata, rows and a DONE token,
        /// then one DONE token with the count of changed rows, or an ERROR token.
        /// </summary>
        bool Execute(string sql, List<SqliteParameter> prms, bool inProc)
        {
            byte token = inProc ? DoneInProcToken : DoneToken;
            ushort more = inProc ? DoneMore : (ushort)0;
            try
            {
                Match exec = Regex.Match(sql, @"^\s*EXEC(?:UTE)?\s+(?:\w+\.)?(\w+)\s*(.*?)[\s;]*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                string proc;
                if (exec.Success && Procedures.TryGetValue(exec.Groups[1].Value, out proc))
                {
                    // EXEC proc arg, ...: the procedure's body, each of its parameters standing for the argument in its place
                    int split = proc.IndexOf(" AS ");
                    string[] names = proc.Substring(0, split).Split(',');
                    // Unlike SQL Server, the arguments are split at every comma and pasted into
                    // the body as text, so a quoted argument holding a comma is cut apart. A
                    // missing or blank argument becomes NULL.
                    string[] args = exec.Groups[2].Value.Split(',');
                    Dictionary<string, string> actual = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < names.Length; i++) actual[names[i].Trim()] = i < args.Length && args[i].Trim() != "" ? args[i].Trim() : "NULL";
                    sql = Regex.Replace(proc.Substring(split + 4), @"@\w+", p => actual[p.Value]);
                }
                using (SqliteCommand cmd = new SqliteCommand(Translate(sql), db))
                {
                    if (prms != null)
                        foreach (SqliteParameter p in prms) cmd.Parameters.Add(p);
                    using (SqliteDataReader rd = cmd.ExecuteReader())
                    {
                        do
                        {
                            if (rd.FieldCount > 0)
                                Done(token, (ushort)(DoneMore | DoneCount), CurCmdSelect, ResultSet(rd));
                        } while (rd.NextResult());
                        int changed = rd.RecordsAffected;
                        Done(token, (ushort)(more | (changed >= 0 ? DoneCount : 0)), CurCmdOther, Math.Max(changed, 0));
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Every failure is reported here with number 50000 and class 16, where SQL Server
                // gives each error its own number and severity.
                Error(ex.Message, 50000);
                Done(token, (ushort)(more | DoneError), 0, 0);
                return false;
            }
        }

        /// <summary>
        /// The T-SQL these callers send that SQLite does not take: ISNULL(a, b) is IFNULL(a, b) there.
        /// </summary>
        static string Translate(string sql)
        {
            // Only ISNULL is rewritten. Any other T-SQL that SQLite does not accept reaches SQLite
            // unchanged and fails with SQLite's own message.
            return Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
        }

        enum Kind { Int, BigInt, Decimal, Float, Bit, DateTime, Binary, Text }

        static Kind KindOf(Type t)
        {
            if (t == typeof(int) || t == typeof(short) || t == typeof(byte)) return Kind.Int;
            if (t == typeof(long)) return Kind.BigInt;
            if (t == typeof(decimal)) return Kind.Decimal;
            if (t == typeof(double) || t == typeof(float)) return Kind.Float;
            if (t == typeof(bool)) return Kind.Bit;
            if (t == typeof(DateTime)) return Kind.DateTime;
            return t == typeof(byte[]) ? Kind.Binary : Kind.Text;
        }

        /// <summary>
        /// Writes one result set. A column's type comes from its values (SQLite types each value), numbers
        /// widening to the widest among them, mixed kinds becoming text; a column of nulls takes its declared type.
        /// Decimals keep the scale their column declares.
        /// </summary>
        long ResultSet(SqliteDataReader rd)
        {
            int n = rd.FieldCount;
            List<object[]> rows = new List<object[]>();
            while (rd.Read())
            {
                object[] row = new object[n];
                for (int i = 0; i < n; i++) row[i] = rd.IsDBNull(i) ? null : rd.GetValue(i);
                rows.Add(row);
            }
            Kind[] kinds = new Kind[n];
            byte[] scales = new byte[n];
            bool[] large = new bool[n];
            for (int i = 0; i < n; i++)
            {
                Kind? kind = null;
                foreach (object[] row in rows)
                {
                    if (row[i] == null) continue;
                    Kind k = KindOf(row[i].GetType());
                    kind = kind == null || kind == k ? k : kind <= Kind.Float && k <= Kind.Float ? (Kind)Math.Max((int)kind, (int)k) : Kind.Text;
                    if (k == Kind.Decimal) scales[i] = Math.Max(scales[i], (byte)(decimal.GetBits((decimal)row[i])[3] >> 16));
                }
                if (kind == null)
                    try { kind = KindOf(rd.GetFieldType(i)); } catch (Exception) { kind = Kind.Text; }
                Match declared = Regex.Match(rd.GetDataTypeName(i) ?? "", @"^\s*(DECIMAL|NUMERIC)\s*\(\s*\d+\s*,\s*(\d+)\s*\)", RegexOptions.IgnoreCase);
                if (declared.Success) scales[i] = Math.Max(scales[i], byte.Parse(declared.Groups[2].Value));
                kinds[i] = kind.Value;
                foreach (object[] row in rows)
                    if (row[i] != null && (kinds[i] == Kind.Text ? Text(row[i]).Length > 4000 : kinds[i] == Kind.Binary && ((byte[])row[i]).Length > 8000))
                        large[i] = true;
            }
            w.Write((byte)0x81);   // COLMETADATA
            w.Write((ushort)n);
            for (int i = 0; i < n; i++)
            {
                w.Write(0);   // user type
                w.Write((ushort)1);   // nullable
                switch (kinds[i])
                {
                    case Kind.Int: w.Write(new byte[] { 0x26, 4 }); break;
                    case Kind.BigInt: w.Write(new byte[] { 0x26, 8 }); break;
                    // Precision is always sent as 38 here, whereas SQL Server sends the column's
                    // declared precision.
                    case Kind.Decimal: w.Write(new byte[] { 0x6A, 17, 38, scales[i] }); break;
                    case Kind.Float: w.Write(new byte[] { 0x6D, 8 }); break;
                    case Kind.Bit: w.Write(new byte[] { 0x68, 1 }); break;
                    case Kind.DateTime: w.Write(new byte[] { 0x6F, 8 }); break;
                    case Kind.Binary: w.Write((byte)0xA5); w.Write((ushort)(large[i] ? 0xFFFF : 8000)); break;
                    default: w.Write((byte)0xE7); w.Write((ushort)(large[i] ? 0xFFFF : 8000)); w.Write(Collation); break;
                }
                w.Write(BVarchar(rd.GetName(i)));
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);   // ROW
                for (int i = 0; i < n; i++) WriteValue(kinds[i], scales[i], large[i], row[i]);
            }
            return rows.Count;
        }

        void WriteValue(Kind kind, byte scale, bool large, object v)
        {
            if (v == null && kind <= Kind.DateTime) { w.Write((byte)0); return; }
            switch (kind)
            {
                case Kind.Int: w.Write((byte)4); w.Write(Convert.ToInt32(v)); break;
                case Kind.BigInt: w.Write((byte)8); w.Write(Convert.ToInt64(v)); break;
                case Kind.Float: w.Write((byte)8); w.Write(Convert.ToDouble(v)); break;
                case Kind.Bit: w.Write((byte)1); w.Write((bool)v); break;
                case Kind.Decimal:
                    decimal d = Convert.ToDecimal(v) + new decimal(0, 0, 0, false, scale);   // brings the value to the column's scale
                    int[] bits = decimal.GetBits(d);
                    w.Write((byte)17);
                    w.Write((byte)(d < 0 ? 0 : 1));
                    w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                    break;
                case Kind.DateTime:
                    DateTime t = (DateTime)v;
                    w.Write((byte)8);
                    w.Write((t.Date - SqlEpoch).Days);
                    w.Write((int)Math.Round(t.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
                    break;
                default:
                    byte[] data = v == null ? null : kind == Kind.Binary ? (byte[])v : Encoding.Unicode.GetBytes(Text(v));
                    if (large)
                    {
                        // PLP: total length, one chunk, terminator
                        w.Write(data == null ? ulong.MaxValue : (ulong)data.Length);
                        if (data == null) break;
                        if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
                        w.Write(0);
                    }
                    else if (data == null) w.Write((ushort)0xFFFF);
                    else { w.Write((ushort)data.Length); w.Write(data); }
                    break;
            }
        }

        static string Text(object v)
        {
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads one RPC parameter value (TYPE_INFO then the value) as the client sends it; null for NULL.
        /// </summary>
        static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            int length;
            switch (type)
            {
                case 0x26:   // INTN
                    r.ReadByte();
                    length = r.ReadByte();
                    return length == 0 ? null : length == 1 ? r.ReadByte() : length == 2 ? r.ReadInt16() : length == 4 ? (object)r.ReadInt32() : r.ReadInt64();
                case 0x68:   // BITN
                    r.ReadByte();
                    return r.ReadByte() == 0 ? null : (object)(r.ReadByte() != 0);
                case 0x6D:   // FLTN
                    r.ReadByte();
                    length = r.ReadByte();
                    return length == 0 ? null : length == 4 ? r.ReadSingle() : (object)r.ReadDouble();
                case 0x6A:   // DECIMALN
                case 0x6C:   // NUMERICN
                    r.ReadByte(); r.ReadByte();
                    byte scale = r.ReadByte();
                    length = r.ReadByte();
                    if (length == 0) return null;
                    bool positive = r.ReadByte() == 1;
                    byte[] magnitude = new byte[16];
                    r.Read(magnitude, 0, length - 1);
                    if (BitConverter.ToInt32(magnitude, 12) != 0) throw new OverflowException("A decimal parameter is out of range.");
                    return new decimal(BitConverter.ToInt32(magnitude, 0), BitConverter.ToInt32(magnitude, 4), BitConverter.ToInt32(magnitude, 8), !positive, scale);
                case 0x6F:   // DATETIMN
                    r.ReadByte();
                    length = r.ReadByte();
                    if (length == 0) return null;
                    if (length == 4) return SqlEpoch.AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16());
                    return SqlEpoch.AddDays(r.ReadInt32()).AddTicks((long)Math.Round(r.ReadInt32() * (double)TimeSpan.TicksPerSecond / 300));
                case 0x24:   // GUID
                    r.ReadByte();
                    return r.ReadByte() == 0 ? null : (object)new Guid(r.ReadBytes(16)).ToString();
                case 0xE7: case 0xEF:   // NVARCHAR, NCHAR
                case 0xA7: case 0xAF:   // VARCHAR, CHAR
                case 0xA5: case 0xAD:   // VARBINARY, BINARY
                    bool plp = r.ReadUInt16() == 0xFFFF;
                    if (type != 0xA5 && type != 0xAD) r.ReadBytes(5);   // collation
                    byte[] data = plp ? ReadPlp(r) : ReadBytes(r, r.ReadUInt16(), 0xFFFF);
                    return Decode(type, data);
                case 0x63: case 0x23:   // NTEXT, TEXT
                    r.ReadUInt32();
                    r.ReadBytes(5);
                    return Decode(type, ReadBytes(r, r.ReadUInt32(), 0xFFFFFFFF));
                default:
                    // Types not handled above, among them date, time, datetime2 and money, are
                    // refused here, though SQL Server takes them as RPC parameters.
                    throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
            }
        }

        static byte[] ReadBytes(BinaryReader r, uint length, uint nullLength)
        {
            return length == nullLength ? null : r.ReadBytes((int)length);
        }

        static byte[] ReadPlp(BinaryReader r)
        {
            if (r.ReadUInt64() == ulong.MaxValue) return null;
            MemoryStream data = new MemoryStream();
            for (uint chunk; (chunk = r.ReadUInt32()) != 0; ) data.Write(r.ReadBytes((int)chunk), 0, (int)chunk);
            return data.ToArray();
        }

        static object Decode(byte type, byte[] data)
        {
            if (data == null || type == 0xA5 || type == 0xAD) return data;
            return (type == 0xE7 || type == 0xEF || type == 0x63 ? Encoding.Unicode : Encoding.GetEncoding(1252)).GetString(data);
        }

        static string Ucs(BinaryReader r, int chars)
        {
            return Encoding.Unicode.GetString(r.ReadBytes(chars * 2));
        }

        static byte[] BVarchar(string s)
        {
            byte[] text = Encoding.Unicode.GetBytes(s);
            byte[] result = new byte[text.Length + 1];
            result[0] = (byte)s.Length;
            text.CopyTo(result, 1);
            return result;
        }

        void EnvChange(byte type, params byte[][] values)
        {
            int length = 1;
            foreach (byte[] v in values) length += v.Length;
            w.Write((byte)0xE3);
            w.Write((ushort)length);
            w.Write(type);
            foreach (byte[] v in values) w.Write(v);
        }

        void Done(byte token, ushort status, ushort curCmd, long count)
        {
            w.Write(token);
            w.Write(status);
            w.Write(curCmd);
            w.Write(count);
        }

        void Error(string message, int number)
        {
            byte[] text = Encoding.Unicode.GetBytes(message);
            byte[] server = BVarchar("127.0.0.1");
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + server.Length + 1 + 4));
            w.Write(number);
            w.Write((byte)1);    // state
            w.Write((byte)16);   // class: a user error
            w.Write((ushort)message.Length);
            w.Write(text);
            w.Write(server);
            // The procedure name is always empty and the line number always 0 here. SQL Server
            // fills them in for errors raised inside a procedure.
            w.Write((byte)0);    // procedure name
            w.Write(0);          // line number
        }
    }
}
