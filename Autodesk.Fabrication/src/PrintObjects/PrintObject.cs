using System;
using System.Runtime.InteropServices;

using Autodesk.Fabrication.APIInternal;

namespace Autodesk.Fabrication.PrintObjects
{
    /// <summary>
    /// This class determines wether a print object type is validfor the host applcation 
    /// </summary>
    public partial class PrintObject
    {
        #region Public methods

        public static string GetValue(Item item, ItemPrintObjectEnum printObject, int index)
        {
            // The one-line overload reads the real item and not its skin.
            return GetValue(item, printObject, index, false);
        }

        /// <summary>
        /// Gets the value of an instance of a print object for an item, e.g. MotherSize(2)
        /// </summary>
        /// <param name="item">The Item for which this printobject is being queried</param>
        /// <param name="printObject">The printobject to be read e.g ItemPrintObjectEnum.ItemDescription</param>
        /// <param name="index">The zero-based instance of an arrayed print object; 0 for the others</param>
        /// <param name="isSkin">Indicates if the item skin is to be queried rather than the real object</param>
        /// <returns>The value as text, or empty for a null item, an invalid print object or an index with no value</returns>
        public static unsafe string GetValue(Item item, ItemPrintObjectEnum printObject, int index, [MarshalAs(UnmanagedType.U1)] bool isSkin)
        {
            // As in Count, a null item or an invalid print object never reaches the native side.
            if (item != null && IsValid(printObject))
            {
                return new string(NativeConversion.GetItemPropertyValue(item.mNativeInfo, (int)printObject, index, isSkin ? 1 : 0));
            }
            return string.Empty;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsValid(PartPrintObjectEnum printObject)
        {
            // Values outside the enum are rejected before they are cast and passed to the native
            // check.
            if (!Enum.IsDefined(typeof(PartPrintObjectEnum), printObject))
            {
                return false;
            }
            // All four enum families go to the same native check as plain ints, so their numeric
            // values must not overlap.
            return NativeConversion.IsPrintObjectValid((int)printObject) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsValid(AncillaryPrintObjectEnum printObject)
        {
            if (!Enum.IsDefined(typeof(AncillaryPrintObjectEnum), printObject))
            {
                return false;
            }
            return NativeConversion.IsPrintObjectValid((int)printObject) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsValid(JobPrintObjectEnum printObject)
        {
            if (!Enum.IsDefined(typeof(JobPrintObjectEnum), printObject))
            {
                return false;
            }
            return NativeConversion.IsPrintObjectValid((int)printObject) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsValid(ItemPrintObjectEnum printObject)
        {
            if (!Enum.IsDefined(typeof(ItemPrintObjectEnum), printObject))
            {
                return false;
            }
            return NativeConversion.IsPrintObjectValid((int)printObject) != 0;
        }

        /// <summary>
        /// Gets the number of instances of arrayed properties,
        /// e.g. MotherSize(1:4) = 4
        /// </summary>
        /// <param name="item">The Item for which this printobject is being queried</param>
        /// <param name="printObject">The printobject to be retested e.g ItemPrintObjectEnum.MotherArea</param>
        /// <param name="isSkin">Indicates if the item skin is to be queried rather than the real object - used where 
        /// spood skins exist for this item, otherwise it has no effect</param>
        /// <returns>Number of instances of the specisifed print object</returns>
        public static unsafe int Count(Item item, ItemPrintObjectEnum printObject, [MarshalAs(UnmanagedType.U1)] bool isSkin)
        {
            // A null item or an invalid print object gives a count of 0, not an exception.
            if (item != null && IsValid(printObject))
            {
                // The skin flag only matters for items that have spool skins.
                return NativeConversion.GetItemPropertyCount(item.mNativeInfo, (int)printObject, isSkin ? 1 : 0);
            }
            return 0;
        }

        /// <summary>
        /// Gets the number of instances of arrayed properties,
        /// e.g. MotherSize(1:4) = 4
        /// </summary>
        /// <param name="item">The Item for which this printobject is being queried</param>
        /// <param name="printObject">The printobject to be retested e.g ItemPrintObjectEnum.MotherArea</param>
        /// <returns>Number of instances of the specisifed print object</returns>
        public static int Count(Item item, ItemPrintObjectEnum printObject)
        {
            return Count(item, printObject, false);
        }

        public static string GetUnits(ItemPrintObjectEnum printObject)
        {
            // Undefined enum values give an empty units string and are not passed to the native
            // side.
            if (!Enum.IsDefined(typeof(ItemPrintObjectEnum), printObject))
            {
                return string.Empty;
            }
            return GetUnits((int)printObject);
        }

        public static string GetUnits(AncillaryPrintObjectEnum printObject)
        {
            if (!Enum.IsDefined(typeof(AncillaryPrintObjectEnum), printObject))
            {
                return string.Empty;
            }
          return GetUnits((int)printObject);
        }

        public static string GetUnits(PartPrintObjectEnum printObject)
        {
            if (!Enum.IsDefined(typeof(PartPrintObjectEnum), printObject))
            {
                return string.Empty;
            }
            return GetUnits((int)printObject);
        }

        public static string GetUnits(JobPrintObjectEnum printObject)
        {
            if (!Enum.IsDefined(typeof(JobPrintObjectEnum), printObject))
            {
                return string.Empty;
            }
            return GetUnits((int)printObject);
        }
        #endregion

        /// <summary>
        /// The units of a print object the engine supports; empty for the others.
        /// </summary>
        private static unsafe string GetUnits(int printObject)
        {
            return new string(NativeConversion.GetPrintObjectUnits(printObject));
        }

        private PrintObject()
        {
        }
    }
}
