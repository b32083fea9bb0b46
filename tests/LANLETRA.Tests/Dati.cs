/*
 * Seeds the Oracle test database for the LANLETRA extraction tests, once per process. Prepara
 * first deletes whatever an earlier run left in the id ranges it uses. It then inserts catalogue
 * rows, three centres, one survey, one protocol and seven patients, each built to meet one rule of
 * the extraction. Paziente and Valore are the helpers for a registry row with its optional
 * diabetes type and for an HbA1c value. Because _fatto is static, every test instance calling
 * Prepara shares a single seeding. Tests that change data must use ids that Prepara clears, or
 * leave the seeded rows as they found them.
 */
using System;
using System.IO;

namespace LANLETRA.Tests
{
    /// <summary>
    /// The test data, made once: centres 9201 (with survey and code), 9202 (no survey), 9203 (a patient
    /// whose supply has no package size, which makes the extraction fail) and patients 9201001-9203001.
    /// Period of the extractions: 2024.
    /// </summary>
    internal static class Dati
    {
        /// <summary>
        /// Da and A bound the extraction period; data dated before Da or after A is expected to
        /// stay out of the file.
        /// </summary>
        public static readonly DateTime Da = new DateTime(2024, 1, 1), A = new DateTime(2024, 12, 31);
        /// <summary>
        /// Protocollo is used both as the CodificheAnagrafica Id and, as text, as its Codice.
        /// </summary>
        public const int Centro = 9201, CentroSenzaQuestionario = 9202, CentroInErrore = 9203, Protocollo = 92;
        /// <summary>Patients, told apart in the file by their birth date (AMDA004).</summary>
        public const string Attivo = "1950-05-10", SoloEsame = "1960-01-01", DatiVecchi = "1945-02-02",
            SenzaTipoDiabete = "1970-03-03", SenzaDati = "1980-04-04", AltroCentro = "1955-07-07";
        /// <summary>
        /// Catalogue ids of the oral diabetes drug and the statin, reused in the patients'
        /// prescriptions.
        /// </summary>
        public const int DiabeteOrale = 9290001, Statina = 9290005;

        /// <summary>
        /// A plain flag with no locking; the seeding depends on the assembly attribute in Db.cs
        /// that turns off parallel tests.
        /// </summary>
        private static bool _fatto;

        public static void Prepara()
        {
            if (_fatto)
                return;
            // The flag is set before the seeding runs, so a seeding that throws is not attempted
            // again in the same process.
            _fatto = true;
            UsaFusoOrarioDiWindows();

            // Clears 9201000 to 9203999 in each patient table, which covers all seven patients, so
            // the inserts below do not clash with an earlier run.
            foreach (string t in new[] { "AnamnesiDiabetologica", "ValoriNumDati", "SchedeCodificheDati", "FarmaciDatiDescr", "FarmaciDati",
                                         "FarmaciDiabeteDati", "PresidiDiabeteDati", "PiedeDati", "AnagDati" })
                Db.Exec("DELETE FROM " + t + " WHERE IdAna BETWEEN :p0 AND :p1", 9201000, 9203999);
            // The centre range reaches 9204, the centre whose survey the questionnaire test saves,
            // so that test starts each run without one.
            Db.Exec("DELETE FROM Centri WHERE IdCentro BETWEEN :p0 AND :p1", 9201, 9204);
            // Doctors are found through their survey, so they are deleted before the survey rows.
            Db.Exec("DELETE FROM LANLETRADoctorDetails WHERE SurvayId IN (SELECT Id FROM LANLETRASurvay WHERE IdCentro BETWEEN :p0 AND :p1)", 9201, 9204);
            Db.Exec("DELETE FROM LANLETRASurvay WHERE IdCentro BETWEEN :p0 AND :p1", 9201, 9204);
            Db.Exec("DELETE FROM CodificheAnagrafica WHERE Campo = :p0 AND Id = :p1", "IdProtocollo", Protocollo);
            Db.Exec("DELETE FROM FarmaciDiabete WHERE IdFarm = :p0", DiabeteOrale);
            Db.Exec("DELETE FROM FarmaciDiabeteTipi WHERE TipoIns = :p0", 9201);
            Db.Exec("DELETE FROM Farmaci WHERE IdFarm = :p0", Statina);
            Db.Exec("DELETE FROM PresidiDiabete WHERE IdProdotto BETWEEN :p0 AND :p1", 9201, 9202);

            // Catalogues: HbA1c with its LANLETRA code, a myocardial infarction code.
            Db.Exec("DELETE FROM ValoriNum WHERE IdValore = -231");
            // Negative catalogue ids; Valore and the infarction insert below refer to -231 and
            // -3029.
            Db.Exec("INSERT INTO ValoriNum (IdValore, Descrizione, CodiceLANLETRA) VALUES (-231, :p0, :p1)", "HbA1c", "LANLETRA002");
            Db.Exec("DELETE FROM SchedeCodifiche WHERE IdCodice = -3029");
            Db.Exec("INSERT INTO SchedeCodifiche (IdCodice, Descrizione, CodiceLANLETRA) VALUES (-3029, :p0, :p1)", "Infarto", "LANLETRA047");
            // TipoIns 9201 ties the drug class and its ATC code to the metformin row inserted
            // next.
            Db.Exec("INSERT INTO FarmaciDiabeteTipi (TipoIns, Descrizione, codATC) VALUES (:p0, :p1, :p2)", 9201, "Biguanidi", "A10BA02");
            Db.Exec("INSERT INTO FarmaciDiabete (IdFarm, Descr, TipoIns, CodFarmaco) VALUES (:p0, :p1, :p2, :p3)", DiabeteOrale, "Metformina", 9201, "012345678");
            Db.Exec("INSERT INTO Farmaci (IdFarm, Codice, CodiceATC, Annullato) VALUES (:p0, :p1, :p2, 0)", Statina, "023456789", "C10AA05");
            // Product 9201 has no Confezione and is the one given to patient 9203001; product 9202
            // has a package of 50.
            Db.Exec("INSERT INTO PresidiDiabete (IdProdotto, Descrizione, Codice, CodiceATC) VALUES (:p0, :p1, :p2, :p3)", 9201, "Strisce", "S1", "7AB1B01");
            Db.Exec("INSERT INTO PresidiDiabete (IdProdotto, Descrizione, Codice, CodiceATC, Confezione) VALUES (:p0, :p1, :p2, :p3, 50)", 9202, "Strisce 50", "S2", "7AB1B01");

            // Only centre 9201 gets a LANLETRA code and, below, a survey; 9202 and 9203 get
            // neither.
            Db.Exec("INSERT INTO Centri (IdCentro, Descrizione, CodiceLANLETRA) VALUES (:p0, :p1, :p2)", Centro, "Centro 9201", "LAN9201");
            Db.Exec("INSERT INTO Centri (IdCentro, Descrizione) VALUES (:p0, :p1)", CentroSenzaQuestionario, "Centro 9202");
            Db.Exec("INSERT INTO Centri (IdCentro, Descrizione) VALUES (:p0, :p1)", CentroInErrore, "Centro 9203");
            Db.Exec("INSERT INTO LANLETRASurvay (Id, IdCentro, DiabActHours, Other) VALUES (:p0, :p1, :p2, :p3)", 9201, Centro, 30, "Survey 9201");
            Db.Exec("INSERT INTO CodificheAnagrafica (Id, Campo, Codice, Descrizione) VALUES (:p0, :p1, :p2, :p3)", Protocollo, "IdProtocollo", "92", "Protocollo LANLETRA 92");

            // Active: type 5, HbA1c and a diabetes drug within a year of the end, a statin, an infarction,
            // 50 strips for 4 units over 25 (a ratio of 0.5), a foot exam with both monofilaments negative.
            Paziente(9201001, Centro, Attivo, 5);
            // Only this patient is put in the protocol, so an extraction filtered on protocol 92
            // yields one patient.
            Db.Exec("UPDATE AnagDati SET IdProtocollo = :p0 WHERE IdAna = :p1", Protocollo, 9201001);
            Valore(9201001, new DateTime(2024, 6, 1), 7.2);
            // Dated after A, so the tests expect this value to be missing from the file.
            Valore(9201001, new DateTime(2025, 3, 1), 9.9);
            Db.Exec("INSERT INTO FarmaciDatiDescr (IdAna, IdPrescr, Data, Dieta) VALUES (:p0, 1, :p1, 1)", 9201001, new DateTime(2024, 5, 1));
            Db.Exec("INSERT INTO FarmaciDiabeteDati (IdAna, IdPrescr, IdPasto, IdFarm, Valore) VALUES (:p0, 1, 1, :p1, 2)", 9201001, DiabeteOrale);
            Db.Exec("INSERT INTO FarmaciDati (IdAna, IdPrescr, IdFarm, Valore, IdPasto) VALUES (:p0, 1, :p1, 1, 5)", 9201001, Statina);
            // The infarction is dated before the period, yet the tests still expect it in the
            // patient's data.
            Db.Exec("INSERT INTO SchedeCodificheDati (IdAna, IdCodice, Data) VALUES (:p0, -3029, :p1)", 9201001, new DateTime(2023, 2, 1));
            // Quantita 1 of product 9202 is one package of 50 strips.
            Db.Exec("INSERT INTO PresidiDiabeteDati (IdAna, IdPrescr, IdProdotto, Quantita, Unita, IdPeriodo) VALUES (:p0, 1, 9202, 1, 4, 25)", 9201001);
            Db.Exec("INSERT INTO PiedeDati (IdAna, Data, MONIFILAMENTO_SX, MONIFILAMENTO_DX) VALUES (:p0, :p1, 1, 1)", 9201001, new DateTime(2024, 4, 1));
            // Only one HbA1c, no therapy.
            Paziente(9201004, Centro, SoloEsame, 5);
            Valore(9201004, new DateTime(2024, 9, 1), 6.5);
            // Data only before the period.
            Paziente(9201002, Centro, DatiVecchi, 2);
            // The only value is before Da, so this patient is expected to be left out.
            Valore(9201002, new DateTime(2022, 3, 1), 8.0);
            // No diabetes type recorded.
            Paziente(9201003, Centro, SenzaTipoDiabete, null);
            // The value is within the period, but no diabetes type is stored, so the patient is
            // still expected to be left out.
            Valore(9201003, new DateTime(2024, 3, 1), 6.0);
            // Nothing but the registry.
            Paziente(9201005, Centro, SenzaDati, 5);
            // The other centre's patient.
            Paziente(9202001, CentroSenzaQuestionario, AltroCentro, 5);
            Valore(9202001, new DateTime(2024, 2, 1), 6.8);
            // A supply of strips without package size: PresidiXML fails on it.
            Paziente(9203001, CentroInErrore, "1966-06-06", 5);
            Valore(9203001, new DateTime(2024, 2, 1), 7.0);
            Db.Exec("INSERT INTO FarmaciDatiDescr (IdAna, IdPrescr, Data) VALUES (:p0, 1, :p1)", 9203001, new DateTime(2024, 2, 1));
            // Product 9201 has no package size, which is what makes this centre's extraction fail.
            Db.Exec("INSERT INTO PresidiDiabeteDati (IdAna, IdPrescr, IdProdotto, Quantita, Unita, IdPeriodo) VALUES (:p0, 1, 9201, 2, 50, 1)", 9203001);
        }

        /// <summary>
        /// Inserts the registry row, with the birth date parsed from the same string the tests
        /// search for in AMDA004. The diabetes type is inserted only when given, and the diagnosis
        /// and first-visit dates are fixed well before the period.
        /// </summary>
        private static void Paziente(int idAna, int idCentro, string ddn, int? tipoDiabete)
        {
            Db.Exec("INSERT INTO AnagDati (IdAna, IdCentro, Cognome, Nome, Sesso, DDN, Deleted, StatoCart, DiabData, DataPrimaVisita) " +
                    "VALUES (:p0, :p1, :p2, :p3, :p4, :p5, 0, 0, :p6, :p7)",
                    idAna, idCentro, "P" + idAna, "Test", "M", DateTime.Parse(ddn), new DateTime(2015, 3, 1), new DateTime(2016, 1, 10));
            if (tipoDiabete != null)
                Db.Exec("INSERT INTO AnamnesiDiabetologica (IdAna, Data, TipoDiabete) VALUES (:p0, :p1, :p2)", idAna, new DateTime(2015, 3, 1), tipoDiabete);
        }

        private static void Valore(int idAna, DateTime data, double valore)
        {
            Db.Exec("INSERT INTO ValoriNumDati (IdAna, IdValore, Data, Valore) VALUES (:p0, -231, :p1, :p2)", idAna, data, valore);
        }

        /// <summary>
        /// The extraction converts meal times to "W. Europe Standard Time", a Windows zone id Mono does not
        /// know: it finds it here as a copy of Europe/Berlin in a zoneinfo folder (TZDIR).
        /// </summary>
        private static void UsaFusoOrarioDiWindows()
        {
            const string id = "W. Europe Standard Time";
            try
            {
                // If the runtime already knows the zone, nothing has to be copied.
                TimeZoneInfo.FindSystemTimeZoneById(id);
                return;
            }
            catch (TimeZoneNotFoundException)
            {
            }
            // The folder sits under the test output directory, so it needs no rights elsewhere.
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zoneinfo");
            Directory.CreateDirectory(dir);
            // Overwrite is on, so a second run does not fail on the copy already made.
            File.Copy("/usr/share/zoneinfo/Europe/Berlin", Path.Combine(dir, id), true);
            // Set before any extraction starts, since Prepara calls this method before seeding.
            Environment.SetEnvironmentVariable("TZDIR", dir);
        }
    }
}
