using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria
{
    /// <summary>
    /// A plain point of a curve: ValX is the abscissa and ValY is the ordinate. Both fields are
    /// mutable and public, so cSplines sees any change made after it was built.
    /// </summary>
    public class PointD
    {
        public double ValX;
        public double ValY;

        public PointD(double ValX, double ValY)
        {
            this.ValX = ValX;
            this.ValY = ValY;
        }
    }

    /// <summary>
    /// Natural cubic spline through lstPoint. The coefficients are computed once in the
    /// constructor, so changing lstPoint afterwards leaves them stale. The X values must be
    /// strictly increasing, because each interval width divides the slopes.
    /// </summary>
    public class cSplines
    {
        internal struct SplineABCD
        {
            internal double A;
            internal double B;
            internal double C;
            internal double D;
        }

        /// <summary>
        /// There is one entry per interval between consecutive points, so it holds Length - 1
        /// entries.
        /// </summary>
        internal SplineABCD[] lstABCD;

        /// <summary>
        /// Punti che dovranno formare la spline.
        /// </summary>
        public PointD[] lstPoint;

        /// <summary>
        /// Costruttore.
        /// </summary>
        internal cSplines(PointD[] P)
        {
            this.lstPoint = P;

            //Creo i coefficienti per le spline
            this.CreaSplinesCoef(this.lstPoint);
        }

        /// <summary>
        /// With zero points the method returns early and lstABCD stays null. With one or two points
        /// the j - 2 sized arrays are empty, and vm[0] below throws IndexOutOfRangeException, so at
        /// least three points are needed.
        /// </summary>
        private void CreaSplinesCoef(PointD[] P)
        {
            //quanti punti?
            int j = P.Length;
            if (j == 0) return;

            //Preparo e dimensiono i vettori da usare.
            lstABCD = new SplineABCD[j - 1];
            double[] vh = new double[j - 1];
            double[] vd = new double[j - 2];
            double[,] vu = new double[j - 2, 2];
            double[] vms = new double[j];
            double[] vl = new double[j - 2];
            double[] vm = new double[j - 2];
            double[] vz = new double[j - 2];
            double[] vp = new double[j - 2];
            double[] vb0 = new double[j - 1];
            double[] va0 = new double[j - 1];

            int i;

            //ponderazione dell'intervallo x
            for (i = 0; i < j - 1; i++)
            {
                // Width of interval i. Equal X values give zero here, and the divisions below then
                // produce infinities or NaN.
                vh[i] = P[i + 1].ValX - P[i].ValX;
            }

            //il sistema delle equazioni è tridiagonale in forma simmetrica
            for (i = 0; i < j - 2; i++)
            {
                // Diagonal and off-diagonal entries of the symmetric tridiagonal system for the
                // inner second derivatives. For unit spacing they are 2/3 and 1/6.
                vu[i, 0] = (vh[i] + vh[i + 1]) / 3;
                vu[i, 1] = vh[i + 1] / 6;
            }

            //Problema di minimo: calcolo oggetto
            //Secondo membro ponderato
            for (i = 1; i < j - 1; i++)
            {
                // Right-hand side: the change in slope across inner point i. For points
                // (0,0),(1,1),(2,0) it is -1 - 1 = -2.
                vd[i - 1] = (P[i + 1].ValY - P[i].ValY) / vh[i] - (P[i].ValY - P[i - 1].ValY) / vh[i - 1];
            }

            //Algoritmo di Cholesik per i calcoli dei secondi derivati
            vm[0] = Math.Sqrt(vu[0, 0]);
            // Cholesky factorisation: vm holds the diagonal of L and vl holds its subdiagonal.
            // Sqrt of a non-positive value yields NaN if the X values are not increasing.
            for (i = 1; i < j - 2; i++)
            {
                vl[i - 1] = vu[i - 1, 1] / vm[i - 1];
                vm[i] = Math.Sqrt(vu[i, 0] - vl[i - 1] * vl[i - 1]);
            }

            // Forward substitution solves L z = d.
            vz[0] = vd[0] / vm[0];
            for (i = 1; i < j - 2; i++)
            {
                vz[i] = (vd[i] - vz[i - 1] * vl[i - 1]) / vm[i];
            }

            // Back substitution solves Lᵀ p = z, starting from the last inner point.
            vp[j - 3] = vz[j - 3] / vm[j - 3];
            for (i = j - 4; i >= 0; i--)
            {
                vp[i] = (vz[i] - vp[i + 1] * vl[i]) / vm[i];
            }

            //Calcolo secondi derivati
            vms[0] = 0;
            // The end second derivatives are fixed at zero (natural spline). Only the inner points
            // take the solved values.
            vms[j - 1] = 0;
            for (i = 0; i < j - 2; i++)
            {
                vms[i + 1] = vp[i];
            }

            //Calcolo coeff.
            for (i = 0; i < j - 1; i++)
            {
                // vb0 is the linear coefficient and va0 the constant term of each interval's
                // polynomial, both written in terms of the distance from its left point.
                vb0[i] = (P[i + 1].ValY - P[i].ValY) / vh[i] - vh[i] * (vms[i + 1] - vms[i]) / 6;
                va0[i] = P[i].ValY - vh[i] * vh[i] * vms[i] / 6;
            }

            //Salvataggio coeff.
            for (i = 0; i < j - 1; i++)
            {
                // A and B are the second derivatives at the interval ends divided by 6h, ready for
                // the (x1 - x)³ and (x - x0)³ terms in getY.
                double sod = 6 * vh[i];

                lstABCD[i].A = vms[i] / sod;
                lstABCD[i].B = vms[i + 1] / sod;
                lstABCD[i].C = vb0[i];
                lstABCD[i].D = va0[i];
            }
        }

        /// <summary>
        /// Evaluates the spline at x. It returns false with retY = 0 when x lies outside the first
        /// and last X. There is no extrapolation.
        /// </summary>
        public bool getY(double x, out double retY)
        {
            retY = 0;
            int i = getIndex(x, lstPoint);

            //Se fuori RANGE esco.
            if (i < 0) return false;

            // On a knot both cubic terms of the adjacent intervals agree, so the result does not
            // depend on which interval getIndex picks.
            retY = (lstABCD[i].A * Math.Pow(lstPoint[i + 1].ValX - x, 3)) +
                   (lstABCD[i].B * Math.Pow(x - lstPoint[i].ValX, 3)) +
                   (lstABCD[i].C * (x - lstPoint[i].ValX)) +
                   (lstABCD[i].D);

            return true;
        }

        /// <summary>
        /// Inverse linear interpolation: finds the x where the segment (x1,y1)-(x2,y2) reaches y.
        /// Exact endpoint hits return directly. For (0,10)-(2,20) and y = 15 it gives 1.
        /// </summary>
        public double getXLine(double x1, double y1, double x2, double y2, double y)
        {
            if (y == y1) return x1;
            if (y == y2) return x2;

            return ((x2 - x1) / (y2 - y1) * (y - y1)) + x1;
        }

        /// <summary>
        /// Reads X for a given Y by straight-line interpolation between points, not along the
        /// spline. It returns null when no segment has ascending Y that contains y.
        /// </summary>
        public double? getX(double y)
        {
            int i = this.getIndexY(y, this.lstPoint);

            //Se fuori RANGE esco.
            if (i < 0) return null;

            return this.getXLine(this.lstPoint[i].ValX, this.lstPoint[i].ValY,
                                this.lstPoint[i + 1].ValX, this.lstPoint[i + 1].ValY,
                                y);
        }

        /// <summary>
        /// Returns -1 below the range and -2 above it. When x lies on a shared knot, the first
        /// matching interval wins.
        /// </summary>
        public int getIndex(double x, PointD[] P)
        {
            if (x < P[0].ValX) return -1;
            if (x > P[P.Length - 1].ValX) return -2;

            //Indice di default
            int ind = -3;

            //Trovo l'intervallo 
            for (int i = 0; i < P.Length - 1; i++)
            {
                if (x >= P[i].ValX && x <= P[i + 1].ValX)
                {
                    ind = i;
                    break;
                }
            }

            return ind;
        }

        /// <summary>
        /// Only finds segments whose Y rises, because it tests P[i].ValY &lt;= y &lt;= P[i+1].ValY.
        /// On a falling curve it returns -1.
        /// </summary>
        public int getIndexY(double y, PointD[] P)
        {
            //Indice di default
            int ind = -1;

            //Trovo l'intervallo 
            for (int i = 0; i < P.Length - 1; i++)
            {
                if (y >= P[i].ValY && y <= P[i + 1].ValY)
                {
                    ind = i;
                    break;
                }
            }

            return ind;
        }

        /// <summary>
        /// Solves a x² + b x + c = 0 and returns the number of real roots. Coefficients within
        /// 1e-14 of zero count as zero. A double root counts as none, because only del &gt; 0
        /// produces roots.
        /// </summary>
        public int quadfcn(double a, double b, double c, double[] x)
        {
            double eps = 1e-14;
            int j;
            double del;

            if (Math.Abs(a) <= eps)
            {
                if (Math.Abs(b) <= eps)
                {
                    j = 0;
                    return j;
                }
                else
                {
                    // The linear case writes its single root into x[0], while the two-root case
                    // below writes into x[0] and x[1].
                    x[0] = -c / b;
                    j = 1;
                }
            } else
            {
                del = (b * b) - (4 * a * c);
                if (del > 0)
                {
                    x[0] = (-b + Math.Sqrt(del)) / 2 / a;
                    x[1] = (-b - Math.Sqrt(del)) / 2 / a;
                    j = 2;
                } else
                {
                    j = 0;
                }
            }

            return j;
        }

        /// <summary>
        /// Risoluzione di una cubica di questo tipo: A*x^3 + B*x^2 +Cx + D = 0
        /// se A è 0, si richiama la quadfcn per risolver l'equazione di secondo grado.
        /// In caso contrario, dopo la riduzione come:  x^3 + p*x + q = 0, si usa:
        /// Formula di Tartaglia.
        /// Si ha il trino delta, che purtroppo si annulla... (cos(1))
        /// </summary>
        public int cubicfcn(double a, double b, double c, double d, double[] x)
        {
            double eps = 1e-14;
            int j = 0;

            if (Math.Abs(a) <= eps)
            {
                return quadfcn(b, c, d, x);
            }

            // Reduction to the depressed cubic t³ + L t + M = 0 through the substitution x = t -
            // b/(3a).
            double pi = 3.141592654;

            //L = p, M = q
            double L = (c / a) - (b * b / a / a / 3);
            double M = (2 * b * b * b / a / a / a - 9 * b * c / a / a + 27 * d / a) / 27;

            //N è DELTA
            double N = (L * L * L / 27) + (M * M / 4);

            //Passo al calcolo dei "trino delta"
            double T, Y, A, B, C, V, D;

            // A negative discriminant means three distinct real roots, found by the trigonometric
            // method.
            if (N < 0)
            {
                // 3 radici reali
                V = Math.Acos(-M / 2 / Math.Sqrt(Math.Abs(L * L * L) / 27));
                T = 2 * Math.Sqrt(Math.Abs(L) / 3);
                A = T * Math.Cos(V / 3);
                B = -T * Math.Cos((V + pi) / 3);
                C = -T * Math.Cos((V - pi) / 3);
            } else
            {
                //1 radice reale, 2 complesse coniugate.
                T = (-M / 2) + Math.Sqrt(N);
                Y = (-M / 2) - Math.Sqrt(N);
                V = Math.Pow(Math.Abs(T), 1d / 3d);
                D = Math.Pow(Math.Abs(Y), 1d / 3d);

                // Math.Pow returns NaN for a negative base with a fractional exponent, so the cube
                // root is taken on the absolute value and the sign is put back.
                if (T < 0) V = -V;
                if (Y < 0) D = -D;

                A = V + D;
                B = -(V + D) / 2;
                C = (V - D) * Math.Sqrt(3) / 2;
            }

            //Torno all'equazione iniziale
            T = b / a / 3;
            A -= T;
            if (N < 0)
            {
                B -= T;
                C -= T;
            } else
            {
                B -= T;
            }

            if (N < 0)
            {
                x[0] = A;
                x[1] = B;
                x[2] = C;
                j = 3;
            } else
            {
                // A discriminant within 1e-14 of zero is treated as a repeated root, so B is
                // reported twice.
                if (N <= eps)
                {
                    x[0] = A;
                    x[1] = B;
                    x[2] = B;
                    j = 3;
                } else
                {
                    x[0] = A;
                    j = 1;
                }
            }

            return j;
        }
    }
}
