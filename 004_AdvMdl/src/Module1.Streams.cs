// The stream routines of the module: basic_streambuf<char>'s get and put areas (std.hs) and the
// destruction of an ostringstream (std.fb) with its basic_ios (std.ht).
internal unsafe partial class Module1
{
    // eback
    internal static sbyte* cbu(std.hs* self) => (sbyte*)self->_Gfirst;

    // gptr
    internal static sbyte* cce(std.hs* self) => (sbyte*)self->_Gnext;

    // egptr
    internal static sbyte* cbw(std.hs* self) => (sbyte*)self->_Gend;

    // pptr
    internal static sbyte* ccg(std.hs* self) => (sbyte*)self->_Pnext;

    // epptr
    internal static sbyte* cby(std.hs* self) => (sbyte*)self->_Pend;

    // setg
    internal static void cbx(std.hs* self, sbyte* first, sbyte* next, sbyte* last)
    {
        self->_Gfirst = (int)first;
        self->_Gnext = (int)next;
        self->_Gend = (int)last;
    }

    // setp
    internal static void cbz(std.hs* self, sbyte* first, sbyte* last)
    {
        self->_Pfirst = (int)first;
        self->_Pnext = (int)first;
        self->_Pend = (int)last;
    }

    // gbump
    internal static void ccd(std.hs* self, int count)
    {
        self->_Gnext += count;
    }

    // basic_ostringstream<char>'s destructor
    internal static void aue(std.fb* ios)
    {
        std.fb* stream = (std.fb*)((byte*)ios - 80);
        Tidy(&stream->_Stringbuffer);
        stream->_Ios._Mystrbuf = 0;
    }

    // basic_ios<char>'s destructor
    internal static void ccx(std.ht* self)
    {
        self->_Mystrbuf = 0;
        self->_Mystate = 0;
        self->_Except = 0;
        self->_Fmtfl = 0;
    }
}
