/*
 * Chart description whose IsVisibile setter calls OnPropertyChanged from BaseModel. The layout and
 * caption members carry JsonIgnore, so Json.NET serialization keeps only TipoGrafico, IsVisibile
 * and ValoriGrafico.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
    public class DatiGrafico : BaseModel
    {
        #region Properties
        public DatiGrafico()
        {
            // Charts start visible. Going through the property here also fires the change
            // notification during construction.
            IsVisibile = true;
        }

        public Grafico TipoGrafico { get; set; }

        /// <summary>
        /// The backing field is public, so writing to it directly skips the notification.
        /// JsonIgnore stops it from being serialized as well as IsVisibile.
        /// </summary>
        [JsonIgnore]
        public bool m_IsVisibile;
        public bool IsVisibile
        {
            get { return m_IsVisibile; }
            set
            {
                m_IsVisibile = value;
                // The notification fires on every set, even when the value does not change.
                OnPropertyChanged("IsVisibile");
            }
        }

        [JsonIgnore]
        public short TabIndex { get; set; }

        [JsonIgnore]
        public short Width { get; set; }

        [JsonIgnore]
        public short Height { get; set; }

        [JsonIgnore]
        public string Descrizione { get; set; }

        [JsonIgnore]
        public string DescrizioneXAxis { get; set; }

        [JsonIgnore]
        public string DescrizioneYAxis { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<ValoreGrafico> ValoriGrafico { get; set; }
        #endregion
    }
}
