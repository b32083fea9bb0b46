/*
 * Describes one prescribable item, a service or a drug according to tipoPrestazione, with
 * catalogue codes, four Branca numbers, a quantity, an exemption and drug notes. The constructor
 * sets every string to empty, the list to empty, and Branca1–4, Numero, Cod_Branca,
 * QuantitaPrestazione and CodMotivazione to their type's MinValue. Id_Prestazione stays 0 and
 * Esenzione stays null. Clone produces a shallow copy, so reference members are shared with the
 * original.
 */
using System;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt.PriveRen
{
    public class Prestazione : ICloneable
    {
        /// <summary>
        /// Tipo Prestazione o Farmaco
        /// </summary>
        public PrestazioneFarmaco tipoPrestazione { get; set; }
        public Int32 Id_Prestazione { get; set; }
        public string Id_Catalogo { get; set; }
        public string Cod_Gruppo { get; set; }
        public string Cod_Prestazione_Tariffario { get; set; }
        public string Cod_Prestazione_Cup { get; set; }
        public string Cod_Prestazione_Div { get; set; }
        public string Class_Rao { get; set; }
        public string Desc_Prestazione { get; set; }
        public string Richiedibile { get; set; }
        public string Cod_Estensione { get; set; }
        public string Desc_Estensione { get; set; }
        public string Cod_Pat { get; set; }
        public Int32 Branca1 { get; set; }
        public Int32 Branca2 { get; set; }
        public Int32 Branca3 { get; set; }
        public Int32 Branca4 { get; set; }
        public string Nota { get; set; }
        /// <summary>
        /// Numero and Cod_Branca are float, so their constructor default is Single.MinValue, about
        /// -3.4e38, not 0.
        /// </summary>
        public float Numero { get; set; }
        public float Cod_Branca { get; set; }
        public string Metodica { get; set; }
        public string Sistema { get; set; }
        public string RicettaFromCatalogo { get; set; }
        public string TipoFromCatalogo { get; set; }
        public string ProfiloFromCatalogo { get; set; }
        public Int32 QuantitaPrestazione { get; set; }
        public string Prescrizione1 { get; set; }
        public Esenzione Esenzione { get; set; }
        public string CodiceATC { get; set; }
        public Boolean NonSost { get; set; }
        public int CodMotivazione { get; set; }
        public string NotaProd { get; set; }

        /// <summary>
        /// Codice del gruppo di equivalenza
        /// </summary>
        public string GruppoEquivalenza { get; set; }
        /// <summary>
        /// Informazione aggiunta in caso di farmaci. Contiene un testo che identifica il farmaco
        /// </summary>
        public List<FarmacoNota> ListaNote { get; set; }
        public Prestazione()
        {
            tipoPrestazione = PrestazioneFarmaco.Undefined;
            Cod_Gruppo = string.Empty;
            Cod_Prestazione_Tariffario = string.Empty;
            Cod_Prestazione_Cup = string.Empty;
            Cod_Prestazione_Div = string.Empty;
            Class_Rao = string.Empty;
            Desc_Prestazione = string.Empty;
            Richiedibile = string.Empty;
            Cod_Estensione = string.Empty;
            Desc_Estensione = string.Empty;
            Cod_Pat = string.Empty;
            // Unassigned Branca values are Int32.MinValue rather than 0, so a test for 0 does not
            // detect a value that was never set.
            Branca1 = Int32.MinValue;
            Branca2 = Int32.MinValue;
            Branca3 = Int32.MinValue;
            Branca4 = Int32.MinValue;
            Nota = string.Empty;
            Numero = Single.MinValue;
            Cod_Branca = Single.MinValue;
            Metodica = string.Empty;
            Sistema = string.Empty;
            RicettaFromCatalogo = string.Empty;
            TipoFromCatalogo = string.Empty;
            ProfiloFromCatalogo = string.Empty;
            QuantitaPrestazione = Int32.MinValue;
            Prescrizione1 = string.Empty;
            CodiceATC = string.Empty;
            Id_Catalogo = string.Empty;
            CodMotivazione = Int32.MinValue;
            NotaProd = string.Empty;
            GruppoEquivalenza = string.Empty;
            // Starting with an empty note list lets drug notes be appended without a null check.
            ListaNote = new List<FarmacoNota>();
        }
        /// <summary>
        /// Explicit implementation: ICloneable callers receive an object, while direct callers of
        /// Clone get a typed Prestazione. Both return the same shallow copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
        public Prestazione Clone()
        {
            // MemberwiseClone copies field values only. The copy shares ListaNote and Esenzione
            // with the original, so adding a note to one list shows in both.
            return (Prestazione)MemberwiseClone();
        }
    }
}
