/*
 * Tests drive native-style code through raw pointers: turn tests on point triples, line–plane
 * intersection, filtering of the shared static element list, hole heights, fixed-width number
 * text, string, vector and bit-iterator structs, a stream buffer and a reference-counted BSTR
 * wrapper. The string structs keep short text in an inline buffer inside the struct and longer
 * text behind _Ptr, so the Narrow and Wide helpers pick the source by capacity. NativeChars
 * supplies byte strings allocated with Module1.@new for the narrow-string tests. The element-set
 * test fills and empties the static m_staticElements list itself, because that list is state
 * shared by every caller.
 */
using System.Collections.Generic;
using Xunit;

public unsafe class AdvMdlTests
{
    /// <summary>
    /// The inline buffer holds up to 15 narrow chars, so a capacity (_Myres) of 16 or more means
    /// the text lives at _Ptr; otherwise it starts at the struct's own address, and _Mysize chars
    /// are read from there.
    /// </summary>
    private static string Narrow(std.@string* text) =>
        new string(text->_Myres >= 16 ? (sbyte*)text->_Ptr : (sbyte*)text, 0, text->_Mysize);

    /// <summary>
    /// Same choice for wide text, where the inline buffer fits 7 chars, so the threshold is a
    /// capacity of 8.
    /// </summary>
    private static string Wide(std.wstring* text) =>
        new string(text->_Myres >= 8 ? (char*)text->_Ptr : (char*)text, 0, text->_Mysize);

    /// <summary>
    /// Allocates one byte more than the text length and copies each UTF-16 char narrowed to sbyte,
    /// so only text in the single-byte range comes through unchanged.
    /// </summary>
    private static sbyte* NativeChars(string text)
    {
        sbyte* chars = (sbyte*)Module1.@new((uint)text.Length + 1);
        for (int i = 0; i < text.Length; i++) chars[i] = (sbyte)text[i];
        return chars;
    }

    [Fact]
    public void IsClockwiseAndIsCounterClockwiseTellTheTurnOfThreePoints()
    {
        // With a(0,0), b(1,0) and c(0,1), the cross product (b-a)×(c-a) is 1·1 − 0·0 = 1, which is
        // positive, so a→b→c is counterclockwise.
        var a = new aldenorGeomPoint2d { x = 0, y = 0 };
        var b = new aldenorGeomPoint2d { x = 1, y = 0 };
        var c = new aldenorGeomPoint2d { x = 0, y = 1 };
        Assert.False(Module1.IsClockwise(&a, &b, &c));
        Assert.True(Module1.IsCounterClockwise(&a, &b, &c));
        // Swapping b and c flips the sign of that product to −1, which makes the same points
        // clockwise.
        Assert.True(Module1.IsClockwise(&a, &c, &b));
        Assert.False(Module1.IsCounterClockwise(&a, &c, &b));
    }

    [Fact]
    public void ContourIntersectionGivesWhereTheLineMeetsThePlane()
    {
        var origin = new aldenorGeomPoint3d(0, 0, 0);
        // The expected values fit t = ((P−O)·n)/(d·n). Here (5,0,0)·(1,0,0) / (1,0,0)·(1,0,0)
        // gives 5/1 = 5.
        Assert.Equal(5.0, ALDENORModelFunctions.ContourIntersection(origin, new aldenorGeomVector3d(1, 0, 0),
            new aldenorGeomPoint3d(5, 0, 0), new aldenorGeomVector3d(1, 0, 0)));
        // Here ((7,3,1)·(0,1,0)) / ((0,2,0)·(0,1,0)) gives 3/2 = 1.5. The result is a multiple of
        // the direction vector, not a distance, which would be 3.
        Assert.Equal(1.5, ALDENORModelFunctions.ContourIntersection(origin, new aldenorGeomVector3d(0, 2, 0),
            new aldenorGeomPoint3d(7, 3, 1), new aldenorGeomVector3d(0, 1, 0)));
        // A gap of 3e-6 counts as equal and a gap of 2e-5 does not, so the tolerance lies between
        // those two values.
        Assert.True(ALDENORModelFunctions.DoubleEquality(1.000001, 1.000004));
        Assert.False(ALDENORModelFunctions.DoubleEquality(1.0, 1.00002));
    }

    [Fact]
    public void GetInitialSetKeepsTheFiveTypesThatTheLineMeetsAndPruneDropsTheRest()
    {
        // Gives each element a box spanning x 1..2, y from y−1 to y+1 and z −1..1. A line along x
        // from the origin therefore passes through the boxes built with y = 0.
        ALDENORElementGeometry Box<T>(T element, double y) where T : ALDENORElementGeometry
        {
            element.m_boxMin = new aldenorGeomPoint3d(1, y - 1, -1);
            element.m_boxMax = new aldenorGeomPoint3d(2, y + 1, 1);
            return element;
        }
        // Five element types, including a curved beam, are expected back from GetInitialSet in
        // exactly this order.
        var met = new List<ALDENORElementGeometry>
        {
            Box(new ALDENORColumnGeometry(), 0), Box(new ALDENORBoltGeometry(), 0), Box(new ALDENORBeamGeometry(), 0),
            Box(new ALDENORBeamGeometry(curved: true), 0), Box(new ALDENORBoltPatternGeometry(), 0),
        };
        // This box lies on the line as well, yet it must be left out, so GetInitialSet selects by
        // element type and not only by box.
        var array = Box(new ALDENORArrayGeometry(), 0);
        // Same type as a met beam, but its box spans y 4..6, which the line at y = 0 misses.
        var missed = Box(new ALDENORBeamGeometry(), 5);
        // m_staticElements is static and shared, so it is emptied before it is filled and again at
        // the end of the test.
        ALDENORModelGeometry.m_staticElements.Clear();
        ALDENORModelGeometry.m_staticElements.AddRange(met);
        ALDENORModelGeometry.m_staticElements.Add(array);
        ALDENORModelGeometry.m_staticElements.Add(missed);

        var initial = ALDENORModelGeometry.GetInitialSet(new aldenorGeomPoint3d(0, 0, 0), new aldenorGeomVector3d(1, 0, 0));
        // Assert.Equal compares the two sequences element by element, so the order of
        // m_staticElements is kept in the result.
        Assert.Equal(met, initial);

        var prune = new List<ALDENORElementGeometry> { missed, met[0], array, met[4] };
        // PruneSetList edits prune in place. It drops missed and array, which are not in the
        // initial set, and keeps the survivors in their original order.
        ALDENORModelGeometry.PruneSetList(initial, prune);
        Assert.Equal(new[] { met[0], met[4] }, prune);
        ALDENORModelGeometry.m_staticElements.Clear();
    }

    [Fact]
    public void AdjustHoleHeightGivesEachHoleTypeItsHeight()
    {
        double thickness = 12;
        var hole = new ALDENORHoleGeometry();
        // Setting a plate thickness of 12 switches the hole definition to the 2D case, which the
        // next assert checks.
        hole.SetPlateInfo(default, &thickness);
        Assert.True(hole.HoleDefCS.cse2d);
        for (int type = 0; type <= 6; type++)
        {
            hole.HoleType = type;
            hole.Ray3 = type == 6 ? 2 : 20;
            hole.AdjustHoleHeight();
            // Each type from 0 to 5 takes the plate thickness of 12 as its length. Type 6 takes
            // its Ray3 value of 2 instead.
            Assert.Equal(type == 6 ? 2 : 12, hole.len);
            // Only type 3 has Ray3 overwritten with the thickness of 12. The other types keep the
            // value set at the top of the loop.
            Assert.Equal(type == 3 ? 12 : type == 6 ? 2 : 20, hole.Ray3);
        }
        // Wall info clears the 2D flag, and type 0 then takes its length from Ray6, which is 8.
        hole.SetWallInfo(default);
        hole.Ray6 = 8;
        hole.HoleType = 0;
        hole.AdjustHoleHeight();
        Assert.False(hole.HoleDefCS.cse2d);
        Assert.Equal(8, hole.len);
    }

    [Fact]
    public void FormatNumberWritesAtAFixedWidthAndGetNumberOfDigitsCountsDigits()
    {
        // A width of 8 yields seven visible characters, right-aligned with two decimals. The minus
        // sign takes one of the padding places, as in " -12.50".
        Assert.Equal("  12.50", new string(Module1.FormatNumber(12.5, 8)));
        Assert.Equal(" -12.50", new string(Module1.FormatNumber(-12.5, 8)));
        Assert.Equal("   0.00", new string(Module1.FormatNumber(0, 8)));
        Assert.Equal("  -0.25", new string(Module1.FormatNumber(-0.25, 8)));
        Assert.Equal("   1.15", new string(Module1.FormatNumber(1.15, 8)));

        var writer = new GTCNCWriterForBeams();
        Module1.SetLength(&writer, -12.5);
        Module1.SetProfileHeight(&writer, 0.25);
        // The count follows the writer's length of −12.5 and profile height of 0.25, giving 5.
        Assert.Equal(5, Module1.GetNumberOfDigits(&writer));
        Module1.SetProfileHeight(&writer, 123.5);
        // A profile height of 123.5 has one more integer digit than the length's 12.5, and the
        // count rises by one to 6.
        Assert.Equal(6, Module1.GetNumberOfDigits(&writer));
    }

    [Fact]
    public void FindWideFindsAndAssignWideStringReplaces()
    {
        // ConstructWideString fills the uninitialised struct. "hello world" has 11 chars, more
        // than the inline 7, so Wide reads it through _Ptr.
        std.wstring text;
        fixed (char* hello = "hello world", o = "o", none = "xyz", hi = "hi")
        {
            Module1.ConstructWideString(&text, hello);
            Assert.Equal("hello world", Wide(&text));
            // The arguments are the pattern, the start index and the pattern length. The first 'o'
            // is at index 4, and searching from 5 finds the one at 7.
            Assert.Equal(4u, Module1.FindWide(&text, o, 0, 1));
            Assert.Equal(7u, Module1.FindWide(&text, o, 5, 1));
            // A miss returns uint.MaxValue.
            Assert.Equal(uint.MaxValue, Module1.FindWide(&text, none, 0, 3));
            // An empty pattern (length 0) matches at the start index itself, here 3.
            Assert.Equal(3u, Module1.FindWide(&text, none, 3, 0));
            Module1.AssignWideString(&text, hi);
            Assert.Equal("hi", Wide(&text));
        }
        Module1.ReleaseWideString(&text);
    }

    [Fact]
    public void StringsCopyAssignAndCompare()
    {
        std.@string longer, copy, moved, abc, abd;
        // At 29 chars this text exceeds the 15-char inline buffer, so it is held behind _Ptr.
        Module1.ConstructString(&longer, NativeChars("longer than the inline buffer"));
        Module1.CopyConstructString(&copy, &longer);
        Assert.Equal("longer than the inline buffer", Narrow(&copy));
        // The copy gets its own heap buffer instead of sharing the source's.
        Assert.NotEqual(longer._Ptr, copy._Ptr);

        Module1.ConstructString(&moved, NativeChars("short"));
        // The move takes over the long text and leaves the source empty.
        Module1.MoveAssignString(&moved, &copy);
        Assert.Equal("longer than the inline buffer", Narrow(&moved));
        Assert.Equal("", Narrow(&copy));

        Module1.ConstructString(&abc, NativeChars("abc"));
        Module1.ConstructString(&abd, NativeChars("abd"));
        Assert.True(Module1.IsLess(&abc, &abd));
        Assert.False(Module1.IsLess(&abd, &abc));
        // This assigns the first 2 chars of abc to abd, making it "ab". As a proper prefix of
        // "abc", it now sorts first.
        Module1.AssignString(&abd, &abc, 0, 2);
        Assert.True(Module1.IsLess(&abd, &abc));
        // IsLess is strict, so equal strings are not less than each other.
        Assert.False(Module1.IsLess(&abc, &abc));
        // Releases each string's storage.
        foreach (std.@string* s in new[] { &longer, &copy, &moved, &abc, &abd }) Module1.TidyString(s, true, 0);
    }

    [Fact]
    public void PushBackHoleGrowsTheVectorAndCopiesHolesFromInsideIt()
    {
        // A zeroed vector, so the first push has to allocate.
        std.br holes = default;
        var hole = new ALDENORHoleGeometry { HoleType = 2, Ray1 = 7 };
        for (int i = 0; i < 3; i++) Module1.PushBackHole(&holes, &hole);
        // Pushes an element that lives inside the vector's own storage. The test checks that its
        // values still arrive intact after the vector grows.
        Module1.PushBackHole(&holes, (ALDENORHoleGeometry*)holes._Myfirst + 1);
        var stored = (ALDENORHoleGeometry*)holes._Myfirst;
        // _Myfirst and _Mylast hold addresses as ints, so their difference is in bytes: 4 holes ×
        // 328 bytes each.
        Assert.Equal(4 * 328, holes._Mylast - holes._Myfirst);
        Assert.Equal(2, stored[3].HoleType);
        Assert.Equal(7.0, stored[3].Ray1);
        Module1.delete((void*)holes._Myfirst);
    }

    [Fact]
    public void CountClearAndTidyOfAVectorOfBitTables()
    {
        std.fz tables;
        // Three 12-byte elements are allocated, each made of first/last/end ints. Setting _Mylast
        // two elements in gives a size of 2 and a capacity of 3.
        var storage = (std.fx*)Module1.@new(3 * 12);
        tables._Myfirst = (int)storage;
        tables._Mylast = (int)(storage + 2);
        tables._Myend = (int)(storage + 3);
        // A 16-byte inner struct that holds 8 bytes of word storage and a bit count (_Mysize) of
        // 40.
        var bits = (std.fy*)Module1.@new(16);
        bits->_Myfirst = (int)Module1.@new(8);
        bits->_Mylast = bits->_Myend = bits->_Myfirst + 8;
        bits->_Mysize = 40;
        storage[0]._Myfirst = (int)bits;
        // Element 0 holds a single inner struct, so its last and end both point one past it.
        storage[0]._Mylast = storage[0]._Myend = (int)(bits + 1);

        // The count is (_Mylast − _Myfirst) / 12 = 24 / 12 = 2.
        Assert.Equal(2u, Module1.Count(&tables));
        Module1.Clear(&tables);
        Assert.Equal(0u, Module1.Count(&tables));
        // Clear keeps the outer storage and only moves _Mylast back to _Myfirst.
        Assert.Equal((int)storage, tables._Myfirst);
        // The cleared element's own pointer is zeroed.
        Assert.Equal(0, storage[0]._Myfirst);
        Module1.Tidy(&tables);
        // Tidy releases the storage and zeroes all three pointers.
        Assert.Equal(0, tables._Myfirst | tables._Mylast | tables._Myend);
    }

    [Fact]
    public void AdvanceMovesTheBitIteratorAcrossWords()
    {
        // The iterator is a word address plus a bit offset from 0 to 31 within a 4-byte word.
        var it = new std.dx { _Myptr = 0x1000, _Myoff = 0 };
        // Advancing by 35 bits from offset 0 is one whole word plus 3 bits, so the address moves 4
        // bytes and the offset becomes 3.
        Module1.Advance(&it, 35);
        Assert.Equal((0x1004, 3), (it._Myptr, it._Myoff));
        // 3 − 5 = −2 borrows a word, giving the address 0x1000 and an offset of 32 − 2 = 30.
        Module1.Advance(&it, -5);
        Assert.Equal((0x1000, 30), (it._Myptr, it._Myoff));
        // 30 − 31 = −1 borrows again, giving 0xFFC and an offset of 31.
        Module1.Advance(&it, -31);
        Assert.Equal((0xFFC, 31), (it._Myptr, it._Myoff));
    }

    [Fact]
    public void StreamBufferPutsBackUnderflowsAndConvertsModes()
    {
        std.stringbuf buffer = default;
        var get = (std.streambuf*)&buffer;
        sbyte* chars = NativeChars("abcdef");
        // The get area starts at chars, and the read position is chars+1, one past "a".
        Module1.Setg(get, chars, chars + 1, chars + 3);
        // The char before the read position equals 'a', so the position steps back to it and 'a'
        // is returned.
        Assert.Equal('a', Module1.PutBackFail(&buffer, 'a'));
        // At the start of the get area there is nothing to step back into, so −1 is returned.
        Assert.Equal(-1, Module1.PutBackFail(&buffer, 'a'));
        Module1.Gbump(get, 1);
        buffer._Mystate = 2;
        // With _Mystate 2, putting back a char that differs from the buffered one is refused.
        Assert.Equal(-1, Module1.PutBackFail(&buffer, 'x'));
        buffer._Mystate = 0;
        // With the state cleared, 'x' overwrites chars[0] in the buffer.
        Assert.Equal('x', Module1.PutBackFail(&buffer, 'x'));
        Assert.Equal((sbyte)'x', chars[0]);

        // The get area is used up at chars+3, while the put position set below stands at chars+5.
        Module1.Setg(get, chars, chars + 3, chars + 3);
        Module1.Setp(get, chars, chars + 6);
        Module1.Gbump(get, 0);
        ((std.streambuf*)&buffer)->_Pnext = (int)(chars + 5);
        // Underflow stretches the get area up to the put position, returns chars[3] = 'd' and
        // records chars+5 in _Seekhigh.
        Assert.Equal('d', Module1.Underflow(&buffer));
        Assert.Equal((int)(chars + 5), buffer._Seekhigh);
        Module1.Setg(get, chars, chars + 5, chars + 5);
        buffer._Mystate = 4;
        // With nothing left to read and _Mystate 4, underflow returns −1.
        Assert.Equal(-1, Module1.Underflow(&buffer));

        // The asserts pin the mapping: 1→2, 2→4, 3|8→8 and 3|4→16.
        Assert.Equal(2, Module1.ConvertMode(&buffer, 1));
        Assert.Equal(4, Module1.ConvertMode(&buffer, 2));
        Assert.Equal(8, Module1.ConvertMode(&buffer, 3 | 8));
        Assert.Equal(16, Module1.ConvertMode(&buffer, 3 | 4));
        Module1.delete(chars);
    }

    [Fact]
    public void BstrIsMadeConvertedAndReleased()
    {
        _bstr_t text;
        fixed (char* wide = "wörd")
        {
            // The wrapper gets its own BSTR built from the UTF-16 text.
            Module1.ConstructBstr(&text, wide);
        }
        var data = text.m_Data;
        Assert.Equal("wörd", new string((char*)data->m_wstr));
        // "wörd" is 4 UTF-16 chars, so the BSTR holds 4 × 2 = 8 bytes.
        Assert.Equal(8u, Module1.SysStringByteLen((char*)data->m_wstr));
        // In UTF-8 the 'ö' takes two bytes, so the narrow copy of "wörd" is 5 bytes.
        Assert.Equal("wörd", new string(Module1.GetBstrString(data), 0, 5, System.Text.Encoding.UTF8));
        Assert.Equal(1, data->m_RefCount);
        // Destroying the wrapper drops its one reference and nulls m_Data.
        Module1.DestroyBstr(&text);
        Assert.True(text.m_Data == null);
    }
}
