/*
 * Describes one option of a product list data template by id, name and whether users must enter
 * it, and creates option entries that pair it with a value.
 */
using Autodesk.Fabrication.APIInternal;

namespace Autodesk.Fabrication
{
    public class ItemProductListOptionDefinition : APIObject
    {
        /// <summary>
        /// Starts at -1; this class only reads it after that.
        /// </summary>
        internal int mUID;
        internal string mName;
        internal bool mUserMustEnter;
        /// <summary>
        /// Not set by the constructor, so it starts at 0.0; CreateOptionEntry does not use it.
        /// </summary>
        internal double mValue;

        /// <summary>
        /// Name starts null and UserMustEnter false.
        /// </summary>
        internal ItemProductListOptionDefinition()
        {
            var success = false;
            try
            {
                mUserMustEnter = false;
                mUID = -1;
                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }

        public int Id => mUID;

        public string Name => mName;

        public bool UserMustEnter => mUserMustEnter;
        
        /// <summary>
        /// Each call makes a new entry that holds a reference to this definition, so the entry sees
        /// later changes to the definition; the value is not checked.
        /// </summary>
        public ItemProductListOptionEntry CreateOptionEntry(double value)
        {
            return new ItemProductListOptionEntry(this, value);
        }

        #region Disposable

        private void TidyManagedAndUnmanagedResources()
        {
            ReleaseManagedResources();
            ReleaseUnmanagedResources();
        }

        private void TidyUnmanagedResources()
        {
            ReleaseUnmanagedResources();
        }

        protected override void ReleaseManagedResources()
        {
        }

        protected override void ReleaseUnmanagedResources()
        {
        }


        /// <summary>
        /// The finally blocks make the base disposal run even if a release step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    TidyManagedAndUnmanagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    TidyUnmanagedResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion
    }
}
