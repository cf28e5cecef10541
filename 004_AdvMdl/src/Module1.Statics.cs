// The module's static state: tx (whether the tools are enabled, DisableTools) and the six static
// objects whose destructors (aqf, aqj, aql, aqn, aqp, aqr) RegisterAtExit1 to 6 hand to _atexit_m,
// one each, after the objects are made.
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static bool tx = true;

    [StructLayout(LayoutKind.Sequential)]
    internal struct StaticObjects
    {
        public std.de String1;
        public std.de String2;
        public std.fr WideString;
        public std.fz BitTables;
        public std.fy Bits;
        public std.gk Buffer;
    }

    internal static readonly StaticObjects* Statics = MakeStatics();

    private static StaticObjects* MakeStatics()
    {
        StaticObjects* statics = (StaticObjects*)@new((uint)sizeof(StaticObjects));
        if (statics == null)
        {
            bxf();
        }
        alk(&statics->String1, false, 0u);
        alk(&statics->String2, false, 0u);
        blu(&statics->WideString, false, 0u);
        return statics;
    }

    internal static void aqf()
    {
        alk(&Statics->String1, true, 0u);
    }

    internal static void aqj()
    {
        alk(&Statics->String2, true, 0u);
    }

    internal static void aql()
    {
        blu(&Statics->WideString, true, 0u);
    }

    internal static void aqn()
    {
        Tidy(&Statics->BitTables);
    }

    internal static void aqp()
    {
        bkm((std.jv*)&Statics->Bits);
        Statics->Bits._Mysize = 0;
    }

    internal static void aqr()
    {
        Tidy(&Statics->Buffer);
    }
}
