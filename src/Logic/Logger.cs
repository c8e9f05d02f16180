/*
 * Broadcasts log lines at three levels through one static event. When nothing is subscribed, each
 * Log call does nothing.
 */
namespace ZennoTro.Logic
{
    public static class Logger
    {
        public delegate void EntryLoggedEventHandler(Level level, string value);
        public static event EntryLoggedEventHandler OnEntryLogged;

        public enum Level {General, Debug, Info}

        public static void Log(string value)
        {
            OnEntryLogged?.Invoke(Level.General, value);
        }

        public static void LogDebug(string value)
        {
            OnEntryLogged?.Invoke(Level.Debug, value);
        }

        public static void LogInfo(string value)
        {
            OnEntryLogged?.Invoke(Level.Info, value);
        }

        /// <summary>
        /// Drops every subscriber at once, so later log calls go nowhere until a handler is added
        /// again.
        /// </summary>
        public static void ClearAllEventHandlers()
        {
            OnEntryLogged = null;
        }
    }
}
