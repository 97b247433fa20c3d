/*
 * Measures time in seconds with the Windows high-resolution performance counter, called through
 * two Kernel32 imports. The constructor reads the counter frequency once and throws a
 * Win32Exception if it cannot. Start and Stop store raw counter values and Duration converts their
 * difference. Time reads the counter afresh without touching the stored values.
 */
using System.ComponentModel;
using System.Threading;
using System.Runtime.InteropServices;

namespace cyteVik
{
    class HiPerfCounter
    {
        private long startTime, stopTime;
        private long freq;

        // Constructor
        public HiPerfCounter()
        {
            startTime = 0;
            stopTime = 0;

            // Win32Exception with no arguments takes the last Win32 error code, which here is the
            // one set by the failed frequency query.
            if (QueryPerformanceFrequency(out freq) == false)
            {
                // high-performance counter not supported
                throw new Win32Exception();
            }
        }

        // Start the timer
        public void Start()
        {
            // lets do the waiting threads there work
            Thread.Sleep(0);

            QueryPerformanceCounter(out startTime);
        }

        // Stop the timer
        public void Stop()
        {
            QueryPerformanceCounter(out stopTime);
        }

        // Returns the duration of the timer (in seconds)
        public double Duration
        {
            get
            {
                // Raw counts divided by counts per second give seconds: with freq 10,000,000 and a
                // difference of 25,000,000 this returns 2.5.
                return (double)(stopTime - startTime) / (double)freq;
            }
        }

        // Returns the time
        public double Time
        {
            get
            {
                long curr;
                QueryPerformanceCounter(out curr);
                return ((double)curr / (double)freq);
            }
        }

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(
            out long lpPerformanceCount);

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(
            out long lpFrequency);
    }
}
