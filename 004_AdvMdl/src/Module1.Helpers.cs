/*
 * Low-level helpers that work on raw object layouts through fixed byte offsets: node and array
 * allocation, vector clearing and teardown, element copying, narrow and wide string construction,
 * moving and comparison, reference-counted _bstr_t data, CComVariant copy and clear, field setters
 * for GTCNCWriterForBeams, and fixed-width number formatting. Narrow strings keep their length at
 * offset 16 and capacity at 20, and use an inline buffer until capacity reaches 16 (8 for wide
 * strings), so every accessor picks the buffer by that capacity test. Vectors are three words
 * (first, last, end). String constructors zero length and capacity and tidy before assigning, so
 * the assign step starts from a valid empty string.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns null memory for a zero count without allocating; otherwise allocates _Count nodes of
    /// 520 bytes each and reports failure through _Xbad_alloc.
    /// </summary>
    internal unsafe static std.iq* AllocateNodes(uint _Count, std.iq* hint)
    {
        void* memory = null;
        if (_Count != 0)
        {
            // The cap keeps _Count * 520 inside uint: 8259552 * 520 = 4294967040, while one more
            // node would give 4294967560 and wrap around.
            if (_Count > 8259552)
            {
                _Xbad_alloc();
                return null;
            }
            memory = @new(_Count * 520);
            if (memory == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (std.iq*)memory;
    }
    /// <summary>
    /// Same scheme as the 520-byte overload, with 328-byte nodes.
    /// </summary>
    internal unsafe static std.iw* AllocateNodes(uint _Count, std.iw* hint)
    {
        void* memory = null;
        if (_Count != 0)
        {
            // 13094412 * 328 = 4294967136, the largest product that still fits in uint.
            if (_Count > 13094412)
            {
                _Xbad_alloc();
                return null;
            }
            memory = @new(_Count * 328);
            if (memory == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (std.iw*)memory;
    }
    /// <summary>
    /// Same scheme again, with 44-byte nodes.
    /// </summary>
    internal unsafe static std.jg* AllocateNodes(uint _Count, std.jg* hint)
    {
        void* memory = null;
        if (_Count != 0)
        {
            // 97612893 * 44 = 4294967292, just under the uint maximum.
            if (_Count > 97612893)
            {
                _Xbad_alloc();
                return null;
            }
            memory = @new(_Count * 44);
            if (memory == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (std.jg*)memory;
    }
    /// <summary>
    /// Grows storage only when the requested capacity is at least the current length and differs
    /// from the current capacity, so a request below the length never truncates.
    /// </summary>
    internal unsafe static void ReserveWideString(std.wstring* self, uint _Newcap)
    {
        uint _Oldsize = *(uint*)((byte*)self + 16);
        if (_Oldsize <= _Newcap && *(uint*)((byte*)self + 20) != _Newcap)
        {
            // On success the saved length is written back and a terminator placed after it, so the
            // text keeps its length in the regrown buffer.
            if (GrowWideString(self, _Newcap, true))
            {
                *(uint*)((byte*)self + 16) = _Oldsize;
                char* buffer = *(uint*)((byte*)self + 20) >= 8 ? *(char**)self : (char*)self;
                buffer[_Oldsize] = '\0';
            }
        }
    }
    internal unsafe static void bdz(kb* self)
    {
    }
    internal unsafe static void bee(kc* self)
    {
    }
    /// <summary>
    /// These overloads pass the non-scalar tag so each element is copied through the
    /// element-by-element path rather than a raw memmove.
    /// </summary>
    internal unsafe static std.fx* UninitializedCopy(std.fx* _First, std.fx* _Last, std.fx* _Dest, std.ib* _Al)
    {
        return UninitializedCopy(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal unsafe static std.ga* UninitializedCopy(std.ga* _First, std.ga* _Last, std.ga* _Dest, std.ic* _Al)
    {
        return UninitializedCopy(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal unsafe static bi* UninitializedCopy(bi* _First, bi* _Last, bi* _Dest, std.ie* _Al)
    {
        return UninitializedCopy(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal unsafe static std.n* UninitializedCopy(std.n* _First, std.n* _Last, std.n* _Dest, std.ig* _Al)
    {
        return UninitializedCopy(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    /// <summary>
    /// This node type owns no string, so the node block is simply released.
    /// </summary>
    internal unsafe static void DestroyNode(std.ft* self, std.hv* _Newnode)
    {
        delete(_Newnode);
    }
    /// <summary>
    /// The node's string at offset 16 is tidied with its heap buffer freed before the node itself
    /// is deleted; deleting the node alone would leak that buffer.
    /// </summary>
    internal unsafe static void DestroyNode(std.fu* self, std.hy* _Newnode)
    {
        var _Value = (std.@string*)((byte*)_Newnode + 16);
        TidyString(_Value, true, 0U);
        delete(_Newnode);
    }
    internal unsafe static void DestroyNode(std.ha* self, std.jg* _Newnode)
    {
        var _Value = (std.@string*)((byte*)_Newnode + 16);
        TidyString(_Value, true, 0U);
        delete(_Newnode);
    }
    /// <summary>
    /// Element count is (last - first) shifted right by 4, so elements are 16 bytes; for first 1000
    /// and last 1048 the count is 3.
    /// </summary>
    internal unsafe static uint Count(std.fx* self)
    {
        return (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 4);
    }
    /// <summary>
    /// Destroys every element but keeps the storage: last is set back to first and the end word is
    /// untouched, so capacity stays available.
    /// </summary>
    internal unsafe static void Clear(std.fx* self)
    {
        var items = (int*)self;
        OrphanAll((std._Container_base0*)self);
        DestroyRange(self, (std.fy*)items[0], (std.fy*)items[1]);
        items[1] = items[0];
    }
    /// <summary>
    /// Full teardown: when first is null nothing is allocated and the call does nothing; otherwise
    /// elements are destroyed, the block freed and all three words zeroed so a second call is
    /// harmless.
    /// </summary>
    internal unsafe static void Tidy(std.fx* self)
    {
        var items = (int*)self;
        if (items[0] != 0)
        {
            OrphanAll((std._Container_base0*)self);
            DestroyRange(self, (std.fy*)items[0], (std.fy*)items[1]);
            delete((void*)items[0]);
            items[0] = 0;
            items[1] = 0;
            items[2] = 0;
        }
    }
    internal unsafe static void Clear(std.ga* self)
    {
        var items = (int*)self;
        OrphanAll((std._Container_base0*)self);
        DestroyRange(self, (std.gb*)items[0], (std.gb*)items[1]);
        items[1] = items[0];
    }
    /// <summary>
    /// Tidies each inner container in [_First, _Last); an empty range destroys nothing.
    /// </summary>
    internal unsafe static void DestroyRange(std.ga* self, std.gb* _First, std.gb* _Last)
    {
        for (var _Dest = _First; _Dest != _Last; ++_Dest)
        {
            Tidy(_Dest);
        }
    }
    internal unsafe static void Tidy(std.ga* self)
    {
        var items = (int*)self;
        if (items[0] != 0)
        {
            OrphanAll((std._Container_base0*)self);
            DestroyRange(self, (std.gb*)items[0], (std.gb*)items[1]);
            delete((void*)items[0]);
            items[0] = 0;
            items[1] = 0;
            items[2] = 0;
        }
    }
    /// <summary>
    /// Elements of this vector need no destruction, so clearing only resets last to first.
    /// </summary>
    internal unsafe static void Clear(std.n* self)
    {
        var items = (int*)self;
        OrphanAll((std._Container_base0*)self);
        items[1] = items[0];
    }
    /// <summary>
    /// Like the other Tidy overloads, but frees the block without a destroy pass over the elements.
    /// </summary>
    internal unsafe static void Tidy(std.n* self)
    {
        var items = (int*)self;
        if (items[0] != 0)
        {
            OrphanAll((std._Container_base0*)self);
            delete((void*)items[0]);
            items[0] = 0;
            items[1] = 0;
            items[2] = 0;
        }
    }
    /// <summary>
    /// Copies the two words of the source into the target and returns the target.
    /// </summary>
    internal unsafe static std.kd* ConstructBitIterator(std.kd* _Mytail2, std.jx* _Right)
    {
        var target = (int*)_Mytail2;
        var source = (int*)_Right;
        target[0] = source[0];
        target[1] = source[1];
        return _Mytail2;
    }
    /// <summary>
    /// The self-assignment guard matters: the old buffer is freed before copying, so assigning an
    /// array to itself would read freed memory.
    /// </summary>
    internal unsafe static cg* AssignDoubleArray(cg* self, cg* _Right)
    {
        if (self != _Right)
        {
            var fields = (int*)self;
            var rightFields = (int*)_Right;
            // The element buffer pointer sits at offset 12; word 0 holds the element count used
            // for the copy.
            var _Vptr = (double**)((byte*)self + 12);
            if (*_Vptr != null)
            {
                FreeArrayBlock((byte**)_Vptr);
                *_Vptr = null;
                fields[1] = 0;
                fields[0] = 0;
            }
            // Allocates room for the source count before the count words are copied, then copies
            // doubles one by one; a source count of 0 copies nothing.
            AllocateDoubleArray(self, rightFields[0]);
            fields[0] = rightFields[0];
            fields[2] = rightFields[2];
            var _Count = fields[0];
            var _Val = *(double**)((byte*)_Right + 12);
            var _Dest = *_Vptr;
            if (_Count != 0)
            {
                do
                {
                    --_Count;
                    *_Dest = *_Val;
                    ++_Dest;
                    ++_Val;
                } while (_Count != 0);
            }
        }
        return self;
    }
    /// <summary>
    /// Same pattern as AssignDoubleArray, but the old points are destroyed through DestroyElements
    /// and each new point is copy-constructed instead of assigned by value.
    /// </summary>
    internal unsafe static cl* AssignPointArray(cl* self, cl* _Right)
    {
        if (self != _Right)
        {
            var fields = (int*)self;
            var rightFields = (int*)_Right;
            var _Vptr = (aldenorGeomPoint3d**)((byte*)self + 12);
            if (*_Vptr != null)
            {
                DestroyElements((aa*)((byte*)self + 16), _Vptr, (int*)((byte*)self + 4));
                *_Vptr = null;
                fields[1] = 0;
                fields[0] = 0;
            }
            AllocatePointArray(self, rightFields[0]);
            fields[0] = rightFields[0];
            fields[2] = rightFields[2];
            var _Count = fields[0];
            var _Val = *(aldenorGeomPoint3d**)((byte*)_Right + 12);
            var _Dest = *_Vptr;
            if (_Count != 0)
            {
                do
                {
                    --_Count;
                    CopyConstructPoint(_Dest, _Val);
                    ++_Dest;
                    ++_Val;
                } while (_Count != 0);
            }
        }
        return self;
    }
    internal unsafe static uint* UninitializedCopy(uint* _First, uint* _Last, uint* _Dest, std.jy* allocator, uint* unused, std._Scalar_ptr_iterator_tag category)
    {
        // The byte distance is rounded down to whole 4-byte elements before the memmove; for a
        // 12-byte range 3 elements, 12 bytes, are moved and _Dest + 3 is returned.
        uint _Count = (uint)(((byte*)_Last - (byte*)_First >> 2) * 4);
        return (uint*)((byte*)memmove(_Dest, _First, _Count) + _Count);
    }
    /// <summary>
    /// Writes *_Val into _Count consecutive slots and returns the slot just past the last; a count
    /// of 0 writes nothing and returns _Dest.
    /// </summary>
    internal unsafe static uint* UninitializedFill(uint* _Dest, uint _Count, uint* _Val)
    {
        if (0 < _Count)
        {
            do
            {
                *_Dest = *(_Val);
                --_Count;
                ++_Dest;
            } while (_Count > 0);
        }
        return _Dest;
    }
    internal unsafe static std.fy* UninitializedCopy(std.fy* _First, std.fy* _Last, std.fy* _Dest, std.ke* _Al)
    {
        return UninitializedCopy(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal unsafe static std.gb* UninitializedCopy(std.gb* _First, std.gb* _Last, std.gb* _Dest, std.kf* _Al)
    {
        return UninitializedCopy(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal unsafe static double* UninitializedCopy(double* _First, double* _Last, double* _Dest, std.w* _Al)
    {
        // Same as the uint version with 8-byte elements: a 24-byte range moves 3 doubles.
        var _Count = (uint)(((byte*)_Last - (byte*)_First >> 3) * 8);
        return (double*)((byte*)memmove(_Dest, _First, _Count) + _Count);
    }
    /// <summary>
    /// Walks the *numElements entries of the block and destroys the vector at offset 8 of each
    /// before freeing the block; a null block is left alone, and a count of 0 or below skips the
    /// walk but still frees the block.
    /// </summary>
    internal unsafe static void DestroyElements(km* self, std.fg** curArray, int* numElements)
    {
        var _SrcBegin = *curArray;
        if (_SrcBegin != null)
        {
            int _SrcSize = *numElements;
            if (_SrcSize > 0)
            {
                var _DstBegin = _SrcBegin;
                var remaining = _SrcSize;
                do
                {
                    --remaining;
                    Destroy((aldenorGeomVector3d*)((byte*)_DstBegin + 8));
                    ++_DstBegin;
                } while (remaining != 0);
            }
            FreeArrayBlock((byte**)curArray);
        }
    }
    /// <summary>
    /// The word at offset 12 is copied first, then the rest of the object is assigned as a std.jv
    /// vector.
    /// </summary>
    internal unsafe static std.fy* AssignVector(std.fy* self, std.fy* _Right)
    {
        *(int*)((byte*)self + 12) = *(int*)((byte*)_Right + 12);
        AssignVector((std.jv*)self, (std.jv*)_Right);
        return self;
    }
    internal unsafe static void Clear(std.gb* self)
    {
        var items = (int*)self;
        OrphanAll((std._Container_base0*)self);
        items[1] = items[0];
    }
    internal unsafe static void Tidy(std.gb* self)
    {
        var items = (int*)self;
        if (items[0] != 0)
        {
            OrphanAll((std._Container_base0*)self);
            delete((void*)items[0]);
            items[0] = 0;
            items[1] = 0;
            items[2] = 0;
        }
    }
    internal unsafe static void Tidy(std.jv* self)
    {
        var items = (int*)self;
        if (items[0] != 0)
        {
            OrphanAll((std._Container_base0*)self);
            delete((void*)items[0]);
            items[0] = 0;
            items[1] = 0;
            items[2] = 0;
        }
    }
    internal unsafe static double* UninitializedCopy(double* _First, double* _Last, double* _Dest, std.w* allocator, std._Scalar_ptr_iterator_tag category)
    {
        uint _Count = (uint)(((byte*)_Last - (byte*)_First >> 3) * 8);
        return (double*)((byte*)memmove(_Dest, _First, _Count) + _Count);
    }
    internal unsafe static void Destroy(std.fx* self)
    {
        Tidy(self);
    }
    internal unsafe static void Destroy(std.ga* self)
    {
        Tidy(self);
    }
    internal unsafe static void Destroy(std.n* self)
    {
        Tidy(self);
    }
    internal unsafe static std.gm* UninitializedCopy(std.gm* _First, std.gm* _Last, std.gm* _Dest, std.ik* _Al)
    {
        return UninitializedCopy(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal unsafe static uint* UninitializedCopy(uint* _First, uint* _Last, uint* _Dest, std.jy* _Al)
    {
        uint _Count = (uint)(((byte*)_Last - (byte*)_First >> 2) * 4);
        return (uint*)((byte*)memmove(_Dest, _First, _Count) + _Count);
    }
    internal unsafe static uint* UninitializedCopy(uint* _First, uint* _Last, uint* _Dest, std.jy* allocator, std._Scalar_ptr_iterator_tag category)
    {
        uint _Count = (uint)(((byte*)_Last - (byte*)_First >> 2) * 4);
        return (uint*)((byte*)memmove(_Dest, _First, _Count) + _Count);
    }
    internal unsafe static void Destroy(std.gb* self)
    {
        Tidy(self);
    }
    /// <summary>
    /// A std.ju is torn down through its std.jv layout.
    /// </summary>
    internal unsafe static void Destroy(std.ju* self)
    {
        Tidy((std.jv*)self);
    }
    internal unsafe static void Destroy(std.jv* self)
    {
        Tidy(self);
    }
    /// <summary>
    /// _Off and _Count must lie inside the buffer, which is inline while capacity is below 8 and on
    /// the heap otherwise; a count of 1 writes a single char and returns early.
    /// </summary>
    internal unsafe static void FillWideString(std.wstring* self, uint _Off, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        char* _Ptr;
        _Ptr = *(uint*)((byte*)self + 20) >= 8 ? *(char**)self : (char*)self;
        if (_Count == 1)
        {
            _Ptr[_Off] = _Ch;
            return;
        }
        char* _First;
        _First = *(uint*)((byte*)self + 20) >= 8 ? *(char**)self : (char*)self;
        var _Dest = _First + _Off;
        // A count of 0 leaves the string untouched.
        if (0 < _Count)
        {
            do
            {
                *_Dest = _Ch;
                ++_Dest;
                --_Count;
            } while (_Count > 0);
        }
    }
    /// <summary>
    /// Compares all of self, from offset 0 for its whole length, against the full text of _Right;
    /// _Right's buffer is chosen by the same capacity-below-16 test.
    /// </summary>
    internal unsafe static int CompareString(std.@string* self, std.@string* _Right)
    {
        uint _Length = *(uint*)((byte*)_Right + 16);
        sbyte* _Myptr = *(uint*)((byte*)_Right + 20) >= 16 ? *(sbyte**)_Right : (sbyte*)_Right;
        return CompareString(self, 0U, *(uint*)((byte*)self + 16), _Myptr, _Length);
    }
    /// <summary>
    /// A short source (capacity below 8) is copied with its terminator, (length + 1) * 2 bytes; a
    /// long source hands its heap pointer over instead.
    /// </summary>
    internal unsafe static void MoveWideString(std.wstring* self, std.wstring* _Right)
    {
        if (*(uint*)((byte*)_Right + 20) < 8)
        {
            var _Chars = *(uint*)((byte*)_Right + 16) + 1;
            if (_Chars != 0)
            {
                memmove(self, _Right, _Chars << 1);
            }
        }
        else
        {
            var _Old_ptr = (char**)self;
            var _Success = false;
            try
            {
                if (self != null)
                {
                    *(char**)self = *(char**)_Right;
                }
                _Success = true;
            }
            finally
            {
                if (!_Success)
                {
                    delete(_Old_ptr, self);
                }
            }
            *(char**)_Right = null;
        }
        *(int*)((byte*)self + 16) = *(int*)((byte*)_Right + 16);
        *(int*)((byte*)self + 20) = *(int*)((byte*)_Right + 20);
        // Leaves _Right as a valid empty string after its length and capacity have been copied to
        // self.
        TidyWideString(_Right, false, 0U);
    }
    /// <summary>
    /// Returns -1 or 1 at the first differing char by unsigned UTF-16 value and 0 when all _Count
    /// chars match; comparing "ab" with "ac" returns -1 at the second char.
    /// </summary>
    internal unsafe static int CompareWideChars(char* _First1, char* _First2, uint _Count)
    {
        if (_Count == 0)
        {
            return 0;
        }
        for (; _Count > 0; --_Count, ++_First1, ++_First2)
        {
            if (*_First1 != *_First2)
            {
                return *_First1 < *_First2 ? -1 : 1;
            }
        }
        return 0;
    }
    /// <summary>
    /// Data_t layout: BSTR at offset 0, a cached narrow copy at offset 4 (null at first), and a
    /// reference count at offset 8 starting at 1.
    /// </summary>
    internal unsafe static _bstr_t.Data_t* ConstructBstrData(_bstr_t.Data_t* self, char* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy)
    {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 1;
        // With fCopy the text is duplicated by byte length, so embedded nulls survive; a failed
        // copy raises E_OUTOFMEMORY. Without fCopy, or for a null BSTR, the pointer is adopted as
        // given.
        if (fCopy && bstr != null)
        {
            char* copy = SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
            *(int*)self = (int)copy;
            if (copy != null)
            {
                return self;
            }
            _com_issue_error(E_OUTOFMEMORY);
        }
        *(int*)self = (int)bstr;
        return self;
    }
    /// <summary>
    /// The Data_t block is 12 bytes; if construction throws, the finally block deletes it so the
    /// allocation doesn't leak.
    /// </summary>
    internal unsafe static _bstr_t* ConstructBstr(_bstr_t* self, char* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy)
    {
        var _Ptr = (_bstr_t.Data_t*)@new(12);
        _bstr_t.Data_t* _Data;
        var _Success = false;
        try
        {
            _Data = _Ptr != null ? ConstructBstrData(_Ptr, bstr, fCopy) : null;
            _Success = true;
        }
        finally
        {
            if (!_Success)
            {
                delete(_Ptr);
            }
        }
        *(_bstr_t.Data_t**)self = _Data;
        // A null data block means the 12-byte allocation failed, reported as E_OUTOFMEMORY.
        if (_Data == null)
        {
            _com_issue_error(E_OUTOFMEMORY);
        }
        return self;
    }
    /// <summary>
    /// Writes the first-character pointer, chosen by the capacity-below-16 test, into result.
    /// </summary>
    internal unsafe static std.ds* GetBegin(std.@string* self, std.ds* result)
    {
        sbyte* _Retval;
        _Retval = *(uint*)((byte*)self + 20) >= 16 ? *(sbyte**)self : (sbyte*)self;
        *(sbyte**)result = _Retval;
        return result;
    }
    internal unsafe static std.f* ConstructIterator(std.f* self, sbyte* _Parg, std._Container_base0* _Pstring)
    {
        *(sbyte**)self = _Parg;
        return self;
    }
    /// <summary>
    /// End is begin plus the length at offset 16, so for a 5-char string it points at the
    /// terminator.
    /// </summary>
    internal unsafe static std.ds* GetEnd(std.@string* self, std.ds* result)
    {
        sbyte* _Myptr = *(uint*)((byte*)self + 20) >= 16 ? *(sbyte**)self : (sbyte*)self;
        *(sbyte**)result = _Myptr + *(int*)((byte*)self + 16);
        return result;
    }
    /// <summary>
    /// On failure the variant is marked as VT_ERROR with the HRESULT at offset 8 before AtlThrow
    /// raises it, so the object holds a defined value while the exception propagates.
    /// </summary>
    internal unsafe static void CopyVariant(ATL.CComVariant* self, tagVARIANT* pSrc)
    {
        var _Hr = VariantCopy((tagVARIANT*)self, pSrc);
        if (_Hr < 0)
        {
            *(short*)self = (short)VarEnum.VT_ERROR;
            *(int*)((byte*)self + 8) = _Hr;
            AtlThrow(_Hr);
        }
    }
    /// <summary>
    /// Length and capacity are zeroed and tidied first so the assign starts from an empty inline
    /// buffer.
    /// </summary>
    internal unsafe static std.wstring* ConstructWideString(std.wstring* self, char* _Ptr)
    {
        *(int*)((byte*)self + 16) = 0;
        *(int*)((byte*)self + 20) = 0;
        TidyWideString(self, false, 0U);
        char* p;
        uint value;
        // Counts chars up to the terminator; "abc" gives 3 and an empty string gives 0 without
        // entering the loop.
        if (*_Ptr == 0)
        {
            value = 0;
        }
        else
        {
            p = _Ptr;
            do
            {
                ++p;
            } while (*p != 0);
            value = (uint)(p - _Ptr);
        }
        AssignWideString(self, _Ptr, value);
        return self;
    }
    internal unsafe static void ReleaseWideString(std.wstring* self)
    {
        TidyWideString(self, true, 0U);
    }
    /// <summary>
    /// A count of uint.MaxValue from offset 0 assigns the whole of _Right; the guard skips
    /// assigning a string to itself.
    /// </summary>
    internal unsafe static std.@string* CopyAssignString(std.@string* self, std.@string* _Right)
    {
        if (_Right != self)
        {
            AssignString(self, _Right, 0U, uint.MaxValue);
        }
        return self;
    }
    /// <summary>
    /// Frees the BSTR and the cached narrow copy independently and nulls each slot, so either may
    /// already be null.
    /// </summary>
    internal unsafe static void FreeBstrData(_bstr_t.Data_t* self)
    {
        var _Bstr = (char*)*(int*)self;
        if (_Bstr != null)
        {
            SysFreeString(_Bstr);
            *(int*)self = 0;
        }
        var _Tmp = (sbyte*)*(int*)((byte*)self + 4);
        if (_Tmp != null)
        {
            DeleteArray(_Tmp);
            *(int*)((byte*)self + 4) = 0;
        }
    }
    /// <summary>
    /// The interlocked decrement lets several owners release concurrently; only the release that
    /// brings the count to 0 frees the strings and the block. The new count is returned.
    /// </summary>
    internal unsafe static uint ReleaseBstrData(_bstr_t.Data_t* self)
    {
        var _Refs = (uint)InterlockedDecrement((int*)((byte*)self + 8));
        if (_Refs == 0 && self != null)
        {
            FreeBstrData(self);
            delete(self);
        }
        return _Refs;
    }
    /// <summary>
    /// Drops this _bstr_t's reference and nulls its pointer, so calling it again does nothing.
    /// </summary>
    internal unsafe static void DestroyBstr(_bstr_t* self)
    {
        var _Tmp = *(_bstr_t.Data_t**)self;
        if (_Tmp != null)
        {
            ReleaseBstrData(_Tmp);
            *(_bstr_t.Data_t**)self = null;
        }
    }
    /// <summary>
    /// Same steps as DestroyBstr.
    /// </summary>
    internal unsafe static void FreeBstr(_bstr_t* self)
    {
        var _Tmp = *(_bstr_t.Data_t**)self;
        if (_Tmp != null)
        {
            ReleaseBstrData(_Tmp);
            *(_bstr_t.Data_t**)self = null;
        }
    }
    internal unsafe static _bstr_t* ConstructBstr(_bstr_t* self, char* s)
    {
        var _Ptr = (_bstr_t.Data_t*)@new(12);
        _bstr_t.Data_t* _Data;
        var _Success = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)((byte*)_Ptr + 4) = 0;
                *(int*)((byte*)_Ptr + 8) = 1;
                // A null s is allowed and leaves a null BSTR; only a failed copy of non-null text
                // raises E_OUTOFMEMORY.
                char* copy = SysAllocString(s);
                *(int*)_Ptr = (int)copy;
                if (copy == null && s != null)
                {
                    _com_issue_error(E_OUTOFMEMORY);
                }
                _Data = _Ptr;
            }
            else
            {
                _Data = null;
            }
            _Success = true;
        }
        finally
        {
            if (!_Success)
            {
                delete(_Ptr);
            }
        }
        *(_bstr_t.Data_t**)self = _Data;
        if (_Data == null)
        {
            _com_issue_error(E_OUTOFMEMORY);
        }
        return self;
    }
    /// <summary>
    /// The narrow copy is made on the first call and cached at offset 4; later calls return the
    /// cache, and FreeBstrData releases it.
    /// </summary>
    internal unsafe static sbyte* GetBstrString(_bstr_t.Data_t* self)
    {
        var _Str = (int*)((byte*)self + 4);
        if (*_Str == 0)
        {
            *_Str = (int)ConvertBSTRToString((char*)*(int*)self);
        }
        return (sbyte*)*_Str;
    }
    internal unsafe static void ClearVariant(ATL.CComVariant* self)
    {
        VariantClear((tagVARIANT*)self);
    }
    /// <summary>
    /// Narrow counterpart of MoveWideString: a short source (capacity below 16) is copied as length
    /// + 1 bytes, a long one hands over its heap pointer.
    /// </summary>
    internal unsafe static void MoveString(std.@string* self, std.@string* _Right)
    {
        if (*(uint*)((byte*)_Right + 20) < 16)
        {
            var _Bytes = *(uint*)((byte*)_Right + 16) + 1;
            if (_Bytes != 0)
            {
                memmove(self, _Right, _Bytes);
            }
        }
        else
        {
            var _Old_ptr = (sbyte**)self;
            var _Success = false;
            try
            {
                if (self != null)
                {
                    *(sbyte**)self = *(sbyte**)_Right;
                }
                _Success = true;
            }
            finally
            {
                if (!_Success)
                {
                    delete(_Old_ptr, self);
                }
            }
            *(sbyte**)_Right = null;
        }
        *(int*)((byte*)self + 16) = *(int*)((byte*)_Right + 16);
        *(int*)((byte*)self + 20) = *(int*)((byte*)_Right + 20);
        TidyString(_Right, false, 0U);
    }
    /// <summary>
    /// Self is first turned into a valid empty string, because MoveString expects an initialized
    /// target.
    /// </summary>
    internal unsafe static std.@string* MoveConstructString(std.@string* self, std.@string* _Right)
    {
        *(int*)((byte*)self + 16) = 0;
        *(int*)((byte*)self + 20) = 0;
        TidyString(self, false, 0U);
        MoveString(self, _Right);
        return self;
    }
    /// <summary>
    /// Narrow counterpart of ConstructWideString: zero, tidy, measure up to the terminator, assign.
    /// </summary>
    internal unsafe static std.@string* ConstructString(std.@string* self, sbyte* _Ptr)
    {
        *(int*)((byte*)self + 16) = 0;
        *(int*)((byte*)self + 20) = 0;
        TidyString(self, false, 0U);
        sbyte* p;
        uint value;
        if (*_Ptr == 0)
        {
            value = 0;
        }
        else
        {
            p = _Ptr;
            do
            {
                ++p;
            } while (*p != 0);
            value = (uint)(p - _Ptr);
        }
        AssignString(self, _Ptr, value);
        return self;
    }
    /// <summary>
    /// Each setter stores the caller's pointer or value at a fixed offset; for pointers only the
    /// address is stored, so the pointed-to data must stay valid while the writer uses it.
    /// </summary>
    internal unsafe static void SetPhaseIdentification(GTCNCWriterForBeams* self, sbyte* PhaseIdentification)
    {
        *(int*)((byte*)self + 8) = (int)PhaseIdentification;
    }
    internal unsafe static void SetPieceIdentification(GTCNCWriterForBeams* self, sbyte* PieceIdentification)
    {
        *(int*)((byte*)self + 12) = (int)PieceIdentification;
    }
    internal unsafe static void SetSteelQuality(GTCNCWriterForBeams* self, sbyte* SteelQuality)
    {
        *(int*)((byte*)self + 16) = (int)SteelQuality;
    }
    internal unsafe static void SetQuantityOfPieces(GTCNCWriterForBeams* self, uint QuantityOfPieces)
    {
        *(int*)((byte*)self + 20) = (int)QuantityOfPieces;
    }
    internal unsafe static void SetProfile(GTCNCWriterForBeams* self, sbyte* Profile)
    {
        *(int*)((byte*)self + 24) = (int)Profile;
    }
    internal unsafe static void SetCodeProfile(GTCNCWriterForBeams* self, sbyte* CodeProfile)
    {
        *(int*)((byte*)self + 28) = (int)CodeProfile;
    }
    /// <summary>
    /// Length at offset 32 is also read by GetNumberOfDigits.
    /// </summary>
    internal unsafe static void SetLength(GTCNCWriterForBeams* self, double Length)
    {
        *(double*)((byte*)self + 32) = Length;
    }
    internal unsafe static void SetSawLength(GTCNCWriterForBeams* self, double SawLength)
    {
        *(double*)((byte*)self + 40) = SawLength;
    }
    /// <summary>
    /// ProfileHeight at offset 48 is the other value GetNumberOfDigits reads.
    /// </summary>
    internal unsafe static void SetProfileHeight(GTCNCWriterForBeams* self, double ProfileHeight)
    {
        *(double*)((byte*)self + 48) = ProfileHeight;
    }
    internal unsafe static void SetFlangeWidth(GTCNCWriterForBeams* self, double FlangeWidth)
    {
        *(double*)((byte*)self + 56) = FlangeWidth;
    }
    internal unsafe static void SetFlangeThickness(GTCNCWriterForBeams* self, double FlangeThickness)
    {
        *(double*)((byte*)self + 64) = FlangeThickness;
    }
    internal unsafe static void SetWebThickness(GTCNCWriterForBeams* self, double WebThickness)
    {
        *(double*)((byte*)self + 72) = WebThickness;
    }
    internal unsafe static void SetRadius(GTCNCWriterForBeams* self, double Radius)
    {
        *(double*)((byte*)self + 80) = Radius;
    }
    internal unsafe static void SetWeightByMeter(GTCNCWriterForBeams* self, double WeightByMeter)
    {
        *(double*)((byte*)self + 88) = WeightByMeter;
    }
    internal unsafe static void SetPaintingSurfaceByMeter(GTCNCWriterForBeams* self, double PaintingSurfaceByMeter)
    {
        *(double*)((byte*)self + 96) = PaintingSurfaceByMeter;
    }
    internal unsafe static void SetWebStartCut(GTCNCWriterForBeams* self, double WebStartCut)
    {
        *(double*)((byte*)self + 104) = WebStartCut;
    }
    internal unsafe static void SetWebEndCut(GTCNCWriterForBeams* self, double WebEndCut)
    {
        *(double*)((byte*)self + 112) = WebEndCut;
    }
    internal unsafe static void SetFlangeStartCut(GTCNCWriterForBeams* self, double FlangeStartCut)
    {
        *(double*)((byte*)self + 120) = FlangeStartCut;
    }
    internal unsafe static void SetFlangeEndCut(GTCNCWriterForBeams* self, double FlangeEndCut)
    {
        *(double*)((byte*)self + 128) = FlangeEndCut;
    }
    /// <summary>
    /// Builds a right-aligned, space-padded text of NumberOfDigits - 1 characters with two decimals
    /// and a terminator, in a buffer from NewArray. For -7.25 with 8 digits: hundredths 725 yields
    /// "  -7.25" followed by the terminator.
    /// </summary>
    internal unsafe static sbyte* FormatNumber(double Value, int NumberOfDigits)
    {
        var isNegative = false;
        if (Value < 0d)
        {
            isNegative = true;
            Value = Value * -1d;
        }
        var retval = (sbyte*)NewArray((uint)NumberOfDigits);
        *(NumberOfDigits + retval - 1) = 0;
        // The value is rounded to hundredths once; the last two digits are then taken by repeated
        // division by 10 and turned into characters by adding 48.
        var hundredths = (int)System.Math.Round(Value * 100d);
        var tenths = hundredths / 10;
        *(NumberOfDigits + retval - 2) = (sbyte)(hundredths - tenths * 10 + 48);
        var units = tenths / 10;
        *(NumberOfDigits + retval - 3) = (sbyte)(tenths - units * 10 + 48);
        var integerPart = units;
        *(NumberOfDigits + retval - 4) = 46;
        // A zero integer part prints a single "0" before the point, pads the rest with spaces, and
        // puts a minus sign just left of that "0" for negatives; 0.5 with 8 digits gives "
        // 0.50".
        if (integerPart == 0)
        {
            *(NumberOfDigits + retval - 5) = 48;
            var position = NumberOfDigits - 6;
            if (position >= 0)
            {
                while (true)
                {
                    *(position + retval) = 32;
                    --position;
                    if (position < 0)
                    {
                        break;
                    }
                }
                if (isNegative)
                {
                    *(NumberOfDigits + retval - 6) = 45;
                }
            }
        }
        else if (isNegative)
        {
            // Integer digits are written right to left; after they run out, the first free slot
            // gets the minus sign and the remaining slots get spaces.
            var signWritten = false;
            var position = NumberOfDigits - 5;
            if (position >= 0)
            {
                while (true)
                {
                    if (integerPart != 0)
                    {
                        var rest = integerPart / 10;
                        *(position + retval) = (sbyte)(integerPart - rest * 10 + 48);
                        integerPart = rest;
                    }
                    else if (!signWritten)
                    {
                        *(position + retval) = 45;
                        signWritten = true;
                    }
                    else
                    {
                        *(position + retval) = 32;
                    }
                    --position;
                    if (position < 0)
                    {
                        break;
                    }
                }
            }
        }
        else
        {
            // Positive values: integer digits right to left, then spaces up to the start of the
            // buffer.
            var position = NumberOfDigits - 5;
            if (position >= 0)
            {
                while (true)
                {
                    if (integerPart == 0)
                    {
                        *(position + retval) = 32;
                    }
                    else
                    {
                        var rest = integerPart / 10;
                        *(position + retval) = (sbyte)(integerPart - rest * 10 + 48);
                        integerPart = rest;
                    }
                    --position;
                    if (position < 0)
                    {
                        break;
                    }
                }
            }
        }
        return retval;
    }
    /// <summary>
    /// Counts the decimal digits of the integer parts of |Length| * 1000 and |ProfileHeight| * 1000
    /// and returns the larger; length 6.5 gives 6500, 4 digits, height 0.3 gives 300, 3 digits, so
    /// the result is 4.
    /// </summary>
    internal unsafe static int GetNumberOfDigits(GTCNCWriterForBeams* self)
    {
        var length = *(double*)((byte*)self + 32) * 1000d;
        if (length < 0d)
        {
            length = length * -1d;
        }
        var lengthDigits = 0;
        var remainingLength = (int)length;
        // A value below 1 after scaling counts as 0 digits.
        if (remainingLength != 0)
        {
            do
            {
                remainingLength /= 10;
                ++lengthDigits;
            } while (remainingLength != 0);
        }
        var height = *(double*)((byte*)self + 48) * 1000d;
        if (height < 0d)
        {
            height = height * -1d;
        }
        var heightDigits = 0;
        var remainingHeight = (int)height;
        if (remainingHeight != 0)
        {
            do
            {
                remainingHeight /= 10;
                ++heightDigits;
            } while (remainingHeight != 0);
        }
        return (lengthDigits <= heightDigits) ? heightDigits : lengthDigits;
    }
    /// <summary>
    /// The remaining setters store collection pointers at offsets 152 to 200, again without copying
    /// the collections.
    /// </summary>
    internal unsafe static void SetOuterContours(GTCNCWriterForBeams* self, std.bo* OuterContours)
    {
        *(int*)((byte*)self + 152) = (int)OuterContours;
    }
    internal unsafe static void SetInnerContours(GTCNCWriterForBeams* self, std.bp* InnerContours)
    {
        *(int*)((byte*)self + 156) = (int)InnerContours;
    }
    internal unsafe static void SetArrayOfPlanes(GTCNCWriterForBeams* self, bt* ArrayOfPlanes)
    {
        *(int*)((byte*)self + 168) = (int)ArrayOfPlanes;
    }
    internal unsafe static void SetArrayOfPlanesCS(GTCNCWriterForBeams* self, bq* ArrayOfPlanesCS)
    {
        *(int*)((byte*)self + 176) = (int)ArrayOfPlanesCS;
    }
    internal unsafe static void SetArrayOfTransformationPlanesCS(GTCNCWriterForBeams* self, bq* ArrayOfTransformationPlanesCS)
    {
        *(int*)((byte*)self + 180) = (int)ArrayOfTransformationPlanesCS;
    }
    internal unsafe static void SetArrayOfCodePlanes(GTCNCWriterForBeams* self, ck* ArrayOfCodePlanes)
    {
        *(int*)((byte*)self + 172) = (int)ArrayOfCodePlanes;
    }
    internal unsafe static void SetHolesGeometries(GTCNCWriterForBeams* self, std.br* HolesGeometries)
    {
        *(int*)((byte*)self + 160) = (int)HolesGeometries;
    }
    internal unsafe static void SetHolePlanes(GTCNCWriterForBeams* self, std.bs* HolePlanes)
    {
        *(int*)((byte*)self + 164) = (int)HolePlanes;
    }
    internal unsafe static void SetBlocProfile(GTCNCWriterForBeams* self, cl* BlocProfile)
    {
        *(int*)((byte*)self + 184) = (int)BlocProfile;
    }
    internal unsafe static void SetBulgesBlocProfile(GTCNCWriterForBeams* self, cg* BulgesBlocProfile)
    {
        *(int*)((byte*)self + 188) = (int)BulgesBlocProfile;
    }
    internal unsafe static void SetBlocProfileInnerContour(GTCNCWriterForBeams* self, cm* BlocProfileInnerContour)
    {
        *(int*)((byte*)self + 192) = (int)BlocProfileInnerContour;
    }
    internal unsafe static void SetBulgesBlocProfileInnerContour(GTCNCWriterForBeams* self, cn* BulgesBlocProfileInnerContour)
    {
        *(int*)((byte*)self + 196) = (int)BulgesBlocProfileInnerContour;
    }
    internal unsafe static void SetBeamCS(GTCNCWriterForBeams* self, aldenorCS3d* BeamCS)
    {
        *(int*)((byte*)self + 200) = (int)BeamCS;
    }
    /// <summary>
    /// Returns true only when the cross product of (P2 - P1) and (P3 - P1) is positive, with x at
    /// offset 8 and y at offset 16. For (0,0), (1,0), (0,1) it is 1, so true; collinear points give
    /// 0 and return false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsCounterClockwise(aldenorGeomPoint2d* Point1, aldenorGeomPoint2d* Point2, aldenorGeomPoint2d* Point3)
    {
        var x1 = *(double*)((byte*)Point1 + 8);
        var y1 = *(double*)((byte*)Point1 + 16);
        var x2 = *(double*)((byte*)Point2 + 8);
        var y2 = *(double*)((byte*)Point2 + 16);
        var x3 = *(double*)((byte*)Point3 + 8);
        var y3 = *(double*)((byte*)Point3 + 16);
        return (x2 - x1) * (y3 - y1) - (x3 - x1) * (y2 - y1) > 0d;
    }
    /// <summary>
    /// The plate writer keeps the same field at the same offset 8 as the beam writer's setter.
    /// </summary>
    internal unsafe static void SetPhaseIdentification(GTCNCWriterForPlates* self, sbyte* PhaseIdentification)
    {
        *(int*)((byte*)self + 8) = (int)PhaseIdentification;
    }
}
