/*
 * Pairs an option definition with one numeric value; both are fixed at construction and read back
 * through properties.
 */
namespace Autodesk.Fabrication
{
    public class ItemProductListOptionEntry : APIObject
    {
        internal ItemProductListOptionDefinition mDefinition;
        internal double mValue;

        public double Value
        {
            get { return mValue; }
        }

        public ItemProductListOptionDefinition Definition
        {
            get { return mDefinition; }
        }

        /// <summary>
        /// Neither argument is checked; a null definition is stored as given.
        /// </summary>
        internal ItemProductListOptionEntry(ItemProductListOptionDefinition definition, double value)
        {
            var success = false;
            try
            {
                mDefinition = definition;
                mValue = value;
                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }
    }
}
