// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe), which no registry serves and which
// does not run here. Only the members the game calls; the work is handed on to SQLite through
// Mono.Data.Sqlite. It does what SQL Server Compact did and SQLite doesn't: date literals written as
// 'MM/dd/yyyy HH:mm:ss' are stored and compared as dates (text 'yyyy-MM-dd HH:mm:ss'), readers are read at
// once so that other commands (and the same one) can run while they stay open, statements of connections
// opened at once wait for each other, integer values come back as Int32 and dates as DateTime.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDbConnection
    {
        // One statement at a time in the whole process: connections opened at once wait for each other.
        internal static readonly object Verrou = new object();

        internal SqliteConnection Interne;

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }
        public int ConnectionTimeout { get { return 30; } }
        public string Database { get { return ""; } }
        public ConnectionState State { get { return Interne == null ? ConnectionState.Closed : ConnectionState.Open; } }

        public void Open()
        {
            if (Interne != null) return;
            Interne = new SqliteConnection(ConnectionString + ";DateTimeFormat=ISO8601");
            Interne.Open();
            using (SqliteCommand c = new SqliteCommand("PRAGMA busy_timeout=30000", Interne))
                c.ExecuteNonQuery();
        }

        public void Close()
        {
            if (Interne == null) return;
            Interne.Close();
            Interne.Dispose();
            Interne = null;
        }

        public void Dispose() { Close(); }
        public IDbTransaction BeginTransaction() { throw new NotSupportedException(); }
        public IDbTransaction BeginTransaction(IsolationLevel il) { throw new NotSupportedException(); }
        public void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        public IDbCommand CreateCommand() { return new SqlCeCommand("", this); }
    }

    public class SqlCeParameter : IDbDataParameter
    {
        public SqlCeParameter(string name, SqlDbType type) { ParameterName = name; }
        public SqlCeParameter(string name, SqlDbType type, int size) { ParameterName = name; Size = size; }
        public SqlCeParameter(string name, object value) { ParameterName = name; Value = value; }

        public string ParameterName { get; set; }
        public object Value { get; set; }
        public DbType DbType { get; set; }
        public ParameterDirection Direction { get; set; }
        public bool IsNullable { get { return true; } }
        public string SourceColumn { get; set; }
        public DataRowVersion SourceVersion { get; set; }
        public byte Precision { get; set; }
        public byte Scale { get; set; }
        public int Size { get; set; }
    }

    public class SqlCeParameterCollection : List<SqlCeParameter>, IDataParameterCollection
    {
        public SqlCeParameter AddWithValue(string name, object value)
        {
            SqlCeParameter p = new SqlCeParameter(name, value);
            Add(p);
            return p;
        }

        int IList.Add(object value) { Add((SqlCeParameter)value); return Count - 1; }
        public object this[string name] { get { return this[IndexOf(name)]; } set { this[IndexOf(name)] = (SqlCeParameter)value; } }
        public bool Contains(string name) { return IndexOf(name) >= 0; }
        public int IndexOf(string name) { return FindIndex(p => p.ParameterName == name); }
        public void RemoveAt(string name) { RemoveAt(IndexOf(name)); }
    }

    public class SqlCeCommand : IDbCommand
    {
        static readonly Regex DateLiterale = new Regex(@"^(\d{1,2})/(\d{1,2})/(\d{4})(?: (\d{1,2}):(\d{2})(?::(\d{2}))?(?: ?([AP]M))?)?$");
        static readonly Regex ChaineSql = new Regex(@"'([^']*)'");

        readonly SqlCeParameterCollection parametres = new SqlCeParameterCollection();

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public SqlCeConnection Connection { get; set; }
        public SqlCeParameterCollection Parameters { get { return parametres; } }
        public int CommandTimeout { get; set; }
        public CommandType CommandType { get; set; }
        public IDbTransaction Transaction { get; set; }
        public UpdateRowSource UpdatedRowSource { get; set; }
        IDbConnection IDbCommand.Connection { get { return Connection; } set { Connection = (SqlCeConnection)value; } }
        IDataParameterCollection IDbCommand.Parameters { get { return parametres; } }

        // A 'MM/dd/yyyy HH:mm:ss' date (DateTime.ToString of the invariant culture) becomes the stored form.
        internal static string DateStockee(string texte)
        {
            Match m = DateLiterale.Match(texte.Trim());
            if (!m.Success) return null;
            int heure = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : 0;
            if (m.Groups[7].Success) heure = heure % 12 + (m.Groups[7].Value == "PM" ? 12 : 0);
            DateTime d = new DateTime(int.Parse(m.Groups[3].Value), int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), heure,
                m.Groups[5].Success ? int.Parse(m.Groups[5].Value) : 0, m.Groups[6].Success ? int.Parse(m.Groups[6].Value) : 0);
            return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        SqliteCommand Preparer()
        {
            string texte = ChaineSql.Replace(CommandText, m => { string d = DateStockee(m.Groups[1].Value); return d == null ? m.Value : "'" + d + "'"; });
            SqliteCommand c = new SqliteCommand(texte, Connection.Interne);
            foreach (SqlCeParameter p in parametres)
            {
                object v = p.Value ?? DBNull.Value;
                if (v is DateTime) v = ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                else if (v is string && DateStockee((string)v) != null) v = DateStockee((string)v);
                c.Parameters.AddWithValue(p.ParameterName, v);
            }
            return c;
        }

        public int ExecuteNonQuery()
        {
            lock (SqlCeConnection.Verrou)
                using (SqliteCommand c = Preparer())
                    return c.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqlCeDataReader r = ExecuteReader())
                return r.Read() ? r.GetValue(0) : null;
        }

        public SqlCeDataReader ExecuteReader()
        {
            lock (SqlCeConnection.Verrou)
                using (SqliteCommand c = Preparer())
                using (SqliteDataReader r = c.ExecuteReader())
                    return new SqlCeDataReader(r);
        }

        IDataReader IDbCommand.ExecuteReader() { return ExecuteReader(); }
        IDataReader IDbCommand.ExecuteReader(CommandBehavior behavior) { return ExecuteReader(); }
        public IDbDataParameter CreateParameter() { return new SqlCeParameter("", null); }
        public void Cancel() { }
        public void Prepare() { }
        public void Dispose() { }
    }

    // The rows are read when the command runs; the reader then walks them in memory.
    public class SqlCeDataReader : IDataReader
    {
        static readonly Regex DateIso = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$");

        readonly string[] noms;
        readonly List<object[]> lignes = new List<object[]>();
        int position = -1;

        internal SqlCeDataReader(SqliteDataReader r)
        {
            noms = new string[r.FieldCount];
            for (int i = 0; i < noms.Length; i++) noms[i] = r.GetName(i);
            while (r.Read())
            {
                object[] ligne = new object[noms.Length];
                for (int i = 0; i < noms.Length; i++) ligne[i] = Valeur(r, i);
                lignes.Add(ligne);
            }
            RecordsAffected = r.RecordsAffected;
        }

        static object Valeur(SqliteDataReader r, int i)
        {
            object v;
            try { v = r.GetValue(i); }
            catch (FormatException) { v = r.GetString(i); }
            string type = (r.GetDataTypeName(i) ?? "").ToLowerInvariant();
            if (v is long && type != "bigint" && (long)v >= int.MinValue && (long)v <= int.MaxValue) return (int)(long)v;
            if (v is string && DateIso.IsMatch((string)v)) return DateTime.ParseExact((string)v, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return v;
        }

        public bool Read() { return ++position < lignes.Count; }
        public object this[int i] { get { return lignes[position][i]; } }
        public object this[string name] { get { return lignes[position][GetOrdinal(name)]; } }
        public int FieldCount { get { return noms.Length; } }
        public int Depth { get { return 0; } }
        public bool IsClosed { get; private set; }
        public int RecordsAffected { get; private set; }
        public void Close() { IsClosed = true; }
        public void Dispose() { Close(); }
        public bool NextResult() { return false; }
        public DataTable GetSchemaTable() { throw new NotSupportedException(); }

        public int GetOrdinal(string name)
        {
            for (int i = 0; i < noms.Length; i++)
                if (string.Equals(noms[i], name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }

        public string GetName(int i) { return noms[i]; }
        public object GetValue(int i) { return this[i]; }
        public bool IsDBNull(int i) { return this[i] is DBNull; }
        public int GetInt32(int i) { return Convert.ToInt32(this[i]); }
        public long GetInt64(int i) { return Convert.ToInt64(this[i]); }
        public short GetInt16(int i) { return Convert.ToInt16(this[i]); }
        public byte GetByte(int i) { return Convert.ToByte(this[i]); }
        public bool GetBoolean(int i) { return Convert.ToBoolean(this[i]); }
        public char GetChar(int i) { return Convert.ToChar(this[i]); }
        public double GetDouble(int i) { return Convert.ToDouble(this[i]); }
        public float GetFloat(int i) { return Convert.ToSingle(this[i]); }
        public decimal GetDecimal(int i) { return Convert.ToDecimal(this[i]); }
        public string GetString(int i) { return Convert.ToString(this[i], CultureInfo.InvariantCulture); }
        public DateTime GetDateTime(int i) { return Convert.ToDateTime(this[i], CultureInfo.InvariantCulture); }
        public Guid GetGuid(int i) { return (Guid)this[i]; }
        public Type GetFieldType(int i) { return lignes.Count > 0 ? lignes[0][i].GetType() : typeof(object); }
        public string GetDataTypeName(int i) { return GetFieldType(i).Name; }
        public int GetValues(object[] values) { int n = Math.Min(values.Length, noms.Length); Array.Copy(lignes[position], values, n); return n; }
        public IDataReader GetData(int i) { throw new NotSupportedException(); }
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) { throw new NotSupportedException(); }
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) { throw new NotSupportedException(); }
    }
}
