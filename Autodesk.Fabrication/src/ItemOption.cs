using Autodesk.Fabrication.Native;


namespace Autodesk.Fabrication
{
   /// <summary>
   /// Represents an item option.
   /// </summary>
   /// <remarks>See also <seealso cref="ItemComboOption"/></remarks>
   /// <remarks>See also <seealso cref="ItemComboDimension"/></remarks>
   /// <seealso cref="Item.Options"/>
   /// <seealso cref="Family.Options"/>
   public class ItemOption : ItemOptionBase
   {
      /// <summary>
      /// Only for internal constructor use
      /// </summary>
      internal unsafe ItemOption(PatternOption* nativeItemOption, ItemStruct *nativeItem)
        : base(nativeItemOption, nativeItem)
      {
      }
   }
}
