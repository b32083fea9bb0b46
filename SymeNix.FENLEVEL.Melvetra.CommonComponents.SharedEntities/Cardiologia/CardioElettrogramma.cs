/*
 * Holds the same three linking fields as CardioEcoSforzo (IdSPD, IdAna and the Esame reference);
 * each setter stores the value and then calls OnPropertyChanged with that property's name.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Cardiologia
{
  using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
  using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
  
  /// <summary>
  /// Has no values of its own beyond these links; IdSPD and IdAna read 0 and Esame reads null until
  /// assigned.
  /// </summary>
  public class CardioElettrogramma : BaseModel
  {
    private int m_IdSPD;
    public int IdSPD
    {
      get { return m_IdSPD; }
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
  }
}
