using System;
using System.Runtime.InteropServices;
using Interop;

// Native code fills a block, interop code copies it into the managed layout and hands it back out
// into a second block. The layouts' sizes make sure no byte is lost on the way.
Copy<tagVARIANT>();
Copy<LanguageSupport>();

static void Copy<T>() where T : struct
{
    int size = Marshal.SizeOf<T>();
    IntPtr native = Marshal.AllocHGlobal(size), handedBack = Marshal.AllocHGlobal(size);
    try
    {
        for (int i = 0; i < size; i++)
            Marshal.WriteByte(native, i, (byte)(0xA0 + i));
        T value = Marshal.PtrToStructure<T>(native);
        Marshal.StructureToPtr(value, handedBack, false);
        byte[] first = new byte[size], second = new byte[size];
        Marshal.Copy(native, first, 0, size);
        Marshal.Copy(handedBack, second, 0, size);
        Console.WriteLine($"{typeof(T).Name}, 0x{size:X} bytes");
        Console.WriteLine($"  native:      {Convert.ToHexString(first)}");
        Console.WriteLine($"  handed back: {Convert.ToHexString(second)}");
        Console.WriteLine($"  equal:       {first.AsSpan().SequenceEqual(second)}");
    }
    finally
    {
        Marshal.FreeHGlobal(native);
        Marshal.FreeHGlobal(handedBack);
    }
}
