using System;
using System.Data.Common;
using System.Data.OracleClient;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LANLETRA.Tests
{
    /// <summary>Test data on the MariaDB of db/server.sh, and the host's Base64-JSON calls.</summary>
    internal static class Db
    {
        public static readonly string ConnectionString = Environment.GetEnvironmentVariable("MELVETRA_ORACLE")
            ?? "Data Source=127.0.0.1:13306/melvetra;User ID=melvetra;Password=melvetra";

        public static readonly string Cartella = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "estrazioni");

        /// <summary>The plug-in as the host creates it: connection, tipoDb 2 (Oracle), file folder, instance id.</summary>
        public static ManagerServer Manager()
        {
            Directory.CreateDirectory(Cartella);
            return new ManagerServer(ConnectionString, 2, Cartella, "T");
        }

        public static void Exec(string sql, params object[] values)
        {
            using (var cn = new OracleConnection(ConnectionString))
            {
                cn.Open();
                using (DbCommand cmd = Command(cn, sql, values))
                    cmd.ExecuteNonQuery();
            }
        }

        public static DbCommand Command(OracleConnection cn, string sql, params object[] values)
        {
            DbCommand cmd = cn.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = ":p" + i;
                p.Value = values[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        /// <summary>Base64 of the JSON in, the answer decoded from Base64.</summary>
        public static string Call(Func<string, string> method, object parametri)
        {
            string json = parametri as string ?? JsonConvert.SerializeObject(parametri);
            return Encoding.UTF8.GetString(Convert.FromBase64String(method(Convert.ToBase64String(Encoding.UTF8.GetBytes(json)))));
        }

        public static T Call<T>(Func<string, string> method, object parametri)
        {
            return JsonConvert.DeserializeObject<T>(Call(method, parametri));
        }
    }
}
