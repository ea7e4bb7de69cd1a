using System;

namespace DALVOVIK.Utility
{
    /// <summary>Time values of the app's timers.</summary>
    public static class Time
    {
        /// <summary>The current time in milliseconds (since 0001-01-01), for measuring intervals.</summary>
        public static double ToMilliseconds()
        {
            return DateTime.Now.Ticks / (double)TimeSpan.TicksPerMillisecond;
        }
    }
}
