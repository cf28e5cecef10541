// The stream routines of the module: basic_streambuf<char>'s get and put areas (std.hs) and the
// destruction of an ostringstream (std.fb) with its basic_ios (std.ht).
internal unsafe partial class Module1
{
    /// <summary>eback: the start of the get area.</summary>
    internal static sbyte* cbu(std.hs* self) => (sbyte*)self->_Gfirst;

    /// <summary>gptr: the next character to read.</summary>
    internal static sbyte* cce(std.hs* self) => (sbyte*)self->_Gnext;

    /// <summary>egptr: the end of the get area.</summary>
    internal static sbyte* cbw(std.hs* self) => (sbyte*)self->_Gend;

    /// <summary>pptr: the next place to write.</summary>
    internal static sbyte* ccg(std.hs* self) => (sbyte*)self->_Pnext;

    /// <summary>epptr: the end of the put area.</summary>
    internal static sbyte* cby(std.hs* self) => (sbyte*)self->_Pend;

    /// <summary>setg: sets the get area.</summary>
    internal static void cbx(std.hs* self, sbyte* first, sbyte* next, sbyte* last)
    {
        self->_Gfirst = (int)first;
        self->_Gnext = (int)next;
        self->_Gend = (int)last;
    }

    /// <summary>setp: sets the put area, empty.</summary>
    internal static void cbz(std.hs* self, sbyte* first, sbyte* last)
    {
        self->_Pfirst = (int)first;
        self->_Pnext = (int)first;
        self->_Pend = (int)last;
    }

    /// <summary>gbump: moves the next character to read by <paramref name="count"/>.</summary>
    internal static void ccd(std.hs* self, int count)
    {
        self->_Gnext += count;
    }

    /// <summary>
    /// basic_ostringstream&lt;char&gt;'s destructor, called with its basic_ios (at 80): frees the
    /// string buffer's storage and detaches the buffer from the basic_ios.
    /// </summary>
    internal static void aue(std.fb* ios)
    {
        std.fb* stream = (std.fb*)((byte*)ios - 80);
        Tidy(&stream->_Stringbuffer);
        stream->_Ios._Mystrbuf = 0;
    }

    /// <summary>basic_ios&lt;char&gt;'s destructor: it reads through no buffer any more.</summary>
    internal static void ccx(std.ht* self)
    {
        self->_Mystrbuf = 0;
        self->_Mystate = 0;
        self->_Except = 0;
        self->_Fmtfl = 0;
    }
}
