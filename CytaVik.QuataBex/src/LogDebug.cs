namespace CytaVik.QuataBex {
    /// <summary>
    /// Class to use for debug logging.
    /// </summary>
    public static class LogDebug {
        private static Toolkit.Log.IToolkitDebugLog DebugLog {
            get {
                // The factory instance is fetched again on every access rather than cached.
                return Toolkit.ToolkitFactory.GetInstance().DebugLog;
            }
        }

        /// <summary>
        /// Write a line to the debug log.
        /// </summary>
        /// <param name="s"></param>
        public static  void WriteLine(string s) {
            // Logging is silently skipped when the toolkit or its debug log is not available.
            if ((Toolkit.ToolkitFactory.GetInstance() == null) || (DebugLog == null)) {
                return;
            }

            string prefix = "DALSARIX: ";
            DebugLog.WriteLine(prefix + s);
        }
    }
}
