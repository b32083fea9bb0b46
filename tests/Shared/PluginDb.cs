using System;
using System.Data.OracleClient;
using System.Text;
using Newtonsoft.Json;

/// <summary>
/// Shared by the plug-in test projects (linked into each): test data on the MariaDB of db/server.sh,
/// with values bound in order to :p0, :p1, ..., and the host's Base64-JSON calls.
/// </summary>
internal static partial class Db
{
    public static readonly string ConnectionString = Environment.GetEnvironmentVariable("MELVETRA_ORACLE")
        ?? "Data Source=127.0.0.1:13306/melvetra;User ID=melvetra;Password=melvetra";

    public static void Exec(string sql, params object[] values)
    {
        using (var cn = new OracleConnection(ConnectionString))
        {
            cn.Open();
            using (OracleCommand cmd = Command(cn, sql, values))
                cmd.ExecuteNonQuery();
        }
    }

    public static object Scalar(string sql, params object[] values)
    {
        using (var cn = new OracleConnection(ConnectionString))
        {
            cn.Open();
            using (OracleCommand cmd = Command(cn, sql, values))
                return cmd.ExecuteScalar();
        }
    }

    public static OracleCommand Command(OracleConnection cn, string sql, params object[] values)
    {
        OracleCommand cmd = new OracleCommand(sql, cn);
        for (int i = 0; i < values.Length; i++)
            cmd.Parameters.Add(new OracleParameter { ParameterName = ":p" + i, Value = values[i] ?? DBNull.Value });
        return cmd;
    }

    /// <summary>Base64 of the JSON in (a string goes as it is, none as "NULLA"), the answer decoded from Base64.</summary>
    public static string Call(Func<string, string> method, object parametri)
    {
        string json = parametri == null ? "NULLA" : parametri as string ?? JsonConvert.SerializeObject(parametri);
        return Encoding.UTF8.GetString(Convert.FromBase64String(method(Convert.ToBase64String(Encoding.UTF8.GetBytes(json)))));
    }

    public static T Call<T>(Func<string, string> method, object parametri = null)
    {
        return JsonConvert.DeserializeObject<T>(Call(method, parametri));
    }
}
