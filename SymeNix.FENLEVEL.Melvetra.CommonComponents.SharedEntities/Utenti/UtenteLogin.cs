/*
 * Represents a logged-in user and decides, for each operation procedure (idPO), whether that user
 * may read, insert, update or delete. Most Can* methods go through GetPermesso, which finds the
 * user's PermessoDato entry for the idPO and checks the flag for a one-letter code. User
 * management has its own path based on Amministratore and AmmDisCreaUtenti. When Permesso24h is
 * set, edit and delete checks also require that the record's input date is today. Without update
 * or delete rights, insert rights plus an editable record are enough. LastRequest is guarded by a
 * lock that is shared by every instance.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.ScoreQ;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{ 
    public class UtenteLogin : UtenteBase
    {
		#region Private Fields
		List<PermessoDato> m_ListaPermessoDato;
		private string m_CodiceISPCentro;
		private short m_IdTipoLogin;
		private short m_IdPermessiUtente;
		private string m_EventiAbilitati;
		private string m_DescrizioneCentro;
		private ScoreQCentro m_ScoreQCentro;
		private bool m_AmmDisCreaUtenti;
		private bool m_Amministratore;
		private bool m_Disabilitato;
		private bool m_IsStatisticaSaved;
		private string m_Note;
        private bool m_Permesso24h;
		/// <summary>
		/// When IsAdmin is true, inserts are allowed only for procedures whose IdPo is in this
		/// list, and every other insert is refused.
		/// </summary>
		private readonly List<int> InserimentiConcessiAdAdmin = new List<int> { 129, 77, 1, 18 };
        
        private OAuth m_OAuth;
        private DateTime m_LastRequest;
        /// <summary>
        /// Because it is static, this one lock serialises LastRequest access across all instances,
        /// not per user.
        /// </summary>
        private static readonly object m_LockObj = new object();
        #endregion

        #region Constructors
        public UtenteLogin()
        {
            // short.MinValue matches none of the IsMedico codes, so a new instance is not a medico
            // until IdTipoLogin is set; ClassificazioniAperte starts empty rather than null.
            IdTipoLogin = short.MinValue;
            ClassificazioniAperte = new List<int>();
        }
        #endregion

        #region Public Properties
		public List<PermessoDato> ListaPermessoDato
		{
			get { return m_ListaPermessoDato; }
			set
			{
				m_ListaPermessoDato = value;
				OnPropertyChanged("ListaPermessoDato");
			}
		}

		/// <summary>
		/// Codice del centro del medico su Informer (usato per evitare modifiche alle schede non del centro)
		/// </summary>
		public string CodiceISPCentro
		{
			get { return m_CodiceISPCentro; }
			set
			{
				m_CodiceISPCentro = value;
				OnPropertyChanged("CodiceISPCentro");
			}
		}

		public short IdTipoLogin
		{
			get { return m_IdTipoLogin; }
			set
			{
				m_IdTipoLogin = value;
				OnPropertyChanged("IdTipoLogin");
			}
		}

		public short IdPermessiUtente
		{
			get { return m_IdPermessiUtente; }
			set
			{
				m_IdPermessiUtente = value;
				OnPropertyChanged("IdPermessiUtente");
			}
		}

		public string EventiAbilitati
		{
			get { return m_EventiAbilitati; }
			set
			{
				m_EventiAbilitati = value;
				OnPropertyChanged("EventiAbilitati");
			}
		}

		public string DescrizioneCentro
		{
			get { return m_DescrizioneCentro; }
			set
			{
				m_DescrizioneCentro = value;
				OnPropertyChanged("DescrizioneCentro");
			}
		}

		public ScoreQCentro ScoreQCentro
		{
			get { return m_ScoreQCentro; }
			set
			{
				m_ScoreQCentro = value;
				OnPropertyChanged("ScoreQCentro");
			}
		}

		/// <summary>
		/// Indica se l'amministratore puo creare altri utenti o deve solo amministrare quelli che ha creato.
		/// true, può creare; false,non può
		/// </summary>
		public bool AmmDisCreaUtenti
		{
			get { return m_AmmDisCreaUtenti; }
			set
			{
				m_AmmDisCreaUtenti = value;
				OnPropertyChanged("AmmDisCreaUtenti");
			}
		}

		public bool Amministratore
		{
			get { return m_Amministratore; }
			set
			{
				m_Amministratore = value;
				OnPropertyChanged("Amministratore");
			}
		}

		public bool Disabilitato
		{
			get { return m_Disabilitato; }
			set
			{
				m_Disabilitato = value;
				OnPropertyChanged("Disabilitato");
			}
		}

		public bool IsStatisticaSaved
		{
			get { return m_IsStatisticaSaved; }
			set
			{
				m_IsStatisticaSaved = value;
				OnPropertyChanged("IsStatisticaSaved");
			}
		}

		public string Note
		{
			get { return m_Note; }
			set
			{
				m_Note = value;
				OnPropertyChanged("Note");
			}
		}

        public bool Permesso24h
        {
            get { return m_Permesso24h; }
            set
            {
                m_Permesso24h = value;
                OnPropertyChanged("Permesso24h");
            }
        }

        public bool IsAdmin
        {
            get
            {
                // True when the inherited IdLogin is 0, which switches GetPermesso's insert rule
                // to the InserimentiConcessiAdAdmin list.
                return IdLogin == 0;
            }
        }

        public bool IsSuperAdmin
        {
            get
            {
                return Login == "_mdc4";
            }
        }

        public bool IsMedico
        {
            get
            {
                // A user counts as a medico only for IdTipoLogin -2, -4 or -8.
                return IdTipoLogin == -2 || IdTipoLogin == -4 || IdTipoLogin == -8 ? true : false;
            }
        }
		#endregion

		#region Public Methods
		public bool CanRead(int idPO)
		{
			return GetPermesso(idPO, "R");
		}

		public bool CanReadScheda(int idScheda)
		{
			// Unlike GetPermesso, this defaults to true when there is no list or no entry for the
			// scheda; only an entry whose Lettura is 0 denies access.
			if (ListaPermessoDato != null)
			{
				var permessoScheda = ListaPermessoDato.Find(p => p.IdScheda == idScheda);
				if (permessoScheda != null)
					return permessoScheda.Lettura == 0 ? false : true;
			}
			return true;
		}
        
		public bool CanInsert(int idPO)
		{
			return GetPermesso(idPO, "I");
		}

		public bool CanEdit(int idPO, BaseModel baseModel)
		{
			// Adds a same-day gate on top of the bool overload, exempting idPO 41. Example: with
			// Permesso24h set, U granted for idPO 5 and a record not entered today, the inner call
			// returns false, so the result is false.
			return CanEdit(idPO, baseModel.IsDataInputToday) && (!Permesso24h || idPO == 41 || baseModel.IsDataInputToday) ? true : false;
		}

		public bool CanEdit(int idPO, bool isEditable, int general = 0)
		{
			// The general argument matters only for idPO 41 under Permesso24h, where a nonzero
			// value lets the edit through regardless of isEditable.
			bool canEdit = GetPermesso(idPO, "U");
			if (canEdit)
			{
                // verifico se la data input è odierna
		        if (Permesso24h && (idPO != 41 || general == 0))
		        {
                    return isEditable;
                }

                return true;
			}
			else
			{
				// Fallback: without U, insert rights on the same idPO allow the edit only when
				// isEditable is true.
				if (CanInsert(idPO))
				{
					//entrambi devono essere editable
					if (isEditable)
					{
						return true;
					}
				}
			}
			return false;
		}

		public bool CanDelete(int idPO, BaseModel baseModel)
		{
			// Unlike CanEdit, the outer same-day gate here has no idPO 41 exemption.
			return CanDelete(idPO, baseModel.IsDataInputToday) && (!Permesso24h || baseModel.IsDataInputToday) ? true : false;
		}

		public bool CanDelete(int idPO, bool isEditable, int general = 0)
		{
			bool canDelete = GetPermesso(idPO, "D");
			if (canDelete)
			{
                // verifico se la data input è odierna
                if (Permesso24h && (idPO != 41 || general == 0))
                {
                    return isEditable;
                }
                return true;
			}
			else
			{
				if (CanInsert(idPO))
				{
					//entrambi devono essere editable
					if (isEditable)
					{
						return true;
					}
				}
			}
			return false;
		}

		public bool CanInsertOrEdit(int idPO, BaseModel baseModel, bool allowEditIfDataInputIsNull = false)
		{
			// With U granted and Permesso24h set, only a null model or one whose input date is
			// today passes.
			if (GetPermesso(idPO, "U"))
			{
                // verifico se la data input è odierna
                return Permesso24h ? (baseModel == null || baseModel.IsDataInputToday) : true;
            }

			if (GetPermesso(idPO, "I"))
			{
				// fix per inserire modelli sul medico con data input nullo 
				if (baseModel == null || ((allowEditIfDataInputIsNull && !baseModel.DataInput.HasValue || baseModel.IsDataInputToday && CanEditBaseModel(baseModel))))
				{
					return true;
				}
			}

			return false;
		}

		public bool CanEditBaseModel(BaseModel model)
		{
			// Passes for the user's own record, for a record of the same centre, or for a record
			// with no centre.
			if (IdLogin == model.IdLoginInput)
			{
				return true;
			}
			if (IdCentro == model.IdCentro || !model.IdCentro.HasValue)
			{
				return true;
			}
			return false;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// The codes are R, I, U and D, and any other code yields false. With no list, or no entry
		/// for the idPO, the answer is false, except that VACCINDIVERSO without an entry is
		/// granted.
		/// </summary>
		private bool GetPermesso(int idPO, string permesso)
		{
			if (ListaPermessoDato != null)
			{
				var p = ListaPermessoDato.Find(i => i.IdPo == idPO);
				if (p != null)
				{
					switch (p.IdPo)
					{
						// User management is routed out before the generic switch, so
						// PazienteSoloLettura and the admin insert list do not apply to it.
						case (int)Enumerators.ProceduraOperativa.GESTIONEUTENTI:
							return GetPermessoGestioneUtenti(p, permesso);
					}
					switch (permesso)
					{
						case "R":
							// PazienteSoloLettura blocks reading only for MODELLOGENERALEPAZIENTE,
							// but it blocks insert, update and delete everywhere.
							if (PazienteSoloLettura && p.IdPo == (int)Enumerators.ProceduraOperativa.MODELLOGENERALEPAZIENTE)
								return false;
							else
								return p.Lettura == 0 ? false : true;
						case "I":
							// Example: with Inserimento nonzero, not read-only, and IdLogin 0,
							// IdPo 77 yields true and IdPo 5 yields false.
							if (p.Inserimento == 0 || PazienteSoloLettura)
								return false;
							else if (!IsAdmin)
								return true;
							else
								return InserimentiConcessiAdAdmin.Contains(p.IdPo);
						case "U":
							if (p.Modifica == 0)
								return false;
							else
								return !PazienteSoloLettura;
						case "D":
							if (p.Eliminazione == 0)
								return false;
							else
								return !PazienteSoloLettura;
					}
				}
                else
                    if (idPO == (int)Enumerators.ProceduraOperativa.VACCINDIVERSO)
                        return true;
			}
			return false;
		}

		private bool GetPermessoGestioneUtenti(PermessoDato permessoDato, string permesso)
		{
			switch (permesso)
			{
				case "R":
					return permessoDato.Lettura == 0 ? false : Amministratore;
				case "I":
					// Returns true only when Inserimento is nonzero, Amministratore is true and
					// AmmDisCreaUtenti is false.
					return permessoDato.Inserimento == 0 || !Amministratore ? false : !AmmDisCreaUtenti;
				case "U":
					return permessoDato.Modifica == 0 ? false : Amministratore;
				case "D":
					return permessoDato.Eliminazione == 0 ? false : Amministratore;
			}
			return false;
		}
		#endregion

		#region Public Properties
		public List<int> ClassificazioniAperte { get; set; }
		/// <summary>
		/// Usato per la disconnessione in AccreditationServices
		/// </summary>
		public bool Logout { get; set; }
		public string LdapPwd { get; set; }
		public bool PazienteSoloLettura { get; set; }
		public string SAMLAssertion { get; set; }

        public OAuth OAuth 
        {
            get { return m_OAuth; }
            set
            {
                m_OAuth = value;
                OnPropertyChanged("OAuth");
            }
        }
        public DateTime LastRequest
        {
            set
            {
                // The lock keeps writes and reads of the DateTime from interleaving between
                // threads.
                lock(m_LockObj)
                    m_LastRequest = value;
            }
            get
            {
                lock(m_LockObj)
                    return m_LastRequest;
            }
        }
		#endregion
	}
}
