// Stand-in for the C++ runtime's operator new and delete (and new[] / delete[]) that the decompiled
// 32-bit module 004_AdvMdl calls; compiled into that module.
//
// The module keeps pointers in 32-bit words, so its memory must lie below 2 GiB, where such a word
// holds the whole address. This allocator reserves one region there with libc mmap (an address
// hint, no MAP_FIXED, so nothing already mapped is touched) and hands out zeroed blocks of
// power-of-two size classes from it, reusing freed blocks of the same class. A request that the
// region cannot meet returns null, and the module's callers then throw (_Xbad_alloc).
using System;
using System.Runtime.InteropServices;

internal static unsafe class LowMemory
{
    private const long Limit = 0x80000000L;
    private const int HeaderSize = 8;     // the block's size class, kept before the caller's bytes
    private const int MinClass = 4;       // 16-byte blocks
    private const int MaxClass = 30;      // 1 GiB blocks

    private static readonly object Gate = new object();
    private static readonly nint[] FreeLists = new nint[MaxClass + 1];
    private static byte* regionNext;
    private static byte* regionEnd;

    internal static void* Allocate(ulong size)
    {
        int sizeClass = MinClass;
        while (sizeClass <= MaxClass && (1UL << sizeClass) < size + HeaderSize)
        {
            sizeClass++;
        }
        if (sizeClass > MaxClass)
        {
            return null;
        }
        lock (Gate)
        {
            if (regionNext == null)
            {
                Reserve();
            }
            byte* block = (byte*)FreeLists[sizeClass];
            if (block != null)
            {
                FreeLists[sizeClass] = *(nint*)(block + HeaderSize);
            }
            else
            {
                if ((ulong)(regionEnd - regionNext) < 1UL << sizeClass)
                {
                    return null;
                }
                block = regionNext;
                regionNext += 1L << sizeClass;
            }
            NativeMemory.Clear(block, (nuint)(1UL << sizeClass));
            *(long*)block = sizeClass;
            return block + HeaderSize;
        }
    }

    internal static void Free(void* memory)
    {
        if (memory == null)
        {
            return;
        }
        byte* block = (byte*)memory - HeaderSize;
        lock (Gate)
        {
            int sizeClass = (int)*(long*)block;
            *(nint*)(block + HeaderSize) = FreeLists[sizeClass];
            FreeLists[sizeClass] = (nint)block;
        }
    }

    private static void Reserve()
    {
        const int protReadWrite = 3;                                        // PROT_READ | PROT_WRITE
        const int privateAnonymous = 0x02 | 0x20 | 0x4000;                  // MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE
        foreach (long length in new[] { 0x40000000L, 0x10000000L })
        {
            foreach (long hint in new[] { 0x10000000L, 0x20000000L, 0x30000000L, 0x08000000L })
            {
                byte* region = (byte*)mmap((void*)hint, (nuint)length, protReadWrite, privateAnonymous, -1, 0);
                if (region == (byte*)-1)
                {
                    continue;
                }
                if ((long)region + length <= Limit)
                {
                    regionNext = region;
                    regionEnd = region + length;
                    return;
                }
                munmap(region, (nuint)length);
            }
        }
        throw new OutOfMemoryException("no memory could be reserved below 2 GiB");
    }

    [DllImport("libc")]
    private static extern void* mmap(void* addr, nuint length, int prot, int flags, int fd, nint offset);

    [DllImport("libc")]
    private static extern int munmap(void* addr, nuint length);
}

internal unsafe partial class Module1
{
    internal static void* @new(uint size)
    {
        return LowMemory.Allocate(size);
    }

    internal static void delete(void* memory)
    {
        LowMemory.Free(memory);
    }

    internal static void delete(void* memory, void* place)
    {
    }

    // operator new[]
    internal static void* NewArray(uint size)
    {
        return LowMemory.Allocate(size);
    }

    // operator delete[]
    internal static void DeleteArray(void* memory)
    {
        LowMemory.Free(memory);
    }
}
