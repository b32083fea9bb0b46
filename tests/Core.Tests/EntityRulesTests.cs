/*
 * Unit tests that pin the rules the shared entities keep, each building objects in memory with no
 * database or service: cloning, resource-backed choice texts, change tracking, exam ranges,
 * patient field types, edit permissions, ages and dates, growth curves and pump slots. Every test
 * asserts only on values it sets up itself, and the expected values are the rules a change to
 * those entities must keep. The private helper Utente builds the user that the permission tests
 * share.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anamnesi;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EstrattoreLANLETRA;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using Newtonsoft.Json;
using Xunit;
using TipiCampoDettaglio = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica.TipiCampoDettaglio;

namespace Core.Tests
{
    public class EntityRulesTests
    {
        /// <summary>
        /// Changing the copy's list, doctor and text must leave the original alone, so Clone has to
        /// copy the doctor list and each doctor in it, not share them; IdCentro passed to the
        /// constructor must survive the copy.
        /// </summary>
        [Fact]
        public void Survey_clone_gives_its_own_doctor_list_and_doctors()
        {
            var doctor = new LANLETRADoctorDetails { Name = "Rossi" };
            var survey = new LANLETRASurvay(7) { Other = "x", DoctorsDetailList = new ObservableCollection<LANLETRADoctorDetails> { doctor } };

            var copy = LANLETRAHelper.Clone(survey);
            copy.DoctorsDetailList[0].Name = "Bianchi";
            copy.DoctorsDetailList.Add(new LANLETRADoctorDetails());
            copy.Other = "y";

            Assert.Equal(7, copy.IdCentro);
            Assert.Single(survey.DoctorsDetailList);
            Assert.Equal("Rossi", doctor.Name);
            Assert.Equal("x", survey.Other);
        }

        [Fact]
        public void Questionnaire_choices_take_their_text_from_the_resources()
        {
            var values = LANLETRAHelper.GetValuesAndDescriptions(typeof(StructureTypeEnum));
            // Each item is read by reflection through its Value and Description properties, so the
            // test does not depend on the item's type.
            object Item(StructureTypeEnum v) => values.Single(o => v.Equals(o.GetType().GetProperty("Value").GetValue(o)));
            string Description(StructureTypeEnum v) { var o = Item(v); return (string)o.GetType().GetProperty("Description").GetValue(o); }

            Assert.Equal(Enum.GetValues(typeof(StructureTypeEnum)).Length, values.Length);
            Assert.Equal("STRUTTURA COMPLESSA;", Description(StructureTypeEnum.Complex));
            Assert.Equal("ALTRO (SPECIFICARE);", Description(StructureTypeEnum.Other));
            // VUOTO has no entry: the empty choice shows no text.
            Assert.Null(Description(StructureTypeEnum.None));
        }

        /// <summary>
        /// Values set while the JSON is read do not count as changes: only writes after
        /// deserialization mark a property changed, and only a change of the note text sets
        /// TestoCambiato.
        /// </summary>
        [Fact]
        public void A_record_read_from_the_service_tracks_only_later_writes()
        {
            var dato = JsonConvert.DeserializeObject<AnamnesiDato>("{\"Stato\":1,\"NotaAnamnesiRemota\":\"a\",\"TestoCambiato\":false}");
            Assert.False(dato.IsChanged);

            dato.Stato = 2;
            Assert.True(dato.IsPropertyChanged("Stato"));
            Assert.False(dato.IsPropertyChanged("NotaAnamnesiRemota"));
            Assert.False(dato.TestoCambiato);

            dato.NotaAnamnesiRemota = "b";
            Assert.True(dato.TestoCambiato);
        }

        /// <summary>
        /// The last case expects InRange for 120 even though it is above 60, so a maximum of 0 does
        /// not act as an upper limit.
        /// </summary>
        [Theory]
        [InlineData(50.0, 60.0, 100.0, StatoEsameInRange.SottoMin)]
        [InlineData(120.0, 60.0, 100.0, StatoEsameInRange.SopraMax)]
        [InlineData(80.0, 60.0, 100.0, StatoEsameInRange.InRange)]
        [InlineData(120.0, 60.0, 0.0, StatoEsameInRange.InRange)]
        public void Exam_state_follows_its_reference_range(double valore, double min, double max, StatoEsameInRange atteso)
        {
            var esame = new Esame { Valore = valore, RangeMin = min, RangeMax = max };
            Assert.Equal(atteso, esame.Stato);
        }

        [Fact]
        public void Exam_lists_the_exams_it_is_computed_from()
        {
            // Bicarbonato is expected to list the PHA and PCO2A exams in that order; an exam with
            // no values has no state at all.
            var esame = new Esame { IdValore = (int)enEsami.Bicarbonato };
            Assert.Equal(new List<int> { (int)enEsami.PHA, (int)enEsami.PCO2A }, esame.IdEsamiDaCalcolare);
            Assert.Null(new Esame().Stato);
        }

        /// <summary>
        /// An "int" field is nullable unless it is mandatory, and "VARCHAR2" maps to string.
        /// </summary>
        [Theory]
        [InlineData("int", false, typeof(int?))]
        [InlineData("int", true, typeof(int))]
        [InlineData("VARCHAR2", false, typeof(string))]
        public void Patient_field_type_comes_from_its_database_type(string tipo, bool obbligatorio, Type atteso)
        {
            var campo = new ImpostazioniAnagrafica { Tipo = tipo, Obbligatorio = obbligatorio };
            Assert.Equal(atteso, campo.ClrType);
        }

        [Fact]
        public void Patient_field_control_is_read_from_its_detail_type_ignoring_case()
        {
            // Matching ignores case, a missing detail type gives NONE, and an unknown name throws
            // ArgumentException when the property is read.
            Assert.Equal(TipiCampoDettaglio.TEXTBOX, new ImpostazioniAnagrafica { TipoDettaglio = "textbox" }.TipoCampoDettaglio);
            Assert.Equal(TipiCampoDettaglio.NONE, new ImpostazioniAnagrafica().TipoCampoDettaglio);
            Assert.Throws<ArgumentException>(() => new ImpostazioniAnagrafica { TipoDettaglio = "nessuno" }.TipoCampoDettaglio);
        }

        /// <summary>
        /// The user holds one permission, on IdPo 10 only, with read set and insert and modify as
        /// given; IdLogin 5 and IdCentro 1 are the values the ownership checks below compare
        /// against.
        /// </summary>
        private static UtenteLogin Utente(short modifica, short inserimento, bool permesso24h)
        {
            return new UtenteLogin
            {
                IdLogin = 5,
                IdCentro = 1,
                Permesso24h = permesso24h,
                ListaPermessoDato = new List<PermessoDato> { new PermessoDato { IdPo = 10, Lettura = 1, Inserimento = inserimento, Modifica = modifica } }
            };
        }

        [Fact]
        public void With_the_24h_rule_only_records_input_today_can_be_edited()
        {
            var oggi = new Esame { DataInput = DateTime.Now };
            var ieri = new Esame { DataInput = DateTime.Today.AddDays(-1) };

            Assert.True(Utente(1, 1, true).CanInsertOrEdit(10, oggi));
            Assert.False(Utente(1, 1, true).CanInsertOrEdit(10, ieri));
            Assert.True(Utente(1, 1, false).CanInsertOrEdit(10, ieri));
            Assert.False(Utente(1, 1, true).CanEdit(10, ieri));
            Assert.False(Utente(1, 1, true).CanInsertOrEdit(11, oggi));
            Assert.True(Utente(1, 1, true).CanInsertOrEdit(10, null));
        }

        [Fact]
        public void Insert_only_users_edit_todays_records_of_their_own_or_of_their_centre()
        {
            var utente = Utente(0, 1, false);

            Assert.True(utente.CanInsertOrEdit(10, new Esame { DataInput = DateTime.Now, IdLoginInput = 5, IdCentro = 2 }));
            Assert.True(utente.CanInsertOrEdit(10, new Esame { DataInput = DateTime.Now, IdLoginInput = 6, IdCentro = 1 }));
            Assert.False(utente.CanInsertOrEdit(10, new Esame { DataInput = DateTime.Now, IdLoginInput = 6, IdCentro = 2 }));
            Assert.False(utente.CanInsertOrEdit(10, new Esame { DataInput = DateTime.Today.AddDays(-1), IdLoginInput = 5 }));
            // A record with no DataInput passes only because the optional argument allows it.
            Assert.True(utente.CanInsertOrEdit(10, new Esame(), allowEditIfDataInputIsNull: true));
        }

        [Fact]
        public void A_girls_birth_date_is_read_from_her_tax_code()
        {
            // In the tax code's date part, 20 is the year, C the month (March) and 52 the day of a
            // woman, which is 12 plus 40.
            var bambina = new AnagraficaBase { Sesso = "F", DDN = new DateTime(2020, 3, 12), CodFiscale = "RSSMRA20C52H501X" };
            Assert.Equal(new DateTime(2020, 3, 12), bambina.GetDataDiNascitaDaCodiceFiscale());
        }

        [Fact]
        public void A_childs_age_in_days_counts_from_the_monthly_birthday()
        {
            var eta = new EtaPediatria(new DateTime(2025, 3, 10), new DateTime(2025, 1, 15));
            Assert.Equal(new[] { 0, 1, 23 }, new[] { eta.EtaAnni, eta.EtaMesi, eta.EtaGiorni });
            eta = new EtaPediatria(new DateTime(2025, 3, 1), new DateTime(2025, 1, 31));
            Assert.Equal(new[] { 0, 1, 1 }, new[] { eta.EtaAnni, eta.EtaMesi, eta.EtaGiorni });
        }

        [Fact]
        public void Removing_the_twins_data_tells_the_screen_it_is_no_longer_shown()
        {
            var dato = new AnamnesiDato { Ridi = new Ridi { NumFratelli = 2 } };
            var avvisi = new List<string>();
            dato.PropertyChanged += (s, e) => avvisi.Add(e.PropertyName);

            dato.Ridi = null;

            Assert.False(dato.IsRidiVisibile);
            Assert.Contains("IsRidiVisibile", avvisi);
        }

        [Fact]
        public void Growth_curves_skip_the_rows_without_a_value_in_their_column()
        {
            var tabella = new TabellaPediatria
            {
                Percentili = Enumerable.Range(0, 4).Select(x => new DPPercentili { ValAsseX = x, C50 = 10 + x, C97 = x == 1 ? (double?)null : 20 + x }).ToList()
            };

            tabella.CaricaCurve();

            Assert.Equal(new double[] { 0, 1, 2, 3 }, tabella.Curve[Curve.C50].Select(p => p.ValX));
            Assert.Equal(new double[] { 0, 2, 3 }, tabella.Curve[Curve.C97].Select(p => p.ValX));
            Assert.True(tabella.Splines.ContainsKey(Curve.C97));
        }

        [Fact]
        public void A_pump_slot_across_midnight_counts_its_units_without_moving_its_end()
        {
            var fascia = new MicroInfusione { OraDa = 1320, OraA = 120, Valore = 0.5 };

            // UI is read twice, around the OraA check, to show that reading it leaves OraA at 120
            // and gives the same result again.
            Assert.Equal(2.0, fascia.UI);
            Assert.Equal((short)120, fascia.OraA);
            Assert.Equal(2.0, fascia.UI);
        }
    }
}
