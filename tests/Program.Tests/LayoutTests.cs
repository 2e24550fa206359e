using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Interop;
using Xunit;

namespace Program.Tests;

/// <summary>
/// Interop code copies native blocks into these layouts and back out with Marshal, so the tests do
/// the same and compare bytes, not declared sizes alone.
/// </summary>
public class LayoutTests
{
    /// <summary>
    /// Native code fills size bytes with distinct values; they are copied into a T, that T is copied
    /// by value, and the copy goes out into a second, zeroed block. Bytes a smaller T drops stay 0.
    /// </summary>
    private static (byte[] Written, byte[] Read) RoundTrip<T>(int size) where T : struct
    {
        IntPtr source = Marshal.AllocHGlobal(size), target = Marshal.AllocHGlobal(size);
        try
        {
            byte[] written = Enumerable.Range(1, size).Select(i => (byte)i).ToArray();
            byte[] read = new byte[size];
            Marshal.Copy(written, 0, source, size);
            Marshal.Copy(read, 0, target, size);
            T copy = Marshal.PtrToStructure<T>(source);
            Marshal.StructureToPtr(copy, target, false);
            Marshal.Copy(target, read, 0, size);
            return (written, read);
        }
        finally
        {
            Marshal.FreeHGlobal(source);
            Marshal.FreeHGlobal(target);
        }
    }

    [Fact]
    public void TagVariantKeepsAll24NativeBytes()
    {
        var (written, read) = RoundTrip<tagVARIANT>(0x18);
        Assert.Equal(written, read);
    }

    [Fact]
    public void LanguageSupportKeepsAll8NativeBytes()
    {
        var (written, read) = RoundTrip<LanguageSupport>(0x8);
        Assert.Equal(written, read);
    }

    /// <summary>
    /// Sizes of a union, its Record, RecordUnion and RecordFields, outermost first.
    /// </summary>
    private static int[] Sizes(Type union)
    {
        Type record = union.GetNestedType("Record", BindingFlags.NonPublic)!;
        Type recordUnion = record.GetNestedType("RecordUnion", BindingFlags.NonPublic)!;
        Type recordFields = recordUnion.GetNestedType("RecordFields", BindingFlags.NonPublic)!;
        return new[] { union, record, recordUnion, recordFields }.Select(Marshal.SizeOf).ToArray();
    }

    [Fact]
    public void AllEightUnionsDescribeTheSame24Bytes()
    {
        Type[] unions = typeof(tagVARIANT).GetNestedTypes(BindingFlags.NonPublic)
            .Where(t => t.Name.StartsWith("Union")).OrderBy(t => t.Name).ToArray();
        Assert.Equal(Enumerable.Range(1, 8).Select(i => "Union" + i), unions.Select(t => t.Name));
        Assert.Equal(new[] { 0x18, 0x18, 0x10, 0x10 }, Sizes(unions[0]));
        Assert.All(unions, union => Assert.Equal(Sizes(unions[0]), Sizes(union)));
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct AfterByte<T> where T : struct
    {
        public byte First;
        public T Block;
    }

    /// <summary>
    /// Native code expects both blocks on an 8-byte boundary wherever they sit in another struct;
    /// their long field is what aligns them after a single byte.
    /// </summary>
    [Fact]
    public void BothBlocksAlignTo8AfterAByte()
    {
        Assert.Equal(8, (int)Marshal.OffsetOf<AfterByte<tagVARIANT>>(nameof(AfterByte<tagVARIANT>.Block)));
        Assert.Equal(8, (int)Marshal.OffsetOf<AfterByte<LanguageSupport>>(nameof(AfterByte<LanguageSupport>.Block)));
    }
}
