/*
 * Sums eight int items into Punteggio on every item change and exposes Warning, which is true once
 * the sum reaches 11. The Punteggio setter raises Warning along with itself, so both refresh
 * together.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Questionari
{
 public class QuestionarioSonnolenza : BaseModel
 {
  private int m_SedutoMentreLeggo;
  private int m_GuardandoTV;
  private int m_SedutoInattivo;
  private int m_PasseggeroAutomobile;
  private int m_Sdraiato;
  private int m_SedutoParlando;
  private int m_SedutoDopoPranzo;
  private int m_InAutomobileFermo;
  private int m_Punteggio;

  /// <summary>
  /// IdAna and Data are auto-properties, so setting them raises no change notification, unlike
  /// every other property here.
  /// </summary>
  public int IdAna { get; set; }
  public DateTime Data { get; set; }

  public int SedutoMentreLeggo
  {
   get { return m_SedutoMentreLeggo; }
   set
   {
    m_SedutoMentreLeggo = value;

    // The sum is rebuilt before the item's own change is raised, so a handler for the item already
    // sees the updated Punteggio.
    aggiornaPunteggio();

    OnPropertyChanged("SedutoMentreLeggo");
   }
  }

  public int GuardandoTV
  {
   get { return m_GuardandoTV; }
   set
   {
    m_GuardandoTV = value;

    aggiornaPunteggio();

    OnPropertyChanged("GuardandoTV");
   }
  }

  public int SedutoInattivo
  {
   get { return m_SedutoInattivo; }
   set
   {
    m_SedutoInattivo = value;

    aggiornaPunteggio();

    OnPropertyChanged("SedutoInattivo");
   }
  }

  public int PasseggeroAutomobile
  {
   get { return m_PasseggeroAutomobile; }
   set
   {
    m_PasseggeroAutomobile = value;

    aggiornaPunteggio();

    OnPropertyChanged("PasseggeroAutomobile");
   }
  }

  public int Sdraiato
  {
   get { return m_Sdraiato; }
   set
   {
    m_Sdraiato = value;

    aggiornaPunteggio();

    OnPropertyChanged("Sdraiato");
   }
  }

  public int SedutoParlando
  {
   get { return m_SedutoParlando; }
   set
   {
    m_SedutoParlando = value;

    aggiornaPunteggio();

    OnPropertyChanged("SedutoParlando");
   }
  }

  public int SedutoDopoPranzo
  {
   get { return m_SedutoDopoPranzo; }
   set
   {
    m_SedutoDopoPranzo = value;

    aggiornaPunteggio();

    OnPropertyChanged("SedutoDopoPranzo");
   }
  }

  public int InAutomobileFermo
  {
   get { return m_InAutomobileFermo; }
   set
   {
    m_InAutomobileFermo = value;

    aggiornaPunteggio();

    OnPropertyChanged("InAutomobileFermo");
   }
  }

  public int Punteggio
  {
   get { return m_Punteggio; }
   set
   {
    m_Punteggio = value;

    OnPropertyChanged("Punteggio");
    OnPropertyChanged("Warning");
   }
  }

  /// <summary>
  /// Example: six items at 1 and two at 2 give 10, so Warning is false; raising any one item by 1
  /// gives 11 and turns it true.
  /// </summary>
  public bool Warning
  {
   get
   {
    return m_Punteggio >= 11;
   }
  }

  /// <summary>
  /// No sentinel value is skipped: every item, negative values included, enters the sum. The result
  /// is written through the setter so that Warning is notified.
  /// </summary>
  private void aggiornaPunteggio()
  {
   Punteggio =
    SedutoMentreLeggo +
    GuardandoTV +
    SedutoInattivo +
    PasseggeroAutomobile +
    Sdraiato +
    SedutoParlando +
    SedutoDopoPranzo +
    InAutomobileFermo;
  }
 }
}
