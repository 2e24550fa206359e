/*
 * Declares opaque, fixed-size value types marked as native C++ types, so managed code can hold,
 * copy and pass them by value with the right byte size and alignment without reading their
 * contents. Each struct has one private long, and a StructLayout Size sets its total length, so
 * only its size and the 8-byte alignment from the long are visible to managed code. Nested types
 * are declarations only and add no bytes to the type that encloses them. Nothing here has methods
 * or shared state, so these types matter only through their sizes when placed in memory or
 * marshalled.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Size 0x18 makes the struct 24 bytes: the long fills the first 8 and the remaining 16 are unnamed
/// padding. Any size change must be matched by the native layout it is exchanged with.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x18)]
[NativeCppClass]
internal struct tagVARIANT
{
    /// <summary>
    /// As the only field, this long gives the struct its 8-byte alignment; it is private and
    /// nothing here reads it, so copies carry the bytes along unchanged.
    /// </summary>
    private long data;

    /// <summary>
    /// UnsafeValueType marks the type as holding a buffer that could overflow, so the runtime
    /// applies stack buffer overrun checks where it is a local. The explicit layout still totals 24
    /// bytes through Size, even with one field.
    /// </summary>
    [NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Explicit, Size=0x18)]
    internal struct Union1
    {
        /// <summary>
        /// Offset 0 places the long at the start; any field added to this explicit layout needs its
        /// own FieldOffset, and fields that share an offset overlap as in a native union.
        /// </summary>
        [FieldOffset(0)]
        private long data;
        /// <summary>
        /// Record is a nested type, not a field, so Union1 stays 24 bytes; Record is itself 24
        /// bytes, the same size as the type that encloses it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size=0x18), NativeCppClass]
        internal struct Record
        {
            private long data;
            /// <summary>
            /// RecordUnion is 16 bytes: the long at offset 0 plus 8 unnamed bytes.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size=0x10), NativeCppClass]
            internal struct RecordUnion
            {
                [FieldOffset(0)]
                private long data;
                /// <summary>
                /// RecordFields is also 16 bytes, so it and RecordUnion have identical size and
                /// alignment.
                /// </summary>
                [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
                internal struct RecordFields
                {
                    private long data;
                }
            }
        }
    }

    /// <summary>
    /// Union2 repeats Union1's sizes and nesting, but it is a distinct type, so a Union1 value
    /// cannot be assigned to it without an explicit reinterpretation of the bytes.
    /// </summary>
    [NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Explicit, Size=0x18)]
    internal struct Union2
    {
        [FieldOffset(0)]
        private long data;
        [StructLayout(LayoutKind.Sequential, Size=0x18), NativeCppClass]
        internal struct Record
        {
            private long data;
            [StructLayout(LayoutKind.Explicit, Size=0x10), NativeCppClass]
            internal struct RecordUnion
            {
                [FieldOffset(0)]
                private long data;
                [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
                internal struct RecordFields
                {
                    private long data;
                }
            }
        }
    }

    /// <summary>
    /// The attributes here are in a different order than on Union1 and Union2, which has no effect
    /// on size or layout.
    /// </summary>
    [UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Explicit, Size=0x18)]
    internal struct Union3
    {
        [FieldOffset(0)]
        private long data;
        [StructLayout(LayoutKind.Sequential, Size=0x18), NativeCppClass]
        internal struct Record
        {
            private long data;
            [StructLayout(LayoutKind.Explicit, Size=0x10), NativeCppClass]
            internal struct RecordUnion
            {
                [FieldOffset(0)]
                private long data;
                [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
                internal struct RecordFields
                {
                    private long data;
                }
            }
        }
    }

    /// <summary>
    /// Union4 through Union8 keep the same 24-byte outer, 24-byte Record and 16-byte inner sizes,
    /// each as a separate type.
    /// </summary>
    [UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Explicit, Size=0x18)]
    internal struct Union4
    {
        [FieldOffset(0)]
        private long data;
        [StructLayout(LayoutKind.Sequential, Size=0x18), NativeCppClass]
        internal struct Record
        {
            private long data;
            [StructLayout(LayoutKind.Explicit, Size=0x10), NativeCppClass]
            internal struct RecordUnion
            {
                [FieldOffset(0)]
                private long data;
                [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
                internal struct RecordFields
                {
                    private long data;
                }
            }
        }
    }

    [NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Explicit, Size=0x18)]
    internal struct Union5
    {
        [FieldOffset(0)]
        private long data;
        [StructLayout(LayoutKind.Sequential, Size=0x18), NativeCppClass]
        internal struct Record
        {
            private long data;
            [StructLayout(LayoutKind.Explicit, Size=0x10), NativeCppClass]
            internal struct RecordUnion
            {
                [FieldOffset(0)]
                private long data;
                [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
                internal struct RecordFields
                {
                    private long data;
                }
            }
        }
    }

    [UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Explicit, Size=0x18)]
    internal struct Union6
    {
        [FieldOffset(0)]
        private long data;
        [StructLayout(LayoutKind.Sequential, Size=0x18), NativeCppClass]
        internal struct Record
        {
            private long data;
            [StructLayout(LayoutKind.Explicit, Size=0x10), NativeCppClass]
            internal struct RecordUnion
            {
                [FieldOffset(0)]
                private long data;
                [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
                internal struct RecordFields
                {
                    private long data;
                }
            }
        }
    }

    [UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Explicit, Size=0x18)]
    internal struct Union7
    {
        [FieldOffset(0)]
        private long data;
        [StructLayout(LayoutKind.Sequential, Size=0x18), NativeCppClass]
        internal struct Record
        {
            private long data;
            [StructLayout(LayoutKind.Explicit, Size=0x10), NativeCppClass]
            internal struct RecordUnion
            {
                [FieldOffset(0)]
                private long data;
                [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
                internal struct RecordFields
                {
                    private long data;
                }
            }
        }
    }

    [UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Explicit, Size=0x18)]
    internal struct Union8
    {
        [FieldOffset(0)]
        private long data;
        [StructLayout(LayoutKind.Sequential, Size=0x18), NativeCppClass]
        internal struct Record
        {
            private long data;
            [StructLayout(LayoutKind.Explicit, Size=0x10), NativeCppClass]
            internal struct RecordUnion
            {
                [FieldOffset(0)]
                private long data;
                [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass]
                internal struct RecordFields
                {
                    private long data;
                }
            }
        }
    }
}

namespace Interop
{
    /// <summary>
    /// LanguageSupport is 8 bytes, exactly the size of its long, so no padding follows the field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=0x8), NativeCppClass]
    internal struct LanguageSupport
    {
        /// <summary>
        /// This long sets the 8-byte alignment and fills the whole struct; if the native type
        /// grows, Size must be raised here as well.
        /// </summary>
        private long data;
    }
}
