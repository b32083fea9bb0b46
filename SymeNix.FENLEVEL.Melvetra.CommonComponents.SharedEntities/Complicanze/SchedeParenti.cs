/*
 * Holds two short identifiers, IdSP and IdScheda. Each setter stores its value and then raises
 * OnPropertyChanged with its own name, and nothing checks or relates the two.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
  public class SchedeParenti : BaseModel
  {
    #region Private Fields

    private short m_IdSP;
    private short m_IdScheda;

    #endregion //Private Fields

    #region Public Properties

    public short IdSP
    {
      get
      {
        return m_IdSP;
      }
      set
      {
        m_IdSP = value;

        OnPropertyChanged("IdSP");
      }
    }

    /// <summary>
    /// Both identifiers are 0 until set.
    /// </summary>
    public short IdScheda
    {
      get
      {
        return m_IdScheda;
      }
      set
      {
        m_IdScheda = value;

        OnPropertyChanged("IdScheda");
      }
    }

    #endregion //Public Properties
  }
}
