// Stand-in for the C runtime and C++ runtime routines that the decompiled module 004_AdvMdl calls
// (memmove, _atexit_m, the bad-allocation throw, InterlockedDecrement); compiled into that module.
using System;
using System.Collections.Generic;
using System.Threading;

internal unsafe partial class Module1
{
    private static readonly List<nint> AtExitFunctions = new List<nint>();
    private static bool atExitHooked;

    internal static void* memmove(void* target, void* source, uint count)
    {
        Buffer.MemoryCopy(source, target, count, count);
        return target;
    }

    internal static int _atexit_m(delegate*<void> function)
    {
        lock (AtExitFunctions)
        {
            AtExitFunctions.Add((nint)function);
            if (!atExitHooked)
            {
                AppDomain.CurrentDomain.ProcessExit += (sender, args) => RunAtExit();
                atExitHooked = true;
            }
        }
        return 0;
    }

    internal static void RunAtExit()
    {
        while (true)
        {
            nint function;
            lock (AtExitFunctions)
            {
                if (AtExitFunctions.Count == 0)
                {
                    return;
                }
                function = AtExitFunctions[AtExitFunctions.Count - 1];
                AtExitFunctions.RemoveAt(AtExitFunctions.Count - 1);
            }
            ((delegate*<void>)function)();
        }
    }

    internal static void _Xbad_alloc()
    {
        throw new OutOfMemoryException("bad allocation");
    }

    internal static int InterlockedDecrement(int* addend)
    {
        return Interlocked.Decrement(ref *addend);
    }
}

internal partial class Module1
{
    internal static void _Xout_of_range(string message)
    {
        throw new ArgumentOutOfRangeException(null, message);
    }

    internal static void _Xlength_error(string message)
    {
        // The C++ runtime throws std::length_error here. This stub throws
        // InvalidOperationException instead, so, unlike the exception from _Xout_of_range, it is
        // not an ArgumentException.
        throw new InvalidOperationException(message);
    }
}
