/*
 * Declares prescription kinds, access order, internal process states, typologies and print
 * targets.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public enum Ricetta
    {
        DM = 1,
        DPCM = 2
    }

    public enum TipoPrescrizione
    {
        Specialistica = 0,
        Farmaceutica = 1
    }

    /// <summary>
    /// Successivo is 0, so an unset TipoAccesso reads as Successivo, not Primo.
    /// </summary>
    public enum TipoAccesso
    {
        Primo = 1,
        Successivo = 0
    }

    /// <summary>
    /// Progress states run from 0 to 4; each failing step has a SAC error and an internal error ten
    /// times it, for example Prescrizione with -1 and -10.
    /// </summary>
    public enum StatoProcessoInterno
    {
        DaPrescrivere = 0,
        Prescritto = 1,
        AnnullatoPrescritto = 2,
        PresoInCarico = 3,
        Erogato = 4,
        ErroreSACPrescrizione = -1,
        ErroreInternoPrescrizione = -10,
        ErroreSACAnnullaPrescrizione = -2,
        ErroreInternoAnnullaPrescrizione = -20,
        ErroreSACPresoInCarico = -3,
        ErroreInternoPresoInCarico = -30,
        ErroreSACErogato = -4,
        ErroreInternoErogato = -40,
        ErroreSACAnnullaErogato = -5,
        ErroreInternoAnnullaErogato = -50
    }

    public enum Tipologia
    {
        EsamiLab = 1,
        Prestazioni = 2,
        Farmaci = 3,
        EsamiStrumentali = 4
    }

    public enum TipoStampa
    {
        Nessuna = 0,
        Viewer = 1,
        PDF = 2
    }
}
