// Stand-in for the C runtime and C++ runtime routines that the decompiled module 004_AdvMdl calls
// (memmove, _atexit_m, the bad-allocation throw, InterlockedDecrement); compiled into that module.
using System;
using System.Collections.Generic;
using System.Threading;

internal unsafe partial class Module1
{
    private static readonly List<nint> AtExitFunctions = new List<nint>();
    private static bool atExitHooked;

    /// <summary>memmove: copies <paramref name="count"/> bytes, the ranges may overlap; returns the target.</summary>
    internal static void* memmove(void* target, void* source, uint count)
    {
        Buffer.MemoryCopy(source, target, count, count);
        return target;
    }

    /// <summary>
    /// _atexit_m: registers a function to run when the process ends, after those registered later,
    /// as the C runtime does for a static object's destructor. Returns 0.
    /// </summary>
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

    /// <summary>Runs the registered functions, the last registered first, each once.</summary>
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

    /// <summary>std::_Xbad_alloc: throws the bad-allocation exception.</summary>
    internal static void bxf()
    {
        throw new OutOfMemoryException("bad allocation");
    }

    /// <summary>InterlockedDecrement: decrements the word atomically and returns the new value.</summary>
    internal static int InterlockedDecrement(int* addend)
    {
        return Interlocked.Decrement(ref *addend);
    }
}

internal partial class Module1
{
    /// <summary>std::_Xout_of_range: throws out_of_range.</summary>
    internal static void _Xout_of_range(string message)
    {
        throw new ArgumentOutOfRangeException(null, message);
    }

    /// <summary>std::_Xlength_error: throws length_error.</summary>
    internal static void _Xlength_error(string message)
    {
        throw new InvalidOperationException(message);
    }
}
