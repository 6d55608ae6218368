// Stand-in for the host program's global variables (SmartCore), which are not in the project:
// a store of named values that the host's scripts share.
using System.Collections.Generic;

namespace SmartCore
{
    public static class GlobalParManager
    {
        private static readonly Dictionary<string, object> globals = new Dictionary<string, object>();

        public static bool SetGlobalValue(string name, object value)
        {
            lock (globals)
            {
                globals[name] = value;
            }
            return true;
        }
    }
}
