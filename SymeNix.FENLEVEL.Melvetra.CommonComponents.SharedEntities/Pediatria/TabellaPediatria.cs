/*
 * Growth table models: a table holds axis and scale settings plus an ordered list of DPPercentili
 * rows, and CaricaCurve turns each column of those rows into a point array and a cSplines object,
 * keyed by the Curve enum. The range checks and CaricaCurve both read Percentili, so it must be
 * set before either is called. Curve and Splines stay unset until CaricaCurve runs.
 * SubTabellaPediatria reuses the whole table shape with an extra id, and ValoriVisita holds one
 * visit's measurements with BMI derived from height and weight. Every settable property stores its
 * value and then raises OnPropertyChanged from BaseModel with its own name.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria
{
    /// <summary>
    /// One table: display and axis settings, optional sub-tables, and the percentile rows that the
    /// methods below turn into curves. The scalar properties carry no logic of their own; only
    /// Percentili feeds the range checks and CaricaCurve.
    /// </summary>
    public class TabellaPediatria : BaseModel
    {
        private enumIdTipoTabella m_IdTipoTabella;
        public enumIdTipoTabella IdTipoTabella
        {
            get { return m_IdTipoTabella; }
            set
            {
                m_IdTipoTabella = value;
                // The name passed to OnPropertyChanged is a plain string, so renaming a property
                // here means updating this literal too, or listeners keyed on the old name stop
                // being notified.
                OnPropertyChanged("IdTipoTabella");
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        private enumTipoTab m_TipoTab;
        public enumTipoTab TipoTab
        {
            get { return m_TipoTab; }
            set
            {
                m_TipoTab = value;
                OnPropertyChanged("TipoTab");
            }
        }

        private string m_Sesso;
        public string Sesso
        {
            get { return m_Sesso; }
            set
            {
                m_Sesso = value;
                OnPropertyChanged("Sesso");
            }
        }

        private string m_UMAsseX;
        public string UMAsseX
        {
            get { return m_UMAsseX; }
            set
            {
                m_UMAsseX = value;
                OnPropertyChanged("UMAsseX");
            }
        }

        private string m_UMAsseY;
        public string UMAsseY
        {
            get { return m_UMAsseY; }
            set
            {
                m_UMAsseY = value;
                OnPropertyChanged("UMAsseY");
            }
        }

        private int m_x_UmDatiSuUmScala;
        public int x_UmDatiSuUmScala
        {
            get { return m_x_UmDatiSuUmScala; }
            set
            {
                m_x_UmDatiSuUmScala = value;
                OnPropertyChanged("x_UmDatiSuUmScala");
            }
        }

        private int m_y_UmDatiSuUmScala;
        public int y_UmDatiSuUmScala
        {
            get { return m_y_UmDatiSuUmScala; }
            set
            {
                m_y_UmDatiSuUmScala = value;
                OnPropertyChanged("y_UmDatiSuUmScala");
            }
        }

        private int m_NumDecimali_X;
        public int NumDecimali_X
        {
            get { return m_NumDecimali_X; }
            set
            {
                m_NumDecimali_X = value;
                OnPropertyChanged("NumDecimali_X");
            }
        }

        private double m_MinValX;
        public double MinValX
        {
            get { return m_MinValX; }
            set
            {
                m_MinValX = value;
                OnPropertyChanged("MinValX");
            }
        }

        private double m_MaxValX;
        public double MaxValX
        {
            get { return m_MaxValX; }
            set
            {
                m_MaxValX = value;
                OnPropertyChanged("MaxValX");
            }
        }

        private double m_MinValY;
        public double MinValY
        {
            get { return m_MinValY; }
            set
            {
                m_MinValY = value;
                OnPropertyChanged("MinValY");
            }
        }

        private double m_MaxValY;
        public double MaxValY
        {
            get { return m_MaxValY; }
            set
            {
                m_MaxValY = value;
                OnPropertyChanged("MaxValY");
            }
        }

        private double m_IncrementoOriz;
        public double IncrementoOriz
        {
            get { return m_IncrementoOriz; }
            set
            {
                m_IncrementoOriz = value;
                OnPropertyChanged("IncrementoOriz");
            }
        }

        private double m_IncrementoVert;
        public double IncrementoVert
        {
            get { return m_IncrementoVert; }
            set
            {
                m_IncrementoVert = value;
                OnPropertyChanged("IncrementoVert");
            }
        }

        private int m_NumColDivX;
        public int NumColDivX
        {
            get { return m_NumColDivX; }
            set
            {
                m_NumColDivX = value;
                OnPropertyChanged("NumColDivX");
            }
        }

        private int m_NumColDivY;
        public int NumColDivY
        {
            get { return m_NumColDivY; }
            set
            {
                m_NumColDivY = value;
                OnPropertyChanged("NumColDivY");
            }
        }

        /// <summary>
        /// CaricaCurve reads only this table's own Percentili, so sub-tables in this list get
        /// curves only if CaricaCurve is called on each of them.
        /// </summary>
        private List<SubTabellaPediatria> m_SubTabelle;
        public List<SubTabellaPediatria> SubTabelle
        {
            get { return m_SubTabelle; }
            set
            {
                m_SubTabelle = value;
                OnPropertyChanged("SubTabelle");
            }
        }

        /// <summary>
        /// Row order matters: checkRangeX and checkRangeM take their bounds from the first and last
        /// rows, and CaricaCurve builds points in list order. A null list makes both checks and
        /// CaricaCurve fail with a NullReferenceException.
        /// </summary>
        private List<DPPercentili> m_Percentili;
        public List<DPPercentili> Percentili
        {
            get { return m_Percentili; }
            set
            {
                m_Percentili = value;
                OnPropertyChanged("Percentili");
            }
        }

        /// <summary>
        /// True when valore lies between the first and last rows' ValAsseX, inclusive at both ends.
        /// The bounds come from the rows, not from MinValX or MaxValX, and not from a min or max
        /// search. The answer is meaningful only when Percentili is ascending. Example: rows at 0,
        /// 1 and 2 give true for 2.0 and false for 2.5. An empty list makes First throw
        /// InvalidOperationException.
        /// </summary>
        public bool checkRangeX(double valore)
        {
            if (valore >= Percentili.First().ValAsseX && valore <= Percentili.Last().ValAsseX)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Same inclusive test on the M column of the first and last rows. M is nullable, so if
        /// either end row has no M, the lifted comparison yields false and the method returns false
        /// for any value.
        /// </summary>
        public bool checkRangeM(double valore)
        {
            if (valore >= Percentili.First().M && valore <= Percentili.Last().M)
                return true;
            else
                return false;
        }


        /// <summary>
        /// Backing field for Curve: one point array per curve kind, filled only by CaricaCurve.
        /// </summary>
        private Dictionary<Curve, PointD[]> m_Curve;
        /// <summary>
        /// Json.NET skips Splines, so a deserialized table has no splines until CaricaCurve
        /// rebuilds them from Percentili. Curve itself carries no such attribute and is written out
        /// with its point arrays.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public Dictionary<Curve, cSplines> Splines
        {
            get { return m_Splines; }
            set
            {
                m_Splines = value;
                OnPropertyChanged("Splines");
            }
        }

        public Dictionary<Curve, PointD[]> Curve
        {
            get { return m_Curve; }
            set
            {
                m_Curve = value;
                OnPropertyChanged("Curve");
            }
        }
        [Newtonsoft.Json.JsonIgnore()]
        private Dictionary<Curve, cSplines> m_Splines;

        /// <summary>
        /// Rebuilds Curve and Splines from scratch on each call, so calling it again after
        /// Percentili changes replaces the old curves rather than adding to them. An empty
        /// Percentili list yields two empty dictionaries and no error.
        /// </summary>
        public void CaricaCurve()
        {
            try
            {
                // Assigning through the property setters raises change notifications for Curve and
                // Splines before any curve is added. Listeners see empty dictionaries at that
                // moment.
                this.Curve = new Dictionary<Curve, PointD[]>();
                //Spline delle Curve
                Splines = new Dictionary<Curve, cSplines>();

                #region Caricamento Dictionary delle Curve
                // A curve key is added only if at least one row has a non-null, non-zero value in
                // that column, so a column of all zeros gets no curve. Every array is sized to the
                // full row count and trimmed later. The enum is written fully qualified because
                // inside this class the simple name Curve resolves to the dictionary property.
                if (Percentili.Any(x => x.L!=null && x.L!=0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.L, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.S != null && x.S != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.S, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.M != null && x.M != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.M, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C3 != null && x.C3 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C3, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C5 != null && x.C5 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C5, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C10 != null && x.C10 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C10, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C15 != null && x.C15 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C15, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C25 != null && x.C25 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C25, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C50 != null && x.C50 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C50, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C75 != null && x.C75 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C75, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C85 != null && x.C85 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C85, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C90 != null && x.C90 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C90, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C95 != null && x.C95 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C95, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.C97 != null && x.C97 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C97, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.BMI16 != null && x.BMI16 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI16, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.BMI17 != null && x.BMI17 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI17, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.BMI18_5 != null && x.BMI18_5 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI18_5, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.BMI25 != null && x.BMI25 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI25, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.BMI30 != null && x.BMI30 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI30, new PointD[Percentili.Count]);
                if (Percentili.Any(x => x.BMI35 != null && x.BMI35 != 0))
                    Curve.Add(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI35, new PointD[Percentili.Count]);

                // One shared index walks the rows in list order, so point i of every curve comes
                // from row i; a row without a value in a column leaves that curve's point empty, and
                // empty points are dropped below. The x values follow the row order and are not
                // sorted here.
                var i = 0;
                Percentili.ForEach(x =>
                {
                    // The ContainsKey test skips columns that got no key above; without it the
                    // indexer would throw KeyNotFoundException. Only null is excluded here, so a
                    // zero in a column that has a curve still becomes a point. Example: C50 values
                    // null, 0, 12 give a C50 key, and slot 0 stays empty while slots 1 and 2 hold
                    // points with y 0 and 12.
                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.L) && x.L != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.L][i] = new PointD(x.ValAsseX, x.L.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.S) && x.S != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.S][i] = new PointD(x.ValAsseX, x.S.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.M) && x.M != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.M][i] = new PointD(x.ValAsseX, x.M.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C3) && x.C3 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C3][i] = new PointD(x.ValAsseX, x.C3.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C5) && x.C5 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C5][i] = new PointD(x.ValAsseX, x.C5.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C10) && x.C10 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C10][i] = new PointD(x.ValAsseX, x.C10.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C15) && x.C15 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C15][i] = new PointD(x.ValAsseX, x.C15.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C25) && x.C25 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C25][i] = new PointD(x.ValAsseX, x.C25.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C50) && x.C50 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C50][i] = new PointD(x.ValAsseX, x.C50.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C75) && x.C75 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C75][i] = new PointD(x.ValAsseX, x.C75.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C85) && x.C85 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C85][i] = new PointD(x.ValAsseX, x.C85.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C90) && x.C90 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C90][i] = new PointD(x.ValAsseX, x.C90.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C95) && x.C95 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C95][i] = new PointD(x.ValAsseX, x.C95.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C97) && x.C97 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.C97][i] = new PointD(x.ValAsseX, x.C97.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI16) && x.BMI16 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI16][i] = new PointD(x.ValAsseX, x.BMI16.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI17) && x.BMI17 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI17][i] = new PointD(x.ValAsseX, x.BMI17.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI18_5) && x.BMI18_5 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI18_5][i] = new PointD(x.ValAsseX, x.BMI18_5.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI25) && x.BMI25 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI25][i] = new PointD(x.ValAsseX, x.BMI25.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI30) && x.BMI30 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI30][i] = new PointD(x.ValAsseX, x.BMI30.Value);

                    if (Curve.ContainsKey(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI35) && x.BMI35 != null)
                        Curve[SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria.Curve.BMI35][i] = new PointD(x.ValAsseX, x.BMI35.Value);

                    // Advances once per row whether or not the row filled any slot, so slot i
                    // always matches row i across all curves.
                    i++;
                });
                #endregion

                // Keys are copied to a list first so the loop does not enumerate the dictionary
                // while replacing its entries. Each array loses its empty slots. In the C50
                // example the three-slot array becomes two points, kept in row order.
                foreach (var curva in this.Curve.Keys.ToList())
                    this.Curve[curva] = this.Curve[curva].Where(punto => punto != null).ToArray();

                // One cSplines is built from each trimmed point array, so Splines ends with
                // exactly the same keys as Curve.
                foreach (KeyValuePair<Curve, PointD[]> item in this.Curve)
                    Splines.Add(item.Key, new cSplines(item.Value));
            }
            catch (ThrownException)
            {
                // A ThrownException, such as one raised while building a cSplines, is rethrown as
                // is, so it is not wrapped a second time.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, such as a null Percentili, is wrapped with this message, and
                // the original is kept as the inner exception. Curve and Splines may then be left
                // partly filled.
                throw new ThrownException("Errore nella creazione delle curve", ex);
            }
        }
    }

    /// <summary>
    /// A sub-table inherits every table setting, its own Percentili, curve building and even its
    /// own SubTabelle list. It adds only an identifier.
    /// </summary>
    public class SubTabellaPediatria : TabellaPediatria
    {
        private enumIdSubTabella m_IdSubTabella;
        public enumIdSubTabella IdSubTabella
        {
            get { return m_IdSubTabella; }
            set
            {
                m_IdSubTabella = value;
                OnPropertyChanged("IdSubTabella");
            }
        }
    }

    /// <summary>
    /// Measurements taken at one visit. Age is stored both in weeks and in months as separate
    /// values; neither is computed from DataVisita or from the other in this class, so callers must
    /// set each one.
    /// </summary>
    public class ValoriVisita : BaseModel
    {
        private DateTime m_DataVisita;
        public DateTime DataVisita
        {
            get { return m_DataVisita; }
            set
            {
                m_DataVisita = value;
                OnPropertyChanged("DataVisita");
            }
        }

        private double m_EtaSettimane;
        public double EtaSettimane
        {
            get { return m_EtaSettimane; }
            set
            {
                m_EtaSettimane = value;
                OnPropertyChanged("EtaSettimane");
            }
        }

        private double m_EtaMesi;
        public double EtaMesi
        {
            get { return m_EtaMesi; }
            set
            {
                m_EtaMesi = value;
                OnPropertyChanged("EtaMesi");
            }
        }

        /// <summary>
        /// Nullable so a visit can omit the height; BMI then reports null.
        /// </summary>
        private double? m_Altezza;
        public double? Altezza
        {
            get { return m_Altezza; }
            set
            {
                m_Altezza = value;
                OnPropertyChanged("Altezza");
                // BMI has no backing field and is computed on read, so both height and weight
                // setters raise its change notification to keep bound views current.
                OnPropertyChanged("BMI");
            }
        }

        /// <summary>
        /// Nullable like Altezza; a missing weight also makes BMI null.
        /// </summary>
        private double? m_Peso;
        public double? Peso
        {
            get { return m_Peso; }
            set
            {
                m_Peso = value;
                OnPropertyChanged("Peso");
                OnPropertyChanged("BMI");
            }
        }

        private double? m_CirconfTesta;
        public double? CirconfTesta
        {
            get { return m_CirconfTesta; }
            set
            {
                m_CirconfTesta = value;
                OnPropertyChanged("CirconfTesta");
            }
        }

        /// <summary>
        /// Stored as given; nothing in this class computes it from other visits.
        /// </summary>
        private double? m_VelocitaCrescita;

        public double? VelocitaCrescita
        {
            get { return m_VelocitaCrescita; }
            set
            {
                m_VelocitaCrescita = value;
                OnPropertyChanged("VelocitaCrescita");
            }
        }

        /// <summary>
        /// Read-only and recomputed on each access from Altezza and Peso, never cached.
        /// </summary>
        public double? BMI
        {
            get
            {
                // Either measurement missing gives null rather than a partial result.
                if (Altezza == null || Peso == null)
                    return null;
                // Height is divided by 100 before squaring. Example: Peso 20 and Altezza 110 give
                // 110 / 100 = 1.1, squared 1.21, and 20 / 1.21 ≈ 16.53. A height of 0 gives a
                // double division by zero, which yields Infinity, or NaN when the weight is also
                // 0, instead of an exception.
                return Peso / Math.Pow((Altezza.Value / 100), 2);
            }
        }

        /// <summary>
        /// Leaves every field at its default: the dates and ages are zero, and the nullable
        /// measurements are null, so BMI starts as null.
        /// </summary>
        public ValoriVisita()
        {
        }
    }
}
