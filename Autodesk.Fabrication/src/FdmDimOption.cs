/*
 * Wraps a native dimension-option record held by pointer, exposing its id and a set of boolean
 * flags read through native query functions. Each flag getter passes the pointer to a native call
 * and keeps the wrapper alive until that call returns. An explicit dispose releases managed and
 * then unmanaged resources, while the finalizer path frees only the native block. Release nulls
 * the pointer, so a second release does nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication;

internal class FdmDimOption : APIObject
{
	public enum InternalPatternDimensionComboTypes
	{
		FirstOption = 1000000,
		Dependent = 1100000,
		Calculated = 1100001
	}

	/// <summary>
	/// Owned native record: the constructor stores the pointer it is given and
	/// ReleaseUnmanagedResources frees it, so it must not be freed by anyone else.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal unsafe DimOptionInfo* mNativeInfo;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal List<string> mOptions;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal object mLock;

	/// <summary>
	/// Reads the record's first four bytes as the id; this is valid only before disposal, because
	/// release sets the pointer to null.
	/// </summary>
	public unsafe int Id => *(int*)mNativeInfo;

	public unsafe bool IsVisible
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool result = Module1.DimOption_IsVisible(mNativeInfo) != 0;
			// Keeps this wrapper reachable until the native call finishes, so the finalizer cannot
			// free mNativeInfo while the call is still using it.
			GC.KeepAlive(this);
			return result;
		}
	}

	public unsafe bool IsFixed
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool result = Module1.DimOption_IsFixed(mNativeInfo) != 0;
			GC.KeepAlive(this);
			return result;
		}
	}

	public unsafe bool IsProductListed
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool result = Module1.DimOption_IsProductListed(mNativeInfo) != 0;
			GC.KeepAlive(this);
			return result;
		}
	}

	public unsafe bool IsLinear
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool result = Module1.DimOption_IsLinear(mNativeInfo) != 0;
			GC.KeepAlive(this);
			return result;
		}
	}

	public unsafe bool IsCalculated
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool result = Module1.DimOption_IsCalculated(mNativeInfo) != 0;
			GC.KeepAlive(this);
			return result;
		}
	}

	public unsafe bool IsDependent
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool result = Module1.DimOption_IsDependent(mNativeInfo) != 0;
			GC.KeepAlive(this);
			return result;
		}
	}

	public unsafe bool IsOption
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool result = Module1.DimOption_IsOption(mNativeInfo) != 0;
			GC.KeepAlive(this);
			return result;
		}
	}

	public unsafe bool IsLocked
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool result = Module1.DimOption_IsLocked(mNativeInfo) != 0;
			GC.KeepAlive(this);
			return result;
		}
	}

	public unsafe bool IsValue
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool result = Module1.DimOption_IsValue(mNativeInfo) != 0;
			GC.KeepAlive(this);
			return result;
		}
	}

	private void ReleaseAllResources()
	{
		ReleaseManagedResources();
		ReleaseUnmanagedResources();
	}

	private void FinalizeInstance()
	{
		ReleaseUnmanagedResources();
	}

	protected override void ReleaseManagedResources()
	{
	}

	protected override unsafe void ReleaseUnmanagedResources()
	{
		DimOptionInfo* nativeInfo = mNativeInfo;
		// Checking for null makes a repeated release, from both Dispose and the finalizer, a
		// no-op.
		if (nativeInfo != null)
		{
			Module1.DimOption_Destroy(nativeInfo);
			// The size passed must match the native allocation of 176 bytes; DimOption_Destroy runs first
			// so the block's own contents are released before the memory goes.
			Module1.delete((void*)nativeInfo, 176uL);
			mNativeInfo = null;
		}
	}

	internal unsafe FdmDimOption(DimOptionInfo* info)
	{
		mLock = new object();
		bool initOk = false;
		try
		{
			mNativeInfo = info;
			mOptions = new List<string>();
			initOk = true;
		}
		finally
		{
			// If the try block throws, initOk stays false and the partly built object is disposed
			// at once.
			if (!initOk)
			{
				base.Dispose(true);
			}
		}
	}

	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// True comes from an explicit Dispose and releases everything; false is the finalizer
		// path, which frees only native memory.
		if (disposing)
		{
			try
			{
				ReleaseAllResources();
			}
			finally
			{
				// The finally block ensures the base class still completes its disposal even if
				// releasing resources throws.
				base.Dispose(true);
			}
		}
		else
		{
			try
			{
				FinalizeInstance();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
