/*
 * Holds one prescription's two dates, an optional Valore with its UM and a Nota, each raising a
 * change notification when set, plus a list of FarmacoValore entries.
 */
using System;
using System.Collections.ObjectModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    public class PrescrizioneTooltip : BaseModel
    {
        private DateTime m_DataPrescrizione;
        private DateTime m_DataEsame;
        private double? m_Valore;
        private string m_UM;
        private string m_Nota;

        public DateTime DataPrescrizione
        {
            get { return m_DataPrescrizione; }
            set { m_DataPrescrizione = value; OnPropertyChanged("DataPrescrizione"); }
        }

        public DateTime DataEsame
        {
            get { return m_DataEsame; }
            set { m_DataEsame = value; OnPropertyChanged("DataEsame"); }
        }

        public double? Valore
        {
            get { return m_Valore; }
            set { m_Valore = value; OnPropertyChanged("Valore"); }
        }

        public string UM
        {
            get { return m_UM; }
            set { m_UM = value; OnPropertyChanged("UM"); }
        }

        public string Nota
        {
            get { return m_Nota; }
            set { m_Nota = value; OnPropertyChanged("Nota"); }
        }

        /// <summary>
        /// An auto-property with no initializer, so it is null until assigned, and replacing it
        /// raises no notification, unlike the other members.
        /// </summary>
        public ObservableCollection<FarmacoValore> Farmaci { get; set; }
    }
}
