using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace Autodesk.Fabrication
{
    /// <summary>
    /// Collects the dependency values tied to the dimension at index mDependsOn.
    /// </summary>
    internal class ItemDimensionDependency : APIObject
    {
        #region INTERNAL MEMBER VARIABLES

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mDependsOn;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal List<ItemDimensionDependencyValue> mValues;

        #endregion

        #region PUBLIC MEMBERV VARIABLES
        /// <summary>
        /// Gets the index of the dimension we are depending on.
        /// </summary>
        public int DependsOn => mDependsOn;

        /// <summary>
        /// Gets the dependency values
        /// </summary>
        public ReadOnlyCollection<ItemDimensionDependencyValue> Values
        {
            get
            {
                // The read-only view wraps the live list, so values added later show up in it.
                ReadOnlyCollection<ItemDimensionDependencyValue> returnValue = this.mValues.AsReadOnly();

                //Ensure this class doesn't get gc'd incase the end user is not storing it
                GC.KeepAlive(this);

                return returnValue;
            }
        }

        #endregion

        #region CONSTRUCTOR/DESTRUCTOR
        /// <summary>
        /// Default constructor
        /// </summary>
        internal ItemDimensionDependency(int dependsOn)
        {
            bool initSuccessful = false;
            try
            {
                mDependsOn = dependsOn;
                // Starts empty; a new dependency has no values until entries are added to mValues.
                mValues = new List<ItemDimensionDependencyValue>();

                initSuccessful = true;
            }
            finally
            {
                if (!initSuccessful)
                {
                    Dispose(true);
                }
            }
        }

        #endregion
    }
}
