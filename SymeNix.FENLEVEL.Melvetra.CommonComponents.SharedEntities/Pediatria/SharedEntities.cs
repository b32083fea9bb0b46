/*
 * Declares the Pediatria enumerations: chart curve series, table kinds, reference-source choices,
 * table identifiers and nutritional state. Only enumTipoTab has explicit positive values; the rest
 * are numbered implicitly, from -1 where a Nessuna member comes first.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria
{
    /// <summary>
    /// Numbers in names are not values: C3 is 3, but C50 is 8 and Visita is 20.
    /// </summary>
    public enum Curve
    {
        L,
        S,
        M,
        C3,
        C5,
        C10,
        C15,
        C25,
        C50,
        C75,
        C85,
        C90,
        C95,
        C97,
        BMI16,
        BMI17,
        BMI18_5,
        BMI25,
        BMI30,
        BMI35,
        Visita,
        VisitePrecedenti
    }

    // Enumeratori per chiamate SP
    public enum enumTipoTab
    {
        AltezzaEtà = 1,
        BMI = 2,
        PesoEtà = 3,
        CirconferenzaTesta = 4,
        LunghezzaEtà = 5,
        AltezzaPeso = 6,
        LunghezzaPeso = 7,
        LunghezzaSettimane = 8,
        PesoSettimane = 9,
        BMISettimane = 10,
        CTestaSettimane = 11,
        CTestaMesi = 12,
        VelCrescita = 13
    }

    public enum enumTabCTesta
    {
        CDC,
        OMS
    }

    /// <summary>
    /// CDC 0 and OMS 1 match enumTabCTesta and enumTabPi, but CacciariItalia is 2 here and 3 in
    /// enumTabPi, where Tanner takes 2, so casting between them by number misplaces it.
    /// </summary>
    public enum enumTabBMI
    {
        CDC,
        OMS,
        CacciariItalia,
        CacciariCentroNord,
        CacciariSud
    }

    public enum enumTabPi
    {
        CDC,
        OMS,
        Tanner,
        CacciariItalia,
        CacciariCentroNord,
        CacciariSud
    }

    public enum enumIdSubTabella
    {
        Nessuna=-1,
        OMS_EtaPeso0_2,
        OMS_EtaPeso2_5,
        OMS_EtaAltezza5_10
    }

    /// <summary>
    /// Nessuna is -1, so CDC_EtaPeso0_3 is 0 and TANNER_EtaVCrescita is 37; adding new members at
    /// the end keeps the other values.
    /// </summary>
    public enum enumIdTipoTabella
    {
        Nessuna = -1,
        CDC_EtaPeso0_3,
        CDC_EtaPeso2_20,
        CDC_EtaLunghezza0_3,
        CDC_EtaAltezza2_20,
        CDC_LunghezzaPeso,
        CDC_AltezzaPeso,
        CDC_BMI2_20,
        OMS_EtaPeso0_13Sett,
        OMS_EtaPeso0_5,
        OMS_EtaPeso5_10,
        OMS_EtaLunghezza0_13Sett,
        OMS_EtaLunghezza0_2,
        OMS_EtaAltezza2_5,
        OMS_EtaAltezza5_19,
        OMS_LunghezzaPeso,
        OMS_AltezzaPeso,
        OMS_BMI0_13Sett,
        OMS_BMI0_2,
        OMS_BMI2_5,
        OMS_BMI5_19,
        TANNER_EtaPeso0_2,
        TANNER_EtaPeso2_19,
        TANNER_EtaLunghezza0_2,
        TANNER_EtaAltezza2_19,
        CACCIARIITALIA_EtaAltezza2_19,
        CACCIARIITALIA_EtaPeso2_19,
        CACCIARIITALIA_EtaBMI2_19,
        CACCIARINORD_EtaAltezza2_19,
        CACCIARINORD_EtaPeso2_19,
        CACCIARINORD_EtaBMI2_19,
        CACCIARISUD_EtaAltezza2_19,
        CACCIARISUD_EtaPeso2_19,
        CACCIARISUD_EtaBMI2_19,
        COLE_CutOff2_18,
        CDC_EtaCTesta0_3,
        OMS_EtaCTesta0_13Sett,
        OMS_EtaCTesta0_5,
        TANNER_EtaVCrescita
    }

    public enum enumStatoNutrizionale
    {
        /// <summary>
        /// Obeso is 0, the default.
        /// </summary>
        Obeso,
        Sovrappeso,
        Normale
    }


}
