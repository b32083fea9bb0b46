/*
 * Holds the values of one pacemaker check as a bindable model. Each public property wraps a
 * private field, and its setter stores the value and then calls OnPropertyChanged, inherited from
 * BaseModel, with the property's own name. No setter validates, compares with the old value or
 * recomputes anything, so assigning the same value again still notifies. No field depends on
 * another.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Cardiologia
{
 /// <summary>
 /// Every property follows one pattern, so a new field is added by declaring its backing field and
 /// a property whose setter assigns and then passes its own name, spelled exactly, to
 /// OnPropertyChanged.
 /// </summary>
 public class CardioControlloPaceMaker : BaseModel
 {
  #region Private Fields

  /// <summary>
  /// IdSPD and IdAna are plain ints, so an unset instance reports 0 for both rather than an absent
  /// value.
  /// </summary>
  private int m_IdSPD;
  private int m_IdAna;
  /// <summary>
  /// The Esame setter only swaps the stored value and raises Esame. Changes made to members of that
  /// value do not pass through this setter.
  /// </summary>
  private EsameStrumentale m_Esame;
  /// <summary>
  /// Text fields default to null, and any string, including an empty one, is stored unchanged.
  /// </summary>
  private string m_Sintomi;
  private string m_ECG;
  /// <summary>
  /// Stimolatore and StimolatoreData are nullable, so null is the only way to mark them as not
  /// given. Nothing ties the date to the presence of Stimolatore.
  /// </summary>
  private int? m_Stimolatore;
  private DateTime? m_StimolatoreData;

  private string m_Elettrocatetere;
  private string m_ElettrocateterePer;

  private string m_NoteAnamnestiche;

  /// <summary>
  /// ICDTempoDiCarica and ICDImpedenza are nullable doubles, while ICDModalitaStimolazione and
  /// ICDProgrAntitachicardica are free strings. Nothing checks ranges or format.
  /// </summary>
  private double? m_ICDTempoDiCarica;
  private double? m_ICDImpedenza;
  private string m_ICDModalitaStimolazione;
  private string m_ICDProgrAntitachicardica;

  /// <summary>
  /// ECAtrioDx, ECVentrDx and ECVentrSx each carry the same four nullable doubles in the same
  /// order: Durata, Tensione, Ampiezza and Impedenza. The three groups therefore line up field for
  /// field.
  /// </summary>
  private double? m_ECAtrioDxDurata;
  private double? m_ECAtrioDxTensione;
  private double? m_ECAtrioDxAmpiezza;
  private double? m_ECAtrioDxImpedenza;

  private double? m_ECVentrDxDurata;
  private double? m_ECVentrDxTensione;
  private double? m_ECVentrDxAmpiezza;
  private double? m_ECVentrDxImpedenza;

  private double? m_ECVentrSxDurata;
  private double? m_ECVentrSxTensione;
  private double? m_ECVentrSxAmpiezza;
  private double? m_ECVentrSxImpedenza;

  /// <summary>
  /// The Batteria group has Durata, Tensione and Impedenza but, unlike the three EC groups, no
  /// Ampiezza.
  /// </summary>
  private double? m_BatteriaDurata;
  private double? m_BatteriaTensione;
  private double? m_BatteriaImpedenza;

  /// <summary>
  /// FreqStimolazProgr and FreqStimolazMagnetica are strings, so any text is accepted and no
  /// arithmetic is done on them.
  /// </summary>
  private string m_FreqStimolazProgr;
  private string m_FreqStimolazMagnetica;

  private string m_Riprogrammazione;

  #endregion //Private Fields

  #region Public Properties

  /// <summary>
  /// The notification is raised after the field is written, so a handler that reads IdSPD back
  /// already sees the new value.
  /// </summary>
  public int IdSPD
  {
   get { return m_IdSPD; }
   set
   {
    m_IdSPD = value;

    // The name literal must match the property exactly. If the property is renamed and this string
    // is not, listeners keyed on the name will miss the change.
    OnPropertyChanged("IdSPD");
   }
  }

  public int IdAna
  {
   get { return m_IdAna; }
   set
   {
    m_IdAna = value;

    OnPropertyChanged("IdAna");
   }
  }

  public EsameStrumentale Esame
  {
   get { return m_Esame; }
   set
   {
    m_Esame = value;

    OnPropertyChanged("Esame");
   }
  }

  public string Sintomi
  {
   get { return m_Sintomi; }
   set
   {
    m_Sintomi = value;

    OnPropertyChanged("Sintomi");
   }
  }

  public string ECG
  {
   get { return m_ECG; }
   set
   {
    m_ECG = value;

    OnPropertyChanged("ECG");
   }
  }

  public int? Stimolatore
  {
   get { return m_Stimolatore; }
   set
   {
    m_Stimolatore = value;

    OnPropertyChanged("Stimolatore");
   }
  }

  public DateTime? StimolatoreData
  {
   get { return m_StimolatoreData; }
   set
   {
    m_StimolatoreData = value;

    OnPropertyChanged("StimolatoreData");
   }
  }

  public string Elettrocatetere
  {
   get { return m_Elettrocatetere; }
   set
   {
    m_Elettrocatetere = value;

    OnPropertyChanged("Elettrocatetere");
   }
  }

  public string ElettrocateterePer
  {
   get { return m_ElettrocateterePer; }
   set
   {
    m_ElettrocateterePer = value;

    OnPropertyChanged("ElettrocateterePer");
   }
  }

  public string NoteAnamnestiche
  {
   get { return m_NoteAnamnestiche; }
   set
   {
    m_NoteAnamnestiche = value;

    OnPropertyChanged("NoteAnamnestiche");
   }
  }

  public double? ICDTempoDiCarica
  {
   get { return m_ICDTempoDiCarica; }
   set
   {
    m_ICDTempoDiCarica = value;

    OnPropertyChanged("ICDTempoDiCarica");
   }
  }

  public double? ICDImpedenza
  {
   get { return m_ICDImpedenza; }
   set
   {
    m_ICDImpedenza = value;

    OnPropertyChanged("ICDImpedenza");
   }
  }

  public string ICDModalitaStimolazione
  {
   get { return m_ICDModalitaStimolazione; }
   set
   {
    m_ICDModalitaStimolazione = value;

    OnPropertyChanged("ICDModalitaStimolazione");
   }
  }

  public string ICDProgrAntitachicardica
  {
   get { return m_ICDProgrAntitachicardica; }
   set
   {
    m_ICDProgrAntitachicardica = value;

    OnPropertyChanged("ICDProgrAntitachicardica");
   }
  }

  public double? ECAtrioDxDurata
  {
   get { return m_ECAtrioDxDurata; }
   set
   {
    m_ECAtrioDxDurata = value;

    OnPropertyChanged("ECAtrioDxDurata");
   }
  }

  public double? ECAtrioDxTensione
  {
   get { return m_ECAtrioDxTensione; }
   set
   {
    m_ECAtrioDxTensione = value;

    OnPropertyChanged("ECAtrioDxTensione");
   }
  }

  public double? ECAtrioDxAmpiezza
  {
   get { return m_ECAtrioDxAmpiezza; }
   set
   {
    m_ECAtrioDxAmpiezza = value;

    OnPropertyChanged("ECAtrioDxAmpiezza");
   }
  }

  public double? ECAtrioDxImpedenza
  {
   get { return m_ECAtrioDxImpedenza; }
   set
   {
    m_ECAtrioDxImpedenza = value;

    OnPropertyChanged("ECAtrioDxImpedenza");
   }
  }

  public double? ECVentrDxDurata
  {
   get { return m_ECVentrDxDurata; }
   set
   {
    m_ECVentrDxDurata = value;

    OnPropertyChanged("ECVentrDxDurata");
   }
  }

  public double? ECVentrDxTensione
  {
   get { return m_ECVentrDxTensione; }
   set
   {
    m_ECVentrDxTensione = value;

    OnPropertyChanged("ECVentrDxTensione");
   }
  }

  public double? ECVentrDxAmpiezza
  {
   get { return m_ECVentrDxAmpiezza; }
   set
   {
    m_ECVentrDxAmpiezza = value;

    OnPropertyChanged("ECVentrDxAmpiezza");
   }
  }

  public double? ECVentrDxImpedenza
  {
   get { return m_ECVentrDxImpedenza; }
   set
   {
    m_ECVentrDxImpedenza = value;

    OnPropertyChanged("ECVentrDxImpedenza");
   }
  }

  public double? ECVentrSxDurata
  {
   get { return m_ECVentrSxDurata; }
   set
   {
    m_ECVentrSxDurata = value;

    OnPropertyChanged("ECVentrSxDurata");
   }
  }

  public double? ECVentrSxTensione
  {
   get { return m_ECVentrSxTensione; }
   set
   {
    m_ECVentrSxTensione = value;

    OnPropertyChanged("ECVentrSxTensione");
   }
  }

  public double? ECVentrSxAmpiezza
  {
   get { return m_ECVentrSxAmpiezza; }
   set
   {
    m_ECVentrSxAmpiezza = value;

    OnPropertyChanged("ECVentrSxAmpiezza");
   }
  }

  public double? ECVentrSxImpedenza
  {
   get { return m_ECVentrSxImpedenza; }
   set
   {
    m_ECVentrSxImpedenza = value;

    OnPropertyChanged("ECVentrSxImpedenza");
   }
  }

  public double? BatteriaDurata
  {
   get { return m_BatteriaDurata; }
   set
   {
    m_BatteriaDurata = value;

    OnPropertyChanged("BatteriaDurata");
   }
  }

  public double? BatteriaTensione
  {
   get { return m_BatteriaTensione; }
   set
   {
    m_BatteriaTensione = value;

    OnPropertyChanged("BatteriaTensione");
   }
  }

  public double? BatteriaImpedenza
  {
   get { return m_BatteriaImpedenza; }
   set
   {
    m_BatteriaImpedenza = value;

    OnPropertyChanged("BatteriaImpedenza");
   }
  }

  public string FreqStimolazProgr
  {
   get { return m_FreqStimolazProgr; }
   set
   {
    m_FreqStimolazProgr = value;

    OnPropertyChanged("FreqStimolazProgr");
   }
  }

  public string FreqStimolazMagnetica
  {
   get { return m_FreqStimolazMagnetica; }
   set
   {
    m_FreqStimolazMagnetica = value;

    OnPropertyChanged("FreqStimolazMagnetica");
   }
  }

  /// <summary>
  /// Riprogrammazione uses the same store-then-notify pattern and has no link to the other
  /// properties.
  /// </summary>
  public string Riprogrammazione
  {
   get { return m_Riprogrammazione; }
   set
   {
    m_Riprogrammazione = value;

    OnPropertyChanged("Riprogrammazione");
   }
  }

  #endregion //Public Properties
 }
}
