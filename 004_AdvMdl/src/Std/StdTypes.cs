// The standard library types that the decompiled module uses, as the 32-bit x86 build laid them
// out. Each is a value type whose size is the stride its callers use; the routines in Module1 read
// and write them through 32-bit words at the offsets given here. A pointer kept in such a word holds
// a real address because the module's operator new takes its memory below 2 GiB (stubs/).
using System.Runtime.InteropServices;

namespace std
{
    // ---- empty types: allocators, comparators, tags, the container base -------------------------

    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Container_base0 { }
    /// <summary>
    /// These hold no data; Size 1 gives them the one byte an empty class takes, and
    /// ConstructWideStringFromRange takes a forward_iterator_tag only as a parameter.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Nonscalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Scalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct forward_iterator_tag { }

    // less<>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct hx { }

    // allocators (stateless)
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct bx { }   // list node allocator (hj)
    /// <summary>
    /// The allocators have no state, so any instance serves as well as another, and the container
    /// layouts below leave no room for them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ib { }   // allocator<fx>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ic { }   // allocator<ga>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ie { }   // allocator<bi>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ig { }   // allocator<n>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ik { }   // allocator<gm>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ip { }   // allocator of gu's nodes
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct iv { }   // allocator of gx's nodes
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct jf { }   // allocator of ha's nodes
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct jn { }   // allocator<hv*>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct jp { }   // allocator<hy*>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct jy { }   // allocator<unsigned int>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ke { }   // allocator<fy>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct kf { }   // allocator<gb>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct w { }    // allocator<double>

    // ---- strings ---------------------------------------------------------------------------------

    // basic_string<char>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal struct @string
    {
        /// <summary>
        /// _Ptr names only the first word; bytes 4 to 15 have no field because, when inline, they
        /// are read as characters through the string's own address.
        /// </summary>
        [FieldOffset(0)] internal int _Ptr;
        /// <summary>
        /// _Mysize and _Myres count characters, not bytes, so a wide string of size 3 uses 6 bytes
        /// plus a 2-byte null.
        /// </summary>
        [FieldOffset(16)] internal int _Mysize;
        [FieldOffset(20)] internal int _Myres;
    }

    // basic_string<wchar_t>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal struct wstring
    {
        /// <summary>
        /// Same offsets as the narrow string; only 16 / 2 = 8 wide characters fit inline, so an
        /// inline wstring holds at most 7 plus its null.
        /// </summary>
        [FieldOffset(0)] internal int _Ptr;
        [FieldOffset(16)] internal int _Mysize;
        [FieldOffset(20)] internal int _Myres;
    }

    /// <summary>
    /// hd and hk declare no fields; only their size, the same 24 bytes as a string, is fixed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct hd { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct hk { }

    /// <summary>
    /// Unlike the other types here, ds holds a real pointer rather than a 32-bit word; subtracting
    /// two of them gives a count of bytes, which ConstructWideStringFromRange uses as its character
    /// count.
    /// </summary>
    internal unsafe struct ds { internal sbyte* _Ptr; }
    internal unsafe struct f { internal sbyte* _Ptr; }

    // ---- vectors: first, last and end of storage at 0, 4 and 8 ------------------------------------

    // vector<fy>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fx { internal int _Myfirst, _Mylast, _Myend; }
    // vector<fx>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fz { internal int _Myfirst, _Mylast, _Myend; }
    // vector<gb>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ga { internal int _Myfirst, _Mylast, _Myend; }
    // vector<ga>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct gc { internal int _Myfirst, _Mylast, _Myend; }
    // vector<bi>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct gd { internal int _Myfirst, _Mylast, _Myend; }
    // vector<n>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ge { internal int _Myfirst, _Mylast, _Myend; }
    // vector<int>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct n { internal int _Myfirst, _Mylast, _Myend; }
    // vector<unsigned int>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jv { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>
    /// For every vector here the used elements run from _Myfirst to _Mylast and the spare room from
    /// there to _Myend, so a vector&lt;double&gt; with first 1000 and last 1024 holds 3 elements.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ju { internal int _Myfirst, _Mylast, _Myend; }
    // vector<ALDENORHoleGeometry>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct br { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>
    /// fw has the same three-word layout, with no element type given.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fw { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>
    /// bo, bp and bs are the types that the beam record's OuterContours, InnerContours and
    /// HolePlanes words point at; br above is the one for HolesGeometries.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct bo { internal int _Myfirst, _Mylast, _Myend; }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct bp { internal int _Myfirst, _Mylast, _Myend; }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct bs { internal int _Myfirst, _Mylast, _Myend; }
    // vector<int>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct er { internal int _Myfirst, _Mylast, _Myend; }
    // vector<double>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fc { internal int _Myfirst, _Mylast, _Myend; }
    // vector<double>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fd { internal int _Myfirst, _Mylast, _Myend; }
    // vector<int>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fi { internal int _Myfirst, _Mylast, _Myend; }
    // vector<int>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fj { internal int _Myfirst, _Mylast, _Myend; }
    // vector<int>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fk { internal int _Myfirst, _Mylast, _Myend; }

    // vector<bool>
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct fy { internal int _Myfirst, _Mylast, _Myend, _Mysize; }
    // vector<gm>
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct gb { internal int _Myfirst, _Mylast, _Myend, _Reserved; }
    /// <summary>
    /// Two doubles make 16 bytes, so element i of the vector&lt;gm&gt; kept in a gb sits 16 * i
    /// bytes past _Myfirst.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct gm { internal double first, second; }

    /// <summary>
    /// The int fills bytes 0 to 3, bytes 4 to 7 are unused, and the second member runs from 8 to
    /// the size of 40, so it takes 32 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 40)]
    internal struct fg
    {
        [FieldOffset(0)] internal int first;
        [FieldOffset(8)] internal aldenorGeomVector3d second;
    }

    // ---- bit iterators: the word pointer and the bit offset ----------------------------------------

    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct dx { internal int _Myptr, _Myoff; }
    /// <summary>
    /// _Myptr holds the address of a 32-bit word and _Myoff the bit within it, 0 to 31; bit 37 from
    /// the storage start is the word 4 bytes on at offset 5.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ef { internal int _Myptr, _Myoff; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jx { internal int _Myptr, _Myoff; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kd { internal int _Myptr, _Myoff; }

    // ---- trees and lists: the head node at 0, the size at 4 ----------------------------------------

    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ft { internal int _Myhead, _Mysize; }
    // map<string, int>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct fu { internal int _Myhead, _Mysize; }
    /// <summary>
    /// _Myhead points at a sentinel node that is not an element; _Mysize counts only the elements,
    /// so an empty container has size 0 and still a head.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct gu { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct gx { internal int _Myhead, _Mysize; }
    // map<string, int>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ha { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct fo { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ir { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ix { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jh { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct it { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct iy { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ja { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ji { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jo { internal int _Myhead, _Mysize; }
    // list<int>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hj { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct je { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hc { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct he { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hg { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hi { internal int _Myhead, _Mysize; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hl { internal int _Myhead, _Mysize; }

    /// <summary>
    /// Three links, a color byte and an _Isnil byte make 14 bytes, padded to 16, so a node's value
    /// starts at offset 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct TreeNodeHeader
    {
        internal int _Left, _Parent, _Right;
        /// <summary>
        /// _Isnil is nonzero only in a tree's head node, which marks the ends of iteration.
        /// </summary>
        internal sbyte _Color, _Isnil;
    }

    /// <summary>
    /// hv is 16 + 8 = 24 bytes: the header, then one double.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct hv { internal TreeNodeHeader _Header; internal double _Myval; }
    /// <summary>
    /// hy and jg lay out as 16 header bytes, the 24-byte key string from 16 to 39 and the int at
    /// 40, 44 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 44)] internal struct hy { internal TreeNodeHeader _Header; internal @string _Key; internal int _Value; }
    [StructLayout(LayoutKind.Sequential, Size = 44)] internal struct jg { internal TreeNodeHeader _Header; internal @string _Key; internal int _Value; }
    /// <summary>
    /// iq and iw declare only the header; their sizes, 520 and 328, cover a payload that has no
    /// fields here.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 520)] internal struct iq { internal TreeNodeHeader _Header; }
    [StructLayout(LayoutKind.Sequential, Size = 328)] internal struct iw { internal TreeNodeHeader _Header; }

    // ---- node iterators: the node pointer ------------------------------------------------------

    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct dt { internal int _Ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct du { internal int _Ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct eb { internal int _Ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ec { internal int _Ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ee { internal int _Ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct fv { internal int _Ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gv { internal int _Ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gy { internal int _Ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hb { internal int _Ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hu { internal int _Ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jd { internal int _Ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct iu { internal int _Ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct iz { internal int _Ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jc { internal int _Ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jk { internal int _Ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jm { internal int _Ptr; }

    // ---- streams -------------------------------------------------------------------------------

    // basic_streambuf<char>
    [StructLayout(LayoutKind.Explicit, Size = 56)]
    internal struct streambuf
    {
        /// <summary>
        /// Word 0 and bytes 28 to 55 carry no field here; the get area's three words at 4 to 12 are
        /// read and written by Eback through Setg and Gbump.
        /// </summary>
        [FieldOffset(4)] internal int _Gfirst;
        [FieldOffset(8)] internal int _Gnext;
        [FieldOffset(12)] internal int _Gend;
        /// <summary>
        /// The put area keeps a first pointer at 16 besides next and end; Setp writes all three,
        /// while only Pptr and Epptr read them back.
        /// </summary>
        [FieldOffset(16)] internal int _Pfirst;
        [FieldOffset(20)] internal int _Pnext;
        [FieldOffset(24)] internal int _Pend;
    }

    // basic_stringbuf<char>
    [StructLayout(LayoutKind.Explicit, Size = 64)]
    internal struct stringbuf
    {
        /// <summary>
        /// The streambuf occupies bytes 0 to 55, and the stringbuf adds two words at 56 and 60,
        /// giving 64.
        /// </summary>
        [FieldOffset(0)] internal streambuf _Base;
        [FieldOffset(56)] internal int _Seekhigh;
        [FieldOffset(60)] internal int _Mystate;
    }

    // basic_ios<char>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct ios { internal int _Mystrbuf, _Mystate, _Except, _Fmtfl; }

    // basic_ostringstream<char>
    [StructLayout(LayoutKind.Explicit, Size = 96)]
    internal struct ostringstream
    {
        /// <summary>
        /// The stringbuf spans bytes 8 to 71 and the ios 80 to 95, the end of the 96 bytes; bytes
        /// 72 to 79 have no field.
        /// </summary>
        [FieldOffset(8)] internal stringbuf _Stringbuffer;
        [FieldOffset(80)] internal ios _Ios;
    }
}
