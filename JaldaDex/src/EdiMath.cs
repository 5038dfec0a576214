/*
 * Computes simple statistics over double arrays: the mean, the population variance and standard
 * deviation, and the covariance and Pearson correlation of two series of equal length, each later
 * method built on GetAverage and GetVariance.
 */
using System;

namespace JaldaDex
{
    public class EdiMath
    {
        /*****************************************************************
         * 
         * Class for some mathematical 
         * 
         ******************************************************************/

        /***************************************************************
         * ‡Ń°╚╔√╝Ŗ©¼Ęes¬¦¬»¬┐½å
         * 
         * data - Å¦┬¬
         ***************************************************************/
        public static double GetAverage(double[] data)
        {
            int size = data.Length;
            // Empty input yields 0.0 instead of dividing by zero.
            if (size == 0)
            {
                return 0.0;
            }
            double sum = 0.0;
            for (int i = 0; i < data.Length; i++)
            {
                sum += data[i];
            }
            // Arithmetic mean: {1, 2, 3} sums to 6 and returns 2.
            return sum / size;
        }
        /***************************************************************
         * ‡Ń°╚╬ņ½ŪŖª√ŁŠcŌå¬Ę
         * 
         * data - Å¦┬¬
         ***************************************************************/
        public static double GetVariance(double[] data)
        {
            // Population variance, dividing by the count and not the count minus one: {1, 2, 3}
            // gives (1 + 0 + 1) / 3 ≈ 0.667.
            int size = data.Length;
            double avg = EdiMath.GetAverage(data);
            double sum = 0.0;
            for (int i = 0; i < data.Length; i++)
            {
                sum += Math.Pow(data[i] - avg, 2);
            }
            return sum / size;
        }
        /***************************************************************
         * ‡Ń°╚╠ū¬ÖßŖńüŖÖż╗ä╚Ī
         * 
         * data - Å¦┬¬
         ***************************************************************/
        public static double GetStdev(double[] data)
        {
            // For {1, 2, 3} this is the square root of 0.667, about 0.816.
            return Math.Sqrt(EdiMath.GetVariance(data));
        }
        /***************************************************************
         * ‡Ń°╚╬╗═¼üż╦┌¬┌қę╠×Å¦┬¬ÕŹ
         * 
         * x, y - Å¦┬¬
         * covXY - —ŚūŖ¬Ū╣¬¬╗
         * pearson - ¬Ū╣¬¬╗
         ***************************************************************/
        public static void GetCorrelation(double[] x, double[] y, ref double covXY, ref double pearson)
        {
            // A length mismatch throws a plain Exception before either ref value changes.
            if (x.Length != y.Length)
            {
                throw new Exception("Length of sources is different");
            }
            double xavg = EdiMath.GetAverage(x);
            double xstdev = EdiMath.GetStdev(x);
            double yavg = EdiMath.GetAverage(y);
            double ystdev = EdiMath.GetStdev(y);
            int size = x.Length;

            for (int i = 0; i < size; i++)
            {
                // Adds to the incoming covXY, so callers pass 0 to get the covariance alone.
                covXY = covXY + (x[i] - xavg) * (y[i] - yavg);
            }
            covXY = covXY / size;
            // x = {1, 2, 3}, y = {2, 4, 6}: covariance 4/3, divided by 0.816 × 1.633 ≈ 1.333,
            // gives 1.
            pearson = covXY / (xstdev * ystdev);
        }
    }
}
