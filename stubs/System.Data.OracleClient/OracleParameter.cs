// Replacement of System.Data.OracleClient for this machine, handing on to MySqlConnector:
// OracleParameter and OracleParameterCollection. Names are found with or without the leading ':'
// and in any case; OracleCommand binds each one to MySqlConnector with its OracleType mapped to a
// MariaDB type.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using MySqlConnector;

namespace System.Data.OracleClient
{
    public sealed class OracleParameter : DbParameter
    {
        private OracleType oracleType = OracleType.VarChar;
        private bool typeSet;

        public OracleParameter() { }

        public OracleParameter(string name, OracleType oracleType)
        {
            ParameterName = name;
            OracleType = oracleType;
        }

        public OracleParameter(string name, OracleType oracleType, int size) : this(name, oracleType)
        {
            Size = size;
        }

        public OracleParameter(string name, OracleType oracleType, int size, string srcColumn) : this(name, oracleType, size)
        {
            SourceColumn = srcColumn;
        }

        public OracleType OracleType
        {
            get { return oracleType; }
            set { oracleType = value; typeSet = true; }
        }

        /// <summary>
        /// DbType is just a stored value here: setting it leaves OracleType as it is, and ToMySql
        /// never reads it. In the framework, DbType and OracleType set each other.
        /// </summary>
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = string.Empty;
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = string.Empty;
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }

        public override void ResetDbType() { typeSet = false; }

        internal string BareName { get { return Bare(ParameterName); } }

        internal static string Bare(string name)
        {
            return (name ?? string.Empty).TrimStart(':');
        }

        /// <summary>
        /// Only the name, the type and the value are passed on. Direction and Size never reach
        /// MySqlConnector, while the framework client binds both.
        /// </summary>
        internal MySqlParameter ToMySql()
        {
            var p = new MySqlParameter { ParameterName = "@" + BareName };
            if (typeSet) p.MySqlDbType = MapType(oracleType);
            // Oracle stores an empty string as NULL.
            object value = Value;
            p.Value = value == null || (value is string && ((string)value).Length == 0) ? DBNull.Value : value;
            return p;
        }

        private static MySqlDbType MapType(OracleType type)
        {
            switch (type)
            {
                case OracleType.Char: case OracleType.NChar: return MySqlDbType.String;
                case OracleType.Clob: case OracleType.NClob: case OracleType.LongVarChar: return MySqlDbType.LongText;
                case OracleType.Blob: case OracleType.BFile: case OracleType.LongRaw: return MySqlDbType.LongBlob;
                case OracleType.Raw: return MySqlDbType.VarBinary;
                case OracleType.DateTime: case OracleType.Timestamp:
                case OracleType.TimestampLocal: case OracleType.TimestampWithTZ: return MySqlDbType.DateTime;
                case OracleType.Number: return MySqlDbType.Decimal;
                case OracleType.Byte: return MySqlDbType.UByte;
                case OracleType.SByte: return MySqlDbType.Byte;
                case OracleType.Int16: return MySqlDbType.Int16;
                case OracleType.UInt16: return MySqlDbType.UInt16;
                case OracleType.Int32: return MySqlDbType.Int32;
                case OracleType.UInt32: return MySqlDbType.UInt32;
                case OracleType.Float: return MySqlDbType.Float;
                case OracleType.Double: return MySqlDbType.Double;
                default: return MySqlDbType.VarChar;
            }
        }
    }

    public sealed class OracleParameterCollection : DbParameterCollection
    {
        private readonly List<OracleParameter> items = new List<OracleParameter>();

        internal List<OracleParameter> Items { get { return items; } }

        public new OracleParameter this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public new OracleParameter this[string parameterName]
        {
            get
            {
                int i = IndexOf(parameterName);
                if (i < 0) throw new IndexOutOfRangeException("Parameter " + parameterName + " not found");
                return items[i];
            }
            set { SetParameter(parameterName, value); }
        }

        public OracleParameter Add(OracleParameter value)
        {
            items.Add(value);
            return value;
        }

        public OracleParameter Add(string parameterName, OracleType dataType)
        {
            return Add(new OracleParameter(parameterName, dataType));
        }

        /// <summary>
        /// Null, or a parameter that another collection already holds, is added without complaint;
        /// the framework's collection throws for both.
        /// </summary>
        public override int Add(object value)
        {
            items.Add((OracleParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object v in values) Add(v);
        }

        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains((OracleParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override int Count { get { return items.Count; } }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf((OracleParameter)value); }

        public override int IndexOf(string parameterName)
        {
            string bare = OracleParameter.Bare(parameterName);
            return items.FindIndex(p => string.Equals(p.BareName, bare, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value) { items.Insert(index, (OracleParameter)value); }
        public override void Remove(object value) { items.Remove((OracleParameter)value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        public override object SyncRoot { get { return ((ICollection)items).SyncRoot; } }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }

        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return this[parameterName]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (OracleParameter)value; }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            items[IndexOf(parameterName)] = (OracleParameter)value;
        }
    }
}
