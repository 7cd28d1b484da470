/*
 * Declares opaque value types that match native C++ classes by byte size alone. Each StructLayout
 * Size fixes how many bytes the struct takes, so arrays, pointers and fields of these types line
 * up with the native layout. The lone private field only sets alignment and leaves the contents
 * unreadable from managed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct CloudEnum
{
  private long mData;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CloudPathParser
{
  private long mData;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 88)]
internal struct CloudPidl
{
  private long mData;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 88)]
internal struct CloudPidlCache
{
  private long mData;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct CloudPidlEntry
{
  private long mData;
}

[StructLayout(LayoutKind.Sequential, Size = 2960)]
[NativeCppClass]
[UnsafeValueType]
internal struct ManualNestJob
{
  private long mData;
}

[StructLayout(LayoutKind.Sequential, Size = 168)]
[NativeCppClass]
internal struct MapFile
{
  private long mData;
}

/// <summary>
/// An int field gives this 8-byte struct 4-byte alignment, unlike the structs built on a long.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct Message
{
  private int mData;
}

[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
internal struct PatternSeamOption
{
  private long mData;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct localeinfo_struct
{
  private long mData;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 592)]
internal struct wShellInfo
{
  private int mData;
}
