// The string routines of the module: std.@string and std.wstring, as the 32-bit library had them.
// A string keeps its characters inline in its first 16 bytes while its capacity is below 16 bytes'
// worth (15 chars, 7 wide chars), else a block from operator new whose address lies in the first
// word (written zero-extended over the first 8 bytes, so that the routines that read it as a word
// and those that read it as a pointer agree); the size is at 16 and the capacity at 20, both in
// characters, with a null character after the last one.
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Largest size in characters that StringGrow accepts for a narrow string; a larger request
    /// throws "string too long" before anything changes.
    /// </summary>
    private const uint NarrowStringMax = 0xFFFFFFFEu;
    /// <summary>
    /// With these limits, (limit + 1) * width, the largest request StringReallocate can make, still
    /// fits in a uint: 0xFFFFFFFF narrow, 0xFFFFFFFE wide.
    /// </summary>
    private const uint WideStringMax = 0x7FFFFFFEu;

    // ---- the routines the module calls -------------------------------------------------------

    // basic_string<char>::_Tidy
    internal static void TidyString(std.@string* self, [MarshalAs(UnmanagedType.U1)] bool built, uint newSize)
    {
        StringTidy(self, 1, built, newSize);
    }

    // basic_string<wchar_t>::_Tidy
    internal static void TidyWideString(std.wstring* self, [MarshalAs(UnmanagedType.U1)] bool built, uint newSize)
    {
        StringTidy(self, 2, built, newSize);
    }

    // basic_string<wchar_t>::_Grow
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GrowWideString(std.wstring* self, uint newSize, [MarshalAs(UnmanagedType.U1)] bool trim)
    {
        // The result is true exactly when newSize > 0, telling the caller there are characters to
        // copy in and an end to set.
        return StringGrow(self, 2, newSize, trim);
    }

    // basic_string<char>::assign(right, offset, count)
    internal static std.@string* AssignString(std.@string* self, std.@string* right, uint offset, uint count)
    {
        // Count is clamped to what lies after offset, so count 100 from offset 4 of a 10-character
        // string takes 6.
        StringAssignFrom(self, 1, right, offset, count);
        return self;
    }

    // basic_string<char>::assign(pointer, count)
    internal static std.@string* AssignString(std.@string* self, sbyte* text, uint count)
    {
        // Text may point into this string's own characters; that case is moved within the buffer
        // instead of regrowing it.
        StringAssign(self, 1, (byte*)text, count);
        return self;
    }

    // basic_string<wchar_t>::assign(pointer, count)
    internal static std.wstring* AssignWideString(std.wstring* self, char* text, uint count)
    {
        StringAssign(self, 2, (byte*)text, count);
        return self;
    }

    // basic_string<char>::compare
    internal static int CompareString(std.@string* self, uint offset, uint n0, sbyte* text, uint count)
    {
        uint size = StringSize(self);
        if (size < offset)
        {
            // An offset equal to the size passes and compares an empty part; only an offset past
            // the end throws.
            _Xout_of_range("invalid string position");
        }
        if (size - offset < n0)
        {
            n0 = size - offset;
        }
        byte* mine = StringData(self, 1) + offset;
        uint shorter = n0 < count ? n0 : count;
        // Bytes are compared as unsigned, so 0x80 sorts after 'z'.
        for (uint index = 0; index < shorter; index++)
        {
            byte left = mine[index];
            byte right = (byte)text[index];
            if (left != right)
            {
                return left < right ? -1 : 1;
            }
        }
        // With an equal common prefix the shorter side is smaller: "ab" against "abc" gives -1.
        return n0 < count ? -1 : n0 == count ? 0 : 1;
    }

    // basic_string<wchar_t>::_Construct
    internal static void ConstructWideStringFromRange(std.wstring* self, std.ds first, std.ds last, std.forward_iterator_tag category)
    {
        // The distance between the two sbyte pointers counts source bytes, and each byte becomes
        // one wide character.
        uint count = (uint)(last._Ptr - first._Ptr);
        // When first equals last, StringGrow empties the string and returns false, so the copy and
        // the end are skipped.
        if (StringGrow(self, 2, count, false))
        {
            char* target = (char*)StringData(self, 2);
            for (uint index = 0; index < count; index++)
            {
                // The sbyte is sign-extended first, so a byte of -23 becomes 0xFFE9 rather than
                // 0x00E9.
                target[index] = (char)(short)first._Ptr[index];
            }
            StringSetEnd(self, 2, count);
        }
    }

    // ---- the shared implementation, for characters of 1 or 2 bytes ------------------------------

    private static uint StringSize(void* self) => *(uint*)((byte*)self + 16);

    private static uint StringCapacity(void* self) => *(uint*)((byte*)self + 20);

    private static uint StringInline(int width) => (uint)(16 / width);

    private static uint StringMax(int width) => width == 1 ? NarrowStringMax : WideStringMax;

    private static byte* StringData(void* self, int width)
    {
        // A capacity of 15 narrow characters keeps the data inline; 31 means the first word holds
        // the block's address.
        return StringCapacity(self) >= StringInline(width) ? (byte*)*(int*)self : (byte*)self;
    }

    private static void StringSetEnd(void* self, int width, uint size)
    {
        *(uint*)((byte*)self + 16) = size;
        byte* end = StringData(self, width) + size * (uint)width;
        // The null terminator is one zero byte, or two for a wide character, right after size
        // characters.
        end[0] = 0;
        if (width == 2)
        {
            end[1] = 0;
        }
    }

    private static void StringTidy(void* self, int width, bool built, uint newSize)
    {
        // Only a built string with a heap block frees anything; its first newSize characters are
        // moved back inline first, so the callers here pass newSize below the inline count (at
        // most 15 or 7).
        if (built && StringCapacity(self) >= StringInline(width))
        {
            // The address is read before the copy because moving characters into the first bytes
            // overwrites that word.
            byte* block = (byte*)*(int*)self;
            if (newSize > 0)
            {
                memmove(self, block, newSize * (uint)width);
            }
            delete(block);
        }
        *(uint*)((byte*)self + 20) = StringInline(width) - 1;
        StringSetEnd(self, width, newSize);
    }

    private static void StringReallocate(void* self, int width, uint newSize, uint keep)
    {
        // Rounding with the mask asks for one less than a multiple of 16 bytes, leaving room for
        // the null: a narrow request for 20 becomes 31, which is 32 bytes with the null.
        uint mask = width == 1 ? 15u : 7u;
        uint capacity = StringCapacity(self);
        uint newCapacity = newSize | mask;
        if (StringMax(width) < newCapacity)
        {
            newCapacity = newSize;
        }
        else if (capacity / 2 > newCapacity / 3 && capacity <= StringMax(width) - capacity / 2)
        {
            newCapacity = capacity + capacity / 2;
        }
        byte* block = (byte*)@new((newCapacity + 1) * (uint)width);
        // A failed allocation is retried once at exactly newSize; a second failure throws
        // bad_alloc.
        if (block == null)
        {
            newCapacity = newSize;
            block = (byte*)@new((newCapacity + 1) * (uint)width);
            if (block == null)
            {
                _Xbad_alloc();
            }
        }
        if (keep > 0)
        {
            // The first keep characters are copied while the old data is still in place.
            memmove(block, StringData(self, width), keep * (uint)width);
        }
        // This frees the old block and must come before the new address is stored, or it would
        // delete the new block; the capacity and size it writes are then overwritten.
        StringTidy(self, width, true, 0);
        *(long*)self = (long)(nint)block;
        *(uint*)((byte*)self + 20) = newCapacity;
        StringSetEnd(self, width, keep);
    }

    private static bool StringGrow(void* self, int width, uint newSize, bool trim)
    {
        // The limit is checked before any state changes, so a throw leaves the string as it was.
        if (StringMax(width) < newSize)
        {
            _Xlength_error("string too long");
        }
        uint size = StringSize(self);
        if (StringCapacity(self) < newSize)
        {
            StringReallocate(self, width, newSize, size);
        }
        else if (trim && newSize < StringInline(width))
        {
            // A trim with a small enough target moves the data back inline, keeping at most
            // newSize characters: size 10 trimmed to 5 keeps 5.
            StringTidy(self, width, true, newSize < size ? newSize : size);
        }
        else if (newSize == 0)
        {
            // A request for zero empties the string but keeps its storage.
            StringSetEnd(self, width, 0);
        }
        return newSize > 0;
    }

    private static void StringAssign(void* self, int width, byte* text, uint count)
    {
        byte* data = StringData(self, width);
        uint size = StringSize(self);
        // Text counts as part of this string when it lies in [data, data + size characters).
        if (text != null && data <= text && text < data + size * (uint)width)
        {
            // The byte distance becomes a character offset: wide text 6 bytes past data is offset
            // 3.
            StringAssignOwn(self, width, (uint)((text - data) / width), count);
            return;
        }
        if (StringGrow(self, width, count, false))
        {
            memmove(StringData(self, width), text, count * (uint)width);
            StringSetEnd(self, width, count);
        }
    }

    private static void StringAssignFrom(void* self, int width, void* right, uint offset, uint count)
    {
        uint rightSize = StringSize(right);
        if (rightSize < offset)
        {
            _Xout_of_range("invalid string position");
        }
        uint taken = rightSize - offset < count ? rightSize - offset : count;
        if (self == right)
        {
            // Assigning from itself reuses the in-place move, so no new storage is made.
            StringAssignOwn(self, width, offset, taken);
        }
        else if (StringGrow(self, width, taken, false))
        {
            memmove(StringData(self, width), StringData(right, width) + offset * (uint)width, taken * (uint)width);
            StringSetEnd(self, width, taken);
        }
    }

    private static void StringAssignOwn(void* self, int width, uint offset, uint count)
    {
        uint size = StringSize(self);
        // Offset is at most size for both callers, so size - offset does not wrap.
        uint taken = size - offset < count ? size - offset : count;
        byte* data = StringData(self, width);
        // memmove is needed because source and target overlap in the same buffer; the capacity
        // stays as it was.
        memmove(data, data + offset * (uint)width, taken * (uint)width);
        StringSetEnd(self, width, taken);
    }
}
