/*
 * Wraps a pointer to a native PatternDimDependentEntry and stores it exactly as given. The class
 * adds no release logic of its own, so the pointer keeps whatever value the constructor set.
 */
using System.Diagnostics;
using Autodesk.Fabrication.Database;

namespace Autodesk.Fabrication
{
    internal class ItemDimensionDependencyValue : APIObject
    {
        #region INTERNAL MEMBER VARIABLES

        /// <summary>
        /// Set by the constructor and holds null if the caller passes null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe ApiDll.PatternDimDependentEntry* mNativeInfo;

        #endregion

        #region CONSTRUCTOR/DESTRUCTOR

        /// <summary>
        /// Default constructor
        /// </summary>
        internal unsafe ItemDimensionDependencyValue(ApiDll.PatternDimDependentEntry* entry)
        {
            bool initSuccessful = false;
            try
            {
                mNativeInfo = entry;
                initSuccessful = true;
            }
            finally
            {
                // Calls the virtual Dispose, so APIObject's disposal runs if storing the pointer
                // throws.
                if (!initSuccessful)
                {
                    Dispose(true);
                }
            }
        }
        #endregion

    }
}
