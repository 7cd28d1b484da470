/*
 * Subclass of ItemComboDimensionEntry that makes the stored value public through Value, with
 * construction and disposal entirely inherited from the base class.
 */
using System.Runtime.CompilerServices;

namespace Autodesk.Fabrication
{
    using ApiDll = Autodesk.Fabrication.Database.ApiDll;
    

    public class ItemComboDimensionValueEntry : ItemComboDimensionEntry
    {

        #region PUBLIC PROPERTIES.
        /// <summary>
        /// Gets the value
        /// </summary>
        public double Value => mValue;
        #endregion

        #region CONSTUCTOR/DESTRUCTOR
        /// <summary>
        /// Default constructor
        /// </summary>
        internal unsafe ItemComboDimensionValueEntry(string name, double value, ApiDll.PatternDim* nativeDimension) : base(name, value, nativeDimension)
        {
        }
        #endregion
    }
}
