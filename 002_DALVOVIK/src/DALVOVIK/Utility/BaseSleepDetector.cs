/*
 * Holds the idle limit, last activity time and sleep/resume callbacks that a derived sleep
 * detector shares.
 */
namespace DALVOVIK.Utility
{
    public class BaseSleepDetector
    {
        protected int _idleTime;
        protected double _actionTime;
        protected Callback _callback;

        public class Callback
        {            
            public delegate void FunctionCallback();
            public FunctionCallback OnSleep, OnResume;
        }
    }
}
