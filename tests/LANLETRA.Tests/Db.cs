using System;
using System.IO;
using SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The LANLETRA plug-in's test data folder and the plug-in as the host creates it (the rest in tests/Shared).</summary>
internal static partial class Db
{
    public static readonly string Cartella = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "estrazioni");

    /// <summary>The plug-in as the host creates it: connection, tipoDb 2 (Oracle), file folder, instance id.</summary>
    public static ManagerServer Manager()
    {
        Directory.CreateDirectory(Cartella);
        return new ManagerServer(ConnectionString, 2, Cartella, "T");
    }
}
