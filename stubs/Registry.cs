// Stands in for the host's native engine: every native struct the stand-in hands out is allocated
// once per engine record, at a stable address, and maps back to that record here.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.Json.Serialization;

namespace FabricationCore.Internal
{
    internal static unsafe class Registry
    {
        private static readonly Dictionary<IntPtr, object> sRecords = new Dictionary<IntPtr, object>();
        private static readonly Dictionary<string, IntPtr> sTexts = new Dictionary<string, IntPtr>();

        /// <summary>
        /// Allocates a zeroed native block for the record and remembers whose it is.
        /// </summary>
        internal static IntPtr Allocate(object record, int size)
        {
            IntPtr native = Marshal.AllocHGlobal(size);
            new Span<byte>((void*)native, size).Clear();
            lock (sRecords)
            {
                sRecords[native] = record;
            }
            return native;
        }

        /// <summary>
        /// The record behind a native pointer, or null for null or a pointer of another kind.
        /// </summary>
        internal static T Find<T>(void* native) where T : class
        {
            if (native == null)
                return null;
            lock (sRecords)
            {
                return sRecords.TryGetValue((IntPtr)native, out object record) ? record as T : null;
            }
        }

        /// <summary>
        /// A NUL-terminated UTF-16 copy of the text; each distinct text is kept for the session, so
        /// the pointer stays valid while the caller copies it.
        /// </summary>
        internal static char* Text(string text)
        {
            text ??= string.Empty;
            lock (sTexts)
            {
                if (!sTexts.TryGetValue(text, out IntPtr native))
                {
                    native = Marshal.StringToHGlobalUni(text);
                    sTexts[text] = native;
                }
                return (char*)native;
            }
        }

        /// <summary>
        /// The managed copy of a native string; null reads as empty.
        /// </summary>
        internal static string Read(char* text)
        {
            return text == null ? string.Empty : new string(text);
        }
    }

    /// <summary>
    /// An engine record and its native struct, allocated on first use.
    /// </summary>
    internal abstract unsafe class NativeRecord<T> where T : unmanaged
    {
        private T* mNative;

        [JsonIgnore]
        internal T* Native
        {
            get
            {
                if (mNative == null)
                    mNative = (T*)Registry.Allocate(this, Math.Max(sizeof(T), 8));
                return mNative;
            }
        }
    }
}
