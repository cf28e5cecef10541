// The standard library types that the decompiled module uses, as the 32-bit x86 build laid them
// out. Each is a value type whose size is the stride its callers use; the routines in Module1 read
// and write them through 32-bit words at the offsets given here. A pointer kept in such a word holds
// a real address because the module's operator new takes its memory below 2 GiB (stubs/).
using System.Runtime.InteropServices;

namespace std
{
    // ---- empty types: allocators, comparators, tags, the container base -------------------------

    /// <summary>The container base of a release build: it holds nothing.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Container_base0 { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Nonscalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Scalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct forward_iterator_tag { }

    /// <summary>less&lt;&gt;: the comparator argument of a tree's constructor.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct hx { }

    // allocators (stateless)
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct bx { }   // list node allocator (hj)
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

    /// <summary>
    /// basic_string&lt;char&gt;: a 16-byte union (the characters inline while the capacity is below 16,
    /// else the pointer to them at 0), the size at 16, the capacity at 20.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal struct de
    {
        [FieldOffset(0)] internal int _Ptr;
        [FieldOffset(16)] internal int _Mysize;
        [FieldOffset(20)] internal int _Myres;
    }

    /// <summary>basic_string&lt;wchar_t&gt;: as <see cref="de"/>, inline while the capacity is below 8.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal struct fr
    {
        [FieldOffset(0)] internal int _Ptr;
        [FieldOffset(16)] internal int _Mysize;
        [FieldOffset(20)] internal int _Myres;
    }

    /// <summary>A narrow string held in another container's value (released as a <see cref="de"/>).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct hd { }
    /// <summary>A narrow string held in another container's value (released as a <see cref="de"/>).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct hk { }

    /// <summary>A string's iterator: the character pointer, at full width.</summary>
    internal unsafe struct ds { internal sbyte* _Ptr; }
    /// <summary>A string's const iterator: the character pointer, at full width.</summary>
    internal unsafe struct f { internal sbyte* _Ptr; }

    // ---- vectors: first, last and end of storage at 0, 4 and 8 ------------------------------------

    /// <summary>vector&lt;fy&gt;: a vector of bit vectors.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fx { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector&lt;fx&gt;.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fz { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector&lt;gb&gt;.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ga { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector&lt;ga&gt;.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct gc { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector&lt;bi&gt;.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct gd { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector&lt;n&gt;.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ge { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector&lt;int&gt;.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct n { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector&lt;unsigned int&gt;: the words of a bit vector.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jv { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>The same vector&lt;unsigned int&gt; seen through its value base.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ju { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector&lt;ALDENORHoleGeometry&gt; (elements of 328 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct br { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector of 256-byte elements.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fw { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector of outer contours (cl), handed to the beam writer.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct bo { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector of inner contours (cl), handed to the beam writer.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct bp { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector of hole planes (int), handed to the beam writer.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct bs { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector&lt;int&gt;.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct er { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector&lt;double&gt;.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fc { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector&lt;double&gt;.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fd { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector&lt;int&gt;.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fi { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector&lt;int&gt;.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fj { internal int _Myfirst, _Mylast, _Myend; }
    /// <summary>vector&lt;int&gt;.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct fk { internal int _Myfirst, _Mylast, _Myend; }

    /// <summary>vector&lt;bool&gt;: the word vector (jv) and the bit count at 12.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct fy { internal int _Myfirst, _Mylast, _Myend, _Mysize; }
    /// <summary>vector&lt;gm&gt; in a 16-byte slot (elements of 16 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct gb { internal int _Myfirst, _Mylast, _Myend, _Reserved; }
    /// <summary>A trivially copied and destroyed 16-byte element: two doubles.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct gm { internal double first, second; }

    /// <summary>An element of km's arrays: a key word, then an aldenorGeomVector3d at 8.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 40)]
    internal struct fg
    {
        [FieldOffset(0)] internal int first;
        [FieldOffset(8)] internal aldenorGeomVector3d second;
    }

    // ---- bit iterators: the word pointer and the bit offset ----------------------------------------

    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct dx { internal int _Myptr, _Myoff; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ef { internal int _Myptr, _Myoff; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jx { internal int _Myptr, _Myoff; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kd { internal int _Myptr, _Myoff; }

    // ---- trees and lists: the head node at 0, the size at 4 ----------------------------------------

    /// <summary>set of 8-byte keys; nodes hv.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ft { internal int _Myhead, _Mysize; }
    /// <summary>map&lt;string, int&gt;; nodes hy.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct fu { internal int _Myhead, _Mysize; }
    /// <summary>tree whose nodes are iq (520 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct gu { internal int _Myhead, _Mysize; }
    /// <summary>tree whose nodes are iw (328 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct gx { internal int _Myhead, _Mysize; }
    /// <summary>map&lt;string, int&gt;; nodes jg.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ha { internal int _Myhead, _Mysize; }
    /// <summary>a tree or list whose first word is its head.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct fo { internal int _Myhead, _Mysize; }
    /// <summary>gu seen through its node-allocating base.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ir { internal int _Myhead, _Mysize; }
    /// <summary>gx seen through its node-allocating base.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ix { internal int _Myhead, _Mysize; }
    /// <summary>ha seen through its node-allocating base.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jh { internal int _Myhead, _Mysize; }
    /// <summary>the container an iterator of gu points into.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct it { internal int _Myhead, _Mysize; }
    /// <summary>the container an iterator of gx points into.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct iy { internal int _Myhead, _Mysize; }
    /// <summary>the container an iterator of fu points into.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ja { internal int _Myhead, _Mysize; }
    /// <summary>the container an iterator of ha points into.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ji { internal int _Myhead, _Mysize; }
    /// <summary>the container an iterator of ft points into.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jo { internal int _Myhead, _Mysize; }
    /// <summary>list&lt;int&gt;; nodes: next at 0, previous at 4, value at 8.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hj { internal int _Myhead, _Mysize; }
    /// <summary>hj seen through its node-allocating base.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct je { internal int _Myhead, _Mysize; }
    /// <summary>a container value that owns one block at 0.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hc { internal int _Myhead, _Mysize; }
    /// <summary>a container value that owns one block at 0.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct he { internal int _Myhead, _Mysize; }
    /// <summary>a container value that owns one block at 0.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hg { internal int _Myhead, _Mysize; }
    /// <summary>a container value that owns one block at 0.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hi { internal int _Myhead, _Mysize; }
    /// <summary>a container value that owns one block at 0.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hl { internal int _Myhead, _Mysize; }

    /// <summary>
    /// The header that every tree node starts with: left, parent, right, the colour (0 red, 1 black)
    /// and the nil flag of the head node.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct TreeNodeHeader
    {
        internal int _Left, _Parent, _Right;
        internal sbyte _Color, _Isnil;
    }

    /// <summary>Node of ft: the header and an 8-byte key.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct hv { internal TreeNodeHeader _Header; internal double _Myval; }
    /// <summary>Node of fu: the header, then pair&lt;const string, int&gt; at 16.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 44)] internal struct hy { internal TreeNodeHeader _Header; internal de _Key; internal int _Value; }
    /// <summary>Node of ha: the header, then pair&lt;const string, int&gt; at 16.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 44)] internal struct jg { internal TreeNodeHeader _Header; internal de _Key; internal int _Value; }
    /// <summary>Node of gu: the header and a 504-byte value.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 520)] internal struct iq { internal TreeNodeHeader _Header; }
    /// <summary>Node of gx: the header and a 312-byte value.</summary>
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

    /// <summary>
    /// basic_streambuf&lt;char&gt;: the vtable word at 0, then the get area (eback, gptr, egptr) at
    /// 4, 8 and 12 and the put area (pbase, pptr, epptr) at 16, 20 and 24; the rest (locale and
    /// lock) is kept as the native object had it.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 56)]
    internal struct hs
    {
        [FieldOffset(4)] internal int _Gfirst;
        [FieldOffset(8)] internal int _Gnext;
        [FieldOffset(12)] internal int _Gend;
        [FieldOffset(16)] internal int _Pfirst;
        [FieldOffset(20)] internal int _Pnext;
        [FieldOffset(24)] internal int _Pend;
    }

    /// <summary>
    /// basic_stringbuf&lt;char&gt;: the stream buffer (hs), the high-water mark of the put area at 56
    /// and the state bits at 60 (1 allocated, 2 constant, 4 no read, 8 append, 16 at end).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 64)]
    internal struct gk
    {
        [FieldOffset(0)] internal hs _Base;
        [FieldOffset(56)] internal int _Seekhigh;
        [FieldOffset(60)] internal int _Mystate;
    }

    /// <summary>basic_ios&lt;char&gt;: the stream buffer it reads through, its state and its flags.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct ht { internal int _Mystrbuf, _Mystate, _Except, _Fmtfl; }

    /// <summary>
    /// basic_ostringstream&lt;char&gt;: its own vtable word at 0, its string buffer (gk) at 8, and its
    /// virtual base basic_ios (ht) at 80.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 96)]
    internal struct fb
    {
        [FieldOffset(8)] internal gk _Stringbuffer;
        [FieldOffset(80)] internal ht _Ios;
    }
}
