/*
 * Declares short-backed states and outcomes for service requests, using negative values alongside
 * positive ones.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.GestioneRichiesteCUP
{
    public enum enumErogatoPrest : short
    {
        No = 0,
        Si = 1
    }

    /// <summary>
    /// Signs tell pairs apart, as with Annullata 3 and SchedulataAnnullata -3; Default is 0.
    /// </summary>
    public enum enumStatoRichPrestaz : short
    {
        SchedulatoPresaInCarico = -1,
        PresaInCaricoComunicato = -2,
        Refertata = 1,
        SchedulataDaRefertare = -4,
        SchedulatoPresaInCaricoAnnullata = -30,
        SchedulataAnnullata = -3,
        Annullata = 3,
        Default = 0,
        UndoPresaInCarico = -40, // Undo della presa in carico su Shared
        InAttesaDaRefertare = -50,
        SchedulataPresaInCaricoDaRefertare = -60
    }

    /// <summary>
    /// No member is 0, so the default matches none; OK is positive and both KO values are negative.
    /// </summary>
    public enum enumEsitoBloccoNRE : short
    {
        OK_BNS = 1,
        KO_BNN = -1,
        KO_BNA = -2
    }

}
