using DotNetInstrumentation;
using System;

namespace Autodesk.Fabrication.ApplicationServices
{
    /// <summary>
    /// This is the main entry point for the Fabrication Engine. It contains methods to start and stop the database,
    /// install service handlers and specify configurable options.
    /// </summary>
    public class Application
    {
        /// <summary> Fabrication version number. </summary>
        public static string VersionNumber
        {
            get
            {
                // Null characters are stripped before returning; this literal yields 26.02.071.
                return "26.02.071".Replace("\0", String.Empty);
            }
        }
    }
}
