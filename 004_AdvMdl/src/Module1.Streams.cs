// The stream routines of the module: a streambuf's get and put areas and the destruction of an
// ostringstream with its ios.
internal unsafe partial class Module1
{
    /// <summary>
    /// Each accessor turns a 32-bit word of the streambuf back into a pointer.
    /// </summary>
    internal static sbyte* Eback(std.streambuf* self) => (sbyte*)self->_Gfirst;

    internal static sbyte* Gptr(std.streambuf* self) => (sbyte*)self->_Gnext;

    internal static sbyte* Egptr(std.streambuf* self) => (sbyte*)self->_Gend;

    internal static sbyte* Pptr(std.streambuf* self) => (sbyte*)self->_Pnext;

    internal static sbyte* Epptr(std.streambuf* self) => (sbyte*)self->_Pend;

    internal static void Setg(std.streambuf* self, sbyte* first, sbyte* next, sbyte* last)
    {
        self->_Gfirst = (int)first;
        self->_Gnext = (int)next;
        self->_Gend = (int)last;
    }

    internal static void Setp(std.streambuf* self, sbyte* first, sbyte* last)
    {
        self->_Pfirst = (int)first;
        // Next starts at first, so the put area is empty after the call.
        self->_Pnext = (int)first;
        self->_Pend = (int)last;
    }

    internal static void Gbump(std.streambuf* self, int count)
    {
        // Only the current get position moves; a negative count moves it back, and nothing checks
        // the bounds.
        self->_Gnext += count;
    }

    // basic_ostringstream<char>'s destructor
    internal static void Destroy(std.ostringstream* ios)
    {
        // The argument points at the ios part, which lies at offset 80 in the stream, so 80 is
        // subtracted to reach the stream itself.
        std.ostringstream* stream = (std.ostringstream*)((byte*)ios - 80);
        Tidy(&stream->_Stringbuffer);
        stream->_Ios._Mystrbuf = 0;
    }

    // basic_ios<char>'s destructor
    internal static void Destroy(std.ios* self)
    {
        // Clears four words only; no memory is freed.
        self->_Mystrbuf = 0;
        self->_Mystate = 0;
        self->_Except = 0;
        self->_Fmtfl = 0;
    }
}
