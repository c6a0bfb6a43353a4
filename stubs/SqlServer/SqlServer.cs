// Microsoft SQL Server 的替身（stand-in for Microsoft SQL Server）：不是真的 SQL Server。
// 它在 TCP 上以 TDS 7.4 中 System.Data.SqlClient 用到的部分作答，把 T-SQL 交给内存中的 SQLite（Microsoft.Data.Sqlite）执行。
// 只做本项目的建库脚本和 DAL 语句需要的改写；参数类型只有 nvarchar、int、decimal、datetime，结果列类型只有 int、money、datetime、nvarchar。
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace MyHotel.Stubs
{
    /// <summary>
    /// SQL Server 替身
    /// </summary>
    public static class SqlServer
    {
        private const string Name = "MyHotel";
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static SqliteConnection db;

        /// <summary>
        /// 参数：建库脚本 [地址] [端口]
        /// </summary>
        public static void Main(string[] args)
        {
            TcpListener listener = Start(args[0], args.Length > 1 ? args[1] : "127.0.0.1", args.Length > 2 ? int.Parse(args[2]) : 1433);
            Console.WriteLine("SQL Server 替身正在监听 {0}", listener.LocalEndpoint);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// 在内存数据库中执行建库脚本，并开始监听
        /// </summary>
        public static TcpListener Start(string script, string address, int port)
        {
            // All tables and rows live in an in-memory SQLite database, so they are gone when the
            // process stops. SQL Server keeps its databases on disk.
            db = new SqliteConnection("Data Source=:memory:");
            db.Open();
            foreach (string batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (batch.Trim().Length > 0)
                    using (SqliteCommand cmd = new SqliteCommand(Rewrite(batch), db))
                        cmd.ExecuteNonQuery();
            }
            TcpListener listener = new TcpListener(IPAddress.Parse(address), port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    client.NoDelay = true;
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>
        /// 把本项目用到的 T-SQL 改写成 SQLite 的写法
        /// </summary>
        private static string Rewrite(string sql)
        {
            // SQL Server runs T-SQL as written. Here only these three patterns are rewritten, so
            // any other T-SQL that SQLite rejects fails.
            sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s*PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            //不写列名的INSERT：SQL Server从标识列之后开始填
            sql = Regex.Replace(sql, @"\bINSERT\s+INTO\s+\w+\s+VALUES\s*\(", "$0NULL,", RegexOptions.IgnoreCase);
            // All clients share the single connection db, so last_insert_rowid() gives the last
            // row inserted by any client. SQL Server's @@identity is kept per session.
            return Regex.Replace(sql, "@@identity", "last_insert_rowid()", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 一个连接：读请求，写回答
        /// </summary>
        private static void Serve(TcpClient client)
        {
            using (client)
            {
                Stream stream = client.GetStream();
                try
                {
                    while (true)
                    {
                        byte type;
                        byte[] message = Read(stream, out type);
                        BinaryWriter w = new BinaryWriter(new MemoryStream());
                        try
                        {
                            // Every connection shares this one lock, so requests from different
                            // clients run one at a time. SQL Server serves sessions concurrently.
                            lock (db)
                            {
                                if (type == 0x12) //PRELOGIN：不加密
                                    w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2 });
                                else if (type == 0x10) //LOGIN7
                                    Login(w);
                                else if (type == 0x01) //SQL批
                                {
                                    int headers = BitConverter.ToInt32(message, 0);
                                    Execute(w, Encoding.Unicode.GetString(message, headers, message.Length - headers), new List<SqliteParameter>());
                                }
                                else if (type == 0x03) //RPC
                                    Rpc(w, message);
                                else
                                    throw new NotSupportedException("不支持的TDS包类型 " + type);
                            }
                        }
                        catch (Exception e) when (!(e is IOException))
                        {
                            w = new BinaryWriter(new MemoryStream());
                            Error(w, e.Message);
                        }
                        Send(stream, ((MemoryStream)w.BaseStream).ToArray());
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// 读一条消息，它可能分成几个包
        /// </summary>
        private static byte[] Read(Stream stream, out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            do
            {
                stream.ReadExactly(header);
                byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
                stream.ReadExactly(body);
                message.Write(body);
            } while ((header[1] & 1) == 0);
            type = header[0];
            return message.ToArray();
        }

        /// <summary>
        /// 以不超过4096字节的包发回答
        /// </summary>
        private static void Send(Stream stream, byte[] data)
        {
            for (int i = 0; i < data.Length; i += 4088)
            {
                int n = Math.Min(4088, data.Length - i);
                stream.Write(new byte[] { 4, (byte)(i + n == data.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 1, 0 });
                stream.Write(data, i, n);
            }
        }

        /// <summary>
        /// LOGINACK、排序规则和DONE；不检查用户名和密码
        /// </summary>
        private static void Login(BinaryWriter w)
        {
            w.Write((byte)0xAD);
            w.Write((ushort)(10 + 2 * Name.Length));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0, 0, 4 });
            BVarChar(w, Name);
            w.Write(new byte[] { 16, 0, 0, 0 });
            w.Write((byte)0xE3);
            w.Write((ushort)8);
            w.Write((byte)7);
            w.Write((byte)5);
            w.Write(Collation);
            w.Write((byte)0);
            Done(w, 0, 0, 0);
        }

        /// <summary>
        /// sp_executesql：第一个参数是语句，第二个是参数声明，其余按名字绑定
        /// </summary>
        private static void Rpc(BinaryWriter w, byte[] message)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(message));
            r.ReadBytes(r.ReadInt32() - 4);
            if (r.ReadUInt16() != 0xFFFF || r.ReadUInt16() != 10)
                throw new NotSupportedException("只支持sp_executesql");
            r.ReadUInt16();
            List<object> values = new List<object>();
            List<SqliteParameter> parameters = new List<SqliteParameter>();
            while (r.BaseStream.Position < message.Length)
            {
                string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                r.ReadByte();
                object value = Value(r) ?? DBNull.Value;
                if (values.Count < 2)
                    values.Add(value);
                else
                    parameters.Add(new SqliteParameter(name, value));
            }
            Execute(w, (string)values[0], parameters);
        }

        /// <summary>
        /// 读一个参数的类型和值
        /// </summary>
        private static object Value(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x26: //INTN
                    r.ReadByte();
                    return r.ReadByte() == 0 ? null : (object)r.ReadInt32();
                case 0x6A: //DECIMALN
                case 0x6C: //NUMERICN
                    r.ReadBytes(2);
                    byte scale = r.ReadByte();
                    int length = r.ReadByte();
                    if (length == 0)
                        return null;
                    bool negative = r.ReadByte() == 0;
                    byte[] bytes = r.ReadBytes(length - 1);
                    Array.Resize(ref bytes, 16);
                    return new decimal(BitConverter.ToInt32(bytes, 0), BitConverter.ToInt32(bytes, 4), BitConverter.ToInt32(bytes, 8), negative, scale);
                case 0x6F: //DATETIMN：1900年起的天数，1/300秒
                    r.ReadByte();
                    if (r.ReadByte() == 0)
                        return null;
                    return new DateTime(1900, 1, 1).AddDays(r.ReadInt32()).AddTicks(r.ReadUInt32() * 100000L / 3);
                case 0xE7: //NVARCHAR
                    r.ReadBytes(7);
                    int size = r.ReadUInt16();
                    return size == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(size));
                default:
                    throw new NotSupportedException("不支持的参数类型 " + type);
            }
        }

        /// <summary>
        /// 执行语句，写回结果集和受影响的行数
        /// </summary>
        private static void Execute(BinaryWriter w, string sql, List<SqliteParameter> parameters)
        {
            using (SqliteCommand cmd = new SqliteCommand(Rewrite(sql), db))
            {
                cmd.Parameters.AddRange(parameters);
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0)
                            continue;
                        char[] kinds = new char[reader.FieldCount];
                        w.Write((byte)0x81);
                        w.Write((ushort)kinds.Length);
                        for (int i = 0; i < kinds.Length; i++)
                        {
                            string declared = reader.GetDataTypeName(i).ToLowerInvariant();
                            // Column types are guessed from the declared SQLite type name, and
                            // anything not matching int, money or date goes out as nvarchar. SQL
                            // Server reports each column's real type.
                            kinds[i] = declared.Contains("int") ? 'i' : declared.Contains("money") ? 'm' : declared.Contains("date") ? 'd' : 's';
                            w.Write(0);
                            w.Write((ushort)1); //可为空
                            if (kinds[i] == 'i')
                                w.Write(new byte[] { 0x26, 4 });
                            else if (kinds[i] == 'm')
                                w.Write(new byte[] { 0x6E, 8 });
                            else if (kinds[i] == 'd')
                                w.Write(new byte[] { 0x6F, 8 });
                            else
                            {
                                w.Write(new byte[] { 0xE7, 0x40, 0x1F });
                                w.Write(Collation);
                            }
                            BVarChar(w, reader.GetName(i));
                        }
                        long rows = 0;
                        for (; reader.Read(); rows++)
                        {
                            w.Write((byte)0xD1);
                            for (int i = 0; i < kinds.Length; i++)
                                Column(w, reader, i, kinds[i]);
                        }
                        Done(w, 0x11, 0xC1, rows);
                    } while (reader.NextResult());
                    if (reader.RecordsAffected >= 0)
                        Done(w, 0x10, 0xC3, reader.RecordsAffected); //不是SELECT的命令，ExecuteNonQuery返回这个行数
                    else
                        Done(w, 0, 0, 0);
                }
            }
        }

        /// <summary>
        /// 写一行中的一列
        /// </summary>
        private static void Column(BinaryWriter w, SqliteDataReader reader, int i, char kind)
        {
            bool isNull = reader.IsDBNull(i);
            if (kind == 's')
            {
                byte[] text = isNull ? new byte[0] : Encoding.Unicode.GetBytes(reader.GetString(i));
                w.Write((ushort)(isNull ? 0xFFFF : text.Length));
                w.Write(text);
                return;
            }
            w.Write((byte)(isNull ? 0 : kind == 'i' ? 4 : 8));
            if (isNull)
                return;
            if (kind == 'i')
                w.Write(reader.GetInt32(i));
            else if (kind == 'm')
            {
                long money = decimal.ToOACurrency(reader.GetDecimal(i));
                w.Write((int)(money >> 32));
                w.Write((uint)money);
            }
            else
            {
                DateTime time = reader.GetDateTime(i);
                w.Write((time.Date - new DateTime(1900, 1, 1)).Days);
                w.Write((uint)((time.TimeOfDay.Ticks * 3 + 50000) / 100000));
            }
        }

        /// <summary>
        /// 错误变成ERROR令牌，调用方得到SqlException
        /// </summary>
        private static void Error(BinaryWriter w, string message)
        {
            w.Write((byte)0xAA);
            w.Write((ushort)(14 + 2 * message.Length + 2 * Name.Length));
            // Every failure goes out as error number 50000, severity 16, carrying the exception
            // text. SQL Server sends a specific number for each kind of error, so code that checks
            // SqlException.Number sees only 50000 here.
            w.Write(50000);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)message.Length);
            w.Write(Encoding.Unicode.GetBytes(message));
            BVarChar(w, Name);
            w.Write((byte)0);
            w.Write(1);
            Done(w, 2, 0, 0);
        }

        private static void Done(BinaryWriter w, int status, int command, long rows)
        {
            w.Write((byte)0xFD);
            w.Write((ushort)status);
            w.Write((ushort)command);
            w.Write(rows);
        }

        private static void BVarChar(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }
    }
}
