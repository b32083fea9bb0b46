/*
 * Holds one exam record as bindable properties. Each setter stores the value in its private
 * backing field, then calls OnPropertyChanged, inherited from BaseModel, with the property's name.
 * Almost every value is nullable, so a field that was never filled stays null rather than zero.
 * Two blocks of sixteen Int16? codes, prefixed CinesiBasale and CinesiStop, use the same segment
 * suffixes. EF is the only derived value: it has no backing field and is recomputed on each read
 * from VSxTelediast and VSxTelesist, whose setters also raise a change for "EF".
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Cardiologia
{
  using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;  
  using System;
  using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;

  /// <summary>
  /// Each property below passes its own name to OnPropertyChanged as a string literal, so renaming
  /// a property means changing that literal too, or the raised name will no longer match any
  /// property.
  /// </summary>
  public class CardioEcoSforzo : BaseModel
  {
    /// <summary>
    /// IdSPD and IdAna are the only non-nullable fields, so they read 0 until assigned; every other
    /// value field reads null until set.
    /// </summary>
    private int m_IdSPD;
    public int IdSPD
    {
      get { return m_IdSPD; }
      // Like every setter here, it stores and notifies without comparing to the old value, so
      // assigning the same value again still raises a change.
      set
      {
        m_IdSPD = value;
        OnPropertyChanged("IdSPD");
      }
    }
    private int m_IdAna;
    public int IdAna
    {
      get { return m_IdAna; }
      set
      {
        m_IdAna = value;
        OnPropertyChanged("IdAna");
      }
    }
    /// <summary>
    /// EsameStrumentale comes from the Complicanze namespace imported above; the reference is
    /// stored as given, with no null check.
    /// </summary>
    private EsameStrumentale m_Esame;
    public EsameStrumentale Esame
    {
      get { return m_Esame; }
      set
      {
        m_Esame = value;
        OnPropertyChanged("Esame");
      }
    }
    /// <summary>
    /// Coded choices are kept as Int16? rather than enums; this class gives the codes no meaning,
    /// and null stands for a value not yet entered.
    /// </summary>
    private Int16? m_Indicazione;
    public Int16? Indicazione
    {
      get { return m_Indicazione; }
      set
      {
        m_Indicazione = value;
        OnPropertyChanged("Indicazione");
      }
    }
    private Int16? m_QualitaEsame;
    public Int16? QualitaEsame
    {
      get { return m_QualitaEsame; }
      set
      {
        m_QualitaEsame = value;
        OnPropertyChanged("QualitaEsame");
      }
    }
    /// <summary>
    /// Free-text fields (Protocollo, Terapia, ECG) are plain strings that may be null or empty;
    /// nothing here trims or checks them.
    /// </summary>
    private String m_Protocollo;
    public String Protocollo
    {
      get { return m_Protocollo; }
      set
      {
        m_Protocollo = value;
        OnPropertyChanged("Protocollo");
      }
    }
    /// <summary>
    /// First of sixteen CinesiBasale codes: six ending in Basale, six ending in Medio or Media, and
    /// four Apice fields. The CinesiStop block repeats the same sixteen suffixes, so adding a
    /// segment means adding it to both blocks.
    /// </summary>
    private Int16? m_CinesiBasaleSettoAntBasale;
    public Int16? CinesiBasaleSettoAntBasale
    {
      get { return m_CinesiBasaleSettoAntBasale; }
      set
      {
        m_CinesiBasaleSettoAntBasale = value;
        OnPropertyChanged("CinesiBasaleSettoAntBasale");
      }
    }
    private Int16? m_CinesiBasaleSettoInfBasale;
    public Int16? CinesiBasaleSettoInfBasale
    {
      get { return m_CinesiBasaleSettoInfBasale; }
      set
      {
        m_CinesiBasaleSettoInfBasale = value;
        OnPropertyChanged("CinesiBasaleSettoInfBasale");
      }
    }
    private Int16? m_CinesiBasalePareteInfBasale;
    public Int16? CinesiBasalePareteInfBasale
    {
      get { return m_CinesiBasalePareteInfBasale; }
      set
      {
        m_CinesiBasalePareteInfBasale = value;
        OnPropertyChanged("CinesiBasalePareteInfBasale");
      }
    }
    private Int16? m_CinesiBasaleParetePostBasale;
    public Int16? CinesiBasaleParetePostBasale
    {
      get { return m_CinesiBasaleParetePostBasale; }
      set
      {
        m_CinesiBasaleParetePostBasale = value;
        OnPropertyChanged("CinesiBasaleParetePostBasale");
      }
    }
    private Int16? m_CinesiBasalePareteLatBasale;
    public Int16? CinesiBasalePareteLatBasale
    {
      get { return m_CinesiBasalePareteLatBasale; }
      set
      {
        m_CinesiBasalePareteLatBasale = value;
        OnPropertyChanged("CinesiBasalePareteLatBasale");
      }
    }
    private Int16? m_CinesiBasalePareteAntBasale;
    public Int16? CinesiBasalePareteAntBasale
    {
      get { return m_CinesiBasalePareteAntBasale; }
      set
      {
        m_CinesiBasalePareteAntBasale = value;
        OnPropertyChanged("CinesiBasalePareteAntBasale");
      }
    }
    /// <summary>
    /// Setto fields end in Medio and Parete fields end in Media, so a search for one spelling
    /// misses half the group; the Stop block uses the same spellings.
    /// </summary>
    private Int16? m_CinesiBasaleSettoAntMedio;
    public Int16? CinesiBasaleSettoAntMedio
    {
      get { return m_CinesiBasaleSettoAntMedio; }
      set
      {
        m_CinesiBasaleSettoAntMedio = value;
        OnPropertyChanged("CinesiBasaleSettoAntMedio");
      }
    }
    private Int16? m_CinesiBasaleSettoInfMedio;
    public Int16? CinesiBasaleSettoInfMedio
    {
      get { return m_CinesiBasaleSettoInfMedio; }
      set
      {
        m_CinesiBasaleSettoInfMedio = value;
        OnPropertyChanged("CinesiBasaleSettoInfMedio");
      }
    }
    private Int16? m_CinesiBasalePareteInfMedia;
    public Int16? CinesiBasalePareteInfMedia
    {
      get { return m_CinesiBasalePareteInfMedia; }
      set
      {
        m_CinesiBasalePareteInfMedia = value;
        OnPropertyChanged("CinesiBasalePareteInfMedia");
      }
    }
    private Int16? m_CinesiBasaleParetePostMedia;
    public Int16? CinesiBasaleParetePostMedia
    {
      get { return m_CinesiBasaleParetePostMedia; }
      set
      {
        m_CinesiBasaleParetePostMedia = value;
        OnPropertyChanged("CinesiBasaleParetePostMedia");
      }
    }
    private Int16? m_CinesiBasalePareteLatMedia;
    public Int16? CinesiBasalePareteLatMedia
    {
      get { return m_CinesiBasalePareteLatMedia; }
      set
      {
        m_CinesiBasalePareteLatMedia = value;
        OnPropertyChanged("CinesiBasalePareteLatMedia");
      }
    }
    private Int16? m_CinesiBasalePareteAntMedia;
    public Int16? CinesiBasalePareteAntMedia
    {
      get { return m_CinesiBasalePareteAntMedia; }
      set
      {
        m_CinesiBasalePareteAntMedia = value;
        OnPropertyChanged("CinesiBasalePareteAntMedia");
      }
    }
    /// <summary>
    /// The four Apice fields carry no Basale or Medio suffix, unlike the twelve fields above them.
    /// </summary>
    private Int16? m_CinesiBasaleApiceSettale;
    public Int16? CinesiBasaleApiceSettale
    {
      get { return m_CinesiBasaleApiceSettale; }
      set
      {
        m_CinesiBasaleApiceSettale = value;
        OnPropertyChanged("CinesiBasaleApiceSettale");
      }
    }
    private Int16? m_CinesiBasaleApiceInferiore;
    public Int16? CinesiBasaleApiceInferiore
    {
      get { return m_CinesiBasaleApiceInferiore; }
      set
      {
        m_CinesiBasaleApiceInferiore = value;
        OnPropertyChanged("CinesiBasaleApiceInferiore");
      }
    }
    private Int16? m_CinesiBasaleApiceLaterale;
    public Int16? CinesiBasaleApiceLaterale
    {
      get { return m_CinesiBasaleApiceLaterale; }
      set
      {
        m_CinesiBasaleApiceLaterale = value;
        OnPropertyChanged("CinesiBasaleApiceLaterale");
      }
    }
    private Int16? m_CinesiBasaleApiceAnteriore;
    public Int16? CinesiBasaleApiceAnteriore
    {
      get { return m_CinesiBasaleApiceAnteriore; }
      set
      {
        m_CinesiBasaleApiceAnteriore = value;
        OnPropertyChanged("CinesiBasaleApiceAnteriore");
      }
    }
    /// <summary>
    /// Second block of sixteen codes, paired one to one by suffix with the CinesiBasale fields.
    /// Nothing in code links the two blocks, so each field is set on its own.
    /// </summary>
    private Int16? m_CinesiStopSettoAntBasale;
    public Int16? CinesiStopSettoAntBasale
    {
      get { return m_CinesiStopSettoAntBasale; }
      set
      {
        m_CinesiStopSettoAntBasale = value;
        OnPropertyChanged("CinesiStopSettoAntBasale");
      }
    }
    private Int16? m_CinesiStopSettoInfBasale;
    public Int16? CinesiStopSettoInfBasale
    {
      get { return m_CinesiStopSettoInfBasale; }
      set
      {
        m_CinesiStopSettoInfBasale = value;
        OnPropertyChanged("CinesiStopSettoInfBasale");
      }
    }
    private Int16? m_CinesiStopPareteInfBasale;
    public Int16? CinesiStopPareteInfBasale
    {
      get { return m_CinesiStopPareteInfBasale; }
      set
      {
        m_CinesiStopPareteInfBasale = value;
        OnPropertyChanged("CinesiStopPareteInfBasale");
      }
    }
    private Int16? m_CinesiStopParetePostBasale;
    public Int16? CinesiStopParetePostBasale
    {
      get { return m_CinesiStopParetePostBasale; }
      set
      {
        m_CinesiStopParetePostBasale = value;
        OnPropertyChanged("CinesiStopParetePostBasale");
      }
    }
    private Int16? m_CinesiStopPareteLatBasale;
    public Int16? CinesiStopPareteLatBasale
    {
      get { return m_CinesiStopPareteLatBasale; }
      set
      {
        m_CinesiStopPareteLatBasale = value;
        OnPropertyChanged("CinesiStopPareteLatBasale");
      }
    }
    private Int16? m_CinesiStopPareteAntBasale;
    public Int16? CinesiStopPareteAntBasale
    {
      get { return m_CinesiStopPareteAntBasale; }
      set
      {
        m_CinesiStopPareteAntBasale = value;
        OnPropertyChanged("CinesiStopPareteAntBasale");
      }
    }
    private Int16? m_CinesiStopSettoAntMedio;
    public Int16? CinesiStopSettoAntMedio
    {
      get { return m_CinesiStopSettoAntMedio; }
      set
      {
        m_CinesiStopSettoAntMedio = value;
        OnPropertyChanged("CinesiStopSettoAntMedio");
      }
    }
    private Int16? m_CinesiStopSettoInfMedio;
    public Int16? CinesiStopSettoInfMedio
    {
      get { return m_CinesiStopSettoInfMedio; }
      set
      {
        m_CinesiStopSettoInfMedio = value;
        OnPropertyChanged("CinesiStopSettoInfMedio");
      }
    }
    private Int16? m_CinesiStopPareteInfMedia;
    public Int16? CinesiStopPareteInfMedia
    {
      get { return m_CinesiStopPareteInfMedia; }
      set
      {
        m_CinesiStopPareteInfMedia = value;
        OnPropertyChanged("CinesiStopPareteInfMedia");
      }
    }
    private Int16? m_CinesiStopParetePostMedia;
    public Int16? CinesiStopParetePostMedia
    {
      get { return m_CinesiStopParetePostMedia; }
      set
      {
        m_CinesiStopParetePostMedia = value;
        OnPropertyChanged("CinesiStopParetePostMedia");
      }
    }
    private Int16? m_CinesiStopPareteLatMedia;
    public Int16? CinesiStopPareteLatMedia
    {
      get { return m_CinesiStopPareteLatMedia; }
      set
      {
        m_CinesiStopPareteLatMedia = value;
        OnPropertyChanged("CinesiStopPareteLatMedia");
      }
    }
    private Int16? m_CinesiStopPareteAntMedia;
    public Int16? CinesiStopPareteAntMedia
    {
      get { return m_CinesiStopPareteAntMedia; }
      set
      {
        m_CinesiStopPareteAntMedia = value;
        OnPropertyChanged("CinesiStopPareteAntMedia");
      }
    }
    private Int16? m_CinesiStopApiceSettale;
    public Int16? CinesiStopApiceSettale
    {
      get { return m_CinesiStopApiceSettale; }
      set
      {
        m_CinesiStopApiceSettale = value;
        OnPropertyChanged("CinesiStopApiceSettale");
      }
    }
    private Int16? m_CinesiStopApiceInferiore;
    public Int16? CinesiStopApiceInferiore
    {
      get { return m_CinesiStopApiceInferiore; }
      set
      {
        m_CinesiStopApiceInferiore = value;
        OnPropertyChanged("CinesiStopApiceInferiore");
      }
    }
    private Int16? m_CinesiStopApiceLaterale;
    public Int16? CinesiStopApiceLaterale
    {
      get { return m_CinesiStopApiceLaterale; }
      set
      {
        m_CinesiStopApiceLaterale = value;
        OnPropertyChanged("CinesiStopApiceLaterale");
      }
    }
    private Int16? m_CinesiStopApiceAnteriore;
    public Int16? CinesiStopApiceAnteriore
    {
      get { return m_CinesiStopApiceAnteriore; }
      set
      {
        m_CinesiStopApiceAnteriore = value;
        OnPropertyChanged("CinesiStopApiceAnteriore");
      }
    }
    /// <summary>
    /// WMSIBasale and WMSIStress are stored values, not computed from the Cinesi codes in this
    /// class, so changing a code raises no change for either of them.
    /// </summary>
    private Double? m_WMSIBasale;
    public Double? WMSIBasale
    {
      get { return m_WMSIBasale; }
      set
      {
        m_WMSIBasale = value;
        OnPropertyChanged("WMSIBasale");
      }
    }
    private Double? m_WMSIStress;
    public Double? WMSIStress
    {
      get { return m_WMSIStress; }
      set
      {
        m_WMSIStress = value;
        OnPropertyChanged("WMSIStress");
      }
    }
    /// <summary>
    /// FCBasale, FCStress and FCMaxTeorica are independent doubles; nothing here derives
    /// FCMaxTeorica or compares the other two against it.
    /// </summary>
    private Double? m_FCBasale;
    public Double? FCBasale
    {
      get { return m_FCBasale; }
      set
      {
        m_FCBasale = value;
        OnPropertyChanged("FCBasale");
      }
    }
    private Double? m_FCStress;
    public Double? FCStress
    {
      get { return m_FCStress; }
      set
      {
        m_FCStress = value;
        OnPropertyChanged("FCStress");
      }
    }
    private Double? m_FCMaxTeorica;
    public Double? FCMaxTeorica
    {
      get { return m_FCMaxTeorica; }
      set
      {
        m_FCMaxTeorica = value;
        OnPropertyChanged("FCMaxTeorica");
      }
    }
    /// <summary>
    /// PA1 and PA2 are two separate nullable doubles, with no relation enforced between them.
    /// </summary>
    private Double? m_PA1;
    public Double? PA1
    {
      get { return m_PA1; }
      set
      {
        m_PA1 = value;
        OnPropertyChanged("PA1");
      }
    }
    private Double? m_PA2;
    public Double? PA2
    {
      get { return m_PA2; }
      set
      {
        m_PA2 = value;
        OnPropertyChanged("PA2");
      }
    }
    private String m_Terapia;
    public String Terapia
    {
      get { return m_Terapia; }
      set
      {
        m_Terapia = value;
        OnPropertyChanged("Terapia");
      }
    }
    /// <summary>
    /// Also raises a change for EF, because EF has no setter of its own and only this setter and
    /// the VSxTelesist setter can alter it.
    /// </summary>
    private Double? m_VSxTelediast;
    public Double? VSxTelediast
    {
      get { return m_VSxTelediast; }
      set
      {
        m_VSxTelediast = value;
        OnPropertyChanged("VSxTelediast");
        OnPropertyChanged("EF");
      }
    }
    private Double? m_VSxTelesist;
    public Double? VSxTelesist
    {
      get { return m_VSxTelesist; }
      set
      {
        m_VSxTelesist = value;
        OnPropertyChanged("VSxTelesist");
        OnPropertyChanged("EF");
      }
    }
    /// <summary>
    /// Computed on every read, with no cache: 100 times (VSxTelediast minus VSxTelesist), divided
    /// by VSxTelediast, giving a percentage. Example: 120 and 50 give 70, then 7000, then 58.33.
    /// Lifted nullable arithmetic makes the result null whenever either volume is null.
    /// </summary>
    public Double? EF
    {
      get
      {
        Double? numeratore = (this.VSxTelediast - this.VSxTelesist);
        // Multiplying before dividing scales the result to percent; the literal 100 is converted
        // to double, so no integer truncation occurs.
        Double? efPercentuale = 100 * numeratore;
        // Double division does not throw: a VSxTelediast of 0 yields positive or negative
        // infinity, or NaN when VSxTelesist is also 0.
        Double? efFrazione = (efPercentuale / this.VSxTelediast);
        return (efFrazione);
      }
    }
    /// <summary>
    /// StopMinuto and StopWatt are Int16?, so their values are limited to the range -32768 to
    /// 32767.
    /// </summary>
    private Int16? m_StopMinuto;
    public Int16? StopMinuto
    {
      get { return m_StopMinuto; }
      set
      {
        m_StopMinuto = value;
        OnPropertyChanged("StopMinuto");
      }
    }
    private Int16? m_StopWatt;
    public Int16? StopWatt
    {
      get { return m_StopWatt; }
      set
      {
        m_StopWatt = value;
        OnPropertyChanged("StopWatt");
      }
    }
    /// <summary>
    /// StopMotivo and StopSintomi are codes like Indicazione, with null meaning not entered.
    /// </summary>
    private Int16? m_StopMotivo;
    public Int16? StopMotivo
    {
      get { return m_StopMotivo; }
      set
      {
        m_StopMotivo = value;
        OnPropertyChanged("StopMotivo");
      }
    }
    private Int16? m_StopSintomi;
    public Int16? StopSintomi
    {
      get { return m_StopSintomi; }
      set
      {
        m_StopSintomi = value;
        OnPropertyChanged("StopSintomi");
      }
    }
    private String m_ECG;
    public String ECG
    {
      get { return m_ECG; }
      set
      {
        m_ECG = value;
        OnPropertyChanged("ECG");
      }
    }
    /// <summary>
    /// Last field of the record; like the other codes, it has no default and reads null until set.
    /// </summary>
    private Int16? m_RisultatoProva;
    public Int16? RisultatoProva
    {
      get { return m_RisultatoProva; }
      set
      {
        m_RisultatoProva = value;
        OnPropertyChanged("RisultatoProva");
      }
    }
  }
}
