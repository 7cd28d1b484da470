using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication.DB;

public abstract class BaseSpecification : APIObject
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal object mLock;

	public int Id => mNativeId;

	/// <summary>
	/// Indicates that the specification may be modified, when the user may edit the database.
	/// </summary>
	public virtual bool CanChange
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool result = Database.CanEditDB;
			GC.KeepAlive(this);
			return result;
		}
	}

	internal unsafe abstract SpecInfo* GetSpecInfo();

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool IsValidFor(Item item)
	{
		// Nonzero from the native check means the item matches this specification.
		bool result = Module1.Spec_IsValidFor(GetSpecInfo(), item.mNativeInfo, 1, 0) != 0;
		GC.KeepAlive(this);
		return result;
	}

	private void ReleaseAllResources()
	{
		ReleaseManagedResources();
		ReleaseUnmanagedResources();
	}

	private void ReleaseUnmanagedResourcesOnly()
	{
		ReleaseUnmanagedResources();
	}

	protected override void ReleaseManagedResources()
	{
	}

	protected override void ReleaseUnmanagedResources()
	{
	}

	internal BaseSpecification(int nativeSpecificationId)
	{
		// initOk stays false only if an exception escapes the body, and then the base object is
		// disposed so a half-built object holds nothing.
		bool initOk = false;
		try
		{
			mNativeId = nativeSpecificationId;
			mLock = new object();
			initOk = true;
		}
		finally
		{
			if (!initOk)
			{
				base.Dispose(true);
			}
		}
	}

	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// The finally blocks make sure the base class is disposed even if releasing this level's
		// resources throws.
		if (disposing)
		{
			try
			{
				ReleaseAllResources();
			}
			finally
			{
				base.Dispose(true);
			}
			return;
		}
		try
		{
			ReleaseUnmanagedResourcesOnly();
		}
		finally
		{
			base.Dispose(false);
		}
	}
}
