/*
 * Holds a pointer into a native cache item and clears it on disposal; explicit disposal runs both
 * release steps, finalization runs only the unmanaged one, and the finally blocks make base
 * disposal run either way.
 */
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

namespace Autodesk.Fabrication.DB
{
	public class ServiceButtonCondition : APIObject
	{

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal unsafe CacheItem* mNativeInfo;

		private void ReleaseAllResources()
		{
			this.ReleaseManagedResources();
			this.ReleaseUnmanagedResources();
		}

		private void ReleaseOnFinalize()
		{
			this.ReleaseUnmanagedResources();
		}

		protected override void ReleaseManagedResources()
		{
		}

		protected override unsafe void ReleaseUnmanagedResources()
		{
			// Only the reference is dropped here; nothing in this method frees the memory it
			// pointed to.
			this.mNativeInfo = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected unsafe override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseAllResources();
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
					this.ReleaseOnFinalize();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
