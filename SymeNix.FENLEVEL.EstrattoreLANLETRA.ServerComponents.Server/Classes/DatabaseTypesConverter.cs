/*
 * Translates database column type names into ADO.NET parameter types, both SqlDbType and
 * System.Data.OracleClient's OracleType, and into CLR types. The SqlDbType and CLR lookups compare
 * names exactly as given, while the Oracle lookup uppercases and trims first, so the same input
 * can match in one lookup and fall through in another. No lookup throws on an unknown name: both
 * parameter lookups fall back to VarChar and the CLR lookup falls back to object. The public CLR
 * overload delegates to the private one and only adds Nullable wrapping.
 */
namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public static class DatabaseTypesConverter
    {
        /// <summary>
        /// Expects lower-case SQL Server type names. Any other casing, null or an unknown name
        /// falls to VarChar, so "INT" yields VarChar, not Int.
        /// </summary>
        public static System.Data.SqlDbType GetSqlDbTypeFromDbString(string databaseType)
        {
            switch (databaseType)
            {
                case "bigint": return System.Data.SqlDbType.BigInt;
                // binaria and immagine are accepted alongside the standard names and map to
                // VarBinary and Binary.
                case "binaria": return System.Data.SqlDbType.VarBinary;
                case "bit": return System.Data.SqlDbType.Bit;
                case "char": return System.Data.SqlDbType.Char;
                case "date": return System.Data.SqlDbType.Date;
                case "datetime": return System.Data.SqlDbType.DateTime;
                case "datetime2": return System.Data.SqlDbType.DateTime2;
                case "datetimeoffset": return System.Data.SqlDbType.DateTimeOffset;
                case "decimal": return System.Data.SqlDbType.Decimal;
                case "float": return System.Data.SqlDbType.Float;
                case "immagine": return System.Data.SqlDbType.Binary;
                case "int": return System.Data.SqlDbType.Int;
                case "money": return System.Data.SqlDbType.Money;
                case "nchar": return System.Data.SqlDbType.NChar;
                case "ntext": return System.Data.SqlDbType.NText;
                // Several names share one enum value: numeric maps to Decimal, smalldatetime to
                // DateTime, and rowversion to Timestamp.
                case "numeric": return System.Data.SqlDbType.Decimal;
                case "nvarchar": return System.Data.SqlDbType.NVarChar;
                case "real": return System.Data.SqlDbType.Real;
                case "rowversion": return System.Data.SqlDbType.Timestamp;
                case "smalldatetime": return System.Data.SqlDbType.DateTime;
                case "smallint": return System.Data.SqlDbType.SmallInt;
                case "smallmoney": return System.Data.SqlDbType.SmallMoney;
                case "sql_variant": return System.Data.SqlDbType.Variant;
                case "text": return System.Data.SqlDbType.Text;
                case "time": return System.Data.SqlDbType.Time;
                case "timestamp": return System.Data.SqlDbType.Timestamp;
                case "tinyint": return System.Data.SqlDbType.TinyInt;
                case "uniqueidentifier": return System.Data.SqlDbType.UniqueIdentifier;
                case "varbinary": return System.Data.SqlDbType.VarBinary;
                case "varchar": return System.Data.SqlDbType.VarChar;
                case "xml": return System.Data.SqlDbType.Xml;
                default: return System.Data.SqlDbType.VarChar;
            }
        }


        /// <summary>
        /// Uppercases and trims before matching, so " varchar2 " finds the VARCHAR2 case. A null
        /// name skips the switch and returns VarChar, as does any unmatched name.
        /// </summary>
        public static System.Data.OracleClient.OracleType GetOracleDbTypeDbString(string databaseType)
        {
            if (databaseType != null)
            {
                switch (databaseType.ToUpper().Trim())
                {
                    // Only INT maps to Int32. INTEGER, UNSIGNED INTEGER, NUMBER and BIT all map to
                    // Number, and DATE, DATETIME and SMALLDATETIME share DateTime.
                    case "INT": return System.Data.OracleClient.OracleType.Int32;
                    case "BFILE": return System.Data.OracleClient.OracleType.BFile;
                    case "BLOB": return System.Data.OracleClient.OracleType.Blob;
                    case "CHAR": return System.Data.OracleClient.OracleType.Char;
                    case "CLOB": return System.Data.OracleClient.OracleType.Clob;
                    case "DATE":
                    case "DATETIME":
                    case "SMALLDATETIME": return System.Data.OracleClient.OracleType.DateTime;
                    case "FLOAT": return System.Data.OracleClient.OracleType.Float;
                    case "INTEGER": return System.Data.OracleClient.OracleType.Number;
                    case "INTERVAL YEAR TO MONTH": return System.Data.OracleClient.OracleType.IntervalYearToMonth;
                    case "INTERVAL DAY TO SECOND": return System.Data.OracleClient.OracleType.IntervalDayToSecond;
                    case "LONG": return System.Data.OracleClient.OracleType.LongVarChar;
                    case "LONG RAW": return System.Data.OracleClient.OracleType.LongRaw;
                    case "NCHAR": return System.Data.OracleClient.OracleType.NChar;
                    case "NCLOB": return System.Data.OracleClient.OracleType.NClob;
                    case "NUMBER": return System.Data.OracleClient.OracleType.Number;
                    case "NVARCHAR2": return System.Data.OracleClient.OracleType.NVarChar;
                    case "RAW": return System.Data.OracleClient.OracleType.Raw;
                    case "REF CURSOR": return System.Data.OracleClient.OracleType.Cursor;
                    case "ROWID": return System.Data.OracleClient.OracleType.RowId;
                    case "TIMESTAMP": return System.Data.OracleClient.OracleType.Timestamp;
                    case "TIMESTAMP WITH LOCAL TIME ZONE": return System.Data.OracleClient.OracleType.TimestampLocal;
                    case "TIMESTAMP WITH TIME ZONE": return System.Data.OracleClient.OracleType.TimestampWithTZ;
                    case "UNSIGNED INTEGER": return System.Data.OracleClient.OracleType.Number;
                    case "VARCHAR2": return System.Data.OracleClient.OracleType.VarChar;
                    case "BIT": return System.Data.OracleClient.OracleType.Number;
                    default: return System.Data.OracleClient.OracleType.VarChar;
                }
            }

            return System.Data.OracleClient.OracleType.VarChar;
        }
        /// <summary>
        /// Returns the CLR type for a column, wrapped in Nullable&lt;T&gt; when nullable is true
        /// and the type is a value type that is not already Nullable. For example, ("int", true)
        /// gives int?, ("int", false) gives int, and ("nvarchar", true) gives string, since
        /// reference types already accept null.
        /// </summary>
        public static System.Type GetClrTypeFromDbString(string databaseType, bool nullable)
        {
            var type = GetClrTypeFromDbString(databaseType);
            // Nullable<T> only accepts a non-nullable value type, so reference types and existing
            // Nullable types must bypass the wrapping or MakeGenericType would throw.
            var isNullableClrType = !type.IsValueType || System.Nullable.GetUnderlyingType(type) != null;
            if (nullable && !isNullableClrType)
                return typeof(System.Nullable<>).MakeGenericType(type);
            else
                return type;

        }

        /// <summary>
        /// Holds lower-case SQL Server names and upper-case Oracle names in one case-sensitive
        /// switch, so casing decides the result. For example, "float" gives double but "FLOAT"
        /// gives decimal, and "number" falls to object while "NUMBER" gives int. Unlike
        /// GetOracleDbTypeDbString, input is neither trimmed nor uppercased here.
        /// </summary>
        private static System.Type GetClrTypeFromDbString(string databaseType)
        {
            switch (databaseType)
            {
                case "bigint": return typeof(long);
                case "binaria": return typeof(byte[]);
                case "bit": return typeof(bool);
                case "char": return typeof(string);
                case "": return typeof(char[]);
                case "date": return typeof(System.DateTime);
                case "datetime": return typeof(System.DateTime);
                case "datetime2": return typeof(System.DateTime);
                case "datetimeoffset": return typeof(System.DateTimeOffset);
                case "decimal": return typeof(decimal);
                case "float": return typeof(double);
                case "immagine": return typeof(byte[]);
                case "int": return typeof(int);
                case "money": return typeof(decimal);
                case "nchar": return typeof(string);
                case "ntext": return typeof(string);
                case "numeric": return typeof(decimal);
                case "nvarchar": return typeof(string);
                case "real": return typeof(float);
                case "rowversion": return typeof(byte[]);
                case "smalldatetime": return typeof(System.DateTime);
                case "smallint": return typeof(short);
                case "smallmoney": return typeof(decimal);
                case "sql_variant": return typeof(System.Object);
                case "text": return typeof(string);
                case "time": return typeof(System.TimeSpan);
                // Lower-case timestamp is the SQL Server row version type and gives byte[], while
                // upper-case TIMESTAMP further down gives DateTime.
                case "timestamp": return typeof(byte[]);
                case "tinyint": return typeof(byte);
                case "uniqueidentifier": return typeof(System.Guid);
                case "varbinary": return typeof(byte[]);
                case "varchar": return typeof(string);
                case "xml": return typeof(string);
                case "BFILE": return typeof(byte[]);
                case "BLOB": return typeof(byte[]);
                case "CHAR": return typeof(string);
                case "CLOB": return typeof(string);
                case "DATE": return typeof(System.DateTime);
                case "FLOAT": return typeof(decimal);
                case "INTEGER": return typeof(int);
                // The interval types split: year-to-month becomes int and day-to-second becomes
                // TimeSpan. LONG here gives long, although the Oracle parameter lookup maps it to
                // LongVarChar.
                case "INTERVAL YEAR TO MONTH": return typeof(int);
                case "INTERVAL DAY TO SECOND": return typeof(System.TimeSpan);
                case "LONG": return typeof(long);
                case "LONG RAW": return typeof(byte[]);
                case "NCHAR": return typeof(string);
                case "NCLOB": return typeof(string);
                case "NUMBER": return typeof(int);
                case "NVARCHAR2": return typeof(string);
                case "RAW": return typeof(byte[]);
                case "ROWID": return typeof(string);
                case "TIMESTAMP": return typeof(System.DateTime);
                case "TIMESTAMP WITH LOCAL TIME ZONE": return typeof(System.DateTime);
                case "TIMESTAMP WITH TIME ZONE": return typeof(System.DateTime);
                // UNSIGNED INTEGER is the only entry that gives an unsigned type.
                case "UNSIGNED INTEGER": return typeof(uint);
                case "VARCHAR2": return typeof(string);
                // Unknown names and null end here as object, which the public overload returns
                // unwrapped even when nullable is requested.
                default: return typeof(System.Object);
            }
        }
    }
}
