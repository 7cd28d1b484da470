/*
 * Provides a disposal base for API objects: Dispose() calls Dispose(true), which runs the managed
 * then the unmanaged release hooks that subclasses override, then suppresses finalization, while
 * Dispose(false) runs only the unmanaged hook.
 */
using System;
using System.Diagnostics;

namespace Autodesk.Fabrication
{
	public abstract class APIManagedObject : IDisposable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static object mNoneLock = new object();

		protected APIManagedObject()
		{
		}

		private void ReleaseAllResources()
		{
			// Managed release runs first, so a managed-release override can still reach unmanaged
			// state.
			ReleaseManagedResources();
			ReleaseUnmanagedResources();
		}

		private void ReleaseUnmanagedOnly()
		{
			ReleaseUnmanagedResources();
		}

		protected virtual void ReleaseManagedResources()
		{
		}

		protected virtual void ReleaseUnmanagedResources()
		{
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal virtual string ExternalId
		{
			get
			{
				return string.Empty;
			}
			set
			{
				// Any set throws unless a subclass overrides this property.
				throw new NotImplementedException("ExternalId");
			}
		}

		internal virtual void SetIdInternal(int id)
		{
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseAllResources();
			}
			else
			{
				// When disposing is false, only unmanaged resources are released.
				ReleaseUnmanagedOnly();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
