// The module's static state: ToolsEnabled (which DisableTools sets) and the six static objects
// whose destructors (DestroyStaticString1 to DestroyStaticBuffer) RegisterAtExit1 to 6 hand to
// _atexit_m, one each, after the objects are made.
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static bool ToolsEnabled = true;

    /// <summary>
    /// Sequential layout puts the six objects back to back in 164 bytes: three 24-byte strings, a
    /// 12-byte vector, a 16-byte vector&lt;bool&gt; and a 64-byte stringbuf.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct StaticObjects
    {
        public std.@string String1;
        public std.@string String2;
        public std.wstring WideString;
        public std.fz BitTables;
        public std.fy Bits;
        public std.stringbuf Buffer;
    }

    /// <summary>
    /// Built once by the static initializer; the destroy methods below empty its members in place
    /// and leave the block itself allocated.
    /// </summary>
    internal static readonly StaticObjects* Statics = MakeStatics();

    private static StaticObjects* MakeStatics()
    {
        StaticObjects* statics = (StaticObjects*)@new((uint)sizeof(StaticObjects));
        if (statics == null)
        {
            _Xbad_alloc();
        }
        // With built false nothing is freed: each string just becomes empty and inline, with
        // capacity 15 (7 for the wide one) and size 0.
        TidyString(&statics->String1, false, 0u);
        TidyString(&statics->String2, false, 0u);
        TidyWideString(&statics->WideString, false, 0u);
        return statics;
    }

    internal static void DestroyStaticString1()
    {
        // With built true, a heap block, if the string has one, is deleted before the string is
        // reset to empty.
        TidyString(&Statics->String1, true, 0u);
    }

    internal static void DestroyStaticString2()
    {
        TidyString(&Statics->String2, true, 0u);
    }

    internal static void DestroyStaticWideString()
    {
        TidyWideString(&Statics->WideString, true, 0u);
    }

    internal static void DestroyStaticBitTables()
    {
        Tidy(&Statics->BitTables);
    }

    internal static void DestroyStaticBits()
    {
        // The first three words are handed over as a vector<unsigned int>; that view does not
        // cover the bit count, so the bit count is cleared next.
        Destroy((std.jv*)&Statics->Bits);
        Statics->Bits._Mysize = 0;
    }

    internal static void DestroyStaticBuffer()
    {
        Tidy(&Statics->Buffer);
    }
}
