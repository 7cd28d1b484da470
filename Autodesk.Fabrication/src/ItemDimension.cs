using System.Runtime.CompilerServices;

namespace Autodesk.Fabrication
{
    using ApiDll = Autodesk.Fabrication.Database.ApiDll;
    
    /// <summary>
    /// A public dimension wrapper that exposes the value from the base class.
    /// </summary>
    public class ItemDimension : ItemDimensionBase
    {

        #region PUBLIC PROPERTIES.
        /// <summary>
        /// Gets the value of the dimension. If the dimension is an input that hasn't
        /// been assigned to a segment or a graph location, the value of that dimension
        /// will be zero.  If the dimension is an output, the value of the dimension will
        /// be the value calculated when a segment or graph location is assigned to an item.
        /// </summary>
        new public double Value => base.Value;
        #endregion
       
        #region CONSTUCTOR/DESTRUCTOR
        /// <summary>
        /// Default constructor
        /// </summary>
        internal unsafe ItemDimension(ApiDll.PatternDim* nativeItemDimension, ApiDll.ItemStruct* nativeItem) : base(nativeItemDimension, nativeItem)
        {
        }
        #endregion
    }
}
