/*
 * Represents a service record by native id and caches its button mappings. The first read of
 * ButtonMappings loads them from native data through APIObjectFactory into a list, and callers get
 * a read-only wrapper over that list. GetServiceType views the base class's native info as a
 * ServiceType pointer. The constructor creates both lists empty, and disposal releases managed
 * then unmanaged resources, or only unmanaged ones from a finalizer, with the base Dispose always
 * run last.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Represents a service.</summary>
    public class Service : CustomType
    {
        /// <summary>
        /// NotSet is the first member, so it is the value 0 and the default for an uninitialised
        /// field.
        /// </summary>
        public enum InsideOutsideType
        {
            /// <summary>
            /// Not set</summary>
            NotSet,
            /// <summary>
            /// Inside</summary>
            Inside,
            /// <summary>
            /// Outside</summary>
            Outside
        }

        /// <summary>
        /// As with InsideOutsideType, NotSet is 0 and therefore the default.
        /// </summary>
        public enum ModelType
        {
            /// <summary>
            /// Not set</summary>
            NotSet,
            /// <summary>
            /// MainBody</summary>
            MainBody,
            /// <summary>
            /// Insulation</summary>
            Insulation
        }

        #region Variables

        /// <summary>
        /// Entries of this service; the constructor creates it empty.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal List<ServiceEntry> mServiceEntries;

        /// <summary>
        /// Backing list for ButtonMappings; an empty list is read as not yet loaded.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal List<ButtonMapping> mButtonMappings;
        #endregion Variables

        #region Properties
        /// <summary>
        /// Lists the button mappings defined for this service.</summary>
        public ReadOnlyCollection<ButtonMapping> ButtonMappings
        {
            get 
            {
                // The load runs only while the cache is empty, so a service whose native data
                // yields no mappings is queried again on every read.
                if (mButtonMappings.Count == 0)
                    Autodesk.Fabrication.APIInternal.APIObjectFactory.TranslateNativeToManagedButtonMappingObjectCollection(ref mButtonMappings, mNativeId);
                // AsReadOnly wraps the live list rather than copying it, so the returned
                // collection reflects later changes to mButtonMappings.
                ReadOnlyCollection<ButtonMapping> value = mButtonMappings.AsReadOnly();
                // Keeps the service reachable until the native translation and the wrapping are
                // done.
                GC.KeepAlive(this);
                return value; 
            }
        }

        #endregion

        #region APIManagedObject methods

        private void ReleaseAllResources()
        {
            ReleaseManagedResources();
            ReleaseUnmanagedResources();
        }

        private void ReleaseNativeResources()
        {
            ReleaseUnmanagedResources();
        }

        protected override void ReleaseManagedResources()
        {
        }

        protected override void ReleaseUnmanagedResources()
        {
        }

        internal Service(int nativeId)
            : base(nativeId)
        {
            bool success = false;
            try
            {
                // Both lists must exist before ButtonMappings is read, because its getter reads
                // Count without a null check.
                mServiceEntries = new List<ServiceEntry>();
                mButtonMappings = new List<ButtonMapping>();
                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }

        internal unsafe global::ServiceType* GetServiceType()
        {
            // Reinterprets the base class's native info pointer as the service-specific structure.
            return (global::ServiceType*)GetNativeInfo();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseAllResources();
                }
                finally
                {
                    // In finally so the base always runs its own cleanup, even if the release
                    // methods throw.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // On the finalizer path only the unmanaged release runs, since managed objects
                    // may already be collected.
                    ReleaseNativeResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
#endregion APIManagedObject methods

        /// <summary>
        /// Static slot for a placeholder Service, shared by all instances.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Service mNone;
    }   // class Service
}
