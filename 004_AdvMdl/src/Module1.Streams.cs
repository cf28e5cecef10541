// The stream routines of the module: basic_streambuf<char>'s get and put areas (std.hs) and the
// destruction of an ostringstream (std.fb) with its basic_ios (std.ht).
internal unsafe partial class Module1
{
    internal static sbyte* Eback(std.hs* self) => (sbyte*)self->_Gfirst;

    internal static sbyte* Gptr(std.hs* self) => (sbyte*)self->_Gnext;

    internal static sbyte* Egptr(std.hs* self) => (sbyte*)self->_Gend;

    internal static sbyte* Pptr(std.hs* self) => (sbyte*)self->_Pnext;

    internal static sbyte* Epptr(std.hs* self) => (sbyte*)self->_Pend;

    internal static void Setg(std.hs* self, sbyte* first, sbyte* next, sbyte* last)
    {
        self->_Gfirst = (int)first;
        self->_Gnext = (int)next;
        self->_Gend = (int)last;
    }

    internal static void Setp(std.hs* self, sbyte* first, sbyte* last)
    {
        self->_Pfirst = (int)first;
        self->_Pnext = (int)first;
        self->_Pend = (int)last;
    }

    internal static void Gbump(std.hs* self, int count)
    {
        self->_Gnext += count;
    }

    // basic_ostringstream<char>'s destructor
    internal static void Destroy(std.fb* ios)
    {
        std.fb* stream = (std.fb*)((byte*)ios - 80);
        Tidy(&stream->_Stringbuffer);
        stream->_Ios._Mystrbuf = 0;
    }

    // basic_ios<char>'s destructor
    internal static void Destroy(std.ht* self)
    {
        self->_Mystrbuf = 0;
        self->_Mystate = 0;
        self->_Except = 0;
        self->_Fmtfl = 0;
    }
}
