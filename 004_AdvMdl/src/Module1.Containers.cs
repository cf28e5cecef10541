// The container routines of the module: vectors (first, last and end of storage in three 32-bit
// words), vector<bool> (its word vector and its bit count), the trees' and lists' head nodes, and
// the module's own growable arrays (ck, bi, cg, cl). Storage comes from operator new (below 2 GiB).

internal unsafe partial class Module1
{
    // ---- the container base ------------------------------------------------------------------

    // _Container_base0::_Orphan_all
    internal static void OrphanAll(std._Container_base0* self)
    {
    }

    // ---- vectors: shared pieces ----------------------------------------------------------------

    private static void ReserveEmptyVector(void* vector, uint count, uint elementSize)
    {
        // The three words are first, last and end of storage. The vector is emptied, and new
        // storage is taken only when count exceeds the capacity; e.g. 36 bytes of 12-byte elements
        // hold 3, so a request for 3 reuses them and a request for 4 reallocates.
        int* words = (int*)vector;
        uint capacity = (uint)(words[2] - words[0]) / elementSize;
        // The end goes back to the start before the capacity check, so both paths leave an empty
        // vector; the callers that hold elements with storage destroy them beforehand.
        words[1] = words[0];
        if (count <= capacity)
        {
            return;
        }
        // Tidy frees the old storage before AllocateVector overwrites all three words.
        Tidy((std.jv*)vector);
        AllocateVector(vector, count, elementSize);
    }

    /// <summary>
    /// The previous words are overwritten without being freed, so it is only called on raw slots or
    /// after Tidy. A count of 0 leaves all three words at zero; otherwise last equals first (empty)
    /// and end lies count elements on.
    /// </summary>
    private static void AllocateVector(void* vector, uint count, uint elementSize)
    {
        int* words = (int*)vector;
        words[0] = 0;
        words[1] = 0;
        words[2] = 0;
        if (count == 0)
        {
            return;
        }
        // The byte size must fit a uint; e.g. with 16-byte elements the limit is 268,435,455
        // elements.
        if (count > uint.MaxValue / elementSize)
        {
            _Xlength_error("vector<T> too long");
        }
        byte* storage = (byte*)@new(count * elementSize);
        if (storage == null)
        {
            _Xbad_alloc();
        }
        words[0] = (int)storage;
        words[1] = (int)storage;
        words[2] = (int)(storage + count * elementSize);
    }

    /// <summary>
    /// Byte distance from first to last, over the element size; e.g. 60 bytes of 20-byte elements
    /// is 3.
    /// </summary>
    private static uint VectorCount(void* vector, uint elementSize)
    {
        int* words = (int*)vector;
        return (uint)(words[1] - words[0]) / elementSize;
    }

    // ---- vector assignment: the elements destroyed, then copies of the right side's -------------

    // vector<fx>::operator=
    internal static std.fz* AssignVector(std.fz* self, std.fz* right)
    {
        // Without this check, assigning a vector to itself would destroy its elements before they
        // are copied.
        if (self != right)
        {
            DestroyRange(self, (std.fx*)self->_Myfirst, (std.fx*)self->_Mylast);
            // 12 is each element's byte size: three words, which AllocateVector fills in the
            // element copies.
            ReserveEmptyVector(self, VectorCount(right, 12), 12);
            // The copy's end becomes the new last, since ReserveEmptyVector left last at first.
            self->_Mylast = (int)UninitializedCopy((std.fx*)right->_Myfirst, (std.fx*)right->_Mylast, (std.fx*)self->_Myfirst, null);
        }
        return self;
    }

    // vector<ga>::operator=
    internal static std.gc* AssignVector(std.gc* self, std.gc* right)
    {
        if (self != right)
        {
            DestroyRange(self, (std.ga*)self->_Myfirst, (std.ga*)self->_Mylast);
            ReserveEmptyVector(self, VectorCount(right, 12), 12);
            self->_Mylast = (int)UninitializedCopy((std.ga*)right->_Myfirst, (std.ga*)right->_Mylast, (std.ga*)self->_Myfirst, null);
        }
        return self;
    }

    // vector<bi>::operator=
    internal static std.gd* AssignVector(std.gd* self, std.gd* right)
    {
        if (self != right)
        {
            DestroyRange(self, (bi*)self->_Myfirst, (bi*)self->_Mylast);
            ReserveEmptyVector(self, VectorCount(right, 20), 20);
            self->_Mylast = (int)UninitializedCopy((bi*)right->_Myfirst, (bi*)right->_Mylast, (bi*)self->_Myfirst, null);
        }
        return self;
    }

    // vector<n>::operator=
    internal static std.ge* AssignVector(std.ge* self, std.ge* right)
    {
        if (self != right)
        {
            DestroyRange(self, (std.n*)self->_Myfirst, (std.n*)self->_Mylast);
            ReserveEmptyVector(self, VectorCount(right, 12), 12);
            self->_Mylast = (int)UninitializedCopy((std.n*)right->_Myfirst, (std.n*)right->_Mylast, (std.n*)self->_Myfirst, null);
        }
        return self;
    }

    // vector<unsigned int>::operator=
    internal static std.jv* AssignVector(std.jv* self, std.jv* right)
    {
        // Unsigned ints own nothing, so this overload destroys no elements before the copy.
        if (self != right)
        {
            ReserveEmptyVector(self, VectorCount(right, 4), 4);
            self->_Mylast = (int)UninitializedCopy((uint*)right->_Myfirst, (uint*)right->_Mylast, (uint*)self->_Myfirst, null);
        }
        return self;
    }

    // ---- uninitialized copies: each element copy-constructed, the end returned --------------------

    internal static std.fx* UninitializedCopy(std.fx* first, std.fx* last, std.fx* dest, std.ib* allocator, std._Nonscalar_ptr_iterator_tag category)
    {
        // Each destination slot is raw memory that receives its own storage, sized to the source
        // element's count of 16-byte elements and filled by the inner copy, so the two vectors
        // share no storage.
        for (; first != last; first++, dest++)
        {
            AllocateVector(dest, VectorCount(first, 16), 16);
            dest->_Mylast = (int)UninitializedCopy((std.fy*)first->_Myfirst, (std.fy*)first->_Mylast, (std.fy*)dest->_Myfirst, null);
        }
        return dest;
    }

    internal static std.ga* UninitializedCopy(std.ga* first, std.ga* last, std.ga* dest, std.ic* allocator, std._Nonscalar_ptr_iterator_tag category)
    {
        for (; first != last; first++, dest++)
        {
            AllocateVector(dest, VectorCount(first, 16), 16);
            dest->_Mylast = (int)UninitializedCopy((std.gb*)first->_Myfirst, (std.gb*)first->_Mylast, (std.gb*)dest->_Myfirst, null);
        }
        return dest;
    }

    internal static bi* UninitializedCopy(bi* first, bi* last, bi* dest, std.ie* allocator, std._Nonscalar_ptr_iterator_tag category)
    {
        for (; first != last; first++, dest++)
        {
            *dest = default;
            // The slot is zeroed first, so AssignWordArray starts from an empty array rather than
            // the slot's leftover bytes.
            AssignWordArray((ck*)dest, (ck*)first);
        }
        return dest;
    }

    internal static std.n* UninitializedCopy(std.n* first, std.n* last, std.n* dest, std.ig* allocator, std._Nonscalar_ptr_iterator_tag category)
    {
        for (; first != last; first++, dest++)
        {
            AllocateVector(dest, VectorCount(first, 4), 4);
            dest->_Mylast = (int)UninitializedCopy((uint*)first->_Myfirst, (uint*)first->_Mylast, (uint*)dest->_Myfirst, null);
        }
        return dest;
    }

    internal static std.fy* UninitializedCopy(std.fy* first, std.fy* last, std.fy* dest, std.ke* allocator, std._Nonscalar_ptr_iterator_tag category)
    {
        for (; first != last; first++, dest++)
        {
            *dest = default;
            // As with bi, the zeroed slot gives AssignVector an empty vector that is distinct from
            // the source.
            AssignVector(dest, first);
        }
        return dest;
    }

    internal static std.gb* UninitializedCopy(std.gb* first, std.gb* last, std.gb* dest, std.kf* allocator, std._Nonscalar_ptr_iterator_tag category)
    {
        for (; first != last; first++, dest++)
        {
            *dest = default;
            AllocateVector(dest, VectorCount(first, 16), 16);
            dest->_Mylast = (int)UninitializedCopy((std.gm*)first->_Myfirst, (std.gm*)first->_Mylast, (std.gm*)dest->_Myfirst, null);
        }
        return dest;
    }

    /// <summary>
    /// Elements are copied byte for byte, with no storage of their own duplicated.
    /// </summary>
    internal static std.gm* UninitializedCopy(std.gm* first, std.gm* last, std.gm* dest, std.ik* allocator, std._Nonscalar_ptr_iterator_tag category)
    {
        for (; first != last; first++, dest++)
        {
            *dest = *first;
        }
        return dest;
    }

    // ---- destruction ---------------------------------------------------------------------------

    internal static void DestroyRange(std.fx* self, std.fy* first, std.fy* last)
    {
        for (; first != last; first++)
        {
            // Each fy element goes through the vector<unsigned int> Destroy.
            Destroy((std.jv*)first);
        }
    }

    // vector<int> (er, fi, fj, fk) and vector<double> (fc, fd)::_Tidy: their elements need no
    // destruction, so each frees its storage as vector<unsigned int>'s Tidy does.
    internal static void Tidy(std.er* self) => Tidy((std.jv*)self);
    internal static void Tidy(std.fc* self) => Tidy((std.jv*)self);
    internal static void Tidy(std.fd* self) => Tidy((std.jv*)self);
    internal static void Tidy(std.fi* self) => Tidy((std.jv*)self);
    internal static void Tidy(std.fj* self) => Tidy((std.jv*)self);
    internal static void Tidy(std.fk* self) => Tidy((std.jv*)self);

    // ---- the vector of holes -------------------------------------------------------------------

    private const uint HoleSize = 328;

    // ALDENORHoleGeometry's copy constructor
    internal static ALDENORHoleGeometry* CopyConstructHole(ALDENORHoleGeometry* target, ALDENORHoleGeometry* source)
    {
        *target = *source;
        return target;
    }

    // vector<ALDENORHoleGeometry>::_Reserve
    internal static void Reserve(std.br* self, uint count)
    {
        // For 328-byte holes this is 13,094,412, the most whose byte size fits a uint.
        const uint maxHoles = uint.MaxValue / HoleSize;
        uint size = VectorCount(self, HoleSize);
        uint capacity = (uint)(self->_Myend - self->_Myfirst) / HoleSize;
        // If the spare room already holds count more holes, nothing happens; e.g. capacity 10 and
        // size 8 return for count 2 and grow for count 3.
        if (capacity - size >= count)
        {
            return;
        }
        if (maxHoles - size < count)
        {
            _Xlength_error("vector<T> too long");
        }
        // Capacity grows by half, e.g. from 10 to 15. It becomes 0 when growing by half would pass
        // maxHoles, and in that case the next check raises it to size + count.
        uint newCapacity = maxHoles - capacity / 2 < capacity ? 0u : capacity + capacity / 2;
        if (newCapacity < size + count)
        {
            newCapacity = size + count;
        }
        ALDENORHoleGeometry* storage = (ALDENORHoleGeometry*)@new(newCapacity * HoleSize);
        if (storage == null)
        {
            _Xbad_alloc();
        }
        ALDENORHoleGeometry* target = storage;
        for (ALDENORHoleGeometry* hole = (ALDENORHoleGeometry*)self->_Myfirst; hole != (ALDENORHoleGeometry*)self->_Mylast; hole++, target++)
        {
            // CopyConstructHole copies all 328 bytes, PlateThickness pointer included, so a moved
            // hole still reads the same thickness.
            CopyConstructHole(target, hole);
        }
        delete((void*)self->_Myfirst);
        self->_Myfirst = (int)storage;
        self->_Mylast = (int)target;
        // Pointer steps count whole holes, so end lies newCapacity × 328 bytes past storage.
        self->_Myend = (int)(storage + newCapacity);
    }

    // ---- vector<bool> --------------------------------------------------------------------------

    private static bool GetBit(uint* words, uint bit) => (words[bit >> 5] & (1u << (int)(bit & 31))) != 0;

    /// <summary>
    /// Bit 37, for example, is word 1 (37 &gt;&gt; 5) under mask 1 &lt;&lt; 5.
    /// </summary>
    private static void SetBit(uint* words, uint bit, bool value)
    {
        uint mask = 1u << (int)(bit & 31);
        if (value)
        {
            words[bit >> 5] |= mask;
        }
        else
        {
            words[bit >> 5] &= ~mask;
        }
    }

    /// <summary>
    /// Makes the word vector hold at least count words, with every new word zero; a count at or
    /// below the size changes nothing. When the capacity is short, it grows by half, or to count if
    /// that is larger: from capacity 8, count 10 gives 12 and count 20 gives 20.
    /// </summary>
    private static void GrowWords(std.jv* words, uint count)
    {
        uint size = VectorCount(words, 4);
        if (count <= size)
        {
            return;
        }
        uint capacity = (uint)(words->_Myend - words->_Myfirst) / 4;
        if (capacity < count)
        {
            uint newCapacity = capacity + capacity / 2 < count ? count : capacity + capacity / 2;
            std.jv grown;
            AllocateVector(&grown, newCapacity, 4);
            grown._Mylast = (int)UninitializedCopy((uint*)words->_Myfirst, (uint*)words->_Mylast, (uint*)grown._Myfirst, null);
            // The old storage is freed only after its words have been copied, and then grown's
            // words take the old words' place.
            Tidy(words);
            *words = grown;
        }
        uint zero = 0;
        // Zero-fills the count − size words past the old end, and last moves past them.
        words->_Mylast = (int)UninitializedFill((uint*)words->_Mylast, count - size, &zero);
    }

    // vector<bool>::_Insertn
    internal static std.ef* Insert(std.fy* self, std.ef* result, std.dx where, uint count, bool* value)
    {
        uint size = (uint)self->_Mysize;
        // The word pointer's byte distance from first, times 8, plus the bit offset; e.g. 4 bytes
        // in at bit 3 is bit 35.
        uint offset = (uint)((where._Myptr - self->_Myfirst) * 8 + where._Myoff);
        if (offset > size)
        {
            _Xout_of_range("invalid vector<bool> subscript");
        }
        // Keeps the new bit count within an int, since _Mysize is stored as one.
        if (0x7FFFFFFFu - size < count)
        {
            _Xlength_error("vector<bool> too long");
        }
        if (count != 0)
        {
            // Words round up; e.g. 40 bits plus 10 makes (50 + 31) / 32 = 2 words.
            GrowWords((std.jv*)self, (size + count + 31) / 32);
            uint* words = (uint*)self->_Myfirst;
            // Bits from offset on move up by count, highest first, so no bit is overwritten before
            // it is read; e.g. with size 5, offset 2 and count 3, bits 4, 3 and 2 move to 7, 6 and
            // 5.
            for (uint bit = size; bit > offset; bit--)
            {
                SetBit(words, bit - 1 + count, GetBit(words, bit - 1));
            }
            for (uint bit = 0; bit < count; bit++)
            {
                SetBit(words, offset + bit, *value);
            }
            // GrowWords counts words, not bits, so the bit count is set here.
            self->_Mysize = (int)(size + count);
        }
        // The result points at the first inserted bit; with count 0 that is the bit at where.
        GetBegin(self, result);
        Advance((std.dx*)result, (int)offset);
        return result;
    }

    // ---- trees and lists: the head node ----------------------------------------------------------

    private static void* MakeHeadNode(void* node)
    {
        // Left, parent and right all point at the node itself, with Color 1 and Isnil 1: the head
        // of an empty tree.
        std.TreeNodeHeader* header = (std.TreeNodeHeader*)node;
        header->_Left = (int)node;
        header->_Parent = (int)node;
        header->_Right = (int)node;
        header->_Color = 1;
        header->_Isnil = 1;
        return node;
    }

    // _Buyheadnode
    internal static std.iq* AllocateHeadNode(std.ir* self)
    {
        // The three head-node routines differ only in the node type given to AllocateNodes.
        return (std.iq*)MakeHeadNode(AllocateNodes(1u, (std.iq*)null));
    }

    // _Buyheadnode
    internal static std.iw* AllocateHeadNode(std.ix* self)
    {
        return (std.iw*)MakeHeadNode(AllocateNodes(1u, (std.iw*)null));
    }

    // _Buyheadnode
    internal static std.jg* AllocateHeadNode(std.jh* self)
    {
        return (std.jg*)MakeHeadNode(AllocateNodes(1u, (std.jg*)null));
    }

    // list<int>::_Buynode
    internal static void* AllocateListNode(std.je* self, void* next, void* prev)
    {
        int* node = (int*)@new(12u);
        if (node == null)
        {
            _Xbad_alloc();
        }
        // A null neighbour links back to the node itself, so null for both gives a one-node ring;
        // the 12 bytes are next, prev and a value set to 0.
        node[0] = next != null ? (int)next : (int)node;
        node[1] = prev != null ? (int)prev : (int)node;
        node[2] = 0;
        return node;
    }

    // ---- the module's growable arrays ----------------------------------------------------------

    private static void* NewArrayBlock(int count, int elementSize)
    {
        // A count of zero or less returns null without allocating.
        if (count <= 0)
        {
            return null;
        }
        // The product is checked in 64 bits; e.g. 300,000,000 doubles (2.4e9 bytes) are refused,
        // 200,000,000 pass.
        if ((ulong)count * (ulong)elementSize > int.MaxValue)
        {
            _Xbad_alloc();
        }
        void* block = NewArray((uint)(count * elementSize));
        if (block == null)
        {
            _Xbad_alloc();
        }
        return block;
    }

    internal static void FreeArrayBlock(byte** slot)
    {
        // The slot holds the block's address as one word; this frees the block but leaves the slot
        // as it was.
        DeleteArray((void*)*(int*)slot);
    }

    internal static void AllocateDoubleArray(cg* self, int count)
    {
        // Data stays 0 when count is zero or less, and Allocated takes count as given.
        self->Data = (int)NewArrayBlock(count, 8);
        self->Allocated = count;
    }

    internal static void AllocateWordArray(ck* self, int count)
    {
        self->Data = (int)NewArrayBlock(count, 4);
        self->Allocated = count;
    }

    internal static void AllocatePointArray(cl* self, int count)
    {
        aldenorGeomPoint3d* points = (aldenorGeomPoint3d*)NewArrayBlock(count, sizeof(aldenorGeomPoint3d));
        for (int index = 0; index < count; index++)
        {
            // Every point is set to the default, so none keeps the new block's prior bytes.
            points[index] = new aldenorGeomPoint3d();
        }
        self->Data = (int)points;
        self->Allocated = count;
    }

    internal static void DestroyElements(aa* helper, aldenorGeomPoint3d** points, int* count)
    {
        // Frees only when the slot holds a non-zero address.
        if (*(int*)points != 0)
        {
            FreeArrayBlock((byte**)points);
        }
    }

    // aldenorGeomPoint3d's copy constructor
    internal static aldenorGeomPoint3d* CopyConstructPoint(aldenorGeomPoint3d* target, aldenorGeomPoint3d* source)
    {
        *target = *source;
        return target;
    }

    // bi's destructor
    internal static void Destroy(bi* self)
    {
        if (self->Data != 0)
        {
            FreeArrayBlock((byte**)&self->Data);
            // Data is zeroed after the free, so a second Destroy finds 0 and frees nothing;
            // Allocated and Count then leave an empty array.
            self->Data = 0;
        }
        self->Allocated = 0;
        self->Count = 0;
    }
}
