using System;
using SymeNix.OneClick.ServerManager;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The OneClick test patients, and the plug-in as the host creates it (the rest in tests/Shared).</summary>
internal static partial class Db
{
    public static ServerManager Manager() { return new ServerManager(ConnectionString, 2, AppDomain.CurrentDomain.BaseDirectory, "TEST"); }

    /// <summary>Removes the rows of patients from..from+999 and of centre idCentro.</summary>
    public static void Clear(int from, int idCentro)
    {
        foreach (string t in new[] { "AnamnesiDiabetologica", "ValoriNumDati", "StiliDiVitaDati", "SchedeCodificheDati",
                                     "FarmaciDatiDescr", "FarmaciDati", "FarmaciDiabeteDati", "AnagProtocolliDati", "AnagDati" })
            Exec("DELETE FROM " + t + " WHERE IdAna BETWEEN :p0 AND :p1", from, from + 999);
        Exec("DELETE FROM AnagDati WHERE IdCentro = :p0", idCentro);
    }

    /// <summary>5000 type-5 candidates from+1..from+5000 of the centre, none with a prescription: a search that takes a while.</summary>
    public static void Candidati(int from, int idCentro)
    {
        Exec("INSERT INTO AnagDati (IdAna, IdCentro, Cognome, Nome, Deleted, StatoCart) SELECT :p0 + seq, :p1, 'S', 'S', 0, 0 FROM seq_1_to_5000", from, idCentro);
        Exec("INSERT INTO AnamnesiDiabetologica (IdAna, Data, TipoDiabete) SELECT :p0 + seq, SYSDATE, 5 FROM seq_1_to_5000", from);
    }

    /// <summary>Removes what Candidati made, with the centre's other patients.</summary>
    public static void RimuoviCandidati(int from, int idCentro)
    {
        Exec("DELETE FROM AnamnesiDiabetologica WHERE IdAna BETWEEN :p0 AND :p1", from, from + 5000);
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
}
