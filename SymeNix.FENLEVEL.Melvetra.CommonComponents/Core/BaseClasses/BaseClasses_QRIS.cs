using SymeNix.FENLEVEL.Melvetra.CommonComponents.DataAccess;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses
{
    /// <summary>
    /// These are exam identifiers used as keys, so each value must not change. Most are negative,
    /// while RAC is positive (30). Several exams have one member per unit, each with its own id.
    /// </summary>
    public enum enEsami
    {
        /// <summary>
        /// This is the only positive key in the list, so a sign check cannot tell all exams apart.
        /// </summary>
        RAC = 30,
        AER = -45,
        Colesterolo = -183,
        Colesterolommol = -2016,
        ColesteroloHDL = -184,
        ColesteroloHDLmmol = -1268,
        ColesteroloLDL_mg = -185,
        Creatinina = -204,
        /// <summary>
        /// valore in molibiare
        /// </summary>
        Creatinina_umol = -1271,
        /// <summary>
        /// valore in mmol/l
        /// </summary>
        Creatinina_mmol = -3005,
        EmoglobinaGlicataHbA1c = -231,

        Microalbuminuria_mg_l = -467,
        AlbuminuriaCreatinuria = -579,
        /// <summary>
        /// InnsulinaBasale below has the same value, -392. Enum.ToString and Enum.GetName for -392
        /// may return either name.
        /// </summary>
        InsulinaBasale = -392,
        TrigliceridiPost12h = -633,
        TrigliceridiPost12h_mmol = -2017,
        Peso = -673,
        Altezza = -674,
        PressioneSistolica = -685,
        PressioneDiastolica = -686,
        Albumina = -700,
        Azotemia = -920,
        AlbuminaUrine = -766,
        AlbuminaUrine_gl = -1261,
        Creatininuria_gl = -207,
        ClearanceCreatinina = -808,
        BMI = -928,
        Microalbuminuria_mg_24h = -929,
        Microalbuminuria_µg_Minuto = -959,
        ACR = -1349,
        ACRCalcolato = -1025,
        /// <summary>
        /// Circonferenza della Testa
        /// </summary>
        CirconfTesta = -1253,
        ColesteroloLDL_mmol = -1267,
        Trigliceridi = -1269,
        /// <summary>
        /// Incremento Ponderale (medico).
        /// </summary>
        IncrementoPonderale = -1277,
        /// <summary>
        /// Valore SDS (medico).
        /// </summary>
        SDS = -1278,
        /// <summary>
        /// Valore accesso ponderale (medico).
        /// </summary>
        EccessoPonderale = -1279,
        /// <summary>
        /// Velocità di crescita (medico).
        /// </summary>
        VelocitaDiCrescita = -1280,
        /// <summary>
        /// Valore SDS della velocità di crescita (medico).
        /// </summary>
        SDSVelocitaDiCrescita = -1281,
        /// <summary>
        /// Valore del percentile del peso minimo (medico).
        /// </summary>
        PesoMinimo = -1282,
        /// <summary>
        /// Valore del percentile del peso massimo (medico).
        /// </summary>
        PesoMassimo = -1283,
        /// <summary>
        /// Durata della raccolta (medico).
        /// </summary>
        DurataRaccolta = -1284,
        /// <summary>
        /// Escrezione Urinaria di Albumina (medico).
        /// </summary>
        EUA = -1285,
        /// <summary>
        /// Superfici corporea (medico).
        /// </summary>
        SuperficieCorporea = -1286,
        /// <summary>
        /// Diuresi (medico).
        /// </summary>
        Diuresi = -1287,

        /// <summary>
        /// Indice di HOMA
        /// </summary>
        IndiceHoma = -1357,

        /// <summary>
        /// Concentrazione di albumina (medico).
        /// </summary>
        ConcentrazioneDiAlbumina = -1288,
        /// <summary>
        /// La chiave del valore corretto peso dal Ginekologo per la creatinura (medico)
        /// </summary>
        Creatininuria1345 = -1345,
        /// <summary>
        /// La chiave del valore diviso il tempo di raccolta della creatinura (medico)
        /// </summary>
        Creatininuria1346 = -1346,

        /// <summary>
        /// Colesterolo LDL CALCOLATO in milligrammi / decilitro
        /// </summary>
        ColesteroloLDLCalc_mg = -1347,
        /// <summary>
        /// Colesterolo LDL CALCOLATO in millimoli / litro
        /// </summary>
        ColesteroloLDLCalc_mmol = -3020,

        /// <summary>
        /// Microalbuminuria in milligrammi / decilitro
        /// </summary>
        Microalbuminuria_mg_dl = -1374,
        /// <summary>
        /// L'id esame "Frequenza cardiaca" medico.
        /// </summary>
        FrequenzaCardiaca = -1380,
        /// <summary>
        /// Formula MDRD
        /// </summary>
        FormulaMDRD = -1531,
        /// <summary>
        /// Filtrato Glomerulare stimato rispetto alla MDRD
        /// </summary>
        FiltratoGlomerulareMDRD = -1820,
        /// <summary>
        /// Filtrato Glomerulare
        /// </summary>
        FiltratoGlomerulare = -1369,
        /// <summary>
        /// Formula Cockcroft and Gault
        /// </summary>
        FormulaCockcroftGault = -1532,
        /// <summary>
        /// Emoglobina glicata A1C in millemoli / mole
        /// </summary>
        EmoglobinaGlicataHbA1c_mmol = -1651,

        /// <summary>
        /// Colesterolo non HDL
        /// </summary>
        ColesteroloNonHDL = -1838,

        /// <summary>
        /// The sx and dx indices are separate keys, -1327 and -1326.
        /// </summary>
        IndiceWinsorsx = -1327,
        IndiceWinsordx = -1326,

        GlicemiaADigiuno = -317,
        GlicemiaADigiuno_mmol = -1265,
        /// <summary>
        /// This is an alias of InsulinaBasale (-392), and the two compare equal. A switch cannot
        /// have both as separate case labels.
        /// </summary>
        InnsulinaBasale = -392,
        
        SHBG = -777,
        
        Testosterone_ng_ml = -863,
        Testosterone_nmol_l = -1653,
        TestosteroneLibero_pg_ml = -864,
        TestosteroneLibero_pmol_l = -1652,
        TestosteroneBiodisp_pg_ml = -1852,
        TestosteroneBiodisp_pmol_l = -1853,
        
        Calcio = -154,
        CalcioCorretto = -1854,
        
        Cortisolo_ug_dl = -802,
        Cortisolo_nmol_l = -1855,
        
        FAI = -1856,
        
        circonfVita = -173,

        Piastrine = -1712,
        AST = -118,
        ALT = -43,
        GGT = -312,
        
        AlbuminaSie = -973,
        
        FLI = -1886,
        Fibrosi = -1887,
        NAFLD = -1888,

        PTH = -519,
        /// <summary>
        /// The value -5122 lies far outside the range of the other keys, so do not assume the ids
        /// are contiguous.
        /// </summary>
        PTH20MIN = -5122,
        
		ProteineUri = -570,

        /// <summary>
        /// The exams below are named by SharedEntities (Esame) but their ids are not in the project;
        /// they take distinct placeholder ids from -9001 down, apart from every id above. Replace
        /// them with the catalogue ids when those are known.
        /// </summary>
        Aggregometria = -9001,
        AggregometriaBase = -9002,
        AlveolarArterialOxygenGradient = -9003,
        Bic1 = -9004,
        Bic2 = -9005,
        Bicarbonato = -9006,
        BilancioFluidi = -9007,
        EGCPrima = -9008,
        EccessoBasi = -9009,
        Fibrinogeno = -9010,
        FibrinogenoFunzionale = -9011,
        GlicemiaA = -9012,
        GlucosioPlasmaA = -9013,
        GpoA = -9014,
        GpoAdpMacro = -9015,
        GpoAdpMicro = -9016,
        GpoB = -9017,
        GpoS = -9018,
        GradienteMax = -9019,
        GradienteMaxPerc = -9020,
        GradientePCO2 = -9021,
        INR = -9022,
        IndiceOssigenazione = -9023,
        IoneIdrogeno = -9024,
        KaliemiaA = -9025,
        KaliemiaU = -9026,
        NatriemiaA = -9027,
        NatriemiaAmico = -9028,
        NfrpInr = -9029,
        OsmolaritaSierica = -9030,
        OsmolaritaSierica2Ore = -9031,
        OsmolaritaSiero = -9032,
        OsmolaritaU = -9033,
        PA02 = -9034,
        PAO2 = -9035,
        PAO21 = -9036,
        PAO22 = -9037,
        PAO2OverPA02Ratio = -9038,
        PCO21 = -9039,
        PCO22 = -9040,
        PCO2A = -9041,
        PH2OVapor = -9042,
        PHA = -9043,
        PHCorretto = -9044,
        PO2A = -9045,
        PO2PostFase2 = -9046,
        PO2PreFase2 = -9047,
        Peso1 = -9048,
        Peso2 = -9049,
        Peso3 = -9050,
        Peso4 = -9051,
        Peso5 = -9052,
        PesoRiferimento = -9053,
        PiastrineCitrato = -9054,
        PotassioMisurato = -9055,
        PotassioSiero = -9056,
        PotassioUrinarioAmico = -9057,
        PressioneBarometrica = -9058,
        PressioneParzialeA = -9059,
        RapportoBicarbonatiSalinita = -9060,
        RapportoBicarbonatiSalinitaAcidosi = -9061,
        RapportoBicarbonatiSalinitaLoS = -9062,
        RapportoPO2FiO2 = -9063,
        ShuntPolmonare = -9064,
        Temperatura = -9065,
        UreaA = -9066,
        UreaAmico = -9067,
        VU = -9068,
        VUIeri = -9069,
        VolU = -9070,
        VolUAmico = -9071,
        ZPHA = -9072,
        
    }

    /// <summary>
    /// There is no zero member, so default(enTipoNodulo) is an undefined value.
    /// </summary>
    public enum enTipoNodulo
    {
        Tiroide = 1,
        Testicoli = 2
    }

    /// <summary>
    /// The values run contiguously from 1 to 29 with no zero, and each value is a visit id.
    /// ECEcoTesticoli takes 29 at the end and stays apart from the other EC entries. Add new visits
    /// after it with new numbers.
    /// </summary>
    public enum enVisiteSpecialistiche
    {
        CardioEco = 1,
        CardioProvaSforzo = 2,
        CardioControlloPaceMaker = 3,
        CardioEcoSforzo = 4,
        ECEcoTiroide = 5,
        ECDensitometriaOssea = 6,
        ECCitologico = 7,
        ECIstologico = 8,
        ECTermoablazione = 9,
        ECChirurgia = 10,
        ECScintigrafiaTiroidea = 11,
        ECScintigrafiaWholeBody = 12,
        ECTerapiaRadiometabolica = 13,
        ECAlcolizzazione = 14,
        AllergiePrick = 15,
        AllergiePatch = 16,
        Spirometria = 17,
        Polisonnografia = 18,
        ElettroCardiogramma = 19,
        ECChirurgiaParatiroide = 20,
        OCScreening = 21,
        OCDiagnosiScreening = 22,
        OCTonometria = 23,
        OCFag = 24,
        OCLaserTerapia = 25,
        OCVisitaOculistica = 26,
        OCOCT = 27,
        OCIVT = 28,
        ECEcoTesticoli = 29
    }
}
