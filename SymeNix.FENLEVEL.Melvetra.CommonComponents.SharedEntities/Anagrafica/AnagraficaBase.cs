/*
 * Holds a patient's registry record as a bindable model. Each property setter stores the value and
 * then reports the change through the inherited OnPropertyChanged, with no validation or equality
 * check, so assigning the same value still raises a notification. Some setters also announce
 * derived properties that read their field, so bound views refresh them: IdAna drives
 * CodicePaziente, Sesso drives IsUomo and IsDonna, and DDN drives IsBambino as well as those two.
 * Ages are computed on demand from DDN against a given date or today. A birth date can be rebuilt
 * from the characters of CodFiscale together with Sesso.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica {
	using System;
	using System.Collections.Generic;
    using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MDP;

	public class AnagraficaBase : Core.BaseClasses.BaseModel {
		#region Campi privati
		private int m_IdAna;
		private string m_Nome;
		private string m_Cognome;
		private string m_CodCart;
		private string m_Sesso;
		private DateTime? m_DDN;
		private string m_Indirizzo;
		private string m_CodComune;
		private string m_CodUSL;
		private string m_Localita;
		private string m_Tel;
		private string m_TelLav;
		private string m_TelPers;
		private string m_Fax;
		private string m_Email;
		private string m_Opt1;
		private string m_Opt2;
		private string m_Opt3;
		private string m_Opt4;
		private int m_IdMMG;
		private string m_CodSanitario;
		private string m_CodFiscale;
		private string m_Esenzioni;
		private short? m_StatoCart;
		private DateTime? m_DataStatoCart;
		private short? m_IdProtocollo;
		private string m_Omonimo;
		private string m_CodComuneNascita;
		private short? m_ANStatoCivile;
		private short? m_ANProfessione;
		private short? m_ANScolarita;
		private string m_LuogoNascita;
		private short? m_StatoNascita;
		private short? m_StatoAss;
		private short? m_AnnoAccessoCad;
		private int m_IdFollowup;
		private int m_IdOSDIFollowUp;
		private short? m_PresenzaNota;
		private DateTime? m_ADT_A14;
		private DateTime? m_ADT_A16;
		private short? m_ANRazza;
		private short? m_AssDom;
		private string m_CodComuneD;
		private string m_CodiceENI;
		private string m_CodiceSTP;
		private string m_CodUSLD;
		private bool? m_Consenso;
		private string m_ContattoAltraPersona;
		private DateTime? m_DataConsenso;
		private DateTime? m_DataContTerap;
		private DateTime? m_DataInputGesIntegrata;
		private DateTime? m_DataInputGesMultiCentro;
		private DateTime? m_DataModif;
		private short? m_Deleted;
		private string m_EmailAltraPersona;
		private string m_EstCodAna;
		private short? m_GesIntegrata;
		private short? m_GesMultiCentro;
		private int? m_IdAnaRemoto;
		private int? m_IdLogin;
		private int? m_IdLoginConsenso;
		private int? m_IdLoginInputGesIntegrata;
		private int? m_IdLoginInputGesMultiCentro;
		private string m_IDMeter;
		private string m_IndirizzoD;
		private short? m_InvioSms;
		private string m_LocalitaD;
		private DateTime? m_ScadenzaPatente;
		private string m_SiglaNazioneTEAM;
		private short? m_StatoRemoto;
		private string m_TelAltraPersona;
		private string m_TelPersAltraPersona;
		private string m_TesseraTEAM;
		private string m_NominativoMMG;
		private List<int> m_AltriCentriAbilitati;
		private string m_NominativoSpecialista;
		private Boolean m_DIDPlusAttivo;
		private Boolean m_GlicemicoAttivo;
		private Boolean m_GlicemicoInviatoGlicemie;
		private Boolean m_GlicemicoInviatoEsami;
		private DateTime? m_GlicemicoDataInvioTerapia;
		private string m_AltroReparto;
		private int m_AltroRepartoIdCentro;
		private DateTime m_AltroRepartoData;
		private DateTime? m_DataPenultimaGlicata;
		private double? m_ValorePenultimaGlicata;
		private DateTime m_DataUltimaGlicata;
		private double m_ValoreUltimaGlicata;
		private double? m_DeltaGlicata;
		private double? m_ValoreAssolutoGlicata;
		private Boolean m_AlertVisualizzato;
		private MDPPaziente m_MDPPaziente;

		#endregion

		#region Costruttori

		/// <summary>
		/// Only Nome is initialised, and it goes through its property, so a Nome change is raised;
		/// every other string stays null and every nullable value stays unset until assigned.
		/// </summary>
		public AnagraficaBase() {
			this.Nome = String.Empty;
		}

		#endregion

		#region Proprietà

		public int IdAna {
			get { return m_IdAna; }
			set {
				this.m_IdAna = value;
				base.OnPropertyChanged("IdAna");
                // CodicePaziente has no field of its own and is formatted from m_IdAna, so it must
                // be announced here or bound views keep showing the old padded code.
                base.OnPropertyChanged("CodicePaziente");
			}
		}

		public string Nome {
			get { return this.m_Nome; }
			set {
				this.m_Nome = value;
				base.OnPropertyChanged("Nome");
			}
		}

		public string Cognome {
			get { return this.m_Cognome; }
			set {
				this.m_Cognome = value;
				base.OnPropertyChanged("Cognome");
			}
		}

		public string CodCart {
			get { return this.m_CodCart; }
			set {
				this.m_CodCart = value;
				base.OnPropertyChanged("CodCart");
			}
		}

		public string Sesso {
			get { return this.m_Sesso; }
			set {
				this.m_Sesso = value;
				base.OnPropertyChanged("Sesso");
                // IsUomo and IsDonna compare Sesso, so they are re-announced whenever it changes.
                base.OnPropertyChanged("IsUomo");
                base.OnPropertyChanged("IsDonna");
			}
		}

		public DateTime? DDN {
			get { return this.m_DDN; }
			set {
				this.m_DDN = value;
				base.OnPropertyChanged("DDN");
                // DDN feeds the age check behind IsBambino, and both IsUomo and IsDonna exclude
                // children, so all three can flip when the birth date changes.
                base.OnPropertyChanged("IsBambino");
                base.OnPropertyChanged("IsUomo");
                base.OnPropertyChanged("IsDonna");
			}
		}

		public string Indirizzo {
			get { return this.m_Indirizzo; }
			set {
				this.m_Indirizzo = value;
				base.OnPropertyChanged("Indirizzo");
			}
		}

		public string CodComune {
			get { return this.m_CodComune; }
			set {
				this.m_CodComune = value;
				base.OnPropertyChanged("CodComune");
			}
		}

		public string CodUSL {
			get { return this.m_CodUSL; }
			set {
				this.m_CodUSL = value;
				base.OnPropertyChanged("CodUSL");
			}
		}

		public string Localita {
			get { return this.m_Localita; }
			set {
				this.m_Localita = value;
				base.OnPropertyChanged("Localita");
			}
		}

		public string Tel {
			get { return this.m_Tel; }
			set {
				this.m_Tel = value;
				base.OnPropertyChanged("Tel");
			}
		}

		public string TelLav {
			get { return this.m_TelLav; }
			set {
				this.m_TelLav = value;
				base.OnPropertyChanged("TelLav");
			}
		}

		public string TelPers {
			get { return this.m_TelPers; }
			set {
				this.m_TelPers = value;
				base.OnPropertyChanged("TelPers");
			}
		}

		public string Fax {
			get { return this.m_Fax; }
			set {
				this.m_Fax = value;
				base.OnPropertyChanged("Fax");
			}
		}

		public string Email {
			get { return this.m_Email; }
			set {
				this.m_Email = value;
				base.OnPropertyChanged("Email");
			}
		}

		public string Opt1 {
			get { return this.m_Opt1; }
			set {
				this.m_Opt1 = value;
				base.OnPropertyChanged("Opt1");
			}
		}

		public string Opt2 {
			get { return this.m_Opt2; }
			set {
				this.m_Opt2 = value;
				base.OnPropertyChanged("Opt2");
			}
		}

		public string Opt3 {
			get { return this.m_Opt3; }
			set {
				this.m_Opt3 = value;
				base.OnPropertyChanged("Opt3");
			}
		}

		public string Opt4 {
			get { return this.m_Opt4; }
			set {
				this.m_Opt4 = value;
				base.OnPropertyChanged("Opt4");
			}
		}

		public int IdMMG {
			get { return this.m_IdMMG; }
			set {
				this.m_IdMMG = value;
				base.OnPropertyChanged("IdMMG");
			}
		}

		public string CodSanitario {
			get { return this.m_CodSanitario; }
			set {
				this.m_CodSanitario = value;
				base.OnPropertyChanged("CodSanitario");
			}
		}

		public string CodFiscale {
			get { return this.m_CodFiscale; }
			set {
				this.m_CodFiscale = value;
				base.OnPropertyChanged("CodFiscale");
			}
		}

		public string Esenzioni {
			get { return this.m_Esenzioni; }
			set {
				this.m_Esenzioni = value;
				base.OnPropertyChanged("Esenzioni");
			}
		}

		public short? StatoCart {
			get { return this.m_StatoCart; }
			set {
				this.m_StatoCart = value;
				base.OnPropertyChanged("StatoCart");
			}
		}

		public DateTime? DataStatoCart {
			get { return this.m_DataStatoCart; }
			set {
				this.m_DataStatoCart = value;
				base.OnPropertyChanged("DataStatoCart");
			}
		}

		public short? IdProtocollo {
			get { return this.m_IdProtocollo; }
			set {
				this.m_IdProtocollo = value;
				base.OnPropertyChanged("IdProtocollo");
			}
		}

		public string Omonimo {
			get { return this.m_Omonimo; }
			set {
				this.m_Omonimo = value;
				base.OnPropertyChanged("Omonimo");
			}
		}

		public string CodComuneNascita {
			get { return this.m_CodComuneNascita; }
			set {
				this.m_CodComuneNascita = value;
				base.OnPropertyChanged("CodComuneNascita");
			}
		}

		public short? ANStatoCivile {
			get { return this.m_ANStatoCivile; }
			set {
				this.m_ANStatoCivile = value;
				base.OnPropertyChanged("ANStatoCivile");
			}
		}

		public short? ANProfessione {
			get { return this.m_ANProfessione; }
			set {
				this.m_ANProfessione = value;
				base.OnPropertyChanged("ANProfessione");
			}
		}

		public short? ANScolarita {
			get { return this.m_ANScolarita; }
			set {
				this.m_ANScolarita = value;
				base.OnPropertyChanged("ANScolarita");
			}
		}

		public string LuogoNascita {
			get { return this.m_LuogoNascita; }
			set {
				this.m_LuogoNascita = value;
				base.OnPropertyChanged("LuogoNascita");
			}
		}

		public short? StatoNascita {
			get { return this.m_StatoNascita; }
			set {
				this.m_StatoNascita = value;
				base.OnPropertyChanged("StatoNascita");
			}
		}

		public short? StatoAss {
			get { return this.m_StatoAss; }
			set {
				this.m_StatoAss = value;
				base.OnPropertyChanged("StatoAss");
			}
		}

		public short? AnnoAccessoCad {
			get { return this.m_AnnoAccessoCad; }
			set {
				this.m_AnnoAccessoCad = value;
				base.OnPropertyChanged("AnnoAccessoCad");
			}
		}

		public int IdFollowup {
			get { return this.m_IdFollowup; }
			set {
				this.m_IdFollowup = value;
				base.OnPropertyChanged("IdFollowup");
			}
		}

		public int IdOSDIFollowUp {
			get { return this.m_IdOSDIFollowUp; }
			set {
				this.m_IdOSDIFollowUp = value;
				base.OnPropertyChanged("IdOSDIFollowUp");
			}
		}

		public short? PresenzaNota {
			get { return this.m_PresenzaNota; }
			set {
				this.m_PresenzaNota = value;
				base.OnPropertyChanged("PresenzaNota");
			}
		}
				
		/// <summary>
		/// Returns the whole years completed at data, or null when DDN is unset. It takes the
		/// difference of calendar years, moves data back by that many years, and removes one if the
		/// birth date still lies after that point, meaning the birthday has not come yet. Example:
		/// DDN 15 Jun 2010 and data 1 Mar 2024 give 14; 1 Mar 2010 is before 15 Jun 2010, so the
		/// result is 13. A data earlier than DDN gives a negative number.
		/// </summary>
		public int? GetEta(DateTime data) {
			int? anni = null;
			if (this.DDN != null) {
				anni = data.Year - ((DateTime)this.DDN).Year;
				// A 29 Feb birth date is reached on 1 Mar in non-leap years. For DDN 29 Feb 2012,
				// data 28 Feb 2025 shifts back to 28 Feb 2012, the birth date is later, and the
				// result is 12. Data 1 Mar 2025 shifts to 1 Mar 2012 and gives 13.
				if (this.DDN > data.AddYears(-(int)anni)) {
					anni--;
				}
			}
			return anni;
		}

		/// <summary>
		/// Age as of today's local date, with the time of day set to midnight, using the same
		/// calculation as the overload above.
		/// </summary>
		public int? GetEta() {
			return GetEta(DateTime.Today);
		}

		/// <summary>
		/// True only for a known age under 12. With DDN unset the age is null and the result is
		/// false, so an unknown birth date counts as adult for IsUomo and IsDonna.
		/// </summary>
		public bool IsBambino {
			get {
				int? eta = this.GetEta();
				return eta < 12 && eta != null;
			}
		}

		/// <summary>
		/// This is an exact, case-sensitive match on "M", so any other Sesso value, including null
		/// or "m", gives false. Children are excluded, so a boy aged 8 is neither IsUomo nor
		/// IsDonna.
		/// </summary>
		public bool IsUomo {
			get { return this.Sesso == "M" && !this.IsBambino; }
		}

		public bool IsDonna {
			get { return this.Sesso == "F" && !this.IsBambino; }
		}

		/// <summary>
		/// Unlike IsUomo this ignores age, so it is true for any Sesso of exactly "M", children
		/// included.
		/// </summary>
		public bool IsMaschio {
			get { return this.Sesso == "M"; }
		}
		
		/// <summary>
		/// Formats IdAna with at least seven digits, left-padded with zeros. For example, 42
		/// becomes "0000042", 12345678 stays "12345678", and a negative id keeps its sign before
		/// the padding, as in "-0000042".
		/// </summary>
		public string CodicePaziente {
			get { return this.m_IdAna.ToString("D7"); }
		}
		
		/// <summary>
		/// Uses the same whole-year calculation as GetEta() against today, read straight from
		/// m_DDN. JsonIgnore keeps this computed value out of JSON written or read by
		/// Newtonsoft.Json.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public int? AnniPaziente {
			get {
				if (!this.m_DDN.HasValue) return null;
				DateTime today = DateTime.Today;
				int? age = today.Year - m_DDN.Value.Year;
				if (m_DDN.Value > today.AddYears(-age.Value)) age--;
				return age;
			}
		}
		
		public DateTime? ADT_A14 {
			get { return this.m_ADT_A14; }
			set {
				this.m_ADT_A14 = value;
				base.OnPropertyChanged("ADT_A14");
			}
		}

		public DateTime? ADT_A16 {
			get { return this.m_ADT_A16; }
			set {
				this.m_ADT_A16 = value;
				base.OnPropertyChanged("ADT_A16");
			}
		}

		public short? ANRazza {
			get { return this.m_ANRazza; }
			set {
				this.m_ANRazza = value;
				base.OnPropertyChanged("ANRazza");
			}
		}

		public short? AssDom {
			get { return this.m_AssDom; }
			set {
				this.m_AssDom = value;
				base.OnPropertyChanged("AssDom");
			}
		}

		public string CodComuneD {
			get { return this.m_CodComuneD; }
			set {
				this.m_CodComuneD = value;
				base.OnPropertyChanged("CodComuneD");
			}
		}

		public string CodiceENI {
			get { return this.m_CodiceENI; }
			set {
				this.m_CodiceENI = value;
				base.OnPropertyChanged("CodiceENI");
			}
		}

		public string CodiceSTP {
			get { return this.m_CodiceSTP; }
			set {
				this.m_CodiceSTP = value;
				base.OnPropertyChanged("CodiceSTP");
			}
		}

		public string CodUSLD {
			get { return this.m_CodUSLD; }
			set {
				this.m_CodUSLD = value;
				base.OnPropertyChanged("CodUSLD");
			}
		}

		public bool? Consenso {
			get { return this.m_Consenso; }
			set {
				this.m_Consenso = value;
				base.OnPropertyChanged("Consenso");
			}
		}

		public string ContattoAltraPersona {
			get { return this.m_ContattoAltraPersona; }
			set {
				this.m_ContattoAltraPersona = value;
				base.OnPropertyChanged("ContattoAltraPersona");
			}
		}

		public DateTime? DataConsenso {
			get { return this.m_DataConsenso; }
			set {
				this.m_DataConsenso = value;
				base.OnPropertyChanged("DataConsenso");
			}
		}

		public DateTime? DataContTerap {
			get { return this.m_DataContTerap; }
			set {
				this.m_DataContTerap = value;
				base.OnPropertyChanged("DataContTerap");
			}
		}

		public DateTime? DataInputGesIntegrata {
			get { return this.m_DataInputGesIntegrata; }
			set {
				this.m_DataInputGesIntegrata = value;
				base.OnPropertyChanged("DataInputGesIntegrata");
			}
		}
		
		public DateTime? DataInputGesMultiCentro {
			get { return this.m_DataInputGesMultiCentro; }
			set {
				this.m_DataInputGesMultiCentro = value;
				base.OnPropertyChanged("DataInputGesMultiCentro");
			}
		}
		
		public DateTime? DataModif {
			get { return this.m_DataModif; }
			set {
				this.m_DataModif = value;
				base.OnPropertyChanged("DataModif");
			}
		}

		public short? Deleted {
			get { return this.m_Deleted; }
			set {
				this.m_Deleted = value;
				base.OnPropertyChanged("Deleted");
			}
		}

		public string EmailAltraPersona {
			get { return this.m_EmailAltraPersona; }
			set {
				this.m_EmailAltraPersona = value;
				base.OnPropertyChanged("EmailAltraPersona");
			}
		}

		public string EstCodAna {
			get { return this.m_EstCodAna; }
			set {
				this.m_EstCodAna = value;
				base.OnPropertyChanged("EstCodAna");
			}
		}

		public short? GesIntegrata {
			get { return this.m_GesIntegrata; }
			set {
				this.m_GesIntegrata = value;
				base.OnPropertyChanged("GesIntegrata");
			}
		}

		public short? GesMultiCentro {
			get { return this.m_GesMultiCentro; }
			set {
				this.m_GesMultiCentro = value;
				base.OnPropertyChanged("GesMultiCentro");
			}
		}

		public int? IdAnaRemoto {
			get { return this.m_IdAnaRemoto; }
			set {
				this.m_IdAnaRemoto = value;
				base.OnPropertyChanged("IdAnaRemoto");
			}
		}

		public int? IdLogin {
			get { return this.m_IdLogin; }
			set {
				this.m_IdLogin = value;
				base.OnPropertyChanged("IdLogin");
			}
		}
		
		public int? IdLoginConsenso {
			get { return this.m_IdLoginConsenso; }
			set {
				this.m_IdLoginConsenso = value;
				base.OnPropertyChanged("IdLoginConsenso");
			}
		}

		public int? IdLoginInputGesIntegrata {
			get { return this.m_IdLoginInputGesIntegrata; }
			set {
				this.m_IdLoginInputGesIntegrata = value;
				base.OnPropertyChanged("IdLoginInputGesIntegrata");
			}
		}

		public int? IdLoginInputGesMultiCentro {
			get { return this.m_IdLoginInputGesMultiCentro; }
			set {
				this.m_IdLoginInputGesMultiCentro = value;
				base.OnPropertyChanged("IdLoginInputGesMultiCentro");
			}
		}

		public string IDMeter {
			get { return this.m_IDMeter; }
			set {
				this.m_IDMeter = value;
				base.OnPropertyChanged("IDMeter");
			}
		}

		public string IndirizzoD {
			get { return this.m_IndirizzoD; }
			set {
				this.m_IndirizzoD = value;
				base.OnPropertyChanged("IndirizzoD");
			}
		}

		public short? InvioSms {
			get { return this.m_InvioSms; }
			set {
				this.m_InvioSms = value;
				base.OnPropertyChanged("InvioSms");
			}
		}

		public string LocalitaD {
			get { return this.m_LocalitaD; }
			set {
				this.m_LocalitaD = value;
				base.OnPropertyChanged("LocalitaD");
			}
		}

		public DateTime? ScadenzaPatente {
			get { return this.m_ScadenzaPatente; }
			set {
				this.m_ScadenzaPatente = value;
				base.OnPropertyChanged("ScadenzaPatente");
			}
		}

		public string SiglaNazioneTEAM {
			get { return this.m_SiglaNazioneTEAM; }
			set {
				this.m_SiglaNazioneTEAM = value;
				base.OnPropertyChanged("SiglaNazioneTEAM");
			}
		}

		public short? StatoRemoto {
			get { return this.m_StatoRemoto; }
			set {
				this.m_StatoRemoto = value;
				base.OnPropertyChanged("StatoRemoto");
			}
		}

		public string TelAltraPersona {
			get { return this.m_TelAltraPersona; }
			set {
				this.m_TelAltraPersona = value;
				base.OnPropertyChanged("TelAltraPersona");
			}
		}

		public string TelPersAltraPersona {
			get { return this.m_TelPersAltraPersona; }
			set {
				this.m_TelPersAltraPersona = value;
				base.OnPropertyChanged("TelPersAltraPersona");
			}
		}

		public string TesseraTEAM {
			get { return this.m_TesseraTEAM; }
			set {
				this.m_TesseraTEAM = value;
				base.OnPropertyChanged("TesseraTEAM");
			}
		}

		public string NominativoMMG {
			get { return this.m_NominativoMMG; }
			set {
				this.m_NominativoMMG = value;
				base.OnPropertyChanged("NominativoMMG");
			}
		}

		/// <summary>
		/// The setter stores the caller's list reference. Adding or removing items in that list
		/// afterwards raises no change notification; only replacing the whole list does. It is null
		/// until assigned.
		/// </summary>
		public List<int> AltriCentriAbilitati {
			get { return this.m_AltriCentriAbilitati; }
			set {
				this.m_AltriCentriAbilitati = value;
				base.OnPropertyChanged("AltriCentriAbilitati");
			}
		}

		public string NominativoSpecialista {
			get { return this.m_NominativoSpecialista; }
			set {
				this.m_NominativoSpecialista = value;
				base.OnPropertyChanged("NominativoSpecialista");
			}
		}

		/// <summary>
		/// Rebuilds a birth date from the characters of CodFiscale. It returns null when the code
		/// is blank or under 16 characters after trimming, when Sesso is blank, or when the pieces
		/// do not form a valid date. The substrings are taken from the untrimmed string: positions
		/// 6–7 hold the year, 8 the month letter and 9–10 the day.
		/// </summary>
		public DateTime? GetDataDiNascitaDaCodiceFiscale() {
			if (string.IsNullOrWhiteSpace(this.CodFiscale) || this.CodFiscale.Trim().Length < 16) return null;
			if (string.IsNullOrWhiteSpace(this.Sesso)) return null;
			string cMese = "ABCDEHLMPRST";
			int anno = 0; int mese = 0; int giorno = 0;
			string tmp = this.CodFiscale.Substring(6, 2);
			if (!int.TryParse(tmp, out anno)) return null;
			// The two-digit year is first placed in the 2000s and moved to the 1900s only if that
			// would be later than today's year. For example, "85" gives 2085, which is in the
			// future, so it becomes 1985; "05" stays 2005 as long as that year is not in the
			// future.
			anno += 2000;
			if (anno > DateTime.Today.Year) {
				anno -= 2000;
				anno += 1900;
			}
			tmp = this.CodFiscale.Substring(8, 1);
			// The month is the 1-based position of the letter in cMese, so A is 1, E is 5 and T is
			// 12. The match is case-sensitive, and a letter not in the table yields 0, which makes
			// the DateTime constructor throw and the method return null.
			mese = cMese.IndexOf(tmp) + 1;
			tmp = this.CodFiscale.Substring(9, 2);
			// A non-numeric pair of day characters returns null here.
			if (!int.TryParse(tmp, out giorno)) return null;
			// For Sesso "F" the day field carries 40 extra, so "55" becomes 15; for any other
			// Sesso the digits are used as they are.
			if (this.Sesso == "F") giorno -= 40;
			// Out-of-range values, such as day 0, month 0 or 31 April, make the constructor throw,
			// and the empty catch turns that into a null result.
			try {
				return new DateTime(anno, mese, giorno);
			} catch { }
			return null;
		}

		public bool DIDPlusAttivo {
			get { return this.m_DIDPlusAttivo; }
			set { this.m_DIDPlusAttivo = value; OnPropertyChanged("DIDPlusAttivo"); }
		}

		public bool GlicemicoAttivo {
			get { return this.m_GlicemicoAttivo; }
			set { this.m_GlicemicoAttivo = value; OnPropertyChanged("GlicemicoAttivo"); }
		}

		public bool GlicemicoInviatoGlicemie {
			get { return this.m_GlicemicoInviatoGlicemie; }
			set { this.m_GlicemicoInviatoGlicemie = value; OnPropertyChanged("GlicemicoInviatoGlicemie"); }
		}

		public bool GlicemicoInviatoEsami {
			get { return this.m_GlicemicoInviatoEsami; }
			set { this.m_GlicemicoInviatoEsami = value; OnPropertyChanged("GlicemicoInviatoEsami"); }
		}

		public DateTime? GlicemicoDataInvioTerapia {
			get { return this.m_GlicemicoDataInvioTerapia; }
			set { this.m_GlicemicoDataInvioTerapia = value; OnPropertyChanged("GlicemicoDataInvioTerapia"); }
		}

		/// <summary>
		/// This is a plain auto-property: unlike the others, it raises no change notification when
		/// set.
		/// </summary>
		public int? Indice { get; set; }

		
		public string AltroReparto {
			get { return this.m_AltroReparto; }
			set { this.m_AltroReparto = value; OnPropertyChanged("AltroReparto"); }
		}

		public int AltroRepartoIdCentro {
			get { return this.m_AltroRepartoIdCentro; }
			set { this.m_AltroRepartoIdCentro = value; OnPropertyChanged("AltroRepartoIdCentro"); }
		}

		/// <summary>
		/// This value is non-nullable, so it reads as DateTime.MinValue until assigned.
		/// </summary>
		public DateTime AltroRepartoData {
			get { return this.m_AltroRepartoData; }
			set { this.m_AltroRepartoData = value; OnPropertyChanged("AltroRepartoData"); }
		}
		
		public DateTime? DataPenultimaGlicata {
			get { return this.m_DataPenultimaGlicata; }
			set { this.m_DataPenultimaGlicata = value; OnPropertyChanged("DataPenultimaGlicata"); }
		}

		public double? ValorePenultimaGlicata {
			get { return this.m_ValorePenultimaGlicata; }
			set { this.m_ValorePenultimaGlicata = value; OnPropertyChanged("ValorePenultimaGlicata"); }
		}

		/// <summary>
		/// Unlike DataPenultimaGlicata this is non-nullable, so an unset value reads as
		/// DateTime.MinValue, and ValoreUltimaGlicata below reads as 0.
		/// </summary>
		public DateTime DataUltimaGlicata {
			get { return this.m_DataUltimaGlicata; }
			set { this.m_DataUltimaGlicata = value; OnPropertyChanged("DataUltimaGlicata"); }
		}

		public double ValoreUltimaGlicata {
			get { return this.m_ValoreUltimaGlicata; }
			set { this.m_ValoreUltimaGlicata = value; OnPropertyChanged("ValoreUltimaGlicata"); }
		}

		/// <summary>
		/// DeltaGlicata and ValoreAssolutoGlicata are stored as given; nothing in this class
		/// computes them from the two readings.
		/// </summary>
		public double? DeltaGlicata {
			get { return this.m_DeltaGlicata; }
			set { this.m_DeltaGlicata = value; OnPropertyChanged("DeltaGlicata"); }
		}

		public double? ValoreAssolutoGlicata {
			get { return this.m_ValoreAssolutoGlicata; }
			set { this.m_ValoreAssolutoGlicata = value; OnPropertyChanged("ValoreAssolutoGlicata"); }
		}

		public bool AlertVisualizzato {
			get { return m_AlertVisualizzato; }
			set { this.m_AlertVisualizzato = value; OnPropertyChanged("AlertVisualizzato"); }
		}

		/// <summary>
		/// Stores the reference as given and is null until assigned. Changes made inside the
		/// MDPPaziente object raise no notification from this class.
		/// </summary>
		public MDPPaziente MDPPaziente {
			get { return m_MDPPaziente; }
			set { this.m_MDPPaziente = value; OnPropertyChanged("MDPPaziente"); }
		}
		#endregion
	}
}
