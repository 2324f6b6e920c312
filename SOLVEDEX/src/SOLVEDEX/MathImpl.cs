/*
 * Provides software absolute value, e^x, sine and square root, plus frexp/ldexp-style helpers that
 * read and rewrite a double's IEEE 754 bit pattern through unsafe pointer casts (exponent field in
 * bits 52 to 62, biased by 1023). Exp reduces its argument by a multiple k of ln 2 and rebuilds
 * the result with Ldexp. Sqrt seeds Newton's method from Frexp and Ldexp. Sin folds its argument
 * into a small interval before evaluating a polynomial. The unsafe members require compiling with
 * unsafe code enabled.
 */
using System.Runtime.CompilerServices;

namespace SOLVEDEX
{
    public static class MathImpl
    {
         /// <summary>
         /// NaN fails both tests and is returned as is. The zero test turns -0.0 into +0.0, since
         /// -0.0 &lt; 0 is false but -0.0 == 0 is true.
         /// </summary>
         public static double Abs(double x)
        {
            if (x < 0)
            {
                return -x;
            }
            if (x == 0)
            {
                return 0;
            }
            return x;
        }
        /// <summary>
        /// Unlike Abs, passes -0.0 through unchanged because it has no zero case.
        /// </summary>
        public static double Abs_B(double x)
        {
            if (x < 0)
            {
                return -x;
            }
            return x;
        }

        /// <summary>
        /// Sine polynomial coefficients in z squared, evaluated in Horner form by Sin.
        /// </summary>
        private const double _sin0 = 1.589623015765465691e-10;
        private const double _sin1 = -2.50507477628578072866e-8;
        private const double _sin2 = 2.75573136213857245213e-6;
        private const double _sin3 = -1.98412698295895385996e-4;
        private const double _sin4 = 8.33333333332211858878e-3;
        private const double _sin5 = -1.66666666666666307295e-1;

        /// <summary>
        /// Cosine polynomial coefficients in z squared, used by Sin when j is 1 or 2.
        /// </summary>
        private const double _cos0 = -1.13585365213876817300e-11;
        private const double _cos1 = 2.08757008419747316778e-9;
        private const double _cos2 = -2.75573141792967388112e-7;
        private const double _cos3 = 2.48015872888517045348e-5;
        private const double _cos4 = -1.38888888888730564116e-3;
        private const double _cos5 = 4.16666666666665929218e-2;

        /// <summary>
        /// Special values are handled first. NaN and +infinity return themselves. -infinity and
        /// inputs below LimitLog2Low give 0, inputs above LimitLog2High give +infinity, and tiny
        /// inputs return 1 + x. Otherwise k is x / ln 2 rounded half away from zero: x = 1 gives
        /// 1.4427 + 0.5, truncated to k = 1, and x = -1 gives -1.9427, truncated toward zero to k =
        /// -1.
        /// </summary>
        public static double Exp(double x)
        {
            if (double.IsNaN(x) || double.IsPositiveInfinity(x))
            {
                return x;
            }
            if (double.IsNegativeInfinity(x))
            {
                return 0;
            }
            if (x > LimitLog2High)
            {
                return double.PositiveInfinity;
            }
            if (x < LimitLog2Low)
            {
                return 0;
            }
            if (-3.725290298461914e-09 < x && x < 3.725290298461914e-09)
                return 1 + x;
            int k;
            if (x < 0)
            {
                k = (int)(ReciprocalOfLog2 * x - 0.5);
            }
            else
            {
                k = (int)(ReciprocalOfLog2 * x + 0.5);
            }
            // Log2High and Log2Low are applied separately, so the reduced argument is r = x - k *
            // (Log2High + Log2Low), about 0.3069 for x = 1.
            double hi = x - k * Log2High;
            double lo = k * Log2Low;
            return ExpMulti(hi, lo, k);
        }
        /// <summary>
        /// Evaluates e^r for r = hi - lo with a rational correction c, since the expression for y
        /// equals 1 + r + r*c/(2 - c), then scales the result by 2^k with Ldexp. hi, lo and k must
        /// come from the same reduction in Exp.
        /// </summary>
        public static double ExpMulti(double hi, double lo, int k)
        {
            double r = hi - lo;
            double t = r * r;
            double c = r - t * (P1 + t * (P2 + t * (P3 + t * (P4 + t * P5))));
            double y = 1 - ((lo - (r * c) / (2 - c)) - hi);
            return Ldexp(y, k);
        }

        private const double LimitLog2High = 709.782712893384;
        private const double LimitLog2Low = -745.1332191019411;
        private const double Log2Low = 1.9082149292705877E-10;
        private const double Log2High = 0.6931471803691238;
        private const double ReciprocalOfLog2 = 1.4426950408889634;
        private const double P5 = 4.1381367970572385E-08;
        private const double P4 = -1.6533902205465252E-06;
        private const double P3 = 6.613756321437934E-05;
        private const double P2 = -0.0027777777777015593;
        private const double P1 = 0.16666666666666602;

        /// <summary>
        /// Splits x into a mantissa with magnitude in [0.5, 1) and the sign of x, plus an exp such
        /// that x = mantissa * 2^exp. For 8 the exponent field is 1026, so exp = 1026 - 1023 + 1 =
        /// 4, and forcing the field to 0x3fe leaves 0.5. NaN, infinities and zeros come back
        /// unchanged with exp 0. Subnormals are first scaled into the normal range, with exp
        /// starting at -52 to undo that scaling.
        /// </summary>
        public static unsafe double Frexp(double x, out int exp)
        {
            exp = 0;
            long xbit = *(long*)&x;
            int e = (int)(xbit >> 52) & 0x7ff;
            if (e == 0x7ff)
            {
                return x;
            }
            if (e == 0)
            {
                if (x == 0)
                {
                    return x;
                }
                x *= 4503599627370496;
                exp = -52;
                xbit = *(long*)&x;
                e = (int)(xbit >> 52) & 0x7ff;
            }
            exp += e - 1023 + 1;
            xbit &= ~(0x7ff0000000000000);
            xbit |= (0x3fe0000000000000);
            return *(double*)&xbit;
        }

        /// <summary>
        /// Multiplies x by 2^exp by adding exp to the biased exponent field: Ldexp(0.75, 3) moves
        /// the field from 1022 to 1025, giving 6. NaN, infinities and zeros are returned unchanged.
        /// A new field above 2046 saturates to signed infinity, and one below -51 returns +0.0.
        /// From -51 to 0, the field is raised by 52 and the value is scaled back down by the
        /// constant to produce a subnormal.
        /// </summary>
        public static unsafe double Ldexp(double x, int exp)
        {
            long xbit = *(long*)&x;
            int e = (int)(xbit >> 52) & 0x7ff;
            if (e == 0x7ff)
            {
                return x;
            }
            if (e == 0)
            {
                if (x == 0) return x;

                x *= 4503599627370496;
                exp -= 52;
                xbit = *(long*)&x;
                e = (int)(xbit >> 52) & 0x7ff;
            }
            exp += e;
            if (exp < -51)
            {
                return 0;
            }
            if (exp > 2046)
            {
                if (x < 0)
                {
                    return double.NegativeInfinity;
                }
                return double.PositiveInfinity;
            }
            xbit &= ~(0x7ff0000000000000);
            if (exp < 1)
            {
                exp += 52;
                xbit |= (long)exp << 52;
                return 2.2204460492503131E-16 * (*(double*)&xbit);
            }
            xbit |= (long)exp << 52;
            return *(double*)&xbit;
        }

        /// <summary>
        /// Follows the same steps as Ldexp and returns the same results.
        /// </summary>
        public static unsafe double LdexpTest(double inlx, int inlexp)
        {
            long xbit = *(long*)&inlx;
            int e = (int)(xbit >> 52) & 0x7ff;
            if (e == 0x7ff)
            {
                return inlx;
            }
            if (e == 0)
            {
                if (inlx == 0) return inlx;

                inlx *= 4503599627370496;
                inlexp -= 52;
                xbit = *(long*)&inlx;
                e = (int)(xbit >> 52) & 0x7ff;
            }
            inlexp += e;
            if (inlexp < -51)
            {
                return 0;
            }
            if (inlexp > 2046)
            {
                if (inlx < 0)
                {
                    return double.NegativeInfinity;
                }
                return double.PositiveInfinity;
            }
            xbit &= ~(0x7ff0000000000000);
            if (inlexp < 1)
            {
                inlexp += 52;
                xbit |= (long)inlexp << 52;
                return 2.2204460492503131E-16 * (*(double*)&xbit);
            }
            xbit |= (long)inlexp << 52;
            return *(double*)&xbit;
        }

         /// <summary>
         /// Adds e straight into the exponent bits of b. The fallback runs when the sum changes the
         /// sign bit, or when the new or original exponent field is all ones. In the fallback, if
         /// the unbiased exponent plus e is below -1023 the result is 0; otherwise it is the
         /// largest finite double carrying b's sign bit.
         /// </summary>
         public static unsafe double Ldexp2(double b, int e)
        {
            long m = *(long*)&b;
            long newM = m + (((long)e) << 52);
            if (((newM ^ m) < 0)
                || ((ulong)(newM << 1) >= 0xffe0000000000000UL)
                || ((ulong)(m << 1) >= 0xffe0000000000000UL))
            {
                int nexp = (int)((m >> 52) & 0x7ffL) - 1023;
                if ((nexp + e) < -1023)
                {
                    return 0;
                }
                newM = (m & unchecked((long)0x8000000000000001UL)) | 0x7fefffffffffffffL;
            }
            return *(double*)&newM;
        }
        /// <summary>
        /// Zero (including -0.0) and NaN are returned as is. Negative inputs are mirrored, and the
        /// sin flag negates the result. j is x times the scale, truncated, rounded up to even and
        /// reduced mod 8; a j above 3 flips the sign and drops by 4. z subtracts y times a constant
        /// applied in three parts for precision. A j of 1 or 2 uses the cosine polynomial,
        /// otherwise the sine one. For x = 2, j = 2 and z is about 0.4292, so about 0.9093 is
        /// returned.
        /// </summary>
        public static double Sin(double x)
        {
            if (x == 0 || double.IsNaN(x))
            {
                return x;
            }
            bool sin = false;
            if (x < 0)
            {
                x = -x;
                sin = true;
            }
            long j = (long)(x * 1.2732395447351625);
            double y = j;
            if ((j & 1) == 1)
            {
                j += 1;
                y += 1;
            }
            j &= 7;
            if (j > 3)
            {
                sin = !sin;
                j -= 4;
            }
            var z = x - y * 7.853981256484985e-1 - y * 3.774894707930798E-08 - y * 2.6951514290790595E-15;

            var zz = z * z;
            if ((j == 1) || (j == 2))
            {
                y = 1.0 - 0.5 * zz + zz * zz * ((((((_cos0 * zz + _cos1) * zz + _cos2) * zz + _cos3)
                    * zz + _cos4) * zz) + _cos5);
            }
            else
            {
                y = z + z * zz * ((((((_sin0 * zz + _sin1) * zz + _sin2) * zz + _sin3) * zz + _sin4) * zz) + _sin5);
            }

            if (sin)
            {
                y = -y;
            }
            return y;
        }
        /// <summary>
        /// Zero and negative inputs return 0. Frexp gives a mantissa in [0.5, 1) and a linear fit
        /// seeds the root. An odd exponent scales the seed by the constant, Ldexp halves the
        /// exponent (&gt;&gt; 1 floors), and three Newton steps refine the result. For x = 4, Frexp
        /// gives 0.5 and 3; the seed 0.7124 scales to 1.0075, Ldexp makes 2.0150, and the first
        /// Newton step already gives about 2.0000.
        /// </summary>
        public static double Sqrt(double x)
        {
            if (x <= 0)
            {
                return 0;
            }
            int exp;
            double frac = Frexp(x, out exp);
            double y = (0.417307599638865 + 0.5901620670906446 * frac);
            if ((exp & 1) != 0)
            {
                y *= 1.414213562373095145474621858739;
            }
            y = Ldexp(y, exp >> 1);
            y = .5 * (y + x / y);
            y = .5 * (y + x / y);
            y = .5 * (y + x / y);
            return y;
        }
        /// <summary>
        /// Negatives give NaN and zero gives 0. Values below 1 are inverted, rooted and inverted
        /// back, and values above int.MaxValue go to Sqrt. Otherwise the integer part is shifted
        /// right by an amount picked from its magnitude range to give a rough root, and one Newton
        /// step from it forms the seed. Below 2 the seed is x/2 + 0.5, and from 2 to 7 it is x/4 +
        /// 1. Three more Newton steps follow. For 100: 100 &gt;&gt; 3 = 12, the seed is (12 +
        /// 100/12)/2 = 10.1667, then 10.0014, converging to 10.
        /// </summary>
        public static double Sqrt_B(double sqNum)
        {
            if (sqNum < 0)
            {
                return double.NaN;
            }
            if (sqNum == 0)
            {
                return 0;
            }
            int temp;
            double tempD;
            bool ifLessThanOne;
            if (sqNum < 1)
            {
                sqNum = 1 / sqNum;
                ifLessThanOne = true;
            }
            else
            {
                ifLessThanOne = false;
            }
            if (sqNum > int.MaxValue)
            {
                tempD = Sqrt(sqNum);
                return ifLessThanOne ? 1 / tempD : tempD;
            }
            temp = (int)sqNum;
            if (temp > 7)
            {
                if (temp < 32768)
                {
                    if (temp < 128)
                    {
                        if (temp < 32)
                        {
                            temp >>= 2;
                            if (temp < 4)
                                temp++;
                        }
                        else
                        {
                            temp >>= 3;
                        }
                    }
                    else if (temp < 2048)
                    {
                        if (temp < 512)
                        {
                            temp >>= 4;
                        }
                        else
                        {
                            temp >>= 5;
                        }
                    }
                    else if (temp < 8096)
                    {
                        temp >>= 6;
                    }
                    else
                    {
                        temp >>= 7;
                    }
                }
                else if (temp < 8388608)
                {
                    if (temp < 524288)
                    {
                        if (temp < 131072)
                        {
                            temp >>= 8;
                        }
                        else
                        {
                            temp >>= 9;
                        }
                    }
                    else if (temp < 2097152)
                    {
                        temp >>= 10;
                    }
                    else
                    {
                        temp >>= 11;
                    }
                }
                else if (temp < 134217728)
                {
                    if (temp < 33554432)
                    {
                        temp >>= 12;
                    }
                    else
                    {
                        temp >>= 13;
                    }
                }
                else
                {
                    temp >>= 14;
                }
                tempD = (temp + sqNum / temp) * .5;
            }
            else if (temp < 2)
            {
                tempD = sqNum * .5 + .5;
            }
            else
            {
                tempD = sqNum * .25 + 1;
            }
            tempD = (tempD + sqNum / tempD) * .5;
            tempD = (tempD + sqNum / tempD) * .5;
            tempD = (tempD + sqNum / tempD) * .5;
            if (ifLessThanOne)
            {
                tempD = 1 / tempD;
            }
            return tempD;
        }
    }
}
