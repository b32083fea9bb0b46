/*
 * Flat data row of patient identity plus glucose, insulin, carbohydrate and activity summary
 * figures, with no behaviour. Most numeric fields are nullable, so a missing figure stays null
 * rather than 0.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DiaWatch
{
    public class PazientiTelemedicina
    {
        public int IdAna { get; set; }
        public string Nome {get; set;}
        public string Cognome {get; set;}
        /// <summary>
        /// Data di Nascita del paziente
        /// </summary>
        public Nullable<DateTime> DDN {get; set;}
        public string TipoDiabete {get; set;}
        public Nullable<DateTime> DataDiabete {get; set;}
        public Nullable<short> MessaggiNonLetti {get; set;}
        public Nullable<DateTime> UltimoMessaggio {get; set;}
        public bool InvioDati {get; set;}
        public Nullable<DateTime> UltimoInvio {get; set;}
        public Nullable<DateTime> LastDataImport {get; set;}
        public Nullable<double> TargetAreaAbove {get; set;}
        public Nullable<double> TargetAreaWithin {get; set;}
        public Nullable<double> TargetAreaBelow {get; set;}
        /// <summary>
        /// Each numeric figure has a matching int status field. They are stored separately, and
        /// nothing here derives one from the other.
        /// </summary>
        public Nullable<int> TargetStatus {get; set;}
        public Nullable<double> AverageBG {get; set;}
        public Nullable<double> AverageGlucVar {get; set;}
        public Nullable<int> AverageStatus {get; set;}
        public Nullable<double> EstimatedA1C {get; set;}
        public Nullable<int> EstimatedA1CStatus {get; set;}
        public Nullable<double> BGMeasurements {get; set;}
        public Nullable<int> BGMeasurementsStatus {get; set;}
        public Nullable<double> Hypos {get; set;}
        public Nullable<double> HyposSevere {get; set;}
        public Nullable<double> HyposLowest {get; set;}
        public Nullable<int> HyposStatus {get; set;}
        /// <summary>
        /// Unlike the neighbouring figures, Hypers is non-nullable, so an unset value reads as 0
        /// instead of null.
        /// </summary>
        public double Hypers {get; set;}
        public Nullable<double> HyperSevere {get; set;}
        public Nullable<double> HyperHighest {get; set;}
        public Nullable<int> HyperStatus {get; set;}
        public Nullable<double> AverageInsulin {get; set;}
        public Nullable<double> AverageInsulinBolus {get; set;}
        public Nullable<double> AverageInsulinBasal {get; set;}
        public Nullable<int> AverageInsulinStatus {get; set;}
        public Nullable<double> AverageCarbohydrate {get; set;}
        public Nullable<int> AverageCarbohydrateStatus {get; set;}
        /// <summary>
        /// IdLoginInput and DataInput are non-nullable and default to 0 and DateTime.MinValue when
        /// not set.
        /// </summary>
        public int IdLoginInput {get; set;}
        public DateTime DataInput {get; set;}
        public Nullable<double> AverageBGFasting { get; set; }
        public Nullable<double> AverageBGPreMeal { get; set; }
        public Nullable<double> AverageBGPostMeal { get; set; }
        public Nullable<double> TargetHypo { get; set; }
        public Nullable<double> TargetMin { get; set; }
        public Nullable<double> TargetMax { get; set; }
        public Nullable<double> TargetHyper { get; set; }
        public Nullable<double> AverageInsulinPremix { get; set; }
        public Nullable<int> FoodStatus { get; set; }
        public Nullable<int> ActivityStatus { get; set; }
        public Nullable<int> DrProStatus { get; set; }
    }

    
}
