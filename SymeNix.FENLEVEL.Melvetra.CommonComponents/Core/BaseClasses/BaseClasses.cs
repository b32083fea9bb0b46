using SymeNix.FENLEVEL.Melvetra.CommonComponents.DataAccess;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses
{
    /// <summary>
    /// The values are not in declaration order. Sorted by value they are NOSTATUS (-2), NEGATIVE
    /// (-1), POSITIVE (0), NEUTRAL (1). default(TileStatus) is POSITIVE, not NOSTATUS.
    /// </summary>
    public enum TileStatus
    {
        /// <summary>
        /// È la condizione del controllo che determina lo stato del tile SENZA valore.
        /// </summary>
        NOSTATUS = -2,

        /// <summary>
        /// Stato positivo del tile alla quale è associato un controllo.
        /// </summary>
        POSITIVE = 0,

        /// <summary>
        /// Stato neutrale del tile alla quale è associato un controllo.
        /// </summary>
        NEUTRAL = 1,

        /// <summary>
        /// Stato negativo del tile alla quale è associato un controllo.
        /// </summary>
        NEGATIVE = -1,

        /// <summary>
        /// Colour names of the same states, as the dashboard tiles use them: Verde positive,
        /// Arancione neutral, Rosso negative, Bianco no status.
        /// </summary>
        Verde = POSITIVE,
        Arancione = NEUTRAL,
        Rosso = NEGATIVE,
        Bianco = NOSTATUS,

        /// <summary>
        /// States of the lab tile (share of the exams due that were done): over 80%, 50-80%, less,
        /// and no exams due.
        /// </summary>
        Plus = 2,
        Alert = 3,
        Undefined = 4,
        NoEsamiDaSostenere = 5,
    }

    /// <summary>
    /// The values are implicit (SQL 0, ORACLE 1, ORACLE_ODPNET 2), so append new engines at the
    /// end.
    /// </summary>
    public enum DBEngineType { SQL, ORACLE, ORACLE_ODPNET };

    public enum ExceptionLevel { Hight, Medium, Low };

    /// <summary>
    /// NONE is 0 and so is the default. The values are implicit and depend on member order.
    /// </summary>
    public enum PermissionTypes { NONE, READ, WRITE, DELETE, EDIT };

    public enum ModuliBlocchi { Ipoglicemia, Terapia, Farmaci, MicroInfusori, Boli };

    public enum ModuliApplicazione{ Menu, Terapie };

    public enum enPastiTrattamenti
    {
        /// <summary>
        /// The values have gaps (7, 8, 10 and 11 are undefined). A stored integer cast to this enum
        /// can give a value that Enum.IsDefined rejects.
        /// </summary>
        Colazione = 1, MetaMattina = 2, Pranzo = 3, Merenda = 4, Cena = 5, Spuntino = 6, Notte = 9, InGiornata = 12
    }
    public enum enPastiBoli
    {
        /// <summary>
        /// The range 101 to 111 does not overlap enPastiTrattamenti, so one integer can tell the
        /// two meal lists apart.
        /// </summary>
        Notte = 101, 
        Alba = 102, 
        PreColazione = 103, 
        PostColazione = 104, 
        Spuntino = 105, 
        PrePranzo = 106, 
        PostPranzo = 107, 
        Merenda = 108, 
        PreCena = 109, 
        PostCena = 110, 
        Sera = 111
    }

    public enum LogType { ERROR, WARNING, INFO, DEBUG }

    /// <summary>
    /// There is no zero member, so default(RischioCardioMetodo) is an undefined value.
    /// </summary>
    public enum RischioCardioMetodo { Framingham = 1, ISS = 2 }

    /// <summary>
    /// Stati dei record modificati sul dbaaccess
    /// </summary>
    public enum Stato { Nessuno, Nuovo, Modificato, Eliminato }
}
