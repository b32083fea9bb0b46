/*
 * Holds one coded entry with Tabella, Campo, a nullable Codice, Descrizione and an IsChecked flag.
 * Codifica is a read-only view of the Campo field, so the Campo setter raises changes for both
 * names.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
 public class SchedePrestazioniCodifica : BaseModel
 {
  #region Private Fields

  private string m_Tabella;
  private string m_Campo;
  private short? m_Codice;
  private string m_Descrizione;
  private bool m_IsChecked;

  #endregion //Private Fields

  #region Public Properties

  public string Tabella
  {
   get { return m_Tabella; }
   set
   {
    m_Tabella = value;

    OnPropertyChanged("Tabella");
   }
  }

  public string Campo
  {
   get { return m_Campo; }
   set
   {
    m_Campo = value;

    OnPropertyChanged("Campo");
    OnPropertyChanged("Codifica");
   }
  }

  public short? Codice
  {
   get { return m_Codice; }
   set
   {
    m_Codice = value;

    OnPropertyChanged("Codice");
   }
  }

  public string Descrizione
  {
   get { return m_Descrizione; }
   set
   {
    m_Descrizione = value;

    OnPropertyChanged("Descrizione");
   }
  }

  public bool IsChecked
  {
   get { return m_IsChecked; }
   set
   {
    m_IsChecked = value;

    OnPropertyChanged("IsChecked");
   }
  }

  #endregion //Public Properties

  /// <summary>
  /// Codifica has no field of its own and refreshes only because the Campo setter raises it.
  /// </summary>
  public string Codifica {get {return m_Campo;}}
 }
}
