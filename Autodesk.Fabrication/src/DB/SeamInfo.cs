using Autodesk.Fabrication.Native;

using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;


namespace Autodesk.Fabrication.DB
{
   /// <summary>
   /// Seam info object.
   /// </summary>
   /// <seealso cref="Seam"/>
   /// <seealso cref="SeamCatalog"/>
   public class SeamInfo : DBEntry
   {
      /// <summary>
      /// This singleton can be used to reset Seam options
      /// </summary>
      /// <remarks>
      /// The None static class property provides access to a "null" object SeamInfo.
      /// No seam in the catalog should have an identifier of 0; this value is typically regarded
      /// as "invalid".
      /// </remarks>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static SeamInfo mNone;
      /// <summary>
      /// Lazily creates one shared None instance under a lock shared with the other None
      /// singletons, so concurrent callers all get the same object.
      /// </summary>
      public static SeamInfo None {
         get {
            SeamInfo value;
            try {
               Monitor.Enter(APIManagedObject.mNoneLock);
               if (mNone == null) {
                  // Index 0 is passed to the base constructor, then the native id is also forced
                  // to 0, so None never matches a real catalog seam.
                  mNone = new SeamInfo(0 /* An ID of 0 is not valid in the catalog */);
                  mNone.mNativeId = 0 /* An ID of 0 is not valid in the catalog */;
                  // Set after construction because the constructor always sets mIsNone to false.
                  mNone.mIsNone = true;
               }
               value = mNone;
            }
            catch (Exception) {
               // Rethrows unchanged; the finally block still releases the monitor.
               throw;
            }
            finally {
               // Exit is in finally so the shared lock is released even if creating the instance
               // throws.
               Monitor.Exit(APIManagedObject.mNoneLock);
            }
            return value;
         }
      }


      /// <summary>
      /// Allow External clients to determine if this is a NONE instance as opposed to an actual Seam from the server.
      /// </summary>
      public bool IsNone {
         [return: MarshalAs(UnmanagedType.U1)]
         get {
            return mIsNone;
         }
      }

      /// <summary>
      /// Only for internal use.
      /// </summary>
      /// <param name="nativeSeamIndex">Native seam index (not an ID!)</param>
      /// <remarks>Methods that return seams are only available through <see cref="Seam"/> instances</remarks>
      internal SeamInfo(int nativeSeamIndex)
         : base(nativeSeamIndex) {
         bool allAOK = false;

         try {
            this.mIsNone = false;
            allAOK = true;
         }
         finally {
            // Disposes the seam info only if the constructor body did not complete.
            if (allAOK == false) {
               base.Dispose(true);
            }
         }
      }

      /// <summary>
      /// Passes the seam's native record to the base class as its generic DbEntry view.
      /// </summary>
      protected override unsafe DbEntry* GetInfo()
      {
         return (DbEntry*)GetSeamInfo();
      }

      internal unsafe SeamDef* GetSeamInfo()
      {
         SeamDef* info = NativeMethods.GetSeamInfo(mNativeId);
         GC.KeepAlive(this);
         return info;
      }

      protected override void ReleaseManagedResources()
      {
      }

      protected override void ReleaseUnmanagedResources()
      {
      }

      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
         // Managed release runs only on explicit dispose; finalization runs only unmanaged
         // release.
         if (disposing) {
            try {
               ReleaseManagedResources();
               ReleaseUnmanagedResources();
            }
            finally {
               base.Dispose(true);
            }
         }
         else {
            try {
               ReleaseUnmanagedResources();
            }
            finally {
               base.Dispose(false);
            }
         }
      }
   }
}
