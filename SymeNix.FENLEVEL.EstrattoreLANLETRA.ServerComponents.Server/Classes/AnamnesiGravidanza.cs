/*
 * Holds one pregnancy history record for the patient in IdAna, as plain get/set properties with no
 * logic. Coded answers are nullable short and measures are nullable double, so an unrecorded
 * answer stays null rather than reading as 0.
 */
using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class AnamnesiGravidanza
    {
        private int m_IdAna;
        /// <summary>
        /// Unlike dtDataTermGrav this date is not nullable, so a record built without it carries
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime m_dgDataMestr;
        private DateTime? m_dtDataTermGrav;
        private short? m_dgGravidanzaProgr;
        private short? m_dgInfoEdu;
        /// <summary>
        /// Weight and BMI are stored as given; nothing in this class derives one from the other or
        /// checks that they agree.
        /// </summary>
        private double? m_dgPesoPreGrav;
        private double? m_dgBMIPreGrav;
        private short? m_dgContrac;
        private short? m_dgFecondazione;
        /// <summary>
        /// dgAcidoFolico and dgAcidoFolicoSomm are independent values, and setting one leaves the
        /// other untouched.
        /// </summary>
        private double? m_dgAcidoFolico;
        private short? m_dgGravidanza;
        private double? m_dgAcidoFolicoSomm;
        private short? m_dgInositolo;
        private short? m_dgInduzioneParto;
        private short? m_dgTipoParto;
        private short? m_dgAborto;
        private short? m_dgTipoAborto;

        /// <summary>
        /// IdAna is a plain int, so it reads as 0 until assigned.
        /// </summary>
        public int IdAna { get => m_IdAna; set => m_IdAna = value; }
        public DateTime dgDataMestr { get => m_dgDataMestr; set => m_dgDataMestr = value; }
        public DateTime? dtDataTermGrav { get => m_dtDataTermGrav; set => m_dtDataTermGrav = value; }
        public short? dgGravidanzaProgr { get => m_dgGravidanzaProgr; set => m_dgGravidanzaProgr = value; }
        public short? dgInfoEdu { get => m_dgInfoEdu; set => m_dgInfoEdu = value; }
        public double? dgPesoPreGrav { get => m_dgPesoPreGrav; set => m_dgPesoPreGrav = value; }
        public double? dgBMIPreGrav { get => m_dgBMIPreGrav; set => m_dgBMIPreGrav = value; }
        public short? dgContrac { get => m_dgContrac; set => m_dgContrac = value; }
        public short? dgFecondazione { get => m_dgFecondazione; set => m_dgFecondazione = value; }
        public double? dgAcidoFolico { get => m_dgAcidoFolico; set => m_dgAcidoFolico = value; }
        public short? dgGravidanza { get => m_dgGravidanza; set => m_dgGravidanza = value; }
        public double? dgAcidoFolicoSomm { get => m_dgAcidoFolicoSomm; set => m_dgAcidoFolicoSomm = value; }
        public short? dgInositolo { get => m_dgInositolo; set => m_dgInositolo = value; }
        public short? dgInduzioneParto { get => m_dgInduzioneParto; set => m_dgInduzioneParto = value; }
        public short? dgTipoParto { get => m_dgTipoParto; set => m_dgTipoParto = value; }
        public short? dgAborto { get => m_dgAborto; set => m_dgAborto = value; }
        public short? dgTipoAborto { get => m_dgTipoAborto; set => m_dgTipoAborto = value; }
    }
}
