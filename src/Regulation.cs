/*
 * Keeps a running mean of pushed samples until limit samples have been taken. After that it
 * freezes, and the first push past the limit reports completion once by returning true.
 */
namespace cyteVik
{
    class Regulation
    {
        double value; // value to regulate
        uint count;   // sample count for average computing
        uint limit;   // max count
        bool done;    // stop the regulation to avoid DIV#0

        public double Value { get { return value; } }

        /////////////////////////////////////////////////////////////////////

        // constructor
        internal Regulation(uint _limit)
        {
            this.limit = _limit;
            Reset();
        }

        // reset
        internal void Reset()
        {
            value = 0;
            count = 0;
            done = false;
        }

        // push new value
        internal bool Push(double v)
        {
            bool ret = false;

            if (!done)
            {
                if (count < limit)
                {
                    // Incremental mean: after pushes of 2, 4 and 6 the value goes 2, 3, 4. It
                    // reaches the same result as summing without keeping the sum.
                    value = (value * count + v) / (count + 1);
                    count++;
                }
                else if (count == limit)
                {
                    ret = true;
                    done = true;
                }
            }

            return (ret);
        }
        
    }
}
