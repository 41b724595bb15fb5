using System;

internal partial class Module1
{
    internal static double bdg, bea, bfj;

    static Module1()
    {
        czd();
        eew();
        egg();
        egp();
    }

    /// <summary>
    /// Appends *_Val to the 32-bit pointer array at a: word 0 is the first element, word 4 the end,
    /// word 8 the capacity end. A full array grows by one slot via _Reserve before the write.
    /// </summary>
    internal static unsafe void push_back(std.vector_Block_ptr* a, Sass.Block** _Val)
    {
        Sass.Block** _Dest;
        uint _Mylast = (uint)(*(int*)((byte*)a + 4));

        // The compare checks whether _Val points into the array's own storage. If it does, growth
        // could free that storage, so the element is found again by index after growth rather than
        // read through the old pointer.
        if ((nuint)_Val < _Mylast && (uint)(*(int*)a) <= (nuint)_Val)
        {
            // The index is taken before growth because the base address can change. With a base of
            // 0x1000 and _Val at 0x100C, the index is (0x100C - 0x1000) >> 2 = 3.
            nint _Off = (nint)_Val - *(int*)a >> 2;
            // When end equals capacity there is no free slot, so capacity must grow before end is
            // written.
            if ((int)_Mylast == *(int*)((byte*)a + 8))
                _Reserve(a, 1);
            // Rebuilt from the possibly moved base, so the source stays valid after _Reserve.
            Sass.Block** _Src = (Sass.Block**)(_Off * 4 + *(int*)a);
            _Dest = (Sass.Block**)(*(int*)((byte*)a + 4));
            if (_Dest != null)
                // copy
                *(int*)_Dest = *(int*)_Src;

            // adjust end
            *(int*)((byte*)a + 4) += 4;
        }
        else
        {
            // push_back
            if ((int)_Mylast == *(int*)((byte*)a + 8))
                _Reserve(a, 1);
            _Dest = (Sass.Block**)(*(int*)((byte*)a + 4));
            if (_Dest != null)
                // construct
                *(int*)_Dest = *(int*)_Val;

            // adjust end
            *(int*)((byte*)a + 4) += 4;
        }
    }

    /// <summary>
    /// Removes the last element by moving end back one 4-byte slot. Nothing is freed, and an empty
    /// array is not checked, so the caller must ensure at least one element.
    /// </summary>
    internal static unsafe void pop_back(std.vector_Block_ptr* a)
    {
        // pop_back
        *(int*)((byte*)a + 4) += -4;
    }

    /// <summary>
    /// Growth shared by the arrays: when the array at a has room for fewer than _Count more elements
    /// of _Size bytes, returns a new block for half as many again as it can hold, or for just enough
    /// when that is more; null when there is room already.
    /// </summary>
    internal static unsafe byte* _Grow_block(void* a, uint _Count, uint _Size, out uint _Newcapacity)
    {
        uint _Oldsize = (uint)(*(int*)((byte*)a + 4) - *(int*)a) / _Size;
        uint _Capacity = (uint)(*(int*)((byte*)a + 8) - *(int*)a) / _Size;
        _Newcapacity = _Capacity + _Capacity / 2;
        if (_Capacity - _Oldsize >= _Count)
            return null;
        if (_Newcapacity < _Oldsize + _Count)
            _Newcapacity = _Oldsize + _Count;
        void* _Ptr = @new(_Newcapacity * _Size);
        if (_Ptr == null)
            _Xbad_alloc();
        return (byte*)_Ptr;
    }

    /// <summary>
    /// Frees the array's old block and takes _Ptr, whose moved elements end at _Last.
    /// </summary>
    internal static unsafe void _Adopt_block(void* a, byte* _Ptr, void* _Last, uint _Bytes)
    {
        delete((void*)(*(int*)a));
        *(int*)a = (int)_Ptr;
        *(int*)((byte*)a + 4) = (int)_Last;
        *(int*)((byte*)a + 8) = (int)(_Ptr + _Bytes);
    }

    internal static unsafe void _Reserve(std.vector_Block_ptr* a, uint _Count)
    {
        byte* _Ptr = _Grow_block(a, _Count, 4, out uint _Newcapacity);
        if (_Ptr != null)
            _Adopt_block(a, _Ptr, _Uninit_move((Sass.Block**)(*(int*)a), (Sass.Block**)(*(int*)((byte*)a + 4)), (Sass.Block**)_Ptr, null, null, default), _Newcapacity * 4);
    }

    /// <summary>
    /// Same self-aliasing-aware append as for Block pointers, for String pointers, with _Reserve growing
    /// the array.
    /// </summary>
    internal static unsafe void push_back(std.vector_String_ptr* a, Sass.String** _Val)
    {
        Sass.String** _Dest;
        uint _Mylast = (uint)(*(int*)((byte*)a + 4));
        if ((nuint)_Val < _Mylast && (uint)(*(int*)a) <= (nuint)_Val)
        {
            nint _Off = (nint)_Val - *(int*)a >> 2;
            if ((int)_Mylast == *(int*)((byte*)a + 8))
                _Reserve(a, 1);
            Sass.String** _Src = (Sass.String**)(_Off * 4 + *(int*)a);
            _Dest = (Sass.String**)(*(int*)((byte*)a + 4));
            if (_Dest != null)
                // copy
                *(int*)_Dest = *(int*)_Src;

            // adjust end
            *(int*)((byte*)a + 4) += 4;
        }
        else
        {
            // push_back
            if ((int)_Mylast == *(int*)((byte*)a + 8))
                _Reserve(a, 1);
            _Dest = (Sass.String**)(*(int*)((byte*)a + 4));
            if (_Dest != null)
                // construct
                *(int*)_Dest = *(int*)_Val;

            // adjust end
            *(int*)((byte*)a + 4) += 4;
        }
    }

    internal static unsafe void _Reserve(std.vector_String_ptr* a, uint _Count)
    {
        byte* _Ptr = _Grow_block(a, _Count, 4, out uint _Newcapacity);
        if (_Ptr != null)
            _Adopt_block(a, _Ptr, _Uninit_move((Sass.String**)(*(int*)a), (Sass.String**)(*(int*)((byte*)a + 4)), (Sass.String**)_Ptr, null, null, default), _Newcapacity * 4);
    }

    internal static unsafe void destroy(std.vector_String_ptr* a)
    {
        _Tidy(a);
    }

    /// <summary>
    /// Same self-aliasing-aware append for Selector pointers, with _Reserve growing the array.
    /// </summary>
    internal static unsafe void push_back(std.vector_Selector_ptr* a, Sass.Selector** _Val)
    {
        Sass.Selector** _Dest;
        uint _Mylast = (uint)(*(int*)((byte*)a + 4));
        if ((nuint)_Val < _Mylast && (uint)(*(int*)a) <= (nuint)_Val)
        {
            nint _Off = (nint)_Val - *(int*)a >> 2;
            if ((int)_Mylast == *(int*)((byte*)a + 8))
                _Reserve(a, 1);
            Sass.Selector** _Src = (Sass.Selector**)(_Off * 4 + *(int*)a);
            _Dest = (Sass.Selector**)(*(int*)((byte*)a + 4));
            if (_Dest != null)
                // copy
                *(int*)_Dest = *(int*)_Src;

            // adjust end
            *(int*)((byte*)a + 4) += 4;
        }
        else
        {
            // push_back
            if ((int)_Mylast == *(int*)((byte*)a + 8))
                _Reserve(a, 1);
            _Dest = (Sass.Selector**)(*(int*)((byte*)a + 4));
            if (_Dest != null)
                // construct
                *(int*)_Dest = *(int*)_Val;

            // adjust end
            *(int*)((byte*)a + 4) += 4;
        }
    }

    internal static unsafe void _Reserve(std.vector_Selector_ptr* a, uint _Count)
    {
        byte* _Ptr = _Grow_block(a, _Count, 4, out uint _Newcapacity);
        if (_Ptr != null)
            _Adopt_block(a, _Ptr, _Uninit_move((Sass.Selector**)(*(int*)a), (Sass.Selector**)(*(int*)((byte*)a + 4)), (Sass.Selector**)_Ptr, null, null, default), _Newcapacity * 4);
    }

    internal static unsafe void destroy(std.vector_Selector_ptr* a)
    {
        _Tidy(a);
    }

    /// <summary>
    /// Same body as push_back; both append a Selector pointer and grow through _Reserve.
    /// </summary>
    internal static unsafe void push_back_rv(std.vector_Selector_ptr* a, Sass.Selector** _Val)
    {
        Sass.Selector** _Dest;
        uint _Mylast = (uint)(*(int*)((byte*)a + 4));

        if ((nuint)_Val < _Mylast && (uint)(*(int*)a) <= (nuint)_Val)
        {
            nint _Off = (nint)_Val - *(int*)a >> 2;
            if ((int)_Mylast == *(int*)((byte*)a + 8))
                _Reserve(a, 1);
            Sass.Selector** _Src = (Sass.Selector**)(_Off * 4 + *(int*)a);
            _Dest = (Sass.Selector**)(*(int*)((byte*)a + 4));
            if (_Dest != null)
                // copy
                *(int*)_Dest = *(int*)_Src;

            // adjust end
            *(int*)((byte*)a + 4) += 4;
        }
        else
        {
            // push_back
            if ((int)_Mylast == *(int*)((byte*)a + 8))
                _Reserve(a, 1);
            _Dest = (Sass.Selector**)(*(int*)((byte*)a + 4));
            if (_Dest != null)
                // construct
                *(int*)_Dest = *(int*)_Val;

            // adjust end
            *(int*)((byte*)a + 4) += 4;
        }
    }

    /// <summary>
    /// Appends a 4-byte Syntactic_Context, guarding against _Val pointing into the array being
    /// grown by _Reserve.
    /// </summary>
    internal static unsafe void push_back(std.vector_Syntactic_Context* a, Sass.Parser.Syntactic_Context* _Val)
    {
        Sass.Parser.Syntactic_Context* _Dest;
        uint _Mylast = (uint)(*(int*)((byte*)a + 4));
        if ((nuint)_Val < _Mylast && (uint)(*(int*)a) <= (nuint)_Val)
        {
            nint _Off = (nint)_Val - *(int*)a >> 2;
            if ((int)_Mylast == *(int*)((byte*)a + 8))
                _Reserve(a, 1);
            Sass.Parser.Syntactic_Context* _Src = (Sass.Parser.Syntactic_Context*)(_Off * 4 + *(int*)a);
            _Dest = (Sass.Parser.Syntactic_Context*)(*(int*)((byte*)a + 4));
            if (_Dest != null)
                // copy
                *(int*)_Dest = *(int*)_Src;

            // adjust end
            *(int*)((byte*)a + 4) += 4;
        }
        else
        {
            // push_back
            if ((int)_Mylast == *(int*)((byte*)a + 8))
                _Reserve(a, 1);
            _Dest = (Sass.Parser.Syntactic_Context*)(*(int*)((byte*)a + 4));
            if (_Dest != null)
                // construct
                *(int*)_Dest = *(int*)_Val;

            // adjust end
            *(int*)((byte*)a + 4) += 4;
        }
    }

    internal static unsafe void _Reserve(std.vector_Syntactic_Context* a, uint _Count)
    {
        byte* _Ptr = _Grow_block(a, _Count, 4, out uint _Newcapacity);
        if (_Ptr != null)
            _Adopt_block(a, _Ptr, _Uninit_move((Sass.Parser.Syntactic_Context*)(*(int*)a), (Sass.Parser.Syntactic_Context*)(*(int*)((byte*)a + 4)), (Sass.Parser.Syntactic_Context*)_Ptr, null, null, default), _Newcapacity * 4);
    }

    /// <summary>
    /// Copies the first word of a into b and returns b, so the result can be used in an expression.
    /// </summary>
    internal static unsafe std.mw* end(std.mv* a, std.mw* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe void destroy(std.vector_Statement_ptr* a)
    {
        _Tidy(a);
    }

    /// <summary>
    /// Appends a Statement pointer, re-finding an aliased source by index after _Reserve grows the
    /// array.
    /// </summary>
    internal static unsafe void push_back(std.vector_Statement_ptr* a, Sass.Statement** _Val)
    {
        Sass.Statement** _Dest;
        uint _Mylast = (uint)(*(int*)((byte*)a + 4));

        if ((nuint)_Val < _Mylast && (uint)(*(int*)a) <= (nuint)_Val)
        {
            nint _Off = (nint)_Val - *(int*)a >> 2;
            if ((int)_Mylast == *(int*)((byte*)a + 8))
                _Reserve(a, 1);
            Sass.Statement** _Src = (Sass.Statement**)(_Off * 4 + *(int*)a);
            _Dest = (Sass.Statement**)(*(int*)((byte*)a + 4));
            if (_Dest != null)
                // copy
                *(int*)_Dest = *(int*)_Src;

            // adjust end
            *(int*)((byte*)a + 4) += 4;
        }
        else
        {
            // push_back
            if ((int)_Mylast == *(int*)((byte*)a + 8))
                _Reserve(a, 1);
            _Dest = (Sass.Statement**)(*(int*)((byte*)a + 4));
            if (_Dest != null)
                // construct
                *(int*)_Dest = *(int*)_Val;

            // adjust end
            *(int*)((byte*)a + 4) += 4;
        }
    }

    internal static unsafe void _Reserve(std.vector_Statement_ptr* a, uint _Count)
    {
        byte* _Ptr = _Grow_block(a, _Count, 4, out uint _Newcapacity);
        if (_Ptr != null)
            _Adopt_block(a, _Ptr, _Uninit_move((Sass.Statement**)(*(int*)a), (Sass.Statement**)(*(int*)((byte*)a + 4)), (Sass.Statement**)_Ptr, null, null, default), _Newcapacity * 4);
    }

    internal static unsafe void destroy(std.fo* a)
    {
        _Tidy(a);
    }

    /// <summary>
    /// Produces an iterator holding the end pointer (word 4) of the array.
    /// </summary>
    internal static unsafe std.my* end(std.vector_Block_ptr* a, std.my* b)
    {
        *(int*)b = *(int*)((byte*)a + 4);
        return b;
    }

    /// <summary>
    /// Releases storage and zeroes first, end and capacity, leaving an empty array that can be
    /// released again. An array with no storage is left alone.
    /// </summary>
    internal static unsafe void _Tidy(std.vector_String_ptr* a)
    {
        if (*(int*)a != 0)
        {
            _Orphan_all((std._Container_base0*)a);
            delete((void*)(*(int*)a));
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    internal static unsafe void _Tidy(std.vector_Selector_ptr* a)
    {
        if (*(int*)a != 0)
        {
            _Orphan_all((std._Container_base0*)a);
            delete((void*)(*(int*)a));
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    /// <summary>
    /// Iterators are equal only when they hold the same address.
    /// </summary>
    internal static unsafe bool op_Equality(std.mn* a, std.mn* _Right)
    {
        return *(int*)a == *(int*)_Right;
    }

    internal static unsafe void _Tidy(std.vector_Statement_ptr* a)
    {
        if (*(int*)a != 0)
        {
            _Orphan_all((std._Container_base0*)a);
            delete((void*)(*(int*)a));
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    internal static unsafe void _Tidy(std.fo* a)
    {
        if (*(int*)a != 0)
        {
            _Orphan_all((std._Container_base0*)a);
            delete((void*)(*(int*)a));
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    /// <summary>
    /// Stores only the node pointer; the list argument is not kept.
    /// </summary>
    internal static unsafe std.ne* construct(std.ne* a, std.mx* _Pnode, std.nf* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    internal static unsafe std.no* ecx(std.nn* a, std.no* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe bool op_Equality(std.mp* a, std.mp* _Right)
    {
        return *(int*)a == *(int*)_Right;
    }

    internal static unsafe std.nt* construct(std.nt* a, std.nq* _Pnode, std.nu* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    /// <summary>
    /// Destroys the node's payload at offset 16 before freeing the node, because freeing first
    /// would leave the payload unreachable.
    /// </summary>
    internal static unsafe void _Freenode(std.mv* a, std.mx* _Newnode)
    {
        _Tidy((std.basic_string*)((byte*)_Newnode + 16), true, 0);
        delete(_Newnode);
    }

    /// <summary>
    /// The byte count is the element count times 4. For 3 pointers the span is 12 bytes, and the
    /// result points just past the last copied slot. memmove permits overlapping ranges.
    /// </summary>
    internal static unsafe Sass.Statement** _Uninitialized_move(Sass.Statement** _First, Sass.Statement** _Last, Sass.Statement** _Dest, std.gk* _Al)
    {
        uint _Count = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (Sass.Statement**)((byte*)memmove(_Dest, _First, _Count) + (int)_Count);
    }

    internal static unsafe Sass.Statement** _Uninit_move(Sass.Statement** _First, Sass.Statement** _Last, Sass.Statement** _Dest, std.gk* allocator, Sass.Statement** destHint, std._Scalar_ptr_iterator_tag tag)
    {
        uint _Count = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (Sass.Statement**)((byte*)memmove(_Dest, _First, _Count) + (int)_Count);
    }

    internal static unsafe Sass.Parameter** _Uninit_move(Sass.Parameter** _First, Sass.Parameter** _Last, Sass.Parameter** _Dest, std.go* allocator, Sass.Parameter** destHint, std._Scalar_ptr_iterator_tag tag)
    {
        uint _Count = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (Sass.Parameter**)((byte*)memmove(_Dest, _First, _Count) + (int)_Count);
    }

    internal static unsafe Sass.Block** _Uninit_move(Sass.Block** _First, Sass.Block** _Last, Sass.Block** _Dest, std.ll* allocator, Sass.Block** destHint, std._Scalar_ptr_iterator_tag tag)
    {
        uint _Count = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (Sass.Block**)((byte*)memmove(_Dest, _First, _Count) + (int)_Count);
    }

    internal static unsafe Sass.String** _Uninit_move(Sass.String** _First, Sass.String** _Last, Sass.String** _Dest, std.na* allocator, Sass.String** destHint, std._Scalar_ptr_iterator_tag tag)
    {
        uint _Count = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (Sass.String**)((byte*)memmove(_Dest, _First, _Count) + (int)_Count);
    }

    internal static unsafe Sass.Selector** _Uninit_move(Sass.Selector** _First, Sass.Selector** _Last, Sass.Selector** _Dest, std.nc* allocator, Sass.Selector** destHint, std._Scalar_ptr_iterator_tag tag)
    {
        uint _Count = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (Sass.Selector**)((byte*)memmove(_Dest, _First, _Count) + (int)_Count);
    }

    internal static unsafe Sass.Parser.Syntactic_Context* _Uninit_move(Sass.Parser.Syntactic_Context* _First, Sass.Parser.Syntactic_Context* _Last, Sass.Parser.Syntactic_Context* _Dest, std.lm* allocator, Sass.Parser.Syntactic_Context* destHint, std._Scalar_ptr_iterator_tag tag)
    {
        uint _Count = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (Sass.Parser.Syntactic_Context*)((byte*)memmove(_Dest, _First, _Count) + (int)_Count);
    }

    internal static unsafe void destroy(std.nl* a)
    {
        _Tidy(a);
    }

    internal static unsafe void destroy(Sass.ni* a, uint __flags)
    {
        _Tidy((std.basic_string*)a, true, 0);
    }

    /// <summary>
    /// Each 24-byte element is torn down by destroy before the block is freed, then all three words are
    /// zeroed so a repeated call does nothing.
    /// </summary>
    internal static unsafe void _Tidy(std.nl* a)
    {
        if (*(int*)a != 0)
        {
            _Orphan_all((std._Container_base0*)a);
            Sass.ni* _First;
            Sass.ni* _Last = (Sass.ni*)(*(int*)((byte*)a + 4));
            // An empty range skips the loop because the do-while would otherwise run once.
            if ((_First = (Sass.ni*)(*(int*)a)) != _Last)
            {
                // destroy all elements
                do
                {
                    destroy(_First, 0);
                    _First = (Sass.ni*)((byte*)_First + 24);
                }
                while (_First != _Last);
            }

            delete((void*)(*(int*)a));
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    internal static unsafe std.nh* construct(std.nh* a, std.nh* _Right)
    {
        *(int*)a = *(int*)_Right;
        *(int*)((byte*)a + 4) = *(int*)((byte*)_Right + 4);
        return a;
    }

    /// <summary>
    /// The two words at offset 16 are zeroed before _Tidy and assign run on the node. If either call
    /// throws, _Close stays false and the finally block frees the node, so a partly built node is
    /// not leaked.
    /// </summary>
    internal static unsafe void construct(std.gu* a, std.basic_string* _Ptr, std.basic_string* _Al)
    {
        std.basic_string* _Pnode = _Ptr;
        bool _Close = false;

        try
        {
            if (_Ptr == null)
            {
                _Close = true;
            }
            else
            {
                *(int*)((byte*)_Ptr + 16) = 0;
                *(int*)((byte*)_Ptr + 20) = 0;
                _Tidy(_Ptr, false, 0);
                assign(_Ptr, _Al, 0, uint.MaxValue);
                _Close = true;
            }
        }
        finally
        {
            if (!_Close)
                delete(_Pnode, _Ptr);
        }
    }

    /// <summary>
    /// Acos(-1) gives pi at run time.
    /// </summary>
    internal static void eew()
    {
        bdg = Math.Acos(-1);
    }

    internal static unsafe bool eey(Sass.Bubble* a)
    {
        return true;
    }

    internal static unsafe Sass.Statement* efo(Sass.Cssize* a, Sass.AST_Node* n)
    {
        return (Sass.Statement*)n;
    }

    /// <summary>
    /// The elements here are 8 bytes, a byte flag at offset 0 and an int at offset 4, so the index
    /// shifts by 3 and the end steps by 8. A value inside the array is re-read by index after _Reserve
    /// grows it.
    /// </summary>
    internal static unsafe void push_back(std.od* a, std.oe* _Val)
    {
        // var to be inserted might be a deep refence to us ... make a copy of it
        std.oe* _Dest;
        uint _Mylast = (uint)(*(int*)((byte*)a + 4));

        if ((nuint)_Val < _Mylast && (uint)(*(int*)a) <= (nuint)_Val)
        {
            // An offset of 16 bytes gives index 2.
            nint _Off = ((nint)_Val - *(int*)a) >> 3;
            if ((int)_Mylast == *(int*)((byte*)a + 8))
            {
                _Reserve(a, 1);
            }
            std.oe* _Src = (std.oe*)(_Off * 8 + *(int*)a);
            _Dest = (std.oe*)(*(int*)((byte*)a + 4));
            if (_Dest != null)
            {
                // copy
                *(byte*)_Dest = *(byte*)_Src;
                *(int*)((byte*)_Dest + 4) = *(int*)((byte*)_Src + 4);
            }
            // adjust end
            *(int*)((byte*)a + 4) += 8;
        }
        else
        {
            // push_back
            if ((int)_Mylast == *(int*)((byte*)a + 8))
            {
                _Reserve(a, 1);
            }
            _Dest = (std.oe*)(*(int*)((byte*)a + 4));
            if (_Dest != null)
            {
                // construct
                *(byte*)_Dest = *(byte*)_Val;
                *(int*)((byte*)_Dest + 4) = *(int*)((byte*)_Val + 4);
            }
            // adjust end
            *(int*)((byte*)a + 4) += 8;
        }
    }

    /// <summary>
    /// Grows an array of 8-byte elements, which memmove carries over.
    /// </summary>
    internal static unsafe void _Reserve(std.od* a, uint _Count)
    {
        byte* _Ptr = _Grow_block(a, _Count, 8, out uint _Newcapacity);
        if (_Ptr != null)
        {
            uint _Bytes = (uint)(*(int*)((byte*)a + 4) - *(int*)a);
            memmove(_Ptr, (void*)(*(int*)a), _Bytes);
            _Adopt_block(a, _Ptr, _Ptr + _Bytes, _Newcapacity * 8);
        }
    }

    internal static unsafe void destroy(std.od* a)
    {
        _Tidy(a);
    }

    internal static unsafe void _Tidy(std.od* a)
    {
        if (*(int*)a != 0)
        {
            _Orphan_all((std._Container_base0*)a);
            delete((void*)(*(int*)a));
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    /// <summary>
    /// Writes *_Val into _Count consecutive slots and returns the slot past the last one. A count
    /// of 0 writes nothing and returns _Dest unchanged.
    /// </summary>
    internal static unsafe Sass.Statement** _Fill_n(Sass.Statement** _Dest, uint _Count, Sass.Statement** _Val)
    {
        if (0 < _Count)
        {
            do
            {
                *(int*)_Dest = *(int*)_Val;
                _Count = _Count - 1;
                _Dest = (Sass.Statement**)((byte*)_Dest + 4);
            }
            while (0 < _Count);
        }

        return _Dest;
    }

    internal static void egg()
    {
        bea = Math.Acos(-1);
    }

    internal static unsafe Sass.Expression* egk(Sass.Listize* a, Sass.Selector_Reference* A_0)
    {
        return null;
    }

    internal static unsafe Sass.Expression* egl(Sass.Listize* a, Sass.AST_Node* n)
    {
        return (Sass.Expression*)n;
    }

    internal static unsafe void destroy(std._Iterator_base12* a)
    {
    }

    internal static void egp()
    {
        bfj = Math.Acos(-1);
    }

    /// <summary>
    /// Copies the four header fields, then copy-assigns the container at offset 16 through op_Assign.
    /// </summary>
    internal static unsafe Sass.Node* op_Assign(Sass.Node* a, Sass.Node* other)
    {
        *(byte*)a = *(byte*)other;
        *(int*)((byte*)a + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)a + 8) = *(int*)((byte*)other + 8);
        *(int*)((byte*)a + 12) = *(int*)((byte*)other + 12);
        op_Assign((std.ov*)((byte*)a + 16), (std.ov*)((byte*)other + 16));
        return a;
    }

    /// <summary>
    /// Copy-assigns a collection handle: the right's block gains an owner before self's old block
    /// loses one, so assigning a handle to itself keeps it alive.
    /// </summary>
    internal static unsafe std.ov* op_Assign(std.ov* a, std.ov* _Right)
    {
        int _Block = *(int*)((byte*)_Right + 4);
        if (_Block != 0)
            *(int*)_Block += 1;
        destroy(a);
        *(int*)a = *(int*)_Right;
        *(int*)((byte*)a + 4) = _Block;
        return a;
    }

    internal static unsafe void destroy(std.ox* a)
    {
    }

    internal static unsafe void destroy(std.oy* a)
    {
    }

    /// <summary>
    /// Calls _Decref with the handle block of the collection handle at offset 16; a handle without a
    /// block skips the call.
    /// </summary>
    internal static unsafe void destroy(Sass.Node* a)
    {
        uint _Handle = (uint)(*(int*)((byte*)a + 16 + 4));
        if (_Handle != 0)
        {
            _Decref(_Handle);
        }
    }

    /// <summary>
    /// Releases one owner of a handle block (owner count at 0, storage at 4); the last owner frees
    /// the storage and the block.
    /// </summary>
    internal static unsafe void _Decref(uint _Handle)
    {
        *(int*)_Handle -= 1;
        if (*(int*)_Handle == 0)
        {
            delete((void*)(*(int*)((byte*)_Handle + 4)));
            delete((void*)_Handle);
        }
    }

    internal static unsafe void destroy(std.oz* a)
    {
    }

    /// <summary>
    /// The destination container at offset 16 is zeroed before construct fills it, so construct starts from
    /// empty instead of treating leftover words as owned storage.
    /// </summary>
    internal static unsafe Sass.Node* construct(Sass.Node* a, Sass.Node* other)
    {
        *(byte*)a = *(byte*)other;
        *(int*)((byte*)a + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)a + 8) = *(int*)((byte*)other + 8);
        *(int*)((byte*)a + 12) = *(int*)((byte*)other + 12);
        std.ov* _Right = (std.ov*)((byte*)other + 16);
        std.ov* _Left = (std.ov*)((byte*)a + 16);
        *(int*)_Left = 0;
        *(int*)((byte*)_Left + 4) = 0;
        construct((std.px*)_Left, (std.px*)_Right);
        return a;
    }

    internal static unsafe std.px* construct(std.px* a, std.px* _Right)
    {
        *(int*)a = *(int*)_Right;
        *(int*)((byte*)a + 4) = *(int*)((byte*)_Right + 4);
        if (*(int*)((byte*)a + 4) != 0)
            *(int*)(*(int*)((byte*)a + 4)) += 1;
        return a;
    }

    /// <summary>
    /// A compound covers another when each of its texts is among the other's.
    /// </summary>
    internal static unsafe bool _Compound_covers(Sass.Compound_Selector* a, Sass.Compound_Selector* _Right)
    {
        for (int _Ptr = *(int*)((byte*)a + 84); _Ptr != *(int*)((byte*)a + 88); _Ptr += 4)
        {
            int _Found = *(int*)((byte*)_Right + 84);
            while (_Found != *(int*)((byte*)_Right + 88) && !op_Equality((std.basic_string*)(*(int*)_Found + 80), (std.basic_string*)(*(int*)_Ptr + 80)))
                _Found += 4;
            if (_Found == *(int*)((byte*)_Right + 88))
                return false;
        }
        return true;
    }

    /// <summary>
    /// True when a covers b: every element that b matches, a matches too. As in op_LessThan, a leading
    /// descendant link with an empty head is skipped on each side. Both chains are walked back from
    /// their subjects; after a descendant link a's head may match any earlier link of b that is an
    /// ancestor (joined to the next by a descendant or child link, 0 or 1), the nearest that it
    /// covers, after another combinator only the link right before, joined by the same combinator.
    /// </summary>
    internal static unsafe bool covers(Sass.Complex_Selector* a, Sass.Complex_Selector* b, int context)
    {
        if (*(int*)((byte*)a + 88) != 0)
            a = _Skip_empty_descendant(a);
        if (*(int*)((byte*)b + 88) != 0)
            b = _Skip_empty_descendant(b);
        int[] _Left = new int[length(a)];
        int[] _Right = new int[length(b)];
        if (_Left.Length > _Right.Length || !_Compound_covers(last_head(a), last_head(b)))
            return false;
        for (int i = 0; i < _Left.Length; i++, a = (Sass.Complex_Selector*)(*(int*)((byte*)a + 88)))
            _Left[i] = (int)a;
        for (int i = 0; i < _Right.Length; i++, b = (Sass.Complex_Selector*)(*(int*)((byte*)b + 88)))
            _Right[i] = (int)b;
        int j = _Right.Length - 1;
        for (int i = _Left.Length - 2; i >= 0; i--)
        {
            int _Combinator = *(int*)(_Left[i] + 80);
            Sass.Compound_Selector* _Head = (Sass.Compound_Selector*)(*(int*)(_Left[i] + 84));
            if (_Combinator == 0)
            {
                do
                    j--;
                while (j >= 0 && (*(int*)(_Right[j] + 80) > 1 || !_Compound_covers(_Head, (Sass.Compound_Selector*)(*(int*)(_Right[j] + 84)))));
            }
            else if (--j >= 0 && (*(int*)(_Right[j] + 80) != _Combinator || !_Compound_covers(_Head, (Sass.Compound_Selector*)(*(int*)(_Right[j] + 84)))))
                return false;
            if (j < 0)
                return false;
        }
        return true;
    }

    /// <summary>
    /// Picks the selector to keep when two lists are merged. Selectors that selectors_equal reports as equal
    /// yield pOne. Otherwise, only when the word at offset 80 is zero on both is covers tried in each
    /// direction: the first direction to succeed yields pTwo, the second yields pOne. Any other
    /// case returns false and leaves *pOut untouched.
    /// </summary>
    internal static unsafe bool op_FunctionCall(Sass.LcsCollectionComparator* a, Sass.Complex_Selector* pOne, Sass.Complex_Selector* pTwo, Sass.Complex_Selector** pOut)
    {
        if (selectors_equal(pOne, pTwo, true )) 
        {
            *(int*)pOut = (int)pOne;
            return true;
        }
        else if (*(int*)((byte*)pOne + 80) == 0
            && *(int*)((byte*)pTwo + 80) == 0) {
            if (covers(pOne, pTwo, *(int*)a)) {
                *(int*)pOut = (int)pTwo;
                return true;
            }
            else if (covers(pTwo, pOne, *(int*)a)) {
                *(int*)pOut = (int)pOne;
                return true;
            }
            else {
                return false;
            }
        }
        else {
            return false;
        }
    }

    internal static unsafe void destroy(std.pb* a)
    {
    }

    internal static unsafe void destroy(std.nj* a)
    {
        _Tidy(a);
    }

    /// <summary>
    /// Self-aliasing-aware append for Simple_Selector pointers, with _Reserve growing the array.
    /// </summary>
    internal static unsafe void push_back_rv(std.vector_Simple_Selector_ptr* a, Sass.Simple_Selector** _Val)
    {
        Sass.Simple_Selector** _Dest;
        uint _Mylast = (uint)(*(int*)((byte*)a + 4));

        if ((nuint)_Val < _Mylast && (uint)(*(int*)a) <= (nuint)_Val)
        {
            nint _Off = (nint)_Val - *(int*)a >> 2;
            if ((int)_Mylast == *(int*)((byte*)a + 8))
                _Reserve(a, 1);
            Sass.Simple_Selector** _Src = (Sass.Simple_Selector**)(_Off * 4 + *(int*)a);
            _Dest = (Sass.Simple_Selector**)(*(int*)((byte*)a + 4));
            if (_Dest != null)
                // copy
                *(int*)_Dest = *(int*)_Src;

            // adjust end
            *(int*)((byte*)a + 4) += 4;
        }
        else
        {
            // push_back
            if ((int)_Mylast == *(int*)((byte*)a + 8))
                _Reserve(a, 1);
            _Dest = (Sass.Simple_Selector**)(*(int*)((byte*)a + 4));
            if (_Dest != null)
                // construct
                *(int*)_Dest = *(int*)_Val;

            // adjust end
            *(int*)((byte*)a + 4) += 4;
        }
    }

    internal static unsafe void destroy(std.ov* a)
    {
        uint _Handle = (uint)(*(int*)((byte*)a + 4));
        if (_Handle != 0)
        {
            _Decref(_Handle);
        }
    }

    internal static unsafe std.ph* get(std.ov* a)
    {
        // get beginning
        return (std.ph*)(*(int*)a);
    }

    internal static unsafe void destroy(std.pa* a)
    {
        _Tidy(a);
    }

    internal static unsafe void destroy(std.pi* a)
    {
        _Tidy(a);
    }

    /// <summary>
    /// Both words are zeroed before _Buyheadnode runs, so _Buyheadnode never sees stale data, and its result becomes
    /// word 0.
    /// </summary>
    internal static unsafe std.pd* construct(std.pd* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)a = (int)_Buyheadnode((std.qi*)a);
        return a;
    }

    internal static unsafe std.qh* _Buyheadnode(std.qi* a)
    {
        return (std.qh*)_Head_node(_Allocate(1, (std.qh*)null));
    }

    internal static unsafe void destroy(std.pl* a)
    {
        _Tidy(a);
    }

    /// <summary>
    /// Appends an 8-byte pair of ints. The index shifts by 3, and _Reserve grows the array before an
    /// aliased source is re-read.
    /// </summary>
    internal static unsafe void push_back(std.pn* a, std.po* _Val)
    {
        std.po* _Dest;
        uint _Mylast = (uint)(*(int*)((byte*)a + 4));

        if ((nuint)_Val < _Mylast && (uint)(*(int*)a) <= (nuint)_Val)
        {
            nint _Off = (nint)_Val - *(int*)a >> 3;
            if ((int)_Mylast == *(int*)((byte*)a + 8))
            {
                _Reserve(a, 1);
            }
            std.po* _Src = (std.po*)(_Off * 8 + *(int*)a);
            _Dest = (std.po*)(*(int*)((byte*)a + 4));
            if (_Dest != null)
            {
                // copy
                *(int*)_Dest = *(int*)_Src;
                *(int*)((byte*)_Dest + 4) = *(int*)((byte*)_Src + 4);
            }
            // adjust end
            *(int*)((byte*)a + 4) += 8;
        }
        else
        {
            // push_back
            if ((int)_Mylast == *(int*)((byte*)a + 8))
            {
                _Reserve(a, 1);
            }
            _Dest = (std.po*)(*(int*)((byte*)a + 4));
            if (_Dest != null)
            {
                // construct
                *(int*)_Dest = *(int*)_Val;
                *(int*)((byte*)_Dest + 4) = *(int*)((byte*)_Val + 4);
            }
            // adjust end
            *(int*)((byte*)a + 4) += 8;
        }
    }

    internal static unsafe void _Reserve(std.pn* a, uint _Count)
    {
        _Reserve((std.od*)a, _Count);
    }

    internal static unsafe void destroy(std.pn* a)
    {
        _Tidy(a);
    }

    internal static unsafe void destroy(std.pu* a)
    {
    }

    internal static unsafe void destroy(std.pv* a)
    {
        delete((void*)(*(int*)a));
    }

    internal static unsafe void _Tidy(std.nj* a)
    {
        if (*(int*)a != 0)
        {
            _Orphan_all((std._Container_base0*)a);
            delete((void*)(*(int*)a));
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    internal static unsafe std.ph* get(std.px* a)
    {
        // get beginning
        return (std.ph*)(*(int*)a);
    }

    internal static unsafe void destroy(std.px* a)
    {
        uint _Handle = (uint)(*(int*)((byte*)a + 4));
        if (_Handle != 0)
        {
            _Decref(_Handle);
        }
    }

    /// <summary>
    /// Destroys every 12-byte element, then sets end back to first. Capacity and storage are kept
    /// for reuse.
    /// </summary>
    internal static unsafe void clear(std.pa* a)
    {
        _Orphan_all((std._Container_base0*)a);
        _Destroy(a, (std.pi*)(*(int*)a), (std.pi*)(*(int*)((byte*)a + 4)));
        *(int*)((byte*)a + 4) = *(int*)a;

    }

    internal static unsafe void _Destroy(std.pa* a, std.pi* _First, std.pi* _Last)
    {
        std.pi* _Pnode = _First;
        if (_First != _Last)
        {
            // destroy all elements
            do
            {
                _Tidy(_Pnode);
                _Pnode = (std.pi*)((byte*)_Pnode + 12);
            }
            while (_Pnode != _Last);
        }
    }

    /// <summary>
    /// Each element is destroyed before the block is freed, because the elements own storage of
    /// their own.
    /// </summary>
    internal static unsafe void _Tidy(std.pa* a)
    {
        if (*(int*)a != 0)
        {
            _Orphan_all((std._Container_base0*)a);
            _Destroy(a, (std.pi*)(*(int*)a), (std.pi*)(*(int*)((byte*)a + 4)));
            delete((void*)(*(int*)a));
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    internal static unsafe void _Tidy(std.pi* a)
    {
        if (*(int*)a != 0)
        {
            _Orphan_all((std._Container_base0*)a);
            delete((void*)(*(int*)a));
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    internal static unsafe bool op_FunctionCall(std.qf* a, Sass.Compound_Selector* _Left, Sass.Compound_Selector* _Right)
    {
        return op_LessThan(_Left, _Right);
    }

    internal static unsafe std.qj* eko(std.qj* a, std.qj* b)
    {
        return b;
    }

    internal static unsafe void _Tidy(std.pl* a)
    {
        if (*(int*)a != 0)
        {
            _Orphan_all((std._Container_base0*)a);
            _Destroy(a, (std.pq*)(*(int*)a), (std.pq*)(*(int*)((byte*)a + 4)));
            delete((void*)(*(int*)a));
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    internal static unsafe void _Tidy(std.pn* a)
    {
        if (*(int*)a != 0)
        {
            _Orphan_all((std._Container_base0*)a);
            delete((void*)(*(int*)a));
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    internal static unsafe bool op_Equality(std.oj* a, std.oj* _Right)
    {
        return *(int*)a == *(int*)_Right;
    }

    internal static unsafe void destroy(std.qb* a)
    {
        destroy((std._Container_base12*)a);
    }

    internal static unsafe void destroy(std._Container_base12* a)
    {
    }

    internal static unsafe void _Orphan_all(std._Container_base12* a)
    {
    }

    /// <summary>
    /// Decrements the count at offset 16. When it reaches zero the word at offset 12 is cleared, so
    /// a count that was already zero goes negative.
    /// </summary>
    internal static unsafe void pop_back(std.deque* a)
    {
        *(int*)((byte*)a + 16) += -1;
        if (*(int*)((byte*)a + 16) == 0)
        {
            *(int*)((byte*)a + 12) = 0;
        }
    }

    /// <summary>
    /// Detaches through _Orphan_all before freeing, then nulls the pointer so a later free does nothing.
    /// </summary>
    internal static unsafe void destroy(std.qa* a)
    {
        _Orphan_all((std._Container_base12*)a);
        delete((void*)(*(int*)a));
        *(int*)a = 0;
    }

    internal static unsafe void deallocate(std.qi* a, std.qh* _Pnode)
    {
        delete(_Pnode);
    }

    /// <summary>
    /// Elements are 104 bytes apart and each is torn down by destroy. The range must be a whole number
    /// of elements or the loop never meets _Last.
    /// </summary>
    internal static unsafe void _Destroy(std.pl* a, std.pq* _First, std.pq* _Last)
    {
        std.pq* _Pnode = _First;
        if (_First != _Last)
        {
            // destroy all elements
            do
            {
                destroy(_Pnode);
                _Pnode = (std.pq*)((byte*)_Pnode + 104);
            }
            while (_Pnode != _Last);
        }
    }

    internal static unsafe void destroy(std.pq* a)
    {
        destroy((std.ro*)a);
    }

    internal static unsafe std.pr* construct(std.pr* a, std.pq* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)a = (int)_Parg;
        return a;
    }

    internal static unsafe std.ot* construct(std.ot* a, std.nh* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)a = (int)_Parg;
        return a;
    }

    internal static unsafe std.pt* construct(std.pt* a, std.po* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)a = (int)_Parg;
        return a;
    }
}
