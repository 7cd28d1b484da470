using Autodesk.Fabrication.Native;


namespace Autodesk.Fabrication
{
   /// <summary>
   /// Represents a specific item option value.
   /// This class allows access to the options value stored as the value.
   /// </summary>
   public class ItemOptionValueEntry : ItemOptionEntry
   {
      /// <summary>
      /// Gets the option value
      /// </summary>
      public double Value {
         // Returns the value copied at construction, not a fresh read from native data.
         get { return mValue; }
      }

      /// <summary>
      /// Internal use only
      /// </summary>
      internal unsafe ItemOptionValueEntry(string name, double value, PatternOption* nativePatternOption)
         : base(name, value, nativePatternOption)
      {
      }
   }
}
