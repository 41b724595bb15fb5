// Stand-in for the C and C++ runtime libraries that the native build linked (operator new and
// delete, memmove, and the few library teardown and error routines the module calls). It is not
// the real runtime: memory comes from one region mapped below 2 GiB, so that every address fits the
// 32-bit words the module keeps its pointers in.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
    const nuint _Region_size = 1u << 30;
    const long _Two_gib = 1L << 31;

    static readonly object _Heap_lock = new object();
    static readonly Dictionary<ulong, Stack<nint>> _Free_blocks = new Dictionary<ulong, Stack<nint>>();
    static nint _Region_next, _Region_end;

    /// <summary>
    /// Blocks handed out by @new and not yet returned by delete.
    /// </summary>
    internal static int _Blocks_in_use;

    [DllImport("libc", SetLastError = true)]
    static extern nint mmap(nint addr, nuint length, int prot, int flags, int fd, nint offset);

    [DllImport("libc")]
    static extern int munmap(nint addr, nuint length);

    /// <summary>
    /// Maps the region on first use, trying low address hints until the kernel places it below 2 GiB.
    /// </summary>
    static void _Map_region()
    {
        const int PROT_READ_WRITE = 3, MAP_PRIVATE_ANONYMOUS_NORESERVE = 0x02 | 0x20 | 0x4000;
        for (nint hint = 0x10000000; hint + (long)_Region_size <= _Two_gib; hint += 0x10000000)
        {
            nint p = mmap(hint, _Region_size, PROT_READ_WRITE, MAP_PRIVATE_ANONYMOUS_NORESERVE, -1, 0);
            if (p == -1)
                continue;
            if (p + (long)_Region_size <= _Two_gib)
            {
                _Region_next = p;
                _Region_end = p + (nint)_Region_size;
                return;
            }
            munmap(p, _Region_size);
        }
        throw new OutOfMemoryException("no address range below 2 GiB could be mapped");
    }

    /// <summary>
    /// Returns at least size bytes, 8-aligned, with the rounded size kept in the 8 bytes before the
    /// block. A freed block of the same rounded size is reused first. Null when the region is full.
    /// </summary>
    internal static unsafe void* @new(uint size)
    {
        ulong rounded = ((ulong)size + 7) & ~7ul;
        lock (_Heap_lock)
        {
            if (_Region_end == 0)
                _Map_region();
            nint block;
            if (_Free_blocks.TryGetValue(rounded, out Stack<nint> reuse) && reuse.Count != 0)
                block = reuse.Pop();
            else
            {
                if ((ulong)(_Region_end - _Region_next) < rounded + 8)
                    return null;
                block = _Region_next + 8;
                *(ulong*)_Region_next = rounded;
                _Region_next += (nint)rounded + 8;
            }
            _Blocks_in_use++;
            return (void*)block;
        }
    }

    /// <summary>
    /// Returns a block from @new for reuse; null does nothing.
    /// </summary>
    internal static unsafe void delete(void* pointer)
    {
        if (pointer == null)
            return;
        ulong rounded = *(ulong*)((byte*)pointer - 8);
        lock (_Heap_lock)
        {
            if (!_Free_blocks.TryGetValue(rounded, out Stack<nint> reuse))
                _Free_blocks[rounded] = reuse = new Stack<nint>();
            reuse.Push((nint)pointer);
            _Blocks_in_use--;
        }
    }

    internal static unsafe void* memmove(void* dest, void* src, uint count)
    {
        Buffer.MemoryCopy(src, dest, count, count);
        return dest;
    }

    /// <summary>
    /// A failed or oversized allocation.
    /// </summary>
    internal static void _Xbad_alloc()
    {
        throw new OutOfMemoryException("bad allocation");
    }

    /// <summary>
    /// Exception teardown: the message at +4 is freed when the flag at +8 says the exception owns it.
    /// </summary>
    internal static unsafe void _Tidy(std.exception* self)
    {
        if (*((byte*)self + 8) != 0)
            delete((void*)*(int*)((byte*)self + 4));
    }

    /// <summary>
    /// Stream-base teardown: frees the block kept at +4 and clears the word.
    /// </summary>
    internal static unsafe void _Ios_base_dtor(std.ios_base* self)
    {
        delete((void*)*(int*)((byte*)self + 4));
        *(int*)((byte*)self + 4) = 0;
    }
}
