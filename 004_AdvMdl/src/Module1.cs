/*
 * Works directly on the raw memory of native objects through fixed byte offsets. One group handles
 * geometry and setup: an orientation test for three 2D points, at-exit registration of teardown
 * routines, and field-by-field assignment of the two writer objects. Most of the rest are
 * container and stream primitives that read one layout. The sequence routines keep first, last and
 * capacity-end pointers in words 0, 4 and 8. Strings keep size and capacity at 16 and 20. The
 * string-buffer routines share the mode word at offset 60, which ConvertMode builds. The Tidy
 * overloads destroy elements through DestroyRange before freeing the block.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Returns true when P1→P2→P3 turns clockwise, using the sign of the 2D cross product of
    /// (P2−P1) and (P3−P1) with y pointing up. Example: P1=(0,0), P2=(0,1), P3=(1,0) gives 0·0 −
    /// 1·1 = −1, so true. Collinear or coincident points give 0 and return false, as does a
    /// counter-clockwise turn.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsClockwise(aldenorGeomPoint2d* Point1, aldenorGeomPoint2d* Point2, aldenorGeomPoint2d* Point3)
    {
        double originY;
        double originX;
        double secondDeltaX;
        double thirdDeltaY;
        double thirdDeltaX;
        double secondDeltaY;

        originY = Point1->y;
        originX = Point1->x;
        secondDeltaX = Point2->x - originX;
        thirdDeltaY = Point3->y - originY;
        thirdDeltaX = Point3->x - originX;
        secondDeltaY = Point2->y - originY;

        return secondDeltaX * thirdDeltaY - thirdDeltaX * secondDeltaY < 0d;
    }

    /// <summary>
    /// Each RegisterAtExit method hands one teardown routine to _atexit_m so that it runs when the
    /// exit handlers are processed.
    /// </summary>
    internal static void RegisterAtExit1()
    {
        _atexit_m(&DestroyStaticString1);
    }

    internal static void RegisterAtExit2()
    {
        _atexit_m(&DestroyStaticString2);
    }

    internal static void RegisterAtExit3()
    {
        _atexit_m(&DestroyStaticWideString);
    }

    internal static void RegisterAtExit4()
    {
        _atexit_m(&DestroyStaticBitTables);
    }

    internal static void RegisterAtExit5()
    {
        _atexit_m(&DestroyStaticBits);
    }

    internal static void RegisterAtExit6()
    {
        _atexit_m(&DestroyStaticBuffer);
    }

    /// <summary>
    /// Writes no fields and returns the pointer it was given; DestroyModelProcessor below likewise
    /// does nothing, so the pair adds no setup or cleanup of its own.
    /// </summary>
    internal static DrariNia* ConstructModelProcessor(DrariNia* self)
    {
        return self;
    }

    internal static void DestroyModelProcessor(DrariNia* self)
    {
    }

    /// <summary>
    /// Tears down the stream object that starts 80 bytes into self. It goes first through its
    /// stream-type Destroy, then through the std.ios Destroy at the same address, so the stream
    /// part goes before its base part.
    /// </summary>
    internal static void DestroyMembers(std.ostringstream* self)
    {
        std.ostringstream* payload;

        payload = (std.ostringstream*)((nint)self + 80);
        Destroy(payload);
        Destroy((std.ios*)payload);
    }

    /// <summary>
    /// Releases only the member 8 bytes into self; nothing else in the object is destroyed here.
    /// </summary>
    internal static void DestroyMembers(std.fg* self)
    {
        Destroy((aldenorGeomVector3d*)((nint)self + 8));
    }

    /// <summary>
    /// Copy-assigns one plate writer into another. The first 104 bytes (26 ints) are copied raw, so
    /// they must hold only plain values. Every member from offset 104 on goes through its own
    /// AssignVector or AssignCS overload instead of the raw copy. The members at 104 to 192 sit 12
    /// bytes apart, the int at 152 is copied directly, and the two coordinate systems at 208 and
    /// 344 are 136 bytes apart. Returns self so calls can be chained.
    /// </summary>
    internal static GTCNCWriterForPlates* AssignPlateWriter(GTCNCWriterForPlates* self, GTCNCWriterForPlates* source)
    {
        int* targetWords = (int*)self;
        int* sourceWords = (int*)source;
        for (int word = 0; word < 26; word++)
        {
            targetWords[word] = sourceWords[word];
        }
        AssignVector((std.gd*)((nint)self + 104), (std.gd*)((nint)source + 104));
        AssignVector((std.ge*)((nint)self + 116), (std.ge*)((nint)source + 116));
        AssignVector((std.gd*)((nint)self + 128), (std.gd*)((nint)source + 128));
        AssignVector((std.ge*)((nint)self + 140), (std.ge*)((nint)source + 140));
        *(int*)((nint)self + 152) = *(int*)((nint)source + 152);
        AssignVector((std.fz*)((nint)self + 156), (std.fz*)((nint)source + 156));
        AssignVector((std.fz*)((nint)self + 168), (std.fz*)((nint)source + 168));
        AssignVector((std.gc*)((nint)self + 180), (std.gc*)((nint)source + 180));
        AssignVector((std.gc*)((nint)self + 192), (std.gc*)((nint)source + 192));
        AssignCS((aldenorCS3d*)((nint)self + 208), (aldenorCS3d*)((nint)source + 208));
        AssignCS((aldenorCS3d*)((nint)self + 344), (aldenorCS3d*)((nint)source + 344));
        return self;
    }

    /// <summary>
    /// Copy-assigns a beam writer: 51 ints (204 bytes) are copied raw. The four word arrays at 204,
    /// 224, 244 and 264 (20 bytes apart) are then deep-copied through AssignWordArray, which
    /// allocates a separate block for the target.
    /// </summary>
    internal static GTCNCWriterForBeams* AssignBeamWriter(GTCNCWriterForBeams* self, GTCNCWriterForBeams* source)
    {
        int* targetWords = (int*)self;
        int* sourceWords = (int*)source;
        for (int word = 0; word < 51; word++)
        {
            targetWords[word] = sourceWords[word];
        }
        AssignWordArray((ck*)((nint)self + 204), (ck*)((nint)source + 204));
        AssignWordArray((ck*)((nint)self + 224), (ck*)((nint)source + 224));
        AssignWordArray((ck*)((nint)self + 244), (ck*)((nint)source + 244));
        AssignWordArray((ck*)((nint)self + 264), (ck*)((nint)source + 264));
        return self;
    }

    /// <summary>
    /// Stores the inverse of bDisable in the shared ToolsEnabled flag, so true turns tools off and
    /// false turns them back on.
    /// </summary>
    internal static void DisableTools([MarshalAs(UnmanagedType.U1)] bool bDisable)
    {
        ToolsEnabled = !bDisable;
    }

    /// <summary>
    /// Copy-constructs a narrow string. Size (offset 16) and capacity (offset 20) get defined
    /// values before TidyString prepares the empty state. AssignString then copies from position 0
    /// with count uint.MaxValue, which takes the whole of _Right.
    /// </summary>
    [SpecialName]
    internal static std.@string* CopyConstructString(std.@string* self, std.@string* _Right)
    {
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 0;
        TidyString(self, false, 0u);
        AssignString(self, _Right, 0u, uint.MaxValue);
        return self;
    }

    /// <summary>
    /// Self-assignment is skipped, because releasing self's storage first would also discard the
    /// data about to be moved. Otherwise self's own buffer is released with TidyString(true) before
    /// MoveString takes over _Right's contents.
    /// </summary>
    internal static std.@string* MoveAssignString(std.@string* self, std.@string* _Right)
    {
        if (self != _Right)
        {
            TidyString(self, true, 0u);
            MoveString(self, _Right);
        }
        return self;
    }

    /// <summary>
    /// Measures a NUL-terminated wide string and delegates to the length-taking overload. Example:
    /// for "ab" the cursor stops on the terminator at index 2, so length is 2; an empty input skips
    /// the loop and passes 0.
    /// </summary>
    internal static std.wstring* AssignWideString(std.wstring* self, char* _Ptr)
    {
        char* cursor;
        uint length;

        if (*_Ptr == '\0')
        {
            length = 0u;
        }
        else
        {
            cursor = _Ptr;
            do
            {
                cursor++;
            }
            while (*cursor != '\0');
            length = (uint)(cursor - _Ptr);
        }
        return AssignWideString(self, _Ptr, length);
    }

    /// <summary>
    /// Returns an iterator holding the first word of self; every GetIterator overload here follows
    /// this pattern, with the result buffer doubling as the return value.
    /// </summary>
    internal static std.fv* GetIterator(std.fu* self, std.fv* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// Element count from the distance between the first (offset 0) and last (offset 4) pointers
    /// shifted right by 8, i.e. divided by 256 bytes per element: a 512-byte span gives 2.
    /// </summary>
    internal static uint Count(std.fw* self)
    {
        return (uint)((*(int*)((nint)self + 4) - *(int*)self) >> 8);
    }

    /// <summary>
    /// Appends a copy of *_Val, each element taking 328 bytes. Growth by Reserve happens only when
    /// last equals the capacity end at offset 8, and it can move the storage. If CopyConstructHole
    /// throws, the slot goes to delete and the last pointer is not advanced, so the size stays
    /// unchanged.
    /// </summary>
    internal static void PushBackHole(std.br* self, ALDENORHoleGeometry* _Val)
    {
        ALDENORHoleGeometry* last = (ALDENORHoleGeometry*)*(int*)((nint)self + 4);
        ALDENORHoleGeometry* first = (ALDENORHoleGeometry*)*(int*)self;
        ALDENORHoleGeometry* source;
        ALDENORHoleGeometry* target;
        bool inside;
        bool constructed;

        // _Val counts as pointing into this container only within [first, last).
        inside = _Val < last && first <= _Val;
        if (inside)
        {
            // The index is taken before Reserve so the source can be rebuilt from the new base.
            // Example: _Val at first + 656 gives index 2, so after a reallocation the source
            // becomes newFirst + 656.
            nint index = ((nint)_Val - *(int*)self) / 328;
            if ((int)last == *(int*)((nint)self + 8))
            {
                Reserve(self, 1u);
            }
            source = (ALDENORHoleGeometry*)(index * 328 + *(int*)self);
            target = (ALDENORHoleGeometry*)*(int*)((nint)self + 4);
            if (target != null)
            {
                constructed = false;
                try
                {
                    CopyConstructHole(target, source);
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        delete(target, target);
                    }
                }
            }
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 328;
        }
        else
        {
            if ((int)last == *(int*)((nint)self + 8))
            {
                Reserve(self, 1u);
            }
            target = (ALDENORHoleGeometry*)*(int*)((nint)self + 4);
            if (target != null)
            {
                constructed = false;
                try
                {
                    CopyConstructHole(target, _Val);
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        delete(target, target);
                    }
                }
            }
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 328;
        }
    }

    /// <summary>
    /// These Destroy overloads each delegate to the matching Tidy overload.
    /// </summary>
    internal static void Destroy(std.fz* self)
    {
        Tidy(self);
    }

    internal static void Destroy(std.gc* self)
    {
        Tidy(self);
    }

    internal static void Destroy(std.gd* self)
    {
        Tidy(self);
    }

    internal static void Destroy(std.ge* self)
    {
        Tidy(self);
    }

    internal static void Destroy(std.er* self)
    {
        Tidy(self);
    }

    /// <summary>
    /// Puts a character back into the read area. It fails with -1 when there is no get pointer or
    /// it already sits at the start. A real character (not -1) that differs from the one before the
    /// get pointer also fails when bit 2 of the mode word at offset 60 is set. ConvertMode sets
    /// that bit for buffers not opened for writing, so they accept only the same character back. On
    /// success the get pointer steps back one and, for a real character, that cell is overwritten.
    /// </summary>
    internal static int PutBackFail(std.stringbuf* self, int _Meta)
    {
        std.streambuf* buffer = (std.streambuf*)self;

        if (Gptr(buffer) != null && Gptr(buffer) > Eback(buffer))
        {
            if (_Meta != -1)
            {
                sbyte* previous = Gptr(buffer) - 1;
                if ((sbyte)_Meta != *previous && (*(int*)((nint)self + 60) & 2) != 0)
                {
                    return -1;
                }
            }
            Gbump(buffer, -1);
            if (_Meta != -1)
            {
                *Gptr(buffer) = (sbyte)_Meta;
            }
            // Putting back -1 only steps back; 0 is returned so the caller does not read success
            // as -1.
            if (_Meta == -1)
            {
                return 0;
            }
            return _Meta;
        }
        return -1;
    }

    /// <summary>
    /// Returns the next readable byte without consuming it, or -1. The unsigned cast makes a stored
    /// 0xFF come back as 255 rather than -1.
    /// </summary>
    internal static int Underflow(std.stringbuf* self)
    {
        std.streambuf* buffer = (std.streambuf*)self;

        if (Gptr(buffer) == null)
        {
            return -1;
        }
        if (Gptr(buffer) < Egptr(buffer))
        {
            return (byte)*Gptr(buffer);
        }
        // When reading is allowed (bit 4 clear) and a write area exists, text written since the
        // last read becomes readable. The high-water mark at offset 56 is raised to the put
        // pointer if it lags, and the read end moves up to it. Example: get pointer 10, read end
        // 10, put pointer 14, so the mark becomes 14 and bytes 10 to 13 turn readable.
        if ((*(int*)((nint)self + 60) & 4) == 0 && Pptr(buffer) != null)
        {
            if (Pptr(buffer) > Gptr(buffer) || (sbyte*)*(int*)((nint)self + 56) > Gptr(buffer))
            {
                if ((sbyte*)*(int*)((nint)self + 56) < Pptr(buffer))
                {
                    *(int*)((nint)self + 56) = (int)Pptr(buffer);
                }
                Setg(buffer, Eback(buffer), Gptr(buffer), (sbyte*)*(int*)((nint)self + 56));
                return (byte)*Gptr(buffer);
            }
        }
        return -1;
    }

    internal static void Destroy(std.fc* self)
    {
        Tidy(self);
    }

    internal static void Destroy(std.fd* self)
    {
        Tidy(self);
    }

    internal static void Destroy(std.fi* self)
    {
        Tidy(self);
    }

    internal static void Destroy(std.fj* self)
    {
        Tidy(self);
    }

    internal static void Destroy(std.fk* self)
    {
        Tidy(self);
    }

    internal static std.gv* GetIterator(std.gu* self, std.gv* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(std.eb* self, std.eb* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    internal static std.gy* GetIterator(std.gx* self, std.gy* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(std.ec* self, std.ec* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(std.du* self, std.du* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    internal static std.hb* GetIterator(std.ha* self, std.hb* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(std.ee* self, std.ee* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    internal static void FreeStorage(std.hc* self)
    {
        delete((void*)*(int*)self);
    }

    internal static void ReleaseString(std.hd* self)
    {
        TidyString((std.@string*)self, true, 0u);
    }

    internal static void FreeStorage(std.he* self)
    {
        delete((void*)*(int*)self);
    }

    internal static void FreeStorage(std.hg* self)
    {
        delete((void*)*(int*)self);
    }

    internal static void FreeStorage(std.hi* self)
    {
        delete((void*)*(int*)self);
    }

    internal static void FreeStorage(std.hj* self)
    {
        delete((void*)*(int*)self);
    }

    internal static void ReleaseString(std.hk* self)
    {
        TidyString((std.@string*)self, true, 0u);
    }

    internal static void FreeStorage(std.hl* self)
    {
        delete((void*)*(int*)self);
    }

    /// <summary>
    /// Finds the first occurrence of the _Count characters at _Ptr at or after _Off and returns its
    /// index, or uint.MaxValue when absent. An empty pattern matches at _Off as long as _Off does
    /// not exceed the size. Characters are read from the heap pointer once capacity (offset 20)
    /// reaches 8, and from the inline buffer otherwise.
    /// </summary>
    internal static uint FindWide(std.wstring* self, char* _Ptr, uint _Off, uint _Count)
    {
        if (_Count == 0u && _Off <= (uint)*(int*)((nint)self + 16))
        {
            return _Off;
        }
        char* match;
        uint candidates;
        uint scanLeft;
        char* start;
        char* buffer;
        uint size = (uint)*(int*)((nint)self + 16);
        if (_Off < size)
        {
            candidates = size - _Off;
            if (_Count <= candidates)
            {
                // candidates is the number of start positions where the whole pattern still fits:
                // size 10, _Off 2, _Count 3 gives 8 − 3 + 1 = 6, positions 2 through 7.
                candidates = 1u - _Count + candidates;
                if (8u <= (uint)*(int*)((nint)self + 20))
                {
                    buffer = (char*)*(int*)self;
                }
                else
                {
                    buffer = (char*)self;
                }
                start = buffer + _Off;
                while (true)
                {
                    if (candidates == 0u)
                    {
                        return uint.MaxValue;
                    }
                    scanLeft = candidates;
                    match = start;
                    char firstChar = *_Ptr;
                    // Scans for the pattern's first character within the remaining candidates;
                    // running out means no match.
                    while (*match != firstChar)
                    {
                        match++;
                        scanLeft -= 1u;
                        if (scanLeft == 0u)
                        {
                            return uint.MaxValue;
                        }
                    }
                    if (CompareWideChars(match, _Ptr, _Count) == 0)
                    {
                        break;
                    }
                    // On a false hit, the positions scanned plus the hit itself are dropped from
                    // the candidates and the search restarts one past it.
                    candidates = (uint)(-1 - (int)(match - start) + (int)candidates);
                    start = match + 1;
                }
                // The buffer base is fetched again so the result counts from the start of the
                // string, not from _Off.
                if (8u <= (uint)*(int*)((nint)self + 20))
                {
                    buffer = (char*)*(int*)self;
                }
                else
                {
                    buffer = (char*)self;
                }
                return (uint)(match - buffer);
            }
        }
        return uint.MaxValue;
    }

    internal static std.hu* GetIterator(std.ft* self, std.hu* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// Frees a node subtree; a non-zero byte at offset 13 marks the sentinel, where the walk stops.
    /// The branch at offset 8 is erased recursively while the loop follows the link at offset 0, so
    /// recursion depth grows along one side only. The next link is read before the node is deleted,
    /// since its memory is gone afterwards.
    /// </summary>
    internal static void EraseSubtree(std.ft* self, std.hv* _Rootnode)
    {
        std.hv* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            do
            {
                EraseSubtree(self, (std.hv*)*(int*)((nint)node + 8));
                node = (std.hv*)*(int*)node;
                delete((void*)_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((nint)node + 13) == 0);
        }
    }

    /// <summary>
    /// Same walk, but each node also holds a string at offset 16 that is released before the node
    /// itself is freed.
    /// </summary>
    internal static void EraseSubtree(std.fu* self, std.hy* _Rootnode)
    {
        std.hy* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            do
            {
                EraseSubtree(self, (std.hy*)*(int*)((nint)node + 8));
                node = (std.hy*)*(int*)node;
                std.hy* value = (std.hy*)((nint)_Rootnode + 16);
                TidyString((std.@string*)value, true, 0u);
                delete((void*)_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((nint)node + 13) == 0);
        }
    }

    /// <summary>
    /// Elements here are 12 bytes, so a 36-byte span counts as 3.
    /// </summary>
    internal static uint Count(std.fz* self)
    {
        return (uint)((*(int*)((nint)self + 4) - *(int*)self) / 12);
    }

    /// <summary>
    /// Empties the sequence but keeps its block. Iterators are orphaned, each element is tidied,
    /// then last is set back to first; capacity at offset 8 is untouched.
    /// </summary>
    internal static void Clear(std.fz* self)
    {
        OrphanAll((std._Container_base0*)self);
        DestroyRange(self, (std.fx*)*(int*)self, (std.fx*)*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = *(int*)self;
    }

    /// <summary>
    /// Walks [_First, _Last) in 12-byte steps and tidies each element; an empty range does nothing.
    /// _Last must lie a whole number of 12-byte steps from _First, or the loop runs past it.
    /// </summary>
    internal static void DestroyRange(std.fz* self, std.fx* _First, std.fx* _Last)
    {
        std.fx* current;
        current = _First;
        if (current != _Last)
            do
            {
                Tidy(current);
                current = (std.fx*)((nint)current + 12);
            }
            while (current != _Last);
    }

    /// <summary>
    /// Runs only when the first pointer is non-null. It destroys the elements before freeing the
    /// block, then zeroes all three pointers so a second call returns at once.
    /// </summary>
    internal static void Tidy(std.fz* self)
    {
        if (*(int*)self != 0)
        {
            OrphanAll((std._Container_base0*)self);
            DestroyRange(self, (std.fx*)*(int*)self, (std.fx*)*(int*)((nint)self + 4));
            delete((void*)*(int*)self);
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    internal static uint Count(std.ga* self)
    {
        return (uint)((*(int*)((nint)self + 4) - *(int*)self) / 12);
    }

    /// <summary>
    /// Same clear-and-keep-capacity scheme, with elements tidied by the 12-byte DestroyRange below.
    /// </summary>
    internal static void Clear(std.gc* self)
    {
        OrphanAll((std._Container_base0*)self);
        DestroyRange(self, (std.ga*)*(int*)self, (std.ga*)*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = *(int*)self;
    }

    internal static void DestroyRange(std.gc* self, std.ga* _First, std.ga* _Last)
    {
        std.ga* current;
        current = _First;
        if (current != _Last)
            do
            {
                Tidy(current);
                current = (std.ga*)((nint)current + 12);
            }
            while (current != _Last);
    }

    internal static void Tidy(std.gc* self)
    {
        if (*(int*)self != 0)
        {
            OrphanAll((std._Container_base0*)self);
            DestroyRange(self, (std.ga*)*(int*)self, (std.ga*)*(int*)((nint)self + 4));
            delete((void*)*(int*)self);
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    internal static void Clear(std.gd* self)
    {
        OrphanAll((std._Container_base0*)self);
        DestroyRange(self, (bi*)*(int*)self, (bi*)*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = *(int*)self;
    }

    /// <summary>
    /// Elements here are 20 bytes each and go through Destroy instead of Tidy.
    /// </summary>
    internal static void DestroyRange(std.gd* self, bi* _First, bi* _Last)
    {
        bi* current;
        current = _First;
        if (current != _Last)
            do
            {
                Destroy(current);
                current = (bi*)((nint)current + 20);
            }
            while (current != _Last);
    }

    internal static void Tidy(std.gd* self)
    {
        if (*(int*)self != 0)
        {
            OrphanAll((std._Container_base0*)self);
            DestroyRange(self, (bi*)*(int*)self, (bi*)*(int*)((nint)self + 4));
            delete((void*)*(int*)self);
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    internal static void Clear(std.ge* self)
    {
        OrphanAll((std._Container_base0*)self);
        DestroyRange(self, (std.n*)*(int*)self, (std.n*)*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = *(int*)self;
    }

    internal static void DestroyRange(std.ge* self, std.n* _First, std.n* _Last)
    {
        std.n* current;
        current = _First;
        if (current != _Last)
            do
            {
                Tidy(current);
                current = (std.n*)((nint)current + 12);
            }
            while (current != _Last);
    }

    internal static void Tidy(std.ge* self)
    {
        if (*(int*)self != 0)
        {
            OrphanAll((std._Container_base0*)self);
            DestroyRange(self, (std.n*)*(int*)self, (std.n*)*(int*)((nint)self + 4));
            delete((void*)*(int*)self);
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    /// <summary>
    /// Resets the string buffer. Bit 1 of the mode word marks a block this object owns, and only
    /// then is the block starting at Eback deleted. The get and put areas and the high-water mark
    /// at offset 56 are then cleared and bit 1 is dropped (&amp; -2), so a repeated call frees
    /// nothing.
    /// </summary>
    internal static void Tidy(std.stringbuf* self)
    {
        std.streambuf* buffer = (std.streambuf*)self;

        if ((*(int*)((nint)self + 60) & 1) != 0)
        {
            if (Pptr(buffer) != null)
            {
                Epptr(buffer);
            }
            else
            {
                Egptr(buffer);
            }
            Eback(buffer);
            delete((void*)Eback(buffer));
        }
        Setg(buffer, null, null, null);
        Setp(buffer, null, null);
        *(int*)((nint)self + 56) = 0;
        *(int*)((nint)self + 60) = *(int*)((nint)self + 60) & -2;
    }

    /// <summary>
    /// Builds an end bit-iterator: word pointer from offset 0, bit 0, moved forward by the bit
    /// count at offset 12. Example: 40 bits gives one word (4 bytes) further and bit 8; a count of
    /// zero leaves the begin position.
    /// </summary>
    internal static std.ef* GetEnd(std.fy* self, std.ef* result)
    {
        *(int*)result = *(int*)self;
        *(int*)((nint)result + 4) = 0;
        uint size = (uint)*(int*)((nint)self + 12);
        if (0u < size)
        {
            Advance((std.dx*)result, (int)size);
        }
        return result;
    }

    /// <summary>
    /// Inserts one bool by calling the counted overload with a count of 1; result carries the
    /// returned position.
    /// </summary>
    internal static std.ef* Insert(std.fy* self, std.ef* result, std.dx _Where, bool* _Val)
    {
        Insert(self, result, _Where, 1u, _Val);
        return result;
    }

    /// <summary>
    /// Elements here are 16 bytes, hence the shift by 4.
    /// </summary>
    internal static uint Count(std.gb* self)
    {
        return (uint)((*(int*)((nint)self + 4) - *(int*)self) >> 4);
    }

    /// <summary>
    /// Both words are zeroed before AllocateHeadNode runs, so the object never holds stray values
    /// during allocation. The head pointer lands in word 0 and the count at offset 4 stays 0; _Parg
    /// and _Al are not read.
    /// </summary>
    internal static std.gu* ConstructTree(std.gu* self, std.hx* _Parg, std.ip* _Al)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)AllocateHeadNode((std.ir*)self);
        return self;
    }

    internal static std.gx* ConstructTree(std.gx* self, std.hx* _Parg, std.iv* _Al)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)AllocateHeadNode((std.ix*)self);
        return self;
    }

    internal static std.jd* GetIterator(std.fo* self, std.jd* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// Same setup for a list, whose head node is allocated with both links null.
    /// </summary>
    internal static std.hj* ConstructList(std.hj* self, std.bx* _Al)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)AllocateListNode((std.je*)self, null, null);
        return self;
    }

    internal static std.ha* ConstructTree(std.ha* self, std.hx* _Parg, std.jf* _Al)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)AllocateHeadNode((std.jh*)self);
        return self;
    }

    internal static void EraseSubtree(std.ha* self, std.jg* _Rootnode)
    {
        std.jg* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            do
            {
                EraseSubtree(self, (std.jg*)*(int*)((nint)node + 8));
                node = (std.jg*)*(int*)node;
                std.jg* value = (std.jg*)((nint)_Rootnode + 16);
                TidyString((std.@string*)value, true, 0u);
                delete((void*)_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((nint)node + 13) == 0);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEqual(std.dt* self, std.dt* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    /// <summary>
    /// Turns open-mode bits into the state bits read at offset 60. Absence of 1 sets 4, which
    /// Underflow treats as reading refused. Absence of 2 sets 2, which PutBackFail uses. 8 stays 8
    /// and 4 becomes 16. Example: _Mode 1 gives 2, 3 gives 0, 2 gives 4. Bit 1, which Tidy treats
    /// as ownership, is never produced here.
    /// </summary>
    internal static int ConvertMode(std.stringbuf* self, int _Mode)
    {
        int state = 0;
        int initial;
        if ((_Mode & 1) != 0)
        {
            initial = state;
        }
        else
        {
            initial = 4;
        }
        state = initial;
        if ((_Mode & 2) == 0)
        {
            state |= 2;
        }
        if ((_Mode & 8) != 0)
        {
            state |= 8;
        }
        if ((_Mode & 4) != 0)
        {
            state |= 16;
        }
        return state;
    }

    internal static std.ef* GetBegin(std.fy* self, std.ef* result)
    {
        *(int*)result = *(int*)self;
        *(int*)((nint)result + 4) = 0;
        return result;
    }

    internal static void FreeNode(std.ir* self, std.iq* _Pnode)
    {
        delete((void*)_Pnode);
    }

    internal static void FreeNode(std.ix* self, std.iw* _Pnode)
    {
        delete((void*)_Pnode);
    }

    internal static void FreeNode(std.jh* self, std.jg* _Pnode)
    {
        delete((void*)_Pnode);
    }

    /// <summary>
    /// Iterator construction keeps only the node pointer; the list argument is not stored, and the
    /// overloads below do the same.
    /// </summary>
    internal static std.iu* ConstructIterator(std.iu* self, std.iq* _Pnode, std.it* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    internal static std.iz* ConstructIterator(std.iz* self, std.iw* _Pnode, std.iy* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    internal static std.jc* ConstructIterator(std.jc* self, std.hy* _Pnode, std.ja* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    internal static std.jk* ConstructIterator(std.jk* self, std.jg* _Pnode, std.ji* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    /// <summary>
    /// Moves a bit iterator made of a 32-bit word pointer (offset 0) and a bit index 0–31 (offset
    /// 4). Forward or short backward moves add the offset to the bit index and advance the pointer
    /// 4 bytes per 32 bits, keeping the remainder. Example: bit 30 plus 5 gives 35, so the pointer
    /// moves one word and the bit is 3.
    /// </summary>
    internal static std.dx* Advance(std.dx* self, int _Off)
    {
        int position;
        if (_Off < 0)
        {
            uint bit = (uint)*(int*)((nint)self + 4);
            // Stepping back past the start of the current word steps back whole words while
            // keeping the bit index non-negative. Example: bit 3 with offset -5 gives position -2;
            // the pointer moves back 4 bytes and the bit becomes -2 & 31 = 30.
            if (bit < (uint)(-_Off))
            {
                position = _Off + (int)bit;
                *(int*)self = *(int*)self + (-4 - (((-1 - position) >> 5) << 2));
                *(int*)((nint)self + 4) = position & 31;
                return self;
            }
        }
        position = _Off + *(int*)((nint)self + 4);
        *(int*)self = *(int*)self + ((position >> 5) << 2);
        *(int*)((nint)self + 4) = position & 31;
        return self;
    }

    internal static std.jm* ConstructIterator(std.jm* self, std.hv* _Pnode, std.jo* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    /// <summary>
    /// Stores the word pointer and bit offset; the container argument is not kept.
    /// </summary>
    internal static std.jx* ConstructBitIterator(std.jx* self, uint* _Ptr, uint _Off, std._Container_base0* _Mypvbool)
    {
        *(int*)self = (int)_Ptr;
        *(int*)((nint)self + 4) = (int)_Off;
        return self;
    }

    /// <summary>
    /// Sets last back to first after orphaning iterators; no element cleanup or freeing runs, so
    /// capacity stays.
    /// </summary>
    internal static void Clear(std.jv* self)
    {
        OrphanAll((std._Container_base0*)self);
        *(int*)((nint)self + 4) = *(int*)self;
    }

    /// <summary>
    /// Deep-copies a counted int array; self-assignment returns early, since freeing first would
    /// lose the source. An existing block at offset 12 is freed and the count words cleared before
    /// allocating, so the object is empty rather than pointing at freed memory. Example: a source
    /// count of 3 copies three ints, and a count of 0 copies none.
    /// </summary>
    internal static ck* AssignWordArray(ck* self, ck* source)
    {
        if (self == source)
        {
            return self;
        }
        ck* dataSlot = (ck*)((nint)self + 12);
        if (*(int*)dataSlot != 0)
        {
            nint sizeSlot = (nint)self + 4;
            FreeArrayBlock((byte**)dataSlot);
            *(int*)dataSlot = 0;
            *(int*)sizeSlot = 0;
            *(int*)self = 0;
        }
        AllocateWordArray(self, *(int*)source);
        *(int*)self = *(int*)source;
        *(int*)((nint)self + 8) = *(int*)((nint)source + 8);
        int remaining = *(int*)self;
        int* from = (int*)*(int*)((nint)source + 12);
        int* to = (int*)*(int*)dataSlot;
        if (remaining != 0)
        {
            do
            {
                remaining -= 1;
                *to = *from;
                to++;
                from++;
            }
            while (remaining != 0);
        }
        return self;
    }

    /// <summary>
    /// Zeroes the size and capacity words and sets the string empty before the forward-iterator
    /// overload fills it from [_First, _Last); the last parameter is not read.
    /// </summary>
    internal static std.wstring* ConstructWideStringFromRange(std.wstring* self, std.ds _First, std.ds _Last, void** unused)
    {
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 0;
        TidyWideString(self, false, 0u);
        std.forward_iterator_tag category = default(std.forward_iterator_tag);
        ConstructWideStringFromRange(self, _First, _Last, category);
        return self;
    }

    /// <summary>
    /// True when _Left sorts before _Right. _Right's characters come from its heap pointer once
    /// capacity reaches 16, otherwise from the inline buffer. The wide code above switches at 8,
    /// both being 16 bytes of inline space. All of _Left is compared with all of _Right, and a
    /// negative result means less.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLess(std.@string* _Left, std.@string* _Right)
    {
        sbyte* rightData;
        uint rightSize = (uint)*(int*)((nint)_Right + 16);
        if (16u <= (uint)*(int*)((nint)_Right + 20))
        {
            rightData = (sbyte*)*(int*)_Right;
        }
        else
        {
            rightData = (sbyte*)_Right;
        }
        return CompareString(_Left, 0u, (uint)*(int*)((nint)_Left + 16), rightData, rightSize) < 0;
    }

    /// <summary>
    /// These overloads perform no work on what they are given.
    /// </summary>
    internal static void DestroyElement(std.jn* self, std.hv** _Ptr)
    {
    }

    internal static void DestroyElement(std.jp* self, std.hy** _Ptr)
    {
    }

    internal static void DestroyRange(std.gm* _First, std.gm* _Last, std.ik* _Al)
    {
    }

    internal static void DestroyRange(uint* _First, uint* _Last, std.jy* _Al)
    {
    }

    /// <summary>
    /// Allocates room for _Count 24-byte nodes, and zero returns null with no allocation. 178956970
    /// is the largest count whose byte size fits in 32 bits (178956970 × 24 = 4,294,967,280). Above
    /// it new is skipped and memory stays null, so _Xbad_alloc is called, as it is when new returns
    /// null.
    /// </summary>
    internal static std.hv* AllocateNodes(uint _Count, std.hv* hint)
    {
        void* memory = null;
        if (_Count != 0u)
        {
            if (178956970u >= _Count)
            {
                memory = @new(_Count * 24u);
            }
            if (memory == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (std.hv*)memory;
    }

    /// <summary>
    /// Same for 44-byte nodes: 97612893 × 44 = 4,294,967,292, the last count whose size fits in 32
    /// bits.
    /// </summary>
    internal static std.hy* AllocateNodes(uint _Count, std.hy* hint)
    {
        void* memory = null;
        if (_Count != 0u)
        {
            if (97612893u >= _Count)
            {
                memory = @new(_Count * 44u);
            }
            if (memory == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (std.hy*)memory;
    }
}
