// Stand-in for the Microsoft.AppCenter, .Analytics and .Crashes packages (analytics and crash
// reporting service; not served here). Plain: nothing is sent anywhere. AppCenter is configured
// only by an app secret of the service's form (a GUID), so the placeholder secret leaves it
// unconfigured.
using System;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static bool Configured { get; private set; }

        public static void Configure(string appSecret)
        {
            Configured = Guid.TryParse(appSecret, out _);
        }

        /// <summary>Starts a service (typeof(Analytics), typeof(Crashes)); nothing to start here.</summary>
        public static void Start(params Type[] services)
        {
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        public static Task SetEnabledAsync(bool enabled) => Task.FromResult(0);
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static Task SetEnabledAsync(bool enabled) => Task.FromResult(0);
    }
}
