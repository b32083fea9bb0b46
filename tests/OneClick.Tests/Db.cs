using System;
using System.Data.Common;
using System.Data.OracleClient;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SymeNix.OneClick.ServerManager;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace OneClick.Tests
{
    /// <summary>Test data on the MariaDB of db/server.sh, and the host's Base64-JSON calls.</summary>
    internal static class Db
    {
        public static readonly string ConnectionString = Environment.GetEnvironmentVariable("MELVETRA_ORACLE")
            ?? "Data Source=127.0.0.1:13306/melvetra;User ID=melvetra;Password=melvetra";

        public static ServerManager Manager() { return new ServerManager(ConnectionString, 2, AppDomain.CurrentDomain.BaseDirectory, "TEST"); }

        public static void Exec(string sql, params object[] values)
        {
            using (var cn = new OracleConnection(ConnectionString))
            {
                cn.Open();
                using (DbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        DbParameter p = cmd.CreateParameter();
                        p.ParameterName = ":p" + i;
                        p.Value = values[i] ?? DBNull.Value;
                        cmd.Parameters.Add(p);
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (var cn = new OracleConnection(ConnectionString))
            {
                cn.Open();
                using (DbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        DbParameter p = cmd.CreateParameter();
                        p.ParameterName = ":p" + i;
                        p.Value = values[i];
                        cmd.Parameters.Add(p);
                    }
                    return cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>Removes the rows of patients from..from+999 and of centre idCentro.</summary>
        public static void Clear(int from, int idCentro)
        {
            foreach (string t in new[] { "AnamnesiDiabetologica", "ValoriNumDati", "StiliDiVitaDati", "SchedeCodificheDati",
                                         "FarmaciDatiDescr", "FarmaciDati", "FarmaciDiabeteDati", "AnagProtocolliDati", "AnagDati" })
                Exec("DELETE FROM " + t + " WHERE IdAna BETWEEN :p0 AND :p1", from, from + 999);
            Exec("DELETE FROM AnagDati WHERE IdCentro = :p0", idCentro);
        }

        /// <summary>A type-5 diabetic patient of the centre, diabetic since ten years.</summary>
        public static void Paziente(int idAna, int idCentro, string sesso, DateTime ddn)
        {
            Exec("INSERT INTO AnagDati (IdAna, IdCentro, Cognome, Nome, Sesso, DDN, Deleted, StatoCart) VALUES (:p0, :p1, :p2, 'Test', :p3, :p4, 0, 0)",
                 idAna, idCentro, "P" + idAna, sesso, ddn);
            Exec("INSERT INTO AnamnesiDiabetologica (IdAna, Data, TipoDiabete) VALUES (:p0, :p1, 5)", idAna, DateTime.Today.AddYears(-10));
        }

        public static void Valore(int idAna, int idValore, DateTime data, double valore)
        {
            Exec("INSERT INTO ValoriNumDati (IdAna, IdValore, Data, Valore) VALUES (:p0, :p1, :p2, :p3)", idAna, idValore, data, valore);
        }

        /// <summary>A prescription dated data; each drug is (IdFarm, TipoIns, IdPasto, units).</summary>
        public static void Prescrizione(int idAna, int idPrescr, DateTime data, params (int idFarm, int tipoIns, int idPasto, double valore)[] farmaci)
        {
            Exec("INSERT INTO FarmaciDatiDescr (IdAna, IdPrescr, Data) VALUES (:p0, :p1, :p2)", idAna, idPrescr, data);
            foreach (var f in farmaci)
            {
                if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM FarmaciDiabete WHERE IdFarm = :p0", f.idFarm)) == 0)
                    Exec("INSERT INTO FarmaciDiabete (IdFarm, Descr, TipoIns, CodFarmaco) VALUES (:p0, :p1, :p2, :p3)",
                         f.idFarm, "Farmaco " + f.idFarm, f.tipoIns, "T" + f.idFarm);
                Exec("INSERT INTO FarmaciDiabeteDati (IdAna, IdPrescr, IdPasto, IdFarm, Valore) VALUES (:p0, :p1, :p2, :p3, :p4)",
                     idAna, idPrescr, f.idPasto, f.idFarm, f.valore);
            }
        }

        public static string Call(Func<string, string> method, object parametri)
        {
            string json = JsonConvert.SerializeObject(parametri);
            return Encoding.UTF8.GetString(Convert.FromBase64String(method(Convert.ToBase64String(Encoding.UTF8.GetBytes(json)))));
        }

        public static T Call<T>(Func<string, string> method, object parametri)
        {
            return JsonConvert.DeserializeObject<T>(Call(method, parametri));
        }
    }
}
