/*
 * Describes an insulin prescription with an insulin type, nullable doses for Colazione, Pranzo and
 * Cena, a Totale, and a dictionary of drug names to units, which it formats as tooltip text.
 * Totale is stored on its own; nothing here computes it from the three doses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Dashboard
{
    public class PrescrizioneInsulinica : BaseModel
    {
        public PrescrizioneInsulinica()
        {
            // Starting with an empty string and an empty dictionary lets ToolTip run on a fresh
            // instance and return an empty string.
            TipoInsulina = String.Empty;
            ListaFarmaci = new Dictionary<string, double?>();
        }

        private string m_TipoInsulina;
        public string TipoInsulina
        {
            set { m_TipoInsulina = value; OnPropertyChanged("TipoInsulina"); }
            get { return m_TipoInsulina; }
        }

        private double? m_Colazione;
        public double? Colazione
        {
            set { m_Colazione = value; OnPropertyChanged("Colazione"); }
            get { return m_Colazione; }
        }

        private double? m_Pranzo;
        public double? Pranzo
        {
            set { m_Pranzo = value; OnPropertyChanged("Pranzo"); }
            get { return m_Pranzo; }
        }

        private double? m_Cena;
        public double? Cena
        {
            set { m_Cena = value; OnPropertyChanged("Cena"); }
            get { return m_Cena; }
        }

        private double? m_Totale;
        public double? Totale
        {
            set { m_Totale = value; OnPropertyChanged("Totale"); }
            get { return m_Totale; }
        }

        private Dictionary<string, double?> m_ListaFarmaci;
        /// <summary>
        /// Adding or removing dictionary entries calls no notification; only assigning a new
        /// dictionary does.
        /// </summary>
        public Dictionary<string, double?> ListaFarmaci
        {
            set { m_ListaFarmaci = value; OnPropertyChanged("ListaFarmaci"); }
            get { return m_ListaFarmaci; }
        }

        [JsonIgnore]
        public string ToolTip {
            get {
                StringBuilder sb = new StringBuilder();
                // Writes one line per entry as "name - value unità", in the dictionary's
                // enumeration order; a null value formats as empty text, giving "name -  unità".
                // ListaFarmaci must not be null here, since ToList needs a source.
                ListaFarmaci.ToList().ForEach(x => sb.AppendLine(String.Format("{0} - {1} unità", x.Key, x.Value))); 
                return sb.ToString();
            }
        }
    }
}
