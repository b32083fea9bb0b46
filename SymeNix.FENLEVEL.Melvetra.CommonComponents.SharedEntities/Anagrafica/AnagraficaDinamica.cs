/*
 * Extends the registry base entity with CampiExtra, a StatoFollowUp, an Eventi list and two text
 * summaries built from name, birth date, age, CampiExtra fields and ScadenzaPatente. GetValue,
 * SetValue and HasValue reach any public property by name through reflection. They match names
 * case-insensitively and share one property cache that is built lazily. An unknown name raises
 * ThrownException. Both summary getters create an empty CampiExtra when none is set, so merely
 * reading them can raise PropertyChanged for CampiExtra.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Eventi;
using System.Reflection;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using System.Text;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public abstract class AnagraficaDinamica : AnagraficaBase
    {
        private AnagraficaCampiExtra m_CampiExtra;
        /// <summary>
        /// Public properties of the runtime type, filled on the first GetValue or SetValue call and
        /// reused afterwards.
        /// </summary>
        private List<PropertyInfo> m_Properties;

        public AnagraficaCampiExtra CampiExtra
        {
            get { return m_CampiExtra; }
            set 
            {            
                m_CampiExtra = value;
                OnPropertyChanged("CampiExtra");
            }
        }

        /// <summary>
        /// Comma-separated summary: the resource-formatted name part is always present, and each
        /// other part is added only when its value is set. Example: Nome "Anna" with everything
        /// else unset gives only the name part.
        /// </summary>
        public string StringaDettaglio
        {
            get
            {
                // Created here so the CampiExtra reads below never meet null; assigning through
                // the setter raises PropertyChanged.
                if (CampiExtra == null)
                {
                    CampiExtra = new AnagraficaCampiExtra();
                }
                List<string> l = new List<string>();
                List<string> str = new List<string>() { Nome, Cognome };
                // Null or empty name parts are filtered out before joining, so a missing Cognome
                // leaves no stray space.
                l.Add(string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_PAZIENTE, string.Join(" ", str.Where(x => !string.IsNullOrEmpty(x)))));
                if (DDN != null)
                    l.Add(string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_NASCITA, DDN.Value));
                // GetEta is called once for the test and again for the formatting.
                if (GetEta() != null)
                    l.Add(string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_ETA, GetEta()));
                if (!string.IsNullOrEmpty(CampiExtra.TipoDiabete))
                    l.Add(CampiExtra.TipoDiabete);
                if (CampiExtra.AnniDiabete != null)
                    l.Add(string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_ANNI_DIABETE, CampiExtra.AnniDiabete.Value));
                if (CampiExtra.SettimanaGestazione != null)
                    l.Add(string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_SETTIMANA_GESTAZIONE, CampiExtra.SettimanaGestazione.Value));
                if (ScadenzaPatente != null)
                    l.Add(string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_SCADENZA_PATENTE, ScadenzaPatente.Value));
                return string.Join(", ", l);
            }
        }

        /// <summary>
        /// Same parts as StringaDettaglio, but the name is built by plain concatenation and the
        /// birth date goes in parentheses as a short date, without resource text.
        /// </summary>
        public string StringaDettaglioBassa
        {
            get
            {
                if (CampiExtra == null)
                {
                    CampiExtra = new AnagraficaCampiExtra();
                }
                StringBuilder str = new StringBuilder();

                // No filtering here: Nome "Anna" with a null Cognome gives "Anna " with a trailing
                // space.
                str.Append(Nome + " " + Cognome);

                if (DDN != null)
                    str.Append(" (" + DDN.Value.ToShortDateString() + ")");

                if (GetEta() != null)
                    str.Append(", " + string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_ETA, GetEta()));

                if (!string.IsNullOrEmpty(CampiExtra.TipoDiabete))
                    str.Append(", " + CampiExtra.TipoDiabete);

                if (CampiExtra.AnniDiabete != null)
                    str.Append(", " + string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_ANNI_DIABETE, CampiExtra.AnniDiabete.Value));

                if (CampiExtra.SettimanaGestazione != null)
                    str.Append(", " + string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_SETTIMANA_GESTAZIONE, CampiExtra.SettimanaGestazione.Value));

                if (ScadenzaPatente != null)
                    str.Append(", " + string.Format(Properties.Resources.ANAGRAFICA_DETTAGLIO_SCADENZA_PATENTE, ScadenzaPatente.Value));

                return str.ToString();
            }
        }

        /// <summary>
        /// Reads a property by case-insensitive name and casts it to T; "ddn" and "DDN" find the
        /// same property.
        /// </summary>
        public T GetValue<T>(string PropertyName)
        {
            if (m_Properties == null)
            {
                m_Properties = this.GetType().GetProperties().ToList();
            }
            // PropertyName must not be null, since ToLower is called on it.
            PropertyInfo prop = m_Properties.FirstOrDefault(p => p.Name.ToLower() == PropertyName.ToLower());
            if (prop==null)
            {
                throw new ThrownException("La proprietà non è stata trovata", new { This=this, PropertyName=PropertyName});
            }
            else
            {
                Object val = prop.GetValue(this, null);
                try
                {
                    // A boxed value casts only to its own type or a base type. For example, an int
                    // property read as long fails here and is rethrown as ThrownException naming
                    // both types; only InvalidCastException is wrapped.
                    return (T)val;
                }
                catch (InvalidCastException exc)
                {
                    throw new ThrownException(
                        string.Format("Errore di conversione per la proprietà {0}. Tipo proprietà: {1}, Tipo richiesto: {2}", PropertyName, prop.PropertyType.Name, typeof(T).Name), exc,
                        new { This = this, PropertyName = PropertyName }); 
                }
            }
        }

        /// <summary>
        /// Writes a property found through the same case-insensitive lookup and shared cache as
        /// GetValue.
        /// </summary>
        public void SetValue<T>(string PropertyName, T PropertyValue)
        {
            if (m_Properties == null)
            {
                m_Properties = this.GetType().GetProperties().ToList();
            }
            PropertyInfo prop = m_Properties.FirstOrDefault(p => p.Name.ToLower() == PropertyName.ToLower());
            if (prop == null)
            {
                throw new ThrownException("La proprietà non è stata trovata", new { This = this, PropertyName = PropertyName });
            }
            else
            {
                try
                {
                    prop.SetValue(this, PropertyValue, null);
                }
                catch (InvalidCastException exc)
                {
                    throw new ThrownException(
                        string.Format("Errore di conversione per la proprietà {0}. Tipo proprietà: {1}, Tipo richiesto: {2}", PropertyName, prop.PropertyType.Name, typeof(T).Name), exc,
                        new { This = this, PropertyName = PropertyName });
                }
            }
        }

        /// <summary>
        /// True when the value is non-null and its text is non-empty. An empty string gives false,
        /// while 0 or false give true because their text is "0" or "False". An unknown name throws
        /// as in GetValue.
        /// </summary>
        public bool HasValue(string PropertyName)
        {
            object val = GetValue<object>(PropertyName);
            if (val != null && !string.IsNullOrEmpty(val.ToString()))
                return true;
            return false;
        }

        private StatoFollowUp m_StatoFollowUp;
        public StatoFollowUp StatoFollowUp
        {
            get { return m_StatoFollowUp; }
            set 
            { 
                m_StatoFollowUp = value;
                OnPropertyChanged("StatoFollowUp");
            
            }
        }

        private List<EventoClient> m_Eventi;
        public List<EventoClient> Eventi
        {
            get { return m_Eventi; }
            // Only replacing the list raises PropertyChanged; adding to or removing from it does
            // not.
            set
            {
                m_Eventi = value;
                OnPropertyChanged("Eventi");
            }
        }

        public bool IsCodCartUpdateUpdate { get; set; }
    }
}
