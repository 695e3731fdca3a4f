// Stand-in for the ManagedLogging logger: writes "function: message" to standard error for each
// line whose level is at most CVXMLDIFF_LOG_LEVEL; nothing is written when the variable is unset.
using System;

namespace ManagedLogging
{
    public enum CVManagedLogModuleID
    {
        CVMODID_PLANTEMPLATE = 52
    }

    public class EvEventLogger
    {
        public static readonly EvEventLogger Instance = new EvEventLogger();
        private readonly int level;

        private EvEventLogger()
        {
            if (!int.TryParse(Environment.GetEnvironmentVariable("CVXMLDIFF_LOG_LEVEL"), out level))
                level = -1;
        }

        public void DebugLvl(int lvl, string function, string format, params object[] args)
        {
            if (lvl > level)
                return;
            Console.Error.WriteLine(function + ": " + (args.Length > 0 ? string.Format(format, args) : format));
        }

        public void Debug(int lvl, string function, string format, params object[] args)
        {
            DebugLvl(lvl, function, format, args);
        }
    }
}
