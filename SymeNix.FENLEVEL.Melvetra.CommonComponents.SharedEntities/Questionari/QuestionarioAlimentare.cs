/*
 * Scores nine int items. Each item setter stores its value, calls aggiornaPunteggio to rebuild
 * Punteggio from all nine items, and then raises its own change. The Punteggio setter also raises
 * Rischio, whose band is worked out from the score each time it is read.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Questionari
{
 public class QuestionarioAlimentare : BaseModel
 {
  #region Private Fields

  private int m_IdAna;
  private DateTime m_Data;
  /// <summary>
  /// Items are plain ints, so an item that was never set is 0 and counts as 0. Only -1 keeps an
  /// item out of the score.
  /// </summary>
  private int m_Frutta;
  private int m_Verdura;
  private int m_Cereali;
  private int m_Legumi;
  private int m_Pesce;
  private int m_Carne;
  private int m_Latticini;
  private int m_Olio;
  private int m_Alcol;
  private int m_Punteggio;

  #endregion //Private Fields

  #region Public Properties

  public int IdAna
  {
   get { return m_IdAna; }
   set
   {
    m_IdAna = value;

    OnPropertyChanged("IdAna");
   }
  }

  public DateTime Data
  {
   get { return m_Data; }
   set
   {
    m_Data = value;

    OnPropertyChanged("Data");
   }
  }

  public int Frutta
  {
   get { return m_Frutta; }
   set
   {
    m_Frutta = value;

    // The score is rebuilt before the item's own change is raised, so a handler for the item
    // already sees the new Punteggio.
    aggiornaPunteggio();

    OnPropertyChanged("Frutta");
   }
  }

  public int Verdura
  {
   get { return m_Verdura; }
   set
   {
    m_Verdura = value;

    aggiornaPunteggio();

    OnPropertyChanged("Verdura");
   }
  }

  public int Cereali
  {
   get { return m_Cereali; }
   set
   {
    m_Cereali = value;

    aggiornaPunteggio();

    OnPropertyChanged("Cereali");
   }
  }

  public int Legumi
  {
   get { return m_Legumi; }
   set
   {
    m_Legumi = value;

    aggiornaPunteggio();

    OnPropertyChanged("Legumi");
   }
  }

  public int Pesce
  {
   get { return m_Pesce; }
   set
   {
    m_Pesce = value;

    aggiornaPunteggio();

    OnPropertyChanged("Pesce");
   }
  }

  public int Carne
  {
   get { return m_Carne; }
   set
   {
    m_Carne = value;

    aggiornaPunteggio();

    OnPropertyChanged("Carne");
   }
  }

  public int Latticini
  {
   get { return m_Latticini; }
   set
   {
    m_Latticini = value;

    aggiornaPunteggio();

    OnPropertyChanged("Latticini");
   }
  }

  public int Olio
  {
   get { return m_Olio; }
   set
   {
    m_Olio = value;

    aggiornaPunteggio();

    OnPropertyChanged("Olio");
   }
  }

  public int Alcol
  {
   get { return m_Alcol; }
   set
   {
    m_Alcol = value;

    aggiornaPunteggio();

    OnPropertyChanged("Alcol");
   }
  }

  /// <summary>
  /// The setter is public, so a value written directly lasts only until the next item setter
  /// rebuilds the score.
  /// </summary>
  public int Punteggio
  {
   get { return m_Punteggio; }
   set
   {
    m_Punteggio = value;

    OnPropertyChanged("Punteggio");
    OnPropertyChanged("Rischio");
   }
  }

  /// <summary>
  /// Thresholds: 6 or more is Basso, 4 or 5 is Medio, and anything lower, negatives included, is
  /// Alto.
  /// </summary>
  public Rischio Rischio
  {
   get
   {
    if (m_Punteggio >= 6)
     return Rischio.Basso;

    if (Punteggio >= 4)
     return Rischio.Medio;

    return Rischio.Alto;
   }
  }

  #endregion //Public Properties

  /// <summary>
  /// Every assignment goes through the Punteggio setter, so one rebuild raises Punteggio and
  /// Rischio up to ten times, the first time with 0, and handlers can see partial sums. Example:
  /// Frutta 2, Verdura 2, Olio 1 and the other six at -1 give 5, which is Medio.
  /// </summary>
  private void aggiornaPunteggio()
  {
    Punteggio = 0;

    if (Frutta != -1)
      Punteggio += Frutta;

    if (Verdura != -1)
      Punteggio += Verdura;

    if (Cereali != -1)
      Punteggio += Cereali;

    if (Legumi != -1)
      Punteggio += Legumi;

    if (Pesce != -1)
      Punteggio += Pesce;

    if (Carne != -1)
      Punteggio += Carne;

    if (Latticini != -1)
      Punteggio += Latticini;

    if (Olio != -1)
      Punteggio += Olio;

    if (Alcol != -1)
      Punteggio += Alcol;
   }
  }
}
