/*
 * Holds three independent smoothing schemes, and the constructor chooses which one has what it
 * needs: a buffer for Filtering, a gain for Filtering_FIR, or two weights for filterIIR. Each
 * instance keeps running state between calls, so it smooths a single stream of values in order.
 */
using System;

namespace BelleRio.Helpers
{
    [Serializable()]
    public class Filter
    {
        private double[] data;
        private double k;
        private double y_old;
        private double y;

        private int ksum;
        private int _cy;
        private int _cu;

        public Filter()
        {
            data = new double[24];
            
        }

        public Filter(int count)
        {
            data = new double[count];
            
        }

        public Filter(double kf)
        {
            k = kf;
        }

        public Filter(int cy, int cu)
        {
            ksum = cy + cu;
            _cy = cy;
            _cu = cu;
        }

        public void setIIR(int value)
        {
            y = value;
        }

        public void setIIR(double value)
        {
            y = value;
        }

        /// <summary>
        /// Weighted blend of the previous output and the new input. Example with cy=3, cu=1, y=10
        /// and u=14: (30+14)/4 gives 11. The cast truncates the result, but y keeps the full
        /// double.
        /// </summary>
        public int filterIIR(int u)
        {
            y = (y * _cy + u * _cu) / ksum;
            return (int)y;
        }

        public double filterIIR(double u)
        {
            y = (y * _cy + u * _cu) / ksum;
            return y;
        }

        /// <summary>
        /// Shifts the buffer left, dropping the oldest value, and averages over the whole length.
        /// Slots not yet filled still hold zero, so with a count of 4 a first input of 8 returns 2.
        /// </summary>
        public double Filtering(double input)
        {
            double result;
            for (int i = 0; i < (data.Length - 1); i++)
            {
                data[i] = data[i + 1];
            }
            data[data.Length - 1] = input;
            result = 0;
            for (int i = 0; i < data.Length; i++)
            {
                result += data[i];
            }
            return result / data.Length;
        }

        public double Filtering_FIR(double u)
        {
            // Exponential smoothing from y_old, which starts at 0. With k=0.5 a first input of 10
            // gives 5.
            y = y_old * (1 - k) + u * k;
            y_old = y;

            return y;
        }
    }
}
