using System.Windows.Forms;

namespace Ultrasound.Utils
{
    /// <summary>
    /// Swallows the application's mouse input while a loading overlay is up (ShowLoading), so no
    /// click reaches the form until Stop. Start and Stop may be called repeatedly.
    /// </summary>
    public static class MouseHook
    {
        private const int WM_MOUSEFIRST = 0x0200;
        private const int WM_MOUSELAST = 0x020E;

        private static readonly MouseFilter filter = new MouseFilter();
        private static bool started;

        public static void Start()
        {
            if (started)
                return;
            started = true;
            Application.AddMessageFilter(filter);
        }

        public static void Stop()
        {
            if (!started)
                return;
            started = false;
            Application.RemoveMessageFilter(filter);
        }

        private class MouseFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                return m.Msg >= WM_MOUSEFIRST && m.Msg <= WM_MOUSELAST;
            }
        }
    }
}
