/*
 * Holds one record combining an IdTipoTabella value, a Sex string and a ValAsseX value with a set
 * of optional numeric columns: L, S and M, the C columns, and the BMI columns. Every property is a
 * plain stored value whose setter passes its own name to OnPropertyChanged. Nothing is computed,
 * ordered or checked between columns, so consistency among them depends on whoever fills the
 * record.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria
{
    public class DPPercentili : BaseModel
    {
        #region Variabili Private

        /// <summary>
        /// Typed as enumIdTipoTabella; an unset value holds the enum's zero value.
        /// </summary>
        private enumIdTipoTabella m_IdTipoTabella;
        /// <summary>
        /// Free string with no check on its content or case.
        /// </summary>
        private string m_Sex;
        /// <summary>
        /// The only non-nullable number, so an unset record reads 0 here while every column reads
        /// null.
        /// </summary>
        private double m_ValAsseX;
        /// <summary>
        /// Nullable, so an absent value stays null rather than 0; callers need HasValue before
        /// reading Value.
        /// </summary>
        private double? m_L;
        private double? m_S;
        private double? m_M;
        /// <summary>
        /// Eleven C columns follow, C3 through C97, each stored independently. The setters do not
        /// enforce any ordering among them.
        /// </summary>
        private double? m_C3;
        private double? m_C5;
        private double? m_C10;
        private double? m_C15;
        private double? m_C25;
        private double? m_C50;
        private double? m_C75;
        private double? m_C85;
        private double? m_C90;
        private double? m_C95;
        private double? m_C97;
        /// <summary>
        /// Six BMI columns follow: BMI25, BMI30, BMI35, BMI18_5, BMI17 and BMI16, declared in that
        /// order rather than numeric order.
        /// </summary>
        private double? m_BMI25;
        private double? m_BMI30;
        private double? m_BMI35;
        private double? m_BMI18_5;
        private double? m_BMI17;
        private double? m_BMI16;

        #endregion

        #region Proprietà Pubbliche

        public enumIdTipoTabella IdTipoTabella 
        {
            get { return m_IdTipoTabella; }
            set { m_IdTipoTabella = value; OnPropertyChanged("IdTipoTabella"); }
        }
        public string Sex 
        {
            get { return m_Sex; }
            set { m_Sex = value; OnPropertyChanged("Sex"); }
        }
        public double ValAsseX 
        { 
            get { return m_ValAsseX; }
            set { m_ValAsseX = value; OnPropertyChanged("ValAsseX"); }
        }
        /// <summary>
        /// L, S and M are kept as separate nullable values, and no property combines them.
        /// </summary>
        public double? L 
        { 
            get { return m_L; }
            set { m_L = value; OnPropertyChanged("L"); }
        }
        public double? S 
        {
            get { return m_S; }
            set { m_S = value; OnPropertyChanged("S"); }
        }
        public double? M { 
            get { return m_M; }
            set { m_M = value; OnPropertyChanged("M"); }
        }
        public double? C3 
        {
            get { return m_C3; }
            set { m_C3 = value; OnPropertyChanged("C3"); }
        }
        public double? C5 
        {
            get { return m_C5; }
            set { m_C5 = value; OnPropertyChanged("C5"); }
        }
        public double? C10 
        {
            get { return m_C10; }
            set { m_C10 = value; OnPropertyChanged("C10"); }
        }
        public double? C15 
        {
            get { return m_C15; }
            set { m_C15 = value; OnPropertyChanged("C15"); }
        }
        public double? C25 
        {
            get { return m_C25; }
            set { m_C25 = value; OnPropertyChanged("C25"); }
        }
        public double? C50 
        {
            get { return m_C50; }
            set { m_C50 = value; OnPropertyChanged("C50"); }
        }
        public double? C75 
        {
            get { return m_C75; }
            set { m_C75 = value; OnPropertyChanged("C75"); }
        }
        public double? C85 
        {
            get { return m_C85; }
            set { m_C85 = value; OnPropertyChanged("C85"); }
        }
        public double? C90 
        {
            get { return m_C90; }
            set { m_C90 = value; OnPropertyChanged("C90"); }
        }
        public double? C95 
        {
            get { return m_C95; }
            set { m_C95 = value; OnPropertyChanged("C95"); }
        }
        public double? C97 
        {
            get { return m_C97; }
            set { m_C97 = value; OnPropertyChanged("C97"); }
        }
        public double? BMI25 
        {
            get { return m_BMI25; }
            set { m_BMI25 = value; OnPropertyChanged("BMI25"); }
        }
        public double? BMI30 { 
            get { return m_BMI30; }
            set { m_BMI30 = value; OnPropertyChanged("BMI30"); }
        }
        public double? BMI35 
        {
            get { return m_BMI35; }
            set { m_BMI35 = value; OnPropertyChanged("BMI35"); }
        }
        public double? BMI18_5 
        {
            get { return m_BMI18_5; }
            set { m_BMI18_5 = value; OnPropertyChanged("BMI18_5"); }
        }
        public double? BMI17 
        {
            get { return m_BMI17; }
            set { m_BMI17 = value; OnPropertyChanged("BMI17"); }
        }
        public double? BMI16 
        {
            get { return m_BMI16; }
            set { m_BMI16 = value; OnPropertyChanged("BMI16"); }
        }

        #endregion
    }
}
