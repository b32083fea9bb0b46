using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using SYMENIX.AggiornamentoFarmaci.ServerManager;
using Xunit;

// The update state is one per process (a static class in ServerManager): the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The ways into the drug-update plug-in the host and the program use (the database and the host's calls in tests/Shared).</summary>
internal static partial class Db
{
    /// <summary>The manager as the host creates it: Oracle (tipoDb 2).</summary>
    public static ServerManager NewManager() => new ServerManager(ConnectionString, 2, null, null);

    /// <summary>The target-database provider the manager works through.</summary>
    public static IServerManagerDb Provider(ServerManager man) =>
        (IServerManagerDb)typeof(ServerManager).GetField("dbInterface", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(man);

    /// <summary>A private step of the update, as StartAggiornamentoInternal calls it.</summary>
    public static object Step(ServerManager man, string name, params object[] args)
    {
        try { return typeof(ServerManager).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(man, args); }
        catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
    }

    /// <summary>The self-migration steps that follow the licence gate in StartAggiornamentoInternal, in its order.</summary>
    public static void Migrate(ServerManager man, int idCentro = 1, int idLogin = 1)
    {
        foreach (string step in new[] { "CheckTabellaFarmaciNote2", "CheckCampiDataInput", "CheckCampiCodGE", "CheckTabelleLogAggiornamento",
                                        "CheckCampiDosaggioFisso_MultiDosaggio", "CheckTabellaAggFarmaciBonifica" })
            Step(man, step);
        Step(man, "CheckBonificaFarmaci", (short)1, idCentro, idLogin);
        Step(man, "CheckBonificaFarmaci", (short)3, idCentro, idLogin);
        foreach (string step in new[] { "CheckTabellaFarmaciAggLog", "CheckCampoIdLogin", "CheckCampoExtraInfo" })
            Step(man, step);
    }

    /// <summary>Opens the manager's provider, migrates as the update does, runs the body, closes.</summary>
    public static void With(Action<ServerManager, IServerManagerDb> body)
    {
        ServerManager man = NewManager();
        IServerManagerDb db = Provider(man);
        db.OpenConnection();
        try
        {
            Migrate(man);
            body(man, db);
        }
        finally { db.CloseConnection(); }
    }

    /// <summary>An update header as StartAggiornamentoInternal fills it.</summary>
    public static AggFarmaci Agg(int idCentro) =>
        new AggFarmaci { IdCentro = idCentro, IdLoginInput = 1, VersioneAggiornamento = "T", DataUscitaAggiornamento = new DateTime(2024, 1, 1) };

    /// <summary>The drug file the plug-in opens: DbFarmaci.mdb beside its dll.</summary>
    private static string DrugFilePath => Path.Combine(Path.GetDirectoryName(typeof(ServerManager).Assembly.Location), "DbFarmaci.mdb");

    /// <summary>The drug file made anew from db/dbfarmaci.sql with sqlite3, then the statements run on it.</summary>
    public static void DrugFile(params string[] sqls)
    {
        File.Delete(DrugFilePath);
        var info = new ProcessStartInfo("sqlite3", "-bail \"" + DrugFilePath + "\"") { UseShellExecute = false, RedirectStandardInput = true };
        using (Process sqlite = Process.Start(info))
        {
            sqlite.StandardInput.WriteLine(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dbfarmaci.sql")));
            foreach (string sql in sqls)
                sqlite.StandardInput.WriteLine(sql + ";");
            sqlite.StandardInput.Close();
            sqlite.WaitForExit();
            Assert.Equal(0, sqlite.ExitCode);
        }
    }

    /// <summary>The drug file opened for the manager's table steps as StartAggiornamentoInternal opens it, under a new cancellation token as StartAggiornamento gives.</summary>
    public static AccessDataProvider OpenDrugFile(ServerManager man)
    {
        var dbFarmaci = new AccessDataProvider("Data Source=" + DrugFilePath);
        typeof(ServerManager).GetField("dbFarmaci", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(man, dbFarmaci);
        typeof(ServerManager).GetNestedType("AggiornamentoManager", BindingFlags.NonPublic).GetField("TokenSource").SetValue(null, new CancellationTokenSource());
        dbFarmaci.OpenConnection();
        return dbFarmaci;
    }

    /// <summary>Runs each statement in turn.</summary>
    public static void ExecAll(params string[] sqls)
    {
        foreach (string sql in sqls)
            Exec(sql);
    }

    public static string Text(string sql) => Convert.ToString(Scalar(sql)).Trim();
    public static int Int(string sql) => Convert.ToInt32(Scalar(sql));
}
