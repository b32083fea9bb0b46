/*
 * Carries the data gathered for a print back together with the DataToPrintInput that requested it.
 * It is a set of plain public fields, one per printed section, such as complications, exam groups,
 * prescriptions, anamnesis and exemptions. Nothing is initialised, so any section left unfilled
 * stays null.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Stampe
{
    public class DataToPrintOutput
    {
        public DataToPrintInput Input;
        public List<Complicanze.ComplicanzaDettaglio> Complicanze;
        /// <summary>
        /// Exam groups here use string keys, while the int keys of the input's GruppiEsami list are
        /// different.
        /// </summary>
        public List<KeyValuePair<string, List<Esami.EsameImpostazione>>> GruppiEsami;
        public List<Prescrizioni.Prescrizione> PrescrizioniTerapia;
        public List<Prescrizioni.PrescrizioneDieta> PrescrizioniDieta;
        public List<Prescrizioni.PrescrizionePresidi> PrescrizioniPresidi;
        public List<Prescrizioni.FarmacoFrequenzaAssunzione> ListaFrequenzeAssunzione;
        public List<Prescrizioni.Farmaco> FarmaciCalcoloBoli;
        public List<Prescrizioni.PresidioDiabete> ApparecchiDeterminazioneGlicemia;
        public Anamnesi.AnamnesiDato AnamnesiRemota;
        public List<Anamnesi.AnamnesiDato> AnamnesiRecente;
        public List<Anagrafica.EsenzioneAssociata> Esenzioni;
    }
}
