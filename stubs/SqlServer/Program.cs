// SQL Server stand-in for the library's tests and example. No SQL Server can be had on these
// machines, so this small server listens on 127.0.0.1, speaks the part of TDS 7.4 that
// System.Data.SqlClient uses (PRELOGIN without TLS, LOGIN7, SQL batches, RPC sp_executesql and
// transaction requests), rewrites each T-SQL statement for SQLite and runs it on one in-memory
// SQLite database created from src/Schema.sql when it starts. Requests are served one at a time.
// Usage: SqlServer <port> [path of Schema.sql]
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

static class Program
{
    static void Main(string[] args)
    {
        var database = new Database(File.ReadAllText(args.Length > 1 ? args[1] : "src/Schema.sql"));
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on " + listener.LocalEndpoint);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new Session(client, database).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>The one SQLite database, and the T-SQL to SQLite rewriting.</summary>
sealed class Database
{
    const RegexOptions Ignore = RegexOptions.IgnoreCase;
    readonly SqliteConnection connection = new SqliteConnection("Data Source=:memory:");

    /// <summary>Held while one request runs, so requests are served one at a time.</summary>
    public readonly object Gate = new object();

    public Database(string schema)
    {
        connection.Open();
        string sql = Regex.Replace(schema, @"\[dbo\]\.", "", Ignore);
        sql = Regex.Replace(sql, @"\bINT\s+IDENTITY\s*(\(\s*\d+\s*,\s*\d+\s*\))?\s+NOT\s+NULL\s+PRIMARY\s+KEY",
            "INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL", Ignore);
        sql = Regex.Replace(sql, @"\(\s*MAX\s*\)", "", Ignore);
        Run(sql);
    }

    public void Run(string sql)
    {
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        command.ExecuteNonQuery();
    }

    public SqliteCommand Command(string sql, List<KeyValuePair<string, object>> parameters)
    {
        var command = connection.CreateCommand();
        command.CommandText = sql;
        foreach (var parameter in parameters)
            command.Parameters.AddWithValue(parameter.Key, parameter.Value);
        return command;
    }

    /// <summary>
    /// Splits a request into its statements (an INSERT and the SELECT of its identity come in
    /// one text with no semicolon; each starts a line) and rewrites each one for SQLite.
    /// </summary>
    public static IEnumerable<string> Statements(string tsql)
    {
        foreach (string part in Regex.Split(tsql, @"(?m)^(?=(?:SELECT|INSERT|UPDATE|DELETE)\b)", Ignore))
        {
            if (part.Trim().Length == 0)
                continue;
            string sql = Regex.Replace(part, @"\[dbo\]\.", "", Ignore);
            sql = Regex.Replace(sql, @"CONVERT\(\s*Int\s*,\s*SCOPE_IDENTITY\(\)\s*\)", "last_insert_rowid()", Ignore);
            sql = Regex.Replace(sql, @"CONVERT\(\s*NVarChar\s*,([^()]+)\)", "CAST($1 AS TEXT)", Ignore);
            Match top = Regex.Match(sql, @"^(\s*SELECT\s+)TOP\s*\(([^)]+)\)", Ignore);
            if (top.Success)
                sql = top.Groups[1].Value + sql.Substring(top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[2].Value;
            yield return sql;
        }
    }
}

/// <summary>One client connection: reads TDS messages and answers them.</summary>
sealed class Session
{
    const byte Tabular = 0x04;
    const ushort More = 0x01, Error = 0x02, Count = 0x10, Attention = 0x20, SelectCommand = 0xC1, DataCommand = 0xC5;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly DateTime BaseDate = new DateTime(1900, 1, 1);
    static long transactions;

    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly Database database;
    int packetSize = 4096;
    long transaction;

    public Session(TcpClient client, Database database)
    {
        this.client = client;
        this.stream = client.GetStream();
        this.database = database;
    }

    public void Run()
    {
        try
        {
            while (ReadMessage(out byte type, out byte[] message))
            {
                switch (type)
                {
                    case 0x12: Send(PreLoginAnswer()); break;
                    // The login never checks its user, password or database; only the packet size
                    // is read. SQL Server checks the credentials.
                    case 0x10: Send(Login(message)); break;
                    case 0x01: Send(Batch(message)); break;
                    case 0x03: Send(Rpc(message)); break;
                    case 0x0E: Send(TransactionRequest(message)); break;
                    // An attention only gets its acknowledging DONE; nothing is cancelled.
                    case 0x06: Send(new Tokens().Done(0xFD, Attention, 0).ToArray()); break;
                    default: return;
                }
            }
        }
        catch (IOException)
        {
        }
        finally
        {
            client.Close();
        }
    }

    bool ReadMessage(out byte type, out byte[] message)
    {
        var body = new MemoryStream();
        var header = new byte[8];
        type = 0;
        while (true)
        {
            if (!ReadExactly(header))
            {
                message = null;
                return false;
            }
            type = header[0];
            var data = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
            if (!ReadExactly(data))
            {
                message = null;
                return false;
            }
            body.Write(data);
            if ((header[1] & 0x01) != 0)
                break;
        }
        message = body.ToArray();
        return true;
    }

    bool ReadExactly(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n == 0)
                return false;
            read += n;
        }
        return true;
    }

    void Send(byte[] payload)
    {
        int chunk = packetSize - 8, offset = 0;
        byte packetId = 1;
        do
        {
            int length = Math.Min(chunk, payload.Length - offset);
            var packet = new byte[length + 8];
            packet[0] = Tabular;
            packet[1] = (byte)(offset + length == payload.Length ? 0x01 : 0x00);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)packet.Length);
            packet[6] = packetId++;
            Array.Copy(payload, offset, packet, 8, length);
            stream.Write(packet);
            offset += length;
        }
        while (offset < payload.Length);
    }

    /// <summary>VERSION 11.0.2100, ENCRYPTION not supported (so no TLS follows), INSTOPT, THREADID, MARS off.</summary>
    static byte[] PreLoginAnswer()
    {
        // ENCRYPTION is always answered as not supported, whatever the client asked. SQL Server
        // can negotiate TLS here.
        var options = new (byte Token, byte[] Data)[]
        {
            (0x00, new byte[] { 11, 0, 0x08, 0x34, 0, 0 }), (0x01, new byte[] { 0x02 }), (0x02, new byte[] { 0 }),
            (0x03, new byte[4]), (0x04, new byte[] { 0 }),
        };
        var answer = new List<byte>();
        int offset = options.Length * 5 + 1;
        foreach (var option in options)
        {
            answer.Add(option.Token);
            answer.AddRange(new[] { (byte)(offset >> 8), (byte)offset, (byte)0, (byte)option.Data.Length });
            offset += option.Data.Length;
        }
        answer.Add(0xFF);
        foreach (var option in options)
            answer.AddRange(option.Data);
        return answer.ToArray();
    }

    byte[] Login(byte[] login)
    {
        int requested = BinaryPrimitives.ReadInt32LittleEndian(login.AsSpan(8));
        var tokens = new Tokens()
            .EnvChange(1, "dblandarel", "master")
            .EnvChange(7, Collation, Array.Empty<byte>())
            .EnvChange(2, "us_english", "")
            .LoginAck()
            .EnvChange(4, requested.ToString(), packetSize.ToString())
            .Done(0xFD, 0, 0);
        packetSize = requested;
        return tokens.ToArray();
    }

    static int SkipAllHeaders(byte[] message) => BinaryPrimitives.ReadInt32LittleEndian(message);

    byte[] Batch(byte[] message)
    {
        int start = SkipAllHeaders(message);
        string sql = Encoding.Unicode.GetString(message, start, message.Length - start);
        return Execute(sql, new List<KeyValuePair<string, object>>(), 0xFD);
    }

    /// <summary>RPC: only sp_executesql (procedure id 10): @stmt, @params, then the typed values.</summary>
    byte[] Rpc(byte[] message)
    {
        var reader = new ParameterReader(message, SkipAllHeaders(message));
        ushort nameLength = reader.UInt16();
        int procedure = nameLength == 0xFFFF ? reader.UInt16() : -1;
        if (procedure == -1)
            reader.Skip(nameLength * 2);
        reader.Skip(2);
        var values = new List<KeyValuePair<string, object>>();
        while (!reader.AtEnd)
            values.Add(reader.Parameter());
        if (procedure != 10 || values.Count == 0)
        {
            // Any procedure other than sp_executesql gets this error. SQL Server would run the
            // named procedure.
            return new Tokens().Error("Only sp_executesql is served by this stand-in")
                .Done(0xFE, Error, 0).ToArray();
        }
        string sql = (string)values[0].Value;
        return Execute(sql, values.Skip(values.Count > 1 ? 2 : 1).ToList(), 0xFF);
    }

    /// <summary>
    /// Runs each statement and answers its rows or its row count: DONEINPROC for an RPC, then
    /// RETURNSTATUS and DONEPROC; DONE for a batch. A failing statement answers an ERROR token.
    /// </summary>
    byte[] Execute(string sql, List<KeyValuePair<string, object>> parameters, byte done)
    {
        var tokens = new Tokens();
        ushort final = 0;
        lock (database.Gate)
        {
            try
            {
                foreach (string statement in Database.Statements(sql))
                {
                    using var command = database.Command(statement, parameters);
                    using var reader = command.ExecuteReader();
                    bool select = reader.FieldCount > 0;
                    long rows = select ? tokens.ResultSet(reader) : reader.RecordsAffected;
                    // SqlClient adds a count to RecordsAffected only when its command is no SELECT.
                    tokens.Done(done, More | Count, rows, select ? SelectCommand : DataCommand);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("stand-in: " + e.Message + "\n" + sql);
                tokens.Error(e.Message);
                final = Error;
            }
        }
        if (done == 0xFF)
            return tokens.ReturnStatus().Done(0xFE, final, 0).ToArray();
        return tokens.Done(0xFD, final, 0).ToArray();
    }

    /// <summary>TransactionManager: 5 begin, 7 commit, 8 rollback, mapped to SQLite's own.</summary>
    byte[] TransactionRequest(byte[] message)
    {
        ushort request = BinaryPrimitives.ReadUInt16LittleEndian(message.AsSpan(SkipAllHeaders(message)));
        var tokens = new Tokens();
        lock (database.Gate)
        {
            try
            {
                // Other transaction requests, such as a save point, are answered as done with
                // nothing run.
                if (request == 5)
                {
                    // All sessions share one SQLite connection, so this BEGIN also covers every
                    // other session's statements until COMMIT or ROLLBACK. In SQL Server a
                    // transaction belongs to its own session.
                    database.Run("BEGIN");
                    transaction = Interlocked.Increment(ref transactions);
                    tokens.EnvChange(8, BitConverter.GetBytes(transaction), Array.Empty<byte>());
                }
                else if (request == 7 || request == 8)
                {
                    database.Run(request == 7 ? "COMMIT" : "ROLLBACK");
                    tokens.EnvChange((byte)(request == 7 ? 9 : 10), Array.Empty<byte>(), BitConverter.GetBytes(transaction));
                    transaction = 0;
                }
            }
            catch (SqliteException e)
            {
                return tokens.Error(e.Message).Done(0xFD, Error, 0).ToArray();
            }
        }
        return tokens.Done(0xFD, 0, 0).ToArray();
    }

    /// <summary>Reads the parameters of an RPC request, as values for SQLite.</summary>
    sealed class ParameterReader
    {
        readonly byte[] data;
        int position;

        public ParameterReader(byte[] data, int position)
        {
            this.data = data;
            this.position = position;
        }

        public bool AtEnd => position >= data.Length;

        public void Skip(int count) => position += count;

        public byte Byte() => data[position++];

        public ushort UInt16()
        {
            position += 2;
            return BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(position - 2));
        }

        public int Int32()
        {
            position += 4;
            return BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(position - 4));
        }

        ReadOnlySpan<byte> Bytes(int count)
        {
            position += count;
            return data.AsSpan(position - count, count);
        }

        string Text(int bytes) => Encoding.Unicode.GetString(Bytes(bytes));

        /// <summary>Name, status, TYPE_INFO, then the value; DateTime and Guid become text, bool 0/1.</summary>
        public KeyValuePair<string, object> Parameter()
        {
            string name = Text(Byte() * 2);
            Skip(1);
            byte type = Byte();
            object value;
            switch (type)
            {
                case 0x26: // INTN
                case 0x68: // BITN
                {
                    Skip(1);
                    int length = Byte();
                    value = length switch
                    {
                        0 => DBNull.Value,
                        1 => (long)Byte(),
                        2 => (long)(short)UInt16(),
                        4 => (long)Int32(),
                        _ => BinaryPrimitives.ReadInt64LittleEndian(Bytes(8)),
                    };
                    break;
                }
                case 0x6F: // DATETIMN
                {
                    Skip(1);
                    int length = Byte();
                    if (length == 0)
                        value = DBNull.Value;
                    else if (length == 4)
                        value = Tokens.DateText(BaseDate.AddDays(UInt16()).AddMinutes(UInt16()));
                    else
                        value = Tokens.DateText(BaseDate.AddDays(Int32()).AddMilliseconds(Math.Round((uint)Int32() * 10 / 3.0)));
                    break;
                }
                case 0x24: // GUID
                    Skip(1);
                    value = Byte() == 0 ? DBNull.Value : new Guid(Bytes(16)).ToString();
                    break;
                case 0xE7: // NVARCHAR
                {
                    ushort max = UInt16();
                    Skip(5);
                    value = max == 0xFFFF ? PartlyLengthPrefixed() : ShortText();
                    break;
                }
                case 0x63: // NTEXT
                {
                    Skip(4 + 5);
                    int length = Int32();
                    value = length == -1 ? DBNull.Value : Text(length);
                    break;
                }
                default:
                    throw new IOException("Parameter type 0x" + type.ToString("X2") + " is not served");
            }
            return new KeyValuePair<string, object>(name, value);
        }

        object ShortText()
        {
            ushort length = UInt16();
            return length == 0xFFFF ? DBNull.Value : Text(length);
        }

        object PartlyLengthPrefixed()
        {
            ulong total = BinaryPrimitives.ReadUInt64LittleEndian(Bytes(8));
            if (total == ulong.MaxValue)
                return DBNull.Value;
            var text = new StringBuilder();
            for (int chunk = Int32(); chunk != 0; chunk = Int32())
                text.Append(Text(chunk));
            return text.ToString();
        }
    }

    /// <summary>Builds the tokens of one answer.</summary>
    sealed class Tokens
    {
        enum Kind { Int, Bit, DateTime, Guid, Text }

        readonly MemoryStream buffer = new MemoryStream();

        public byte[] ToArray() => buffer.ToArray();

        public static string DateText(DateTime value) => value.ToString("yyyy-MM-dd HH:mm:ss.fff");

        void Byte(int value) => buffer.WriteByte((byte)value);

        void UInt16(int value)
        {
            Span<byte> bytes = stackalloc byte[2];
            BinaryPrimitives.WriteUInt16LittleEndian(bytes, (ushort)value);
            buffer.Write(bytes);
        }

        void Int32(long value)
        {
            Span<byte> bytes = stackalloc byte[4];
            BinaryPrimitives.WriteInt32LittleEndian(bytes, (int)value);
            buffer.Write(bytes);
        }

        void Int64(long value)
        {
            Span<byte> bytes = stackalloc byte[8];
            BinaryPrimitives.WriteInt64LittleEndian(bytes, value);
            buffer.Write(bytes);
        }

        void Bytes(byte[] bytes) => buffer.Write(bytes);

        /// <summary>B_VARCHAR: a length in characters, then UTF-16.</summary>
        void ShortString(string text)
        {
            Byte(text.Length);
            Bytes(Encoding.Unicode.GetBytes(text));
        }

        /// <summary>ENVCHANGE: B_VARCHAR values (unit 2, a length in characters) or B_VARBYTE ones.</summary>
        public Tokens EnvChange(byte type, string newValue, string oldValue)
        {
            return EnvChange(type, Encoding.Unicode.GetBytes(newValue), Encoding.Unicode.GetBytes(oldValue), 2);
        }

        public Tokens EnvChange(byte type, byte[] newValue, byte[] oldValue, int unit = 1)
        {
            Byte(0xE3);
            UInt16(3 + newValue.Length + oldValue.Length);
            Byte(type);
            Byte(newValue.Length / unit);
            Bytes(newValue);
            Byte(oldValue.Length / unit);
            Bytes(oldValue);
            return this;
        }

        public Tokens LoginAck()
        {
            const string program = "Microsoft SQL Server";
            Byte(0xAD);
            UInt16(1 + 4 + 1 + program.Length * 2 + 4);
            Byte(1);
            Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            ShortString(program);
            Bytes(new byte[] { 11, 0, 0x08, 0x34 });
            return this;
        }

        public Tokens Done(byte token, ushort status, long rows, ushort command = 0)
        {
            Byte(token);
            UInt16(status);
            UInt16(command);
            Int64(rows);
            return this;
        }

        public Tokens ReturnStatus()
        {
            Byte(0x79);
            // The return status is always 0.
            Int32(0);
            return this;
        }

        public Tokens Error(string text)
        {
            const string server = "standin";
            Byte(0xAA);
            UInt16(4 + 1 + 1 + 2 + text.Length * 2 + 1 + server.Length * 2 + 1 + 4);
            // Every error carries number 50000, state 1 and class 16 with SQLite's message,
            // instead of SQL Server's own error numbers.
            Int32(50000);
            Byte(1);
            Byte(16);
            UInt16(text.Length);
            Bytes(Encoding.Unicode.GetBytes(text));
            ShortString(server);
            ShortString("");
            Int32(1);
            return this;
        }

        /// <summary>
        /// COLMETADATA typed from each column's declared type in the schema (or from its value
        /// when it has none, as COUNT(*) has), then one ROW a row; returns the row count.
        /// </summary>
        public long ResultSet(SqliteDataReader reader)
        {
            bool hasRow = reader.Read();
            var kinds = new Kind[reader.FieldCount];
            Byte(0x81);
            UInt16(kinds.Length);
            for (int i = 0; i < kinds.Length; i++)
            {
                kinds[i] = KindOf(reader, i);
                Int32(0);
                UInt16(0x0001);
                switch (kinds[i])
                {
                    case Kind.Int: Bytes(new byte[] { 0x26, 4 }); break;
                    case Kind.Bit: Bytes(new byte[] { 0x68, 1 }); break;
                    case Kind.DateTime: Bytes(new byte[] { 0x6F, 8 }); break;
                    case Kind.Guid: Bytes(new byte[] { 0x24, 16 }); break;
                    default:
                        Bytes(new byte[] { 0xE7, 0xFF, 0xFF });
                        Bytes(Collation);
                        break;
                }
                ShortString(reader.GetName(i));
            }
            long rows = 0;
            for (; hasRow; hasRow = reader.Read(), rows++)
            {
                Byte(0xD1);
                for (int i = 0; i < kinds.Length; i++)
                    Value(kinds[i], reader.IsDBNull(i) ? null : reader.GetValue(i));
            }
            return rows;
        }

        static Kind KindOf(SqliteDataReader reader, int ordinal)
        {
            string type;
            try
            {
                type = reader.GetDataTypeName(ordinal).ToUpperInvariant();
            }
            catch (InvalidOperationException)
            {
                type = "";
            }
            if (type.Contains("INT")) return Kind.Int;
            if (type == "BIT") return Kind.Bit;
            if (type.StartsWith("DATETIME")) return Kind.DateTime;
            if (type == "UNIQUEIDENTIFIER") return Kind.Guid;
            return Kind.Text;
        }

        void Value(Kind kind, object value)
        {
            if (kind == Kind.Text)
            {
                if (value == null)
                {
                    Int64(-1);
                    return;
                }
                byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                Int64(text.Length);
                if (text.Length > 0)
                {
                    Int32(text.Length);
                    Bytes(text);
                }
                Int32(0);
                return;
            }
            if (value == null)
            {
                Byte(0);
                return;
            }
            switch (kind)
            {
                case Kind.Int:
                    Byte(4);
                    Int32(Convert.ToInt64(value));
                    break;
                case Kind.Bit:
                    Byte(1);
                    Byte(Convert.ToInt64(value) != 0 ? 1 : 0);
                    break;
                case Kind.DateTime:
                    DateTime date = DateTime.Parse((string)value, System.Globalization.CultureInfo.InvariantCulture);
                    Byte(8);
                    Int32((date.Date - BaseDate).Days);
                    Int32((long)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                case Kind.Guid:
                    Byte(16);
                    Bytes(Guid.Parse((string)value).ToByteArray());
                    break;
            }
        }
    }
}
