/*
 * Base for the API's event arguments: a status plus a cancel flag that only takes a value when the
 * event was raised as cancellable.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication.Events;

public abstract class FabricationAPIEventArgs : EventArgs
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FabricationAPIEventStatus mStatus;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal bool mCanCancel;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal bool mCancel;

	public FabricationAPIEventStatus Status => mStatus;

	public bool CanCancel
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return mCanCancel;
		}
	}

	public bool Cancel
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return mCancel;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			// Writes are ignored when the event cannot be cancelled, so Cancel stays false there.
			if (mCanCancel)
			{
				mCancel = value;
			}
		}
	}

	internal FabricationAPIEventArgs([MarshalAs(UnmanagedType.U1)] bool canCancel)
	{
		mCanCancel = canCancel;
	}
}
