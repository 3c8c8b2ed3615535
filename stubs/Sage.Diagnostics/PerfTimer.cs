// Stand-in for Sage.Diagnostics.PerfTimer of the maker's Sage.Diagnostics library: time since Start
// or the last reading.
using System.Diagnostics;

namespace Sage.Diagnostics
{
    public class PerfTimer
    {
        public enum OutputType
        {
            Seconds
        }

        private readonly Stopwatch m_watch = new Stopwatch();

        public PerfTimer(OutputType outputType)
        {
        }

        public void Start()
        {
            m_watch.Restart();
        }

        /// <summary>Seconds since Start or the last reading.</summary>
        public double IntervalTime
        {
            get
            {
                double seconds = m_watch.Elapsed.TotalSeconds;
                m_watch.Restart();
                return seconds;
            }
        }
    }
}
