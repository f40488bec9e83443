// Stand-in for SQL Server (TDS in front of MariaDB), used because SQL Server cannot be had here.
// It listens for TDS 7.4 (what System.Data.SqlClient speaks) on 127.0.0.1 and hands every statement
// to MariaDB through MySqlConnector: one MariaDB connection per TDS connection, a thread for each.
// It is not SQL Server: it rewrites only the two T-SQL constructs of the site that MariaDB lacks
// (see Rewrite) and the US month/day/year date strings SQL Server reads as dates (see ForMariaDb),
// and it checks no credentials.
//
//   dotnet SqlServer.dll [--port N] [--socket PATH] [--database NAME]
//
// Defaults: port 1433, MariaDB's unix socket /run/mysqld/mysqld.sock, database content_site.
// MariaDB user: root over the socket, no password.

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using MySqlConnector;

namespace SqlServerStandIn
{
    static class Program
    {
        public static string ConnectionString;

        static int Main(string[] args)
        {
            string port = "1433", socket = "/run/mysqld/mysqld.sock", database = "content_site";
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                if (args[i] == "--port" && value != null) port = args[++i];
                else if (args[i] == "--socket" && value != null) socket = args[++i];
                else if (args[i] == "--database" && value != null) database = args[++i];
                else
                {
                    Console.Error.WriteLine("usage: SqlServer [--port N] [--socket PATH] [--database NAME]");
                    return 2;
                }
            }
            ConnectionString = new MySqlConnectionStringBuilder
            {
                Server = socket,
                ConnectionProtocol = MySqlConnectionProtocol.UnixSocket,
                UserID = "root",
                Database = database,
                Pooling = false,
                GuidFormat = MySqlGuidFormat.None,
                ConvertZeroDateTime = true,
                DefaultCommandTimeout = 0,
            }.ConnectionString;

            var listener = new TcpListener(IPAddress.Loopback, int.Parse(port, CultureInfo.InvariantCulture));
            listener.Start();
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port} (MariaDB socket {socket}, database {database})");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
            }
        }
    }

    // One TDS connection.
    sealed class Session
    {
        const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
        const int DONE_MORE = 0x01, DONE_ERROR = 0x02, DONE_COUNT = 0x10, DONE_ATTN = 0x20;
        const int CMD_SELECT = 0xC1, CMD_UPDATE = 0xC5, CMD_EXECUTE = 0xE0;

        readonly TcpClient client;
        Stream net;
        MySqlConnection db;
        int packetSize = 4096;
        byte packetId;

        public Session(TcpClient client) { this.client = client; }

        public void Run()
        {
            try
            {
                client.NoDelay = true;
                net = client.GetStream();
                while (true)
                {
                    var (type, msg) = ReadMessage();
                    if (msg == null) break;
                    switch (type)
                    {
                        case 0x12: Prelogin(); break;
                        case 0x10: if (!Login(msg)) return; break;
                        case 0x01: Batch(msg); break;
                        case 0x03: Rpc(msg); break;
                        // An attention gets its reply at once, with the ATTN bit set. Each request
                        // runs to its end on this thread before the next message is read, so
                        // nothing is left to cancel, whereas SQL Server stops the batch that is
                        // running.
                        case 0x06: { var w = new Writer(); Done(w, DONE, DONE_ATTN, 0, 0); Send(w); break; }
                        default:
                            {
                                var w = new Writer();
                                Error(w, 50000, $"The SQL Server stand-in does not take TDS requests of type 0x{type:X2}.");
                                Done(w, DONE, DONE_ERROR, 0, 0); Send(w); break;
                            }
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine("SQL Server stand-in: connection dropped: " + e); }
            finally
            {
                db?.Dispose();
                client.Dispose();
            }
        }

        // ---- packets ----

        (byte, byte[]) ReadMessage()
        {
            var body = new MemoryStream();
            var header = new byte[8];
            while (true)
            {
                if (!ReadFull(header)) return (0, null);
                var data = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFull(data)) return (0, null);
                body.Write(data);
                if ((header[1] & 0x01) != 0) return (header[0], body.ToArray());
            }
        }

        bool ReadFull(byte[] b)
        {
            for (int off = 0, n; off < b.Length; off += n)
                if ((n = net.Read(b, off, b.Length - off)) == 0) return false;
            return true;
        }

        void Send(Writer w)
        {
            var data = w.S.ToArray();
            var output = new MemoryStream();
            int off = 0;
            do
            {
                int n = Math.Min(packetSize - 8, data.Length - off);
                bool last = off + n == data.Length;
                output.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0x34, ++packetId, 0 });
                output.Write(data, off, n);
                off += n;
            } while (off < data.Length);
            output.Position = 0;
            output.CopyTo(net);
            net.Flush();
        }

        // ---- handshake ----

        void Prelogin()
        {
            // Options VERSION, ENCRYPTION (not supported: no TLS at all), INSTOPT, MARS, then the data.
            var w = new Writer();
            byte[] data = { 15, 0, 0x07, 0xD0, 0, 0, /* encryption */ 0x02, /* instopt */ 0, /* mars */ 0 };
            int start = 4 * 5 + 1;
            foreach (var (option, offset, length) in new[] { (0, 0, 6), (1, 6, 1), (2, 7, 1), (4, 8, 1) })
            {
                w.U8(option);
                w.U8((start + offset) >> 8); w.U8(start + offset);
                w.U8(length >> 8); w.U8(length);
            }
            w.U8(0xFF);
            w.Bytes(data);
            Send(w);
        }

        bool Login(byte[] m)
        {
            int size = BitConverter.ToInt32(m, 8);
            size = size == 0 ? 4096 : Math.Clamp(size, 512, 32767);
            var w = new Writer();
            try
            {
                db = new MySqlConnection(Program.ConnectionString);
                db.Open();
                SetMode();
            }
            catch (Exception e)
            {
                Error(w, 4060, "The SQL Server stand-in cannot open MariaDB: " + e.Message, 14);
                Done(w, DONE, DONE_ERROR, 0, 0);
                Send(w);
                return false;
            }
            EnvChange(w, 1, db.Database, "master");
            w.Token(0xE3, () => { w.U8(7); w.U8(5); w.Bytes(Tds.Collation); w.U8(0); });
            EnvChange(w, 2, "us_english", "");
            w.Token(0xAD, () =>
            {
                w.U8(1);                                        // interface: T-SQL
                w.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4
                w.BVarChar("Microsoft SQL Server");
                w.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });      // 15.0.2000
            });
            EnvChange(w, 4, size.ToString(CultureInfo.InvariantCulture), packetSize.ToString(CultureInfo.InvariantCulture));
            Done(w, DONE, 0, 0, 0);
            Send(w);
            packetSize = size;
            return true;
        }

        // MariaDB's default sql_mode with MSSQL added: MariaDB then takes [brackets].
        void SetMode()
        {
            using var cmd = new MySqlCommand("SET SESSION sql_mode = CONCAT_WS(',', NULLIF(@@GLOBAL.sql_mode, ''), 'MSSQL')", db);
            cmd.ExecuteNonQuery();
        }

        MySqlConnection Db()
        {
            if (db.State != ConnectionState.Open)
            {
                db.Close();
                db.Open();
                SetMode();
            }
            return db;
        }

        // ---- requests ----

        void Batch(byte[] m)
        {
            int headers = BitConverter.ToInt32(m, 0);   // ALL_HEADERS, its length first
            string sql = Encoding.Unicode.GetString(m, headers, m.Length - headers);
            var w = new Writer();
            Execute(w, () => new MySqlCommand(Rewrite(sql), Db()), new List<Param>(), false, true);
            Send(w);
        }

        void Rpc(byte[] m)
        {
            var w = new Writer();
            var r = new Reader(m, BitConverter.ToInt32(m, 0));
            var calls = new List<(string, List<Param>)>();
            try
            {
                while (r.More)
                {
                    int n = r.U16();
                    // Only ProcID 10 is known. Any other ProcID becomes the name "sp_unknown" and
                    // is called as a MariaDB procedure of that name, whereas SQL Server takes the
                    // other system procedures by ID too, such as sp_prepexec.
                    string name = n != 0xFFFF ? r.Ucs2(n) : r.U16() == 10 ? "sp_executesql" : "sp_unknown";
                    r.U16();   // option flags
                    var ps = new List<Param>();
                    while (r.More && r.B[r.P] != 0xFF && r.B[r.P] != 0xFE)
                    {
                        var p = new Param { Name = r.Ucs2(r.U8()), Status = r.U8() };
                        p.Type = Tds.ReadType(r);
                        p.Value = Tds.ReadValue(r, p.Type);
                        // SQL Server would use the procedure's declared default for such a
                        // parameter; here the value is NULL.
                        if ((p.Status & 0x02) != 0) p.Value = DBNull.Value;  // "default": MariaDB has none
                        ps.Add(p);
                    }
                    calls.Add((name, ps));
                    if (r.More) r.U8();   // batch separator
                }
            }
            catch (Exception e)
            {
                Error(w, 50000, e.Message);
                Done(w, DONEPROC, DONE_ERROR, 0, 0);
                Send(w);
                return;
            }
            for (int i = 0; i < calls.Count; i++)
            {
                var (name, ps) = calls[i];
                bool last = i == calls.Count - 1;
                if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    // @stmt, @params (both unnamed), then the values.
                    string sql = ps.Count > 0 ? Convert.ToString(ps[0].Value, CultureInfo.InvariantCulture) : "";
                    var args = ps.Skip(1).Where(p => p.Name != "").ToList();
                    Execute(w, () => Command(new MySqlCommand(Rewrite(sql), Db()), args), ps, true, last);
                }
                else
                {
                    Execute(w, () => Command(new MySqlCommand(name, Db()) { CommandType = CommandType.StoredProcedure }, ps), ps, true, last);
                }
            }
            Send(w);
        }

        static MySqlCommand Command(MySqlCommand cmd, List<Param> ps)
        {
            foreach (var p in ps)
            {
                p.My = new MySqlParameter(p.Name.TrimEnd().TrimStart('@'), ForMariaDb(p.Value));
                cmd.Parameters.Add(p.My);
            }
            return cmd;
        }

        // Runs one command and writes its result sets, its count and (for an RPC) its output
        // parameters; a failure becomes an ERROR token and the DONE error bit.
        void Execute(Writer w, Func<MySqlCommand> make, List<Param> ps, bool rpc, bool last)
        {
            byte done = rpc ? DONEINPROC : DONE;
            int more = last ? 0 : DONE_MORE;
            long safe = w.S.Length;
            try
            {
                using var cmd = make();
                int affected;
                using (var r = cmd.ExecuteReader())
                {
                    do
                    {
                        if (r.FieldCount == 0) continue;
                        var cols = r.GetColumnSchema();
                        var types = cols.Select(Tds.ColumnType).ToArray();
                        w.U8(0x81);   // COLMETADATA
                        w.U16(cols.Count);
                        for (int i = 0; i < cols.Count; i++)
                        {
                            // Every column is flagged nullable, whatever the MariaDB column
                            // allows, whereas SQL Server sends each column's real nullability.
                            w.U32(0); w.U16(0x0009);   // user type; flags: nullable, updatability unknown
                            Tds.WriteType(w, types[i]);
                            w.BVarChar(cols[i].ColumnName ?? "");
                        }
                        safe = w.S.Length;
                        var values = new object[cols.Count];
                        long rows = 0;
                        while (r.Read())
                        {
                            r.GetValues(values);
                            w.U8(0xD1);   // ROW
                            for (int i = 0; i < values.Length; i++) Tds.WriteValue(w, types[i], values[i]);
                            safe = w.S.Length;
                            rows++;
                        }
                        Done(w, done, DONE_MORE | DONE_COUNT, CMD_SELECT, rows);
                        safe = w.S.Length;
                    } while (r.NextResult());
                    affected = r.RecordsAffected;
                }
                if (!rpc)
                {
                    Done(w, DONE, more | (affected >= 0 ? DONE_COUNT : 0), CMD_UPDATE, Math.Max(affected, 0));
                    return;
                }
                if (affected >= 0) Done(w, DONEINPROC, DONE_MORE | DONE_COUNT, CMD_UPDATE, affected);
                // The return status is always 0, whereas SQL Server sends the value of the
                // procedure's RETURN.
                w.U8(0x79); w.U32(0);   // RETURNSTATUS 0
                for (int i = 0; i < ps.Count; i++)
                {
                    var p = ps[i];
                    if ((p.Status & 0x01) == 0) continue;
                    w.U8(0xAC); w.U16(i); w.BVarChar(p.Name);   // RETURNVALUE: ordinal, name as sent,
                    w.U8(0x01); w.U32(0); w.U16(0x0001);        // output, user type, flags
                    Tds.WriteType(w, p.Type);
                    Tds.WriteValue(w, p.Type, p.My?.Value);
                }
                Done(w, DONEPROC, more, CMD_EXECUTE, 0);
            }
            catch (Exception e)
            {
                w.S.SetLength(safe);
                w.S.Position = safe;
                // The error numbers are MariaDB's own. A duplicate key, for example, does not come
                // as SQL Server's 2627, so code that tests SqlException.Number against SQL Server
                // numbers will not match them.
                Error(w, e is MySqlException me && me.Number != 0 ? me.Number : 50000, e.Message);
                Done(w, rpc ? DONEPROC : DONE, more | DONE_ERROR, 0, 0);
            }
        }

        // ---- tokens ----

        static void Done(Writer w, byte token, int status, int curCmd, long count)
        {
            w.U8(token); w.U16(status); w.U16(curCmd); w.U64((ulong)count);
        }

        static void Error(Writer w, int number, string message, int severity = 16)
        {
            w.Token(0xAA, () =>
            {
                w.U32(number); w.U8(1); w.U8(severity);
                w.UsVarChar(message.Length > 4000 ? message.Substring(0, 4000) : message);
                // The server name is fixed and the procedure name is empty. The state and the line
                // number are always 1, whereas SQL Server reports the procedure and the line where
                // the error arose.
                w.BVarChar("SqlServerStandIn"); w.BVarChar(""); w.U32(1);
            });
        }

        static void EnvChange(Writer w, int type, string value, string old)
        {
            w.Token(0xE3, () => { w.U8(type); w.BVarChar(value); w.BVarChar(old); });
        }

        // ---- what MariaDB cannot take as it is ----

        // A string of exactly the US form SQL Server (us_english) reads as a datetime:
        // "12/13/2026 17:41:00", "12/13/2026 5:41:00 PM", seconds optional.
        static readonly Regex UsDate = new Regex(
            @"^(\d{1,2})/(\d{1,2})/(\d{4})(?: (\d{1,2}):(\d{2})(?::(\d{2}))?(?: ([AaPp][Mm]))?)$");

        static object ForMariaDb(object v)
        {
            var m = UsDate.Match(v as string ?? "");
            if (!m.Success) return v;
            int Part(int i) => m.Groups[i].Success ? int.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture) : 0;
            int hour = Part(4);
            if (m.Groups[7].Success)
            {
                if (hour < 1 || hour > 12) return v;
                hour = hour % 12 + (char.ToUpperInvariant(m.Groups[7].Value[0]) == 'P' ? 12 : 0);
            }
            try
            {
                var d = new DateTime(Part(3), Part(1), Part(2), hour, Part(5), Part(6));
                return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            catch (ArgumentOutOfRangeException) { return v; }
        }

        const string Literal = @"N?'(?:[^']|'')*'";
        const string Name = @"(?:@?[A-Za-z_]\w*|\[[^\]]*\])(?:\.(?:[A-Za-z_]\w*|\[[^\]]*\]))*";
        static readonly Regex Operand = new Regex(Literal + "|" + Name);
        static readonly Regex Sql = new Regex(
            @"(?<dateadd>\bdateadd\s*\(\s*(?<unit>\w+)\s*,\s*(?<n>[^,()]+?)\s*,\s*(?<d>[^()]+?)\s*\))" +
            $@"|(?<chain>(?<![\w@.\]])(?:{Literal}|{Name})(?:\s*\+\s*(?:{Literal}|{Name}))+)" +
            "|" + Literal, RegexOptions.IgnoreCase);

        static string Unit(string u) => u.ToLowerInvariant() switch
        {
            "year" or "yy" or "yyyy" => "YEAR", "month" or "mm" or "m" => "MONTH", "week" or "wk" or "ww" => "WEEK",
            "day" or "dd" or "d" => "DAY", "hour" or "hh" => "HOUR", "minute" or "mi" or "n" => "MINUTE",
            "second" or "ss" or "s" => "SECOND", _ => null,
        };

        // The two rewrites, outside string literals: a '+' chain with a string literal in it
        // becomes CONCAT(...) (NULL when a part is NULL, as in SQL Server), and
        // dateadd(unit, n, x) becomes DATE_ADD(x, INTERVAL n UNIT). Nothing else changes.
        public static string Rewrite(string sql) => Sql.Replace(sql, m =>
        {
            if (m.Groups["dateadd"].Success)
                return Unit(m.Groups["unit"].Value) is string unit
                    ? $"DATE_ADD({m.Groups["d"].Value}, INTERVAL {m.Groups["n"].Value} {unit})" : m.Value;
            if (!m.Groups["chain"].Success) return m.Value;
            var parts = Operand.Matches(m.Value).Select(x => x.Value).ToList();
            return parts.Any(p => p.EndsWith("'")) ? "CONCAT(" + string.Join(", ", parts) + ")" : m.Value;
        });
    }
}
