/*
 * Holds the optional criteria for filtering a user list. The nullable fields let a criterion stay
 * unset, which is distinct from zero or false. Each setter stores the value and then raises the
 * BaseModel change notification under the property's own name.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{ 
    public class UtenteListaFilter : BaseModel
    { 
		#region Private Fields
		private int? m_IdReparto;
		private string m_Login;
		private short? m_TipoLogin;
		private bool? m_Amministratore;
		private bool? m_Disabilitato;
		/// <summary>
		/// IsInit is the only non-nullable flag, so it starts as false rather than unset.
		/// </summary>
		private bool m_IsInit;
		#endregion

        #region Public Properties
		public int? IdReparto
		{
			get { return m_IdReparto; }
			set
			{
				m_IdReparto = value;
				OnPropertyChanged("IdReparto");
			}
		}

		public string Login
		{
			get { return m_Login; }
			set
			{
				m_Login = value;
				OnPropertyChanged("Login");
			}
		}

		public short? TipoLogin
		{
			get { return m_TipoLogin; }
			set
			{
				m_TipoLogin = value;
				OnPropertyChanged("TipoLogin");
			}
		}

		public bool? Amministratore
		{
			get { return m_Amministratore; }
			set
			{
				m_Amministratore = value;
				OnPropertyChanged("Amministratore");
			}
		}

		public bool? Disabilitato
		{
			get { return m_Disabilitato; }
			set
			{
				m_Disabilitato = value;
				OnPropertyChanged("Disabilitato");
			}
		}

		public bool IsInit
		{
			get { return m_IsInit; }
			set
			{
				m_IsInit = value;
				OnPropertyChanged("IsInit");
			}
		}
		#endregion
    }
}
