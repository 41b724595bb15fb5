internal partial class Module1
{
    /// <summary>
    /// Writes the node address into the first word of self as a 32-bit int, as the other handle
    /// constructors in this file do. _Plist is not read.
    /// </summary>
    internal unsafe static std.qn* construct(std.qn* self, std.qh* _Pnode, std.ql* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    /// <summary>
    /// With order-dependent simple selectors, two selectors count as equal only when op_LessThan holds in
    /// neither direction. Otherwise op_Equality decides.
    /// </summary>
    internal unsafe static bool selectors_equal(Sass.Complex_Selector * one, Sass.Complex_Selector * two, bool simpleSelectorOrderDependent)
    {
        // The flag only picks which test runs. Neither branch changes the selectors. In the
        // order-dependent case, two selectors that op_Equality would separate still count as equal
        // when neither orders before the other.
        if (simpleSelectorOrderDependent)
        {
            return !op_LessThan(one, two) && !op_LessThan(two, one);
        }
        return op_Equality(one, two);
    }
    /// <summary>
    /// Exchanges two 32-bit words through a temporary. The int and uint casts keep the bit pattern
    /// unchanged. swap(basic_string) calls this word by word.
    /// </summary>
    internal unsafe static void swap(uint* _Left, uint* _Right)
    {
        uint temp = (uint)(*(int*)_Left);
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)temp;
    }
    internal unsafe static void _Destroy_range(int* _First, int * _Last, std.qe* _Al)
    {
    }
    /// <summary>
    /// Allocates room for _Count nodes of 124 bytes. The bound keeps _Count * 124 within 32 bits,
    /// since 34636833 * 124 = 4294967292. _Xbad_alloc is called on overflow or on a failed allocation.
    /// </summary>
    internal unsafe static std.qh* _Allocate(uint _Count, std.qh* unused)
    {
        // A _Count of zero skips the allocation and returns null without calling _Xbad_alloc.
        void* memory = null;
        if (_Count != 0)
        {
            // The check runs before the multiplication, so an overflowing product is never passed
            // to @new.
            if (_Count > 34636833)
            {
                _Xbad_alloc();
                // Callers get null only if _Xbad_alloc returns.
                return null;
            }
            // The unsigned 32-bit product is exact here because of the bound above. For example, 2
            // nodes request 248 bytes.
            memory = @new(_Count * 124);
            if (memory == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (std.qh*)memory;
    }
    /// <summary>
    /// Move-constructs a three-word container. self is zeroed first so it is valid before _Swap_all runs.
    /// _Right is emptied afterwards so the buffer has only one owner.
    /// </summary>
    internal unsafe static std.nj* construct_rv(std.nj* self, std.nj* _Right)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        // _Swap_all runs before the words are copied, so it sees self's zeroed words and _Right's
        // original ones.
        _Swap_all((std._Container_base0*)self, (std._Container_base0*)_Right);
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        *(int*)((nint)_Right + 8) = 0;
        // _Right's three words are now 0. Teardown code in this file that checks the first word,
        // such as _Tidy, finds nothing to release in it.
        return self;
    }
    /// <summary>
    /// Delegates fully to _Tidy, so destroying an already tidied vector releases nothing.
    /// </summary>
    internal unsafe static void destroy(std.qv* self)
    {
        _Tidy(self);
    }
    internal unsafe static void destroy(std.ra* self)
    {
        // Frees the block whose address is held in the first word of self.
        delete((void*)*(int*)self);
    }
    internal unsafe static void destroy(std.rb* self)
    {
        // Same as destroy(std.ra*): frees the block addressed by the first word.
        delete((void*)*(int*)self);
    }
    /// <summary>
    /// Layout used by every vector routine here: word 0 is the first element, word 4 is one past
    /// the last element, and word 8 is one past the end of capacity.
    /// </summary>
    internal unsafe static void _Tidy(std.qv* self)
    {
        // A vector that never allocated has a zero first word and is skipped, so calling this
        // twice is harmless.
        if (*(int*)self != 0)
        {
            _Orphan_all((std._Container_base0*)self);
            // The elements are destroyed before the block is freed, because _Destroy reads them
            // inside that block. Zeroing the words afterwards keeps later size or end checks from
            // touching freed memory.
            _Destroy(self, (std.qw*)*(int*)self, (std.qw*)*(int*)((nint)self + 4));
            delete((void*)*(int*)self);
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }
    /// <summary>
    /// Allocates one 112-byte node and hands it to _Head_node. self is not read.
    /// </summary>
    internal unsafe static std.set_Complex_Selector_node* _Buyheadnode(std.ri* self)
    {
        return (std.set_Complex_Selector_node*)_Head_node(_Allocate(1, (std.set_Complex_Selector_node*)null));
    }
    /// <summary>
    /// Allocates one 120-byte node and hands it to _Head_node. self is not read.
    /// </summary>
    internal unsafe static std.map_Complex_Selector_node* _Buyheadnode(std.rm* self)
    {
        return (std.map_Complex_Selector_node*)_Head_node(_Allocate(1, (std.map_Complex_Selector_node*)null));
    }
    /// <summary>
    /// Both words are zeroed before the head node is bought, so word 4 stays 0 in the result. _Parg
    /// and _Al are not read.
    /// </summary>
    internal unsafe static std.set_Complex_Selector* construct(std.set_Complex_Selector* self, std.re* _Parg, std.rf* _Al)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)_Buyheadnode((std.ri*)self);
        return self;
    }
    /// <summary>
    /// Same as the set constructor, using a 120-byte head node. Word 4 stays 0, and _Parg and _Al
    /// are not read.
    /// </summary>
    internal unsafe static std.map_Complex_Selector* construct(std.map_Complex_Selector* self, std.rj* _Parg, std.rk* _Al)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)_Buyheadnode((std.rm*)self);
        return self;
    }
    /// <summary>
    /// Comparator call: self is not read, and the order is that of op_LessThan on the two
    /// selectors.
    /// </summary>
    internal unsafe static bool op_FunctionCall(std.rj* self, Sass.Complex_Selector * _Left, Sass.Complex_Selector * _Right)
    {
        return op_LessThan(_Left, _Right);
    }
    /// <summary>
    /// Destroys the string array at offset 8 of each 20-byte element in [_First, _Last). An empty
    /// range does nothing.
    /// </summary>
    internal unsafe static void _Destroy(std.qv* self, std.qw* _First, std.qw* _Last)
    {
        std.qw* current = _First;
        // The do-while needs a non-empty range, hence this test. _Last must sit a whole number of
        // 20-byte steps from _First, or the loop never reaches it.
        if (_First != _Last)
        {
            do
            {
                _Tidy((std.vector_string*)((nint)current + 8));
                current = (std.qw*)((nint)current + 20);
            }
            while (current != _Last);
        }
    }
    /// <summary>
    /// self is not read; the node block goes straight to delete.
    /// </summary>
    internal unsafe static void deallocate(std.ri* self, std.set_Complex_Selector_node* _Pnode)
    {
        delete(_Pnode);
    }
    internal unsafe static void deallocate(std.rm* self, std.map_Complex_Selector_node* _Pnode)
    {
        delete(_Pnode);
    }
    /// <summary>
    /// Handle constructor for map nodes: it stores the node address only. _Plist is not read.
    /// </summary>
    internal unsafe static std.rp* construct(std.rp* self, std.map_Complex_Selector_node* _Pnode, std.rn* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    /// <summary>
    /// Tears down a selector value held in a tree node; its ParserState sits at offset 4.
    /// </summary>
    internal unsafe static void destroy(std.rq* self, uint flags)
    {
        // flags is not read. Only the ParserState part of the value receives a destroy call.
        destroy((Sass.ParserState*)((nint)self + 4));
    }
    /// <summary>
    /// Same teardown as destroy(std.rq*, uint), with no flags argument.
    /// </summary>
    internal unsafe static void destroy(std.ro* self)
    {
        destroy((Sass.ParserState*)((nint)self + 4));
    }
    /// <summary>
    /// Frees a whole subtree. It recurses into the link at offset 8 and walks the link at offset 0
    /// in a loop, so recursion depth follows only one side of each node. A nonzero byte at offset
    /// 13 marks the sentinel that ends both walks.
    /// </summary>
    internal unsafe static void _Erase(std.set_Complex_Selector* self, std.set_Complex_Selector_node* _Rootnode)
    {
        std.set_Complex_Selector_node* next = _Rootnode;
        // Erasing from the sentinel does nothing.
        if (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            do
            {
                _Erase(self, (std.set_Complex_Selector_node*)*(int*)((nint)next + 8));
                // The next link is read before the node is freed, since the node's memory is gone
                // after delete.
                next = (std.set_Complex_Selector_node*)*(int*)next;
                // The value starts at offset 16 inside the node, so it must be destroyed before
                // delete releases the node.
                destroy((std.rq*)((nint)_Rootnode + 16), 0);
                delete(_Rootnode);
                _Rootnode = next;
            }
            while (*(sbyte*)((nint)next + 13) == 0);
        }
    }
    /// <summary>
    /// Same recursive teardown as the set version, for map nodes. Each node's value is destroyed
    /// through destroy(std.ro*) before the node is freed.
    /// </summary>
    internal unsafe static void _Erase(std.map_Complex_Selector* self, std.map_Complex_Selector_node* _Rootnode)
    {
        std.map_Complex_Selector_node* next = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            do
            {
                _Erase(self, (std.map_Complex_Selector_node*)*(int*)((nint)next + 8));
                next = (std.map_Complex_Selector_node*)*(int*)next;
                destroy((std.ro*)((nint)_Rootnode + 16));
                delete(_Rootnode);
                _Rootnode = next;
            }
            while (*(sbyte*)((nint)next + 13) == 0);
        }
    }
    /// <summary>
    /// Handle constructor for set nodes: it stores the node address only. _Plist is not read.
    /// </summary>
    internal unsafe static std.rr* construct(std.rr* self, std.set_Complex_Selector_node* _Pnode, std.rt* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    /// <summary>
    /// Forwards to the non-scalar overload, which moves the 12-byte elements one by one instead of
    /// copying raw bytes.
    /// </summary>
    internal unsafe static std.pi* _Uninitialized_move(std.pi* _First, std.pi* _Last, std.pi* _Dest, std.qc* _Al)
    {
        return _Uninit_move(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal unsafe static std.pi* _Uninit_move(std.pi* _First, std.pi* _Last, std.pi* _Dest, std.qc* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        // Each 12-byte element is moved with construct_rv, which zeroes the source's three words.
        // The return value is one past the last constructed element. For example, 3 elements give
        // _Dest + 36.
        for (; _First != _Last; _First = (std.pi*)((nint)_First + 12))
        {
            construct_rv((std.nj*)_Dest, (std.nj*)_First);
            _Dest = (std.pi*)((nint)_Dest + 12);
        }
        return _Dest;
    }
    /// <summary>
    /// Same allocation rule as for 124-byte nodes, for 112-byte nodes. 38347922 * 112 = 4294967264, which still
    /// fits in a uint.
    /// </summary>
    internal unsafe static std.set_Complex_Selector_node* _Allocate(uint _Count, std.set_Complex_Selector_node* unused)
    {
        void* memory = null;
        // Same zero-count and overflow handling as the 124-byte _Allocate.
        if (_Count != 0)
        {
            if (_Count > 38347922)
            {
                _Xbad_alloc();
                return null;
            }
            memory = @new(_Count * 112);
            if (memory == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (std.set_Complex_Selector_node*)memory;
    }
    /// <summary>
    /// Same allocation rule as for 124-byte nodes, for 120-byte nodes. 35791394 * 120 = 4294967280, which still
    /// fits in a uint.
    /// </summary>
    internal unsafe static std.map_Complex_Selector_node* _Allocate(uint _Count, std.map_Complex_Selector_node* unused)
    {
        void* memory = null;
        // Same zero-count and overflow handling as the 124-byte _Allocate.
        if (_Count != 0)
        {
            if (_Count > 35791394)
            {
                _Xbad_alloc();
                return null;
            }
            memory = @new(_Count * 120);
            if (memory == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (std.map_Complex_Selector_node*)memory;
    }
    /// <summary>
    /// In a 16-byte element, the word at offset 0 is a plain key with no teardown. Only the string
    /// array at offset 4 is released.
    /// </summary>
    internal unsafe static void destroy(std.rw* self)
    {
        _Tidy((std.vector_string*)((nint)self + 4));
    }
    /// <summary>
    /// In a 20-byte element, the first 8 bytes are a pair that needs no teardown. Only the string
    /// array at offset 8 is released.
    /// </summary>
    internal unsafe static void destroy(std.qw* self)
    {
        _Tidy((std.vector_string*)((nint)self + 8));
    }
    /// <summary>
    /// Grows the array of 20-byte elements, moving each key pair with construct and its string array with
    /// construct_rv.
    /// </summary>
    internal unsafe static void _Reserve(std.qv* self, uint _Count)
    {
        // When _Grow_block returns null, nothing is moved and the vector stays as it is. capacity
        // is the new element count.
        byte* ptr = _Grow_block(self, _Count, 20, out uint capacity);
        if (ptr != null)
        {
            std.qw* first = (std.qw*)*(int*)self;
            std.qw* last = (std.qw*)*(int*)((nint)self + 4);
            byte* dest = ptr;
            // dest advances in step with current, so after the loop it marks the end of the moved
            // elements in the new block.
            for (std.qw* current = first; current != last; current = (std.qw*)((nint)current + 20), dest += 20)
            {
                construct((std.nh*)dest, (std.nh*)current);
                construct_rv((std.vector_string*)(dest + 8), (std.vector_string*)((nint)current + 8));
            }
            // The old elements are destroyed only after every move has finished, so no source is
            // torn down before its contents have been transferred.
            _Destroy(self, first, last);
            // _Adopt_block gets the new begin, the new end and the capacity in bytes. For example,
            // a capacity of 4 elements gives 80 bytes.
            _Adopt_block(self, ptr, dest, capacity * 20);
        }
    }
    /// <summary>
    /// Appends a copy of *_Val, 20 bytes. If _Val points into this vector, its index is saved
    /// first, because _Reserve may reallocate and leave _Val dangling.
    /// </summary>
    internal unsafe static void push_back(std.qv* self, std.qw* _Val)
    {
        std.qw* target, destination;
        uint lastPtr = (uint)(*(int*)((nint)self + 4));
        std.qw* source;
        std.qw* targetCopy;
        // This tests with unsigned address comparisons whether _Val lies in [begin, end).
        if ((uint)_Val < lastPtr && *(uint*)self <= (uint)_Val)
        {
            // Example: _Val at begin + 40 gives index 2. Only the index survives a reallocation;
            // the pointer does not.
            int index = ((int)_Val - *(int*)self) / 20;
            // Growth happens only when the end word equals the capacity word, that is, when no
            // free slot is left.
            if (lastPtr == *(uint*)((nint)self + 8))
            {
                _Reserve(self, 1);
            }
            // The source is rebuilt from the possibly new begin pointer.
            source = (std.qw*)(index * 20 + *(int*)self);
            destination = (std.qw*)*(int*)((nint)self + 4);
            std.qw* destinationCopy = destination;
            bool constructed = false;
            try
            {
                if (destination != null)
                {
                    construct((std.nh*)destination, (std.nh*)source);
                    construct_rv((std.vector_string*)((nint)destination + 8), (std.vector_string*)((nint)source + 8));
                }
                // The flag is set only after construction succeeds, so the finally block runs its
                // cleanup only when an exception escaped.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(destinationCopy, destination);
                }
            }
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 20;
        }
        else
        {
            // Here _Val is outside the vector, so a reallocation in _Reserve cannot move it.
            if (lastPtr == *(uint*)((nint)self + 8))
            {
                _Reserve(self, 1);
            }
            target = (std.qw*)*(int*)((nint)self + 4);
            targetCopy = target;
            bool constructedTarget = false;
            try
            {
                if (target != null)
                {
                    *(int*)target = *(int*)_Val;
                    *(int*)((nint)target + 4) = *(int*)((nint)_Val + 4);
                    construct_rv((std.vector_string*)((nint)target + 8), (std.vector_string*)((nint)_Val + 8));
                }
                constructedTarget = true;
            }
            finally
            {
                if (!constructedTarget)
                {
                    delete(targetCopy, target);
                }
            }
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 20;
        }
    }
    internal unsafe static void _Reserve(std.rx* self, uint _Count)
    {
        // Same growth procedure as the 20-byte _Reserve, with 16-byte elements and capacity * 16
        // bytes passed to _Adopt_block.
        byte* ptr = _Grow_block(self, _Count, 16, out uint capacity);
        if (ptr != null)
        {
            std.rw* first = (std.rw*)*(int*)self;
            std.rw* last = (std.rw*)*(int*)((nint)self + 4);
            byte* dest = ptr;
            for (std.rw* current = first; current != last; current = (std.rw*)((nint)current + 16), dest += 16)
            {
                *(int*)dest = *(int*)current;
                construct_rv((std.vector_string*)(dest + 4), (std.vector_string*)((nint)current + 4));
            }
            _Destroy(self, first, last);
            _Adopt_block(self, ptr, dest, capacity * 16);
        }
    }
    /// <summary>
    /// Same append as for 20-byte elements, for 16-byte elements. Here the shift by 4 gives the index, so a byte
    /// offset of 48 becomes index 3.
    /// </summary>
    internal unsafe static void push_back(std.rx* self, std.rw* _Val)
    {
        std.rw* target, destination;
        uint lastPtr = (uint)(*(int*)((nint)self + 4));
        std.rw* source;
        std.rw* targetCopy;
        // Same in-range test as the 20-byte push_back.
        if ((uint)_Val < lastPtr && *(uint*)self <= (uint)_Val)
        {
            // Example: _Val at begin + 48 gives index 3.
            int index = ((int)_Val - *(int*)self) >> 4;
            if (lastPtr == *(uint*)((nint)self + 8))
            {
                _Reserve(self, 1);
            }
            source = (std.rw*)(index * 16 + *(int*)self);
            destination = (std.rw*)*(int*)((nint)self + 4);
            std.rw* destinationCopy = destination;
            bool constructed = false;
            try
            {
                if (destination != null)
                {
                    *(int*)destination = *(int*)source;
                    construct_rv((std.vector_string*)((nint)destination + 4), (std.vector_string*)((nint)source + 4));
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(destinationCopy, destination);
                }
            }
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 16;
        }
        else
        {
            if (lastPtr == *(uint*)((nint)self + 8))
            {
                _Reserve(self, 1);
            }
            target = (std.rw*)*(int*)((nint)self + 4);
            targetCopy = target;
            bool constructedTarget = false;
            try
            {
                if (target != null)
                {
                    *(int*)target = *(int*)_Val;
                    construct_rv((std.vector_string*)((nint)target + 4), (std.vector_string*)((nint)_Val + 4));
                }
                constructedTarget = true;
            }
            finally
            {
                if (!constructedTarget)
                {
                    delete(targetCopy, target);
                }
            }
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 16;
        }
    }
    /// <summary>
    /// Delegates fully to _Tidy(std.rx*).
    /// </summary>
    internal unsafe static void destroy(std.rx* self)
    {
        _Tidy(self);
    }
    /// <summary>
    /// Writes the begin pointer into result and returns result. The vector is not changed.
    /// </summary>
    internal unsafe static std.om* begin(std.rx* self, std.om * result)
    {
        *(int*)result = *(int*)self;
        return result;
    }
    /// <summary>
    /// Writes the one-past-last pointer into result and returns result.
    /// </summary>
    internal unsafe static std.om* end(std.rx* self, std.om * result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }
    internal unsafe static uint size(std.rx* self)
    {
        // The byte distance is shifted by 4 to count 16-byte elements. For example, 64 bytes give
        // 4.
        return (uint)((*(int*)((nint)self + 4) - *(int*)self) >> 4);
    }
    internal unsafe static void clear(std.pi* self)
    {
        // Only the end word is reset to begin. The block and the capacity word are kept.
        _Orphan_all((std._Container_base0*)self);
        *(int*)((nint)self + 4) = *(int*)self;
    }
    internal unsafe static void _Tidy(std.rx* self)
    {
        // Same guard and teardown order as _Tidy(std.qv*), with 16-byte elements.
        if (*(int*)self != 0)
        {
            _Orphan_all((std._Container_base0*)self);
            _Destroy(self, (std.rw*)*(int*)self, (std.rw*)*(int*)((nint)self + 4));
            delete((void*)*(int*)self);
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }
    internal unsafe static void _Destroy(std.rx* self, std.rw* _First, std.rw* _Last)
    {
        std.rw* current = _First;
        // The same non-empty guard and 16-byte stepping rule apply as in the 20-byte _Destroy.
        if (_First != _Last)
        {
            do
            {
                _Tidy((std.vector_string*)((nint)current + 4));
                current = (std.rw*)((nint)current + 16);
            }
            while (current != _Last);
        }
    }
    /// <summary>
    /// Stores the element address only. _Pvector is not read.
    /// </summary>
    internal unsafe static std.sa* construct(std.sa* self, std.rw* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }
    /// <summary>
    /// Forwards to the element-by-element move for 12-byte elements.
    /// </summary>
    internal unsafe static std.pi* _Umove(std.pi* _First, std.pi* _Last, std.pi* _Dest, std.qc* _Al)
    {
        return _Uninit_move(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal unsafe static Sass.Node ** _Uninit_move(Sass.Node ** _First, Sass.Node ** _Last, Sass.Node ** _Dest, std.qo* unusedAllocator, std._Scalar_ptr_iterator_tag unusedTag)
    {
        // The shift and multiply round the byte span down to whole 4-byte pointers. memmove allows
        // overlapping ranges. Example: 5 pointers give 20 bytes, and the result is _Dest + 20.
        uint byteCount = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return (Sass.Node **)((nint)memmove(_Dest, _First, byteCount) + byteCount);
    }
    internal unsafe static Sass.Complex_Selector *** _Uninit_move(Sass.Complex_Selector *** _First, Sass.Complex_Selector *** _Last, Sass.Complex_Selector *** _Dest, std.qp* unusedAllocator, std._Scalar_ptr_iterator_tag unusedTag)
    {
        // Same raw pointer move as for Node pointers: whole 4-byte elements, copied with memmove.
        uint byteCount = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return (Sass.Complex_Selector ***)((nint)memmove(_Dest, _First, byteCount) + byteCount);
    }
    internal unsafe static void _Freenode(std.map_Complex_Selector* self, std.map_Complex_Selector_node* _Newnode)
    {
        // The value at offset 16 is torn down before the node block that contains it is freed.
        destroy((std.ro*)((nint)_Newnode + 16));
        delete(_Newnode);
    }
    internal unsafe static int * _Uninitialized_move(int * _First, int* _Last, int * _Dest, std.qe* _Al)
    {
        // Same raw 4-byte move as above. The result is _Dest plus the bytes moved.
        uint byteCount = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return (int*)((nint)memmove(_Dest, _First, byteCount) + byteCount);
    }
    /// <summary>
    /// Equal string arrays: the same count, and each string equal by op_Equality.
    /// </summary>
    internal unsafe static bool op_Equality(std.vector_string* self, std.vector_string* _Right)
    {
        int first = *(int*)self;
        int first2 = *(int*)_Right;
        // The counts are compared as byte spans. Each string takes 24 bytes, so 3 strings give 72,
        // and equal spans mean equal counts.
        int count = *(int*)((nint)self + 4) - first;
        if (count != *(int*)((nint)_Right + 4) - first2)
        {
            return false;
        }
        // The loop stops at the first string that differs, so later strings are not compared.
        for (int offset = 0; offset < count; offset += 24)
        {
            if (!op_Equality((std.basic_string*)(first + offset), (std.basic_string*)(first2 + offset)))
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Move-assigns a string array: self's own strings are released first, unless both are the
    /// same array.
    /// </summary>
    internal unsafe static std.vector_string* op_Assign_rv(std.vector_string* self, std.vector_string* _Right)
    {
        // Without this check, _Tidy would release the very buffer that is about to be taken over.
        if (self != _Right)
        {
            _Tidy(self);
            // _Assign_rv takes _Right's three words and leaves _Right empty.
            _Assign_rv(self, _Right, default(std.ce));
        }
        return self;
    }
    /// <summary>
    /// Removes consecutive duplicates in place, comparing the key and then op_Equality on the payload. It
    /// returns the new logical end, and elements past it are left for the caller to destroy.
    /// </summary>
    internal unsafe static std.rw* unique(std.rw* _First, std.rw* _Last, std.os _Pred)
    {
        // An empty range, or a single element, returns _Last unchanged.
        if (_First != _Last)
        {
            std.rw* kept = _First;
            _First = (std.rw*)((nint)_First + 16);
            if (_First != _Last)
            {
                std.rw* nextValue;
                bool found = false;
                // The first pass only reads. No element is written until the first adjacent
                // duplicate is found, so a range without duplicates is left untouched.
                do
                {
                    if (*(int*)kept == *(int*)_First && op_Equality((std.vector_string*)((nint)kept + 4), (std.vector_string*)((nint)_First + 4)))
                    {
                        found = true;
                        break;
                    }
                    kept = _First;
                    _First = (std.rw*)((nint)_First + 16);
                }
                while (_First != _Last);
                // kept is the first of the duplicate pair, and _First is its copy.
                if (found)
                {
                    // From here, each element that differs from the last kept one is moved into
                    // the slot after it with op_Assign_rv.
                    _First = (std.rw*)((nint)_First + 16);
                    if (_First != _Last)
                    {
                        // nextValue always points at the payload of the element at _First.
                        nextValue = (std.rw*)((nint)_First + 4);
                        do
                        {
                            // Each element is tested against the last kept one, not its own
                            // predecessor. Example with equal payloads for equal keys, keys
                            // 1,1,2,2,3: the result is 1,2,3, and begin + 48 is returned. _Pred is
                            // not read.
                            if (*(int*)kept != *(int*)_First || !op_Equality((std.vector_string*)((nint)kept + 4), (std.vector_string*)nextValue))
                            {
                                kept = (std.rw*)((nint)kept + 16);
                                *(int*)kept = *(int*)_First;
                                op_Assign_rv((std.vector_string*)((nint)kept + 4), (std.vector_string*)nextValue);
                            }
                            _First = (std.rw*)((nint)_First + 16);
                            nextValue = (std.rw*)((nint)nextValue + 16);
                        }
                        while (_First != _Last);
                    }
                    return (std.rw*)((nint)kept + 16);
                }
            }
        }
        // Reached only when no duplicate exists, so the whole range remains.
        return _Last;
    }
    internal unsafe static int* _Umove(int* _First, int* _Last, int* _Dest, std.qe* _Al)
    {
        // Same raw 4-byte move with memmove as _Uninitialized_move(int*).
        uint byteCount = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return (int*)((nint)memmove(_Dest, _First, byteCount) + byteCount);
    }
    internal unsafe static void _Assign_rv(std.vector_string* self, std.vector_string* _Right, std.ce unusedTag)
    {
        // self's words are overwritten without being released, so the caller must have tidied self
        // first, as op_Assign_rv does.
        _Swap_all((std._Container_base0*)self, (std._Container_base0*)_Right);
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        *(int*)((nint)_Right + 8) = 0;
    }
    internal unsafe static void swap(std.basic_string* _Left, std.basic_string* _Right)
    {
        // A string holds no pointer to itself, so its six words can be swapped as they are.
        for (int offset = 0; offset < 24; offset += 4)
        {
            // Six word swaps cover the whole 24-byte string.
            swap((uint*)((nint)_Left + offset), (uint*)((nint)_Right + offset));
        }
    }
    /// <summary>
    /// Three-way partition around a median-of-three pivot over 24-byte elements, ordered by op_LessThan.
    /// Returns the pair (pfirst, plast) in self: [pfirst, plast) holds elements equivalent to the
    /// pivot, everything before is less and everything after is greater.
    /// </summary>
    internal unsafe static std.sc* _Unguarded_partition(std.sc* self, std.basic_string* _First, std.basic_string* _Last, std.ci _Pred)
    {
        std.basic_string* pfirst, plast, gfirst, glast, gprev;
        // mid is the element at half the count, rounded down. For 7 elements it is index 3, 72
        // bytes in.
        std.basic_string* mid = (std.basic_string*)(((long)_Last - (long)_First) / 24 / 2 * 24 + (long)_First);
        // The last argument is _Last - 24 because _Median and _Med3 take the last element itself, not
        // one past it.
        _Median(_First, mid, (std.basic_string*)((long)_Last - 24), _Pred);
        // The pivot block [pfirst, plast) starts as the single median element.
        pfirst = mid;
        plast = (std.basic_string*)((long)mid + 24);
        if (_First < mid)
        {
            // pfirst moves left over neighbours equivalent to the pivot, meaning neither orders
            // before the other. It stops at _First.
            while (!op_LessThan((std.basic_string*)((long)pfirst - 24), pfirst) && !op_LessThan(pfirst, (std.basic_string*)((long)pfirst - 24)))
            {
                pfirst = (std.basic_string*)((long)pfirst - 24);
                if (_First >= pfirst)
                {
                    break;
                }
            }
        }
        if (plast < _Last)
        {
            // plast moves right over equivalent elements in the same way. It stops at _Last.
            while (!op_LessThan(plast, pfirst) && !op_LessThan(pfirst, plast))
            {
                plast = (std.basic_string*)((long)plast + 24);
                if (plast >= _Last)
                {
                    break;
                }
            }
        }
        // gfirst scans right from the pivot block, and glast scans left from it. Both start at the
        // block's edges.
        gfirst = plast;
        glast = pfirst;
        while (true)
        {
            std.basic_string* gfirstOld;
            if (gfirst < _Last)
            {
                do
                {
                    // Greater elements are skipped. An equivalent element is swapped to plast,
                    // which grows the block. The scan stops at the first element that orders
                    // before the pivot.
                    if (!op_LessThan(pfirst, gfirst))
                    {
                        if (op_LessThan(gfirst, pfirst))
                        {
                            break;
                        }
                        std.basic_string* plastOld = plast;
                        std.basic_string* gfirstCurrent = gfirst;
                        plast = (std.basic_string*)((long)plast + 24);
                        if (plastOld != gfirstCurrent)
                        {
                            swap((std.basic_string*)((long)plast - 24), gfirst);
                        }
                    }
                    gfirst = (std.basic_string*)((long)gfirst + 24);
                }
                while (gfirst < _Last);
            }
            // Mirror of the right scan: lesser elements are skipped and equivalent ones are moved
            // just before pfirst. The scan stops at the first greater element, at gprev.
            if (_First < glast)
            {
                gprev = (std.basic_string*)((long)glast - 24);
                do
                {
                    if (!op_LessThan(gprev, pfirst))
                    {
                        if (op_LessThan(pfirst, gprev))
                        {
                            break;
                        }
                        pfirst = (std.basic_string*)((long)pfirst - 24);
                        if (pfirst != gprev)
                        {
                            swap(pfirst, gprev);
                        }
                    }
                    glast = (std.basic_string*)((long)glast - 24);
                    gprev = (std.basic_string*)((long)gprev - 24);
                }
                while (_First < glast);
            }
            // The left side has nothing left to place. If the right side is also done, the
            // partition is finished.
            if (glast == _First)
            {
                if (gfirst == _Last)
                {
                    break;
                }
                // A lesser element at gfirst must go left. Two swaps shift the pivot block one
                // slot right and drop that element into the old pfirst slot.
                if (plast != gfirst)
                {
                    swap(pfirst, plast);
                }
                plast = (std.basic_string*)((long)plast + 24);
                gfirstOld = gfirst;
                std.basic_string* pfirstOld = pfirst;
                pfirst = (std.basic_string*)((long)pfirst + 24);
                gfirst = (std.basic_string*)((long)gfirst + 24);
                swap(pfirstOld, gfirstOld);
            }
            else if (gfirst == _Last)
            {
                // Mirror case: the greater element just before glast goes right, and the pivot
                // block shifts one slot left.
                glast = (std.basic_string*)((long)glast - 24);
                pfirst = (std.basic_string*)((long)pfirst - 24);
                if (glast != pfirst)
                {
                    swap(glast, pfirst);
                }
                plast = (std.basic_string*)((long)plast - 24);
                swap(pfirst, plast);
            }
            else
            {
                // Both scans stopped, with a lesser element at gfirst and a greater one at glast -
                // 24. One swap places both.
                glast = (std.basic_string*)((long)glast - 24);
                swap(gfirst, glast);
                gfirst = (std.basic_string*)((long)gfirst + 24);
            }
        }
        *(int*)self = (int)pfirst;
        *(int*)((nint)self + 4) = (int)plast;
        return self;
    }
    /// <summary>
    /// Lexicographic order of two string arrays by op_LessThan; an array that is a prefix of the other
    /// orders first.
    /// </summary>
    internal unsafe static bool op_LessThan(std.vector_string* self, std.vector_string* _Right)
    {
        int first = *(int*)self;
        int first2 = *(int*)_Right;
        int last = *(int*)((nint)self + 4);
        int last2 = *(int*)((nint)_Right + 4);
        // Strings are compared in pairs in both directions, and the first pair that differs
        // decides.
        for (; first != last && first2 != last2; first += 24, first2 += 24)
        {
            if (op_LessThan((std.basic_string*)first, (std.basic_string*)first2))
            {
                return true;
            }
            if (op_LessThan((std.basic_string*)first2, (std.basic_string*)first))
            {
                return false;
            }
        }
        // Example: ["a"] orders before ["a","b"]. Two equal arrays give false both ways.
        return first == last && first2 != last2;
    }
    internal unsafe static void swap(std.vector_string* self, std.vector_string* _Right)
    {
        // Only the three words are exchanged, so no string is copied or moved.
        swap((uint*)self, (uint*)_Right);
        swap((uint*)((nint)self + 4), (uint*)((nint)_Right + 4));
        swap((uint*)((nint)self + 8), (uint*)((nint)_Right + 8));
    }
    /// <summary>
    /// Same three-way partition as for strings, for 16-byte elements ordered by an unsigned key at
    /// offset 0, with op_LessThan on the field at offset 4 breaking ties. Each comparison is spelled out
    /// in both directions.
    /// </summary>
    internal unsafe static std.sd* _Unguarded_partition(std.sd* self, std.rw* _First, std.rw* _Last, std.ci _Pred)
    {
        std.rw* pfirst, gfirst, plast, glast, gprev;
        uint glastPivotKey, gprevKey, gfirstKey, gfirstPivotKey;
        std.rw* plastPrev, plastValue;
        // The element count comes from a shift by 4, and mid is the element at half of it. For 9
        // elements that is index 4, 64 bytes in.
        std.rw* mid = (std.rw*)(((long)_Last - (long)_First >> 4) / 2 * 16 + (long)_First);
        _Median(_First, mid, (std.rw*)((long)_Last - 16), _Pred);
        pfirst = mid;
        plast = (std.rw*)((long)mid + 16);
        std.rw* swapLeft, swapRight;
        uint pivotKey, plastKey;
        if (_First < mid)
        {
            do
            {
                // Keys are read as unsigned, so a key with the top bit set orders after small
                // keys.
                uint previousKey = (uint)(*(int*)((nint)pfirst - 16));
                uint currentKey = (uint)(*(int*)pfirst);
                // The previous element orders first when its key is smaller, or when the keys are
                // equal and op_LessThan orders its payload first. The key comparison must come
                // first, because op_LessThan only decides ties.
                if (previousKey < currentKey || (previousKey == currentKey && op_LessThan((std.vector_string*)((nint)pfirst - 12), (std.vector_string*)((nint)pfirst + 4))))
                {
                    break;
                }
                if (currentKey < previousKey || (currentKey == previousKey && op_LessThan((std.vector_string*)((nint)pfirst + 4), (std.vector_string*)((nint)pfirst - 12))))
                {
                    break;
                }
                pfirst = (std.rw*)((nint)pfirst - 16);
            }
            while (_First < pfirst);
        }
        // plast extends over equivalent elements in the same way as in the string partition.
        // plastValue tracks the payload of the element at plast.
        if (plast < _Last)
        {
            plastValue = (std.rw*)((nint)plast + 4);
            do
            {
                plastKey = (uint)(*(int*)plast);
                pivotKey = (uint)(*(int*)pfirst);
                if (plastKey < pivotKey || (plastKey == pivotKey && op_LessThan((std.vector_string*)plastValue, (std.vector_string*)((nint)pfirst + 4))))
                {
                    break;
                }
                if (pivotKey < plastKey || (pivotKey == plastKey && op_LessThan((std.vector_string*)((nint)pfirst + 4), (std.vector_string*)plastValue)))
                {
                    break;
                }
                plast = (std.rw*)((nint)plast + 16);
                plastValue = (std.rw*)((nint)plastValue + 16);
            }
            while (plast < _Last);
        }
        gfirst = plast;
        glast = pfirst;
        while (true)
        {
            uint savedKey;
            if (gfirst < _Last)
            {
                plastPrev = (std.rw*)((nint)plast - 16);
                do
                {
                    gfirstPivotKey = (uint)(*(int*)pfirst);
                    gfirstKey = (uint)(*(int*)gfirst);
                    // This holds when the element at gfirst is not greater than the pivot, judged
                    // by key first and payload on ties.
                    if (gfirstPivotKey >= gfirstKey && (gfirstKey < gfirstPivotKey || !op_LessThan((std.vector_string*)((nint)pfirst + 4), (std.vector_string*)((nint)gfirst + 4))))
                    {
                        // A strictly lesser element ends the right scan.
                        if (gfirstKey < gfirstPivotKey || (gfirstKey == gfirstPivotKey && op_LessThan((std.vector_string*)((nint)gfirst + 4), (std.vector_string*)((nint)pfirst + 4))))
                        {
                            break;
                        }
                        // The element is equivalent, so it joins the pivot block through a swap
                        // with the slot at the old plast.
                        std.rw* plastOld = plast;
                        std.rw* gfirstOld = gfirst;
                        plast = (std.rw*)((nint)plast + 16);
                        plastPrev = (std.rw*)((nint)plastPrev + 16);
                        // A swap is skipped when both slots are the same element, since swapping a value
                        // with itself is unnecessary.
                        if (plastOld != gfirstOld && plastPrev != gfirst)
                        {
                            swap((uint*)plastPrev, (uint*)gfirst);
                            swap((std.vector_string*)((nint)plastPrev + 4), (std.vector_string*)((nint)gfirst + 4));
                        }
                    }
                    gfirst = (std.rw*)((nint)gfirst + 16);
                }
                while (gfirst < _Last);
            }
            if (_First < glast)
            {
                gprev = (std.rw*)((nint)glast - 16);
                do
                {
                    gprevKey = (uint)(*(int*)gprev);
                    glastPivotKey = (uint)(*(int*)pfirst);
                    // This holds when the element at gprev is not less than the pivot. The inner
                    // test below stops the scan at a strictly greater one.
                    if (gprevKey >= glastPivotKey && (glastPivotKey < gprevKey || !op_LessThan((std.vector_string*)((nint)gprev + 4), (std.vector_string*)((nint)pfirst + 4))))
                    {
                        if (glastPivotKey < gprevKey || (glastPivotKey == gprevKey && op_LessThan((std.vector_string*)((nint)pfirst + 4), (std.vector_string*)((nint)gprev + 4))))
                        {
                            break;
                        }
                        // An equivalent element joins the pivot block just before pfirst.
                        pfirst = (std.rw*)((nint)pfirst - 16);
                        if (pfirst != gprev)
                        {
                            swap((uint*)pfirst, (uint*)gprev);
                            swap((std.vector_string*)((nint)pfirst + 4), (std.vector_string*)((nint)gprev + 4));
                        }
                    }
                    glast = (std.rw*)((nint)glast - 16);
                    gprev = (std.rw*)((nint)gprev - 16);
                }
                while (_First < glast);
            }
            if (glast == _First)
            {
                if (gfirst == _Last)
                {
                    break;
                }
                // Same block shift to the right as in the string partition. Each swap exchanges
                // the key word and the string array.
                if (plast != gfirst && pfirst != plast)
                {
                    swap((uint*)pfirst, (uint*)plast);
                    swap((std.vector_string*)((nint)pfirst + 4), (std.vector_string*)((nint)plast + 4));
                }
                plast = (std.rw*)((nint)plast + 16);
                swapRight = gfirst;
                swapLeft = pfirst;
                pfirst = (std.rw*)((nint)pfirst + 16);
                gfirst = (std.rw*)((nint)gfirst + 16);
                if (swapLeft != swapRight)
                {
                    swap((uint*)swapLeft, (uint*)swapRight);
                    swap((std.vector_string*)((nint)swapLeft + 4), (std.vector_string*)((nint)swapRight + 4));
                }
            }
            else if (gfirst == _Last)
            {
                // Same block shift to the left as in the string partition.
                glast = (std.rw*)((nint)glast - 16);
                pfirst = (std.rw*)((nint)pfirst - 16);
                if (glast != pfirst)
                {
                    swap((uint*)glast, (uint*)pfirst);
                    swap((std.vector_string*)((nint)glast + 4), (std.vector_string*)((nint)pfirst + 4));
                }
                plast = (std.rw*)((nint)plast - 16);
                if (pfirst != plast)
                {
                    swap((uint*)pfirst, (uint*)plast);
                    swap((std.vector_string*)((nint)pfirst + 4), (std.vector_string*)((nint)plast + 4));
                }
            }
            else
            {
                // A greater element at glast - 16 trades places with the lesser element at gfirst.
                glast = (std.rw*)((nint)glast - 16);
                if (gfirst != glast)
                {
                    // The key is swapped by hand and the payload through swap. This matches what
                    // the word swap does elsewhere.
                    savedKey = (uint)(*(int*)gfirst);
                    *(int*)gfirst = *(int*)glast;
                    *(int*)glast = (int)savedKey;
                    swap((std.vector_string*)((nint)gfirst + 4), (std.vector_string*)((nint)glast + 4));
                }
                gfirst = (std.rw*)((nint)gfirst + 16);
            }
        }
        *(int*)self = (int)pfirst;
        *(int*)((nint)self + 4) = (int)plast;
        return self;
    }
    /// <summary>
    /// Pivot choice for _Unguarded_partition. Up to 40 elements use a median of three. Larger ranges use a median of
    /// three medians (ninther) sampled at spacing count/8.
    /// </summary>
    internal unsafe static void _Median(std.basic_string* _First, std.basic_string* _Mid, std.basic_string* _Last, std.ci _Pred)
    {
        int step;
        std.basic_string* lastMinusStep;
        int doubleStep;
        uint eighth;
        // _Last is the last element itself, so count is one less than the number of elements.
        uint count = (uint)(((long)_Last - (long)_First) / 24);
        if (count > 40)
        {
            // Example: a count of 48 gives eighth 6, so step is 144 bytes and doubleStep 288. The
            // samples are 0, 6 and 12 elements from _First, mid ± 6, and last − 12 and last − 6.
            // The final _Med3 uses first + 6, mid and last − 6.
            eighth = (count + 1) / 8;
            doubleStep = (int)eighth * 48;
            step = (int)eighth * 24;
            _Med3(_First, (std.basic_string*)((long)_First + step), (std.basic_string*)(doubleStep + (long)_First), _Pred);
            _Med3((std.basic_string*)((long)_Mid - step), _Mid, (std.basic_string*)(step + (long)_Mid), _Pred);
            lastMinusStep = (std.basic_string*)((long)_Last - step);
            _Med3((std.basic_string*)((long)_Last - doubleStep), lastMinusStep, _Last, _Pred);
            // The final call leaves the median of the three group medians at _Mid, where
            // _Unguarded_partition takes its pivot.
            _Med3((std.basic_string*)((long)_First + step), _Mid, lastMinusStep, _Pred);
        }
        else
        {
            _Med3(_First, _Mid, _Last, _Pred);
        }
    }
    /// <summary>
    /// Same ninther pivot choice as for strings, for 16-byte elements. The shift by 4 counts elements.
    /// </summary>
    internal unsafe static void _Median(std.rw* _First, std.rw* _Mid, std.rw* _Last, std.ci _Pred)
    {
        int step;
        std.rw* lastMinusStep;
        int doubleStep;
        uint eighth;
        // The count excludes _Last as with strings. For example, a count of 100 gives eighth 12
        // and a step of 192 bytes.
        uint count = (uint)((int)_Last - (int)_First >> 4);
        if (count > 40)
        {
            eighth = (count + 1) / 8;
            doubleStep = (int)eighth * 32;
            step = (int)eighth * 16;
            _Med3(_First, (std.rw*)((nint)_First + step), (std.rw*)(doubleStep + (nint)_First), _Pred);
            _Med3((std.rw*)((nint)_Mid - step), _Mid, (std.rw*)(step + (nint)_Mid), _Pred);
            lastMinusStep = (std.rw*)((nint)_Last - step);
            _Med3((std.rw*)((nint)_Last - doubleStep), lastMinusStep, _Last, _Pred);
            _Med3((std.rw*)((nint)_First + step), _Mid, lastMinusStep, _Pred);
        }
        else
        {
            _Med3(_First, _Mid, _Last, _Pred);
        }
    }
    /// <summary>
    /// Sorts three elements in place so that _Mid holds their median under op_LessThan. The second check of
    /// _Mid against _First is needed because the swap with _Last can bring a smaller value into
    /// _Mid.
    /// </summary>
    internal unsafe static void _Med3(std.basic_string* _First, std.basic_string* _Mid, std.basic_string* _Last, std.ci _Pred)
    {
        // Example with values 3, 1, 2 at _First, _Mid and _Last: the first swap gives 1, 3, 2. The
        // second gives 1, 2, 3. The re-check then finds nothing to move, and _Mid holds 2.
        if (op_LessThan(_Mid, _First))
        {
            swap(_Mid, _First);
        }
        if (op_LessThan(_Last, _Mid))
        {
            swap(_Last, _Mid);
            if (op_LessThan(_Mid, _First))
            {
                swap(_Mid, _First);
            }
        }
    }
    /// <summary>
    /// Heap sift-down. The hole at _Hole moves to a leaf by always promoting the larger child. _Push_heap
    /// then sifts _Val back up, stopping no higher than the original hole.
    /// </summary>
    internal unsafe static void _Adjust_heap(std.basic_string* _First, int _Hole, int _Bottom, std.basic_string* _Val, std.ci _Pred)
    {
        int child;
        // The starting hole is saved so that _Push_heap will not sift _Val above it.
        int top = _Hole;
        // This is the right child. When the right child is not greater than the left (op_LessThan of right
        // before left), the left child is taken instead.
        child = _Hole * 2 + 2;
        if (child < _Bottom)
        {
            do
            {
                // childPtr is the right child, and childPtr - 24 is the left.
                std.basic_string* childPtr = (std.basic_string*)((nint)_First + child * 24);
                if (op_LessThan(childPtr, (std.basic_string*)((nint)childPtr - 24)))
                {
                    child = child - 1;
                }
                // The chosen child is copied up with op_Assign. The vacated slot becomes the new
                // hole.
                op_Assign((std.basic_string*)((nint)_First + _Hole * 24), (std.basic_string*)((nint)_First + child * 24));
                _Hole = child;
                child = child * 2 + 2;
            }
            while (child < _Bottom);
        }
        // When child equals _Bottom, the hole has only a left child at _Bottom - 1, which moves
        // up. Example: with _Bottom 4 and hole 1, element 3 moves into slot 1.
        if (child == _Bottom)
        {
            op_Assign((std.basic_string*)((nint)_First + _Hole * 24), (std.basic_string*)((nint)_First + _Bottom * 24 - 24));
            _Hole = _Bottom - 1;
        }
        _Push_heap(_First, _Hole, top, _Val, _Pred);
    }
    /// <summary>
    /// Heap sift-up, the other half of _Adjust_heap: _Val rises from _Hole toward _Top while its parent
    /// orders before it.
    /// </summary>
    internal unsafe static void _Push_heap(std.basic_string* _First, int _Hole, int _Top, std.basic_string* _Val, std.ci _Pred)
    {
        // The parent of index h is (h - 1) / 2; for example, both 5 and 6 have parent 2. A parent
        // that orders before _Val moves down into the hole.
        for (int parent = (_Hole - 1) / 2; _Top < _Hole && op_LessThan((std.basic_string*)((nint)_First + parent * 24), _Val); parent = (_Hole - 1) / 2)
        {
            op_Assign((std.basic_string*)((nint)_First + _Hole * 24), (std.basic_string*)((nint)_First + parent * 24));
            _Hole = parent;
        }
        // _Val is copied into the final hole, even when no parent moved.
        op_Assign((std.basic_string*)((nint)_First + _Hole * 24), _Val);
    }
    /// <summary>
    /// Median of three for 16-byte elements. The key comparison is followed by op_LessThan on ties, and
    /// the final re-check of _Mid against _First mirrors the one for strings.
    /// </summary>
    internal unsafe static void _Med3(std.rw* _First, std.rw* _Mid, std.rw* _Last, std.ci _Pred)
    {
        uint midKey, firstKey;
        uint lastKey;
        // Keys are read before any swap. After a swap, they are read again from memory.
        uint initialMidKey = (uint)(*(int*)_Mid);
        firstKey = (uint)(*(int*)_First);
        uint thirdSwap, secondSwap;
        // The _Mid != _First test skips the swap when both refer to the same slot.
        if ((initialMidKey < firstKey || (initialMidKey == firstKey && op_LessThan((std.vector_string*)((nint)_Mid + 4), (std.vector_string*)((nint)_First + 4)))) && _Mid != _First)
        {
            uint firstSwap = (uint)(*(int*)_Mid);
            *(int*)_Mid = *(int*)_First;
            *(int*)_First = (int)firstSwap;
            swap((std.vector_string*)((nint)_Mid + 4), (std.vector_string*)((nint)_First + 4));
        }
        lastKey = (uint)(*(int*)_Last);
        midKey = (uint)(*(int*)_Mid);
        if (lastKey < midKey || (lastKey == midKey && op_LessThan((std.vector_string*)((nint)_Last + 4), (std.vector_string*)((nint)_Mid + 4))))
        {
            if (_Last != _Mid)
            {
                secondSwap = (uint)(*(int*)_Last);
                *(int*)_Last = *(int*)_Mid;
                *(int*)_Mid = (int)secondSwap;
                swap((std.vector_string*)((nint)_Last + 4), (std.vector_string*)((nint)_Mid + 4));
            }
            // The swap above changed _Mid, so both keys are reloaded for the last comparison.
            midKey = (uint)(*(int*)_Mid);
            firstKey = (uint)(*(int*)_First);
            if ((midKey < firstKey || (midKey == firstKey && op_LessThan((std.vector_string*)((nint)_Mid + 4), (std.vector_string*)((nint)_First + 4)))) && _Mid != _First)
            {
                thirdSwap = (uint)(*(int*)_Mid);
                *(int*)_Mid = *(int*)_First;
                *(int*)_First = (int)thirdSwap;
                swap((std.vector_string*)((nint)_Mid + 4), (std.vector_string*)((nint)_First + 4));
            }
        }
    }
}
