/*
 * Exercises the Module1 routines for unguarded partition, heap adjustment and unique on arrays
 * built in unmanaged memory. The arrays hold either 24-byte strings or 16-byte pairs of a key and
 * a string vector. The helpers build these arrays with Module1's own string and vector routines,
 * read them back as managed values and release them the same way. Most tests record
 * Module1._Blocks_in_use first and compare it at the end, so a leaked or extra-freed buffer shows
 * up as a count mismatch. Addresses are handled as 32-bit words, which is why pointers are cast to
 * int.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public unsafe class SortTests
{
    /// <summary>
    /// The temporary char buffer is deleted as soon as construct returns, so the string at slot
    /// must keep its own copy of the characters for later reads to succeed.
    /// </summary>
    static void Set(std.basic_string* slot, string s)
    {
        sbyte* t = Heap.Text(s);
        Module1.construct(slot, t);
        Module1.delete(t);
    }

    /// <summary>
    /// Str allocates one 24-byte string object on the native heap. Free undoes it in order: destroy
    /// releases any character storage, then delete releases the object itself.
    /// </summary>
    static std.basic_string* Str(string s)
    {
        std.basic_string* c = Heap.Alloc<std.basic_string>(24);
        Set(c, s);
        return c;
    }

    static void Free(std.basic_string* c)
    {
        Module1.destroy(c);
        Module1.delete(c);
    }

    /// <summary>
    /// Element i lives at p + 24 * i in one block, so the array must be released with FreeStrings,
    /// which destroys every element before deleting the block.
    /// </summary>
    static byte* Strings(params string[] v)
    {
        byte* p = Heap.Alloc<byte>((uint)(24 * v.Length));
        for (int i = 0; i < v.Length; i++)
            Set((std.basic_string*)(p + 24 * i), v[i]);
        return p;
    }

    static string[] ReadStrings(byte* p, int n) =>
        Enumerable.Range(0, n).Select(i => Heap.Read((std.basic_string*)(p + 24 * i))).ToArray();

    static void FreeStrings(byte* p, int n)
    {
        for (int i = 0; i < n; i++)
            Module1.destroy((std.basic_string*)(p + 24 * i));
        Module1.delete(p);
    }

    /// <summary>
    /// Each 16-byte element holds the uint key at offset 0 and a string vector starting at offset
    /// 4. Every string is pushed from a temporary that is freed straight away, so the vector must
    /// hold its own copies.
    /// </summary>
    static byte* Pairs(params (uint k, string[] a)[] v)
    {
        byte* p = Heap.Alloc<byte>((uint)(16 * v.Length));
        for (int i = 0; i < v.Length; i++)
        {
            *(uint*)(p + 16 * i) = v[i].k;
            foreach (string s in v[i].a)
            {
                std.basic_string* t = Str(s);
                Module1.push_back((std.vector_string*)(p + 16 * i + 4), t);
                Free(t);
            }
        }
        return p;
    }

    static (uint k, string[] a) ReadPair(byte* e)
    {
        // The words at offsets 4 and 8 are the vector's first and end pointers. For example, two
        // strings span 48 bytes, which gives n = 2.
        int first = Heap.Word(e, 4), n = (Heap.Word(e, 8) - first) / 24;
        return ((uint)Heap.Word(e, 0), ReadStrings((byte*)(nint)first, n));
    }

    /// <summary>
    /// Produces text such as "2:a,b", or "2147483648:" for an empty array; the tests compare these
    /// strings to check order and multisets.
    /// </summary>
    static string Show((uint k, string[] a) p) => p.k + ":" + string.Join(",", p.a);

    static void FreePairs(byte* p, int n)
    {
        for (int i = 0; i < n; i++)
            Module1._Tidy((std.vector_string*)(p + 16 * i + 4));
        Module1.delete(p);
    }

    /// <summary>
    /// Keys are compared as unsigned values, so 0x80000001 sorts after 7. If the keys are equal,
    /// the arrays are compared ordinally element by element, and a shorter prefix comes first, so
    /// {"a"} sorts before {"a","b"}.
    /// </summary>
    static int PairCmp((uint k, string[] a) x, (uint k, string[] a) y)
    {
        if (x.k != y.k)
            return x.k.CompareTo(y.k);
        for (int i = 0; i < x.a.Length && i < y.a.Length; i++)
        {
            int c = string.CompareOrdinal(x.a[i], y.a[i]);
            if (c != 0)
                return c;
        }
        return x.a.Length.CompareTo(y.a.Length);
    }

    static void CheckPartition<T>(IList<T> v, int pf, int pl, Comparison<T> cmp)
    {
        // The equal range [pf, pl) must be non-empty and lie inside the list. Each element is then
        // compared with v[pf]: elements before pf must be less, those inside equal, and those
        // after greater.
        Assert.True(0 <= pf && pf < pl && pl <= v.Count, $"range [{pf}, {pl})");
        for (int i = 0; i < v.Count; i++)
        {
            int c = Math.Sign(cmp(v[i], v[pf]));
            Assert.True(c == (i < pf ? -1 : i < pl ? 0 : 1), $"element {i} of [{pf}, {pl})");
        }
    }

    [Fact]
    public void UnguardedPartitionSplitsStringsAroundPivot()
    {
        int before = Module1._Blocks_in_use;
        // (i * 37) % 13 produces only 13 distinct values across 60 slots, so the pivot has
        // duplicates. Multiples of 3 get a long prefix, mixing strings of more than fifteen
        // characters with short ones.
        string[] v = Enumerable.Range(0, 60).Select(i => (i * 37) % 13)
            .Select(x => x % 3 == 0 ? "a-long-string-over-fifteen-" + x : "k" + x).ToArray();
        byte* p = Strings(v);
        // r receives two pointers, at offsets 0 and 4, that bound the pivot's equal range.
        std.sc* r = Heap.Alloc<std.sc>(8);
        Module1._Unguarded_partition(r, (std.basic_string*)p, (std.basic_string*)(p + 24 * 60), default);
        string[] after = ReadStrings(p, 60);
        // Subtracting the array base and dividing by the 24-byte stride turns the returned
        // pointers into element indices.
        CheckPartition(after, (Heap.Word(r, 0) - (int)p) / 24, (Heap.Word(r, 4) - (int)p) / 24, string.CompareOrdinal);
        // Sorting both sides checks that partitioning only moved elements and neither lost nor
        // duplicated any of them.
        Assert.Equal(v.OrderBy(s => s, StringComparer.Ordinal), after.OrderBy(s => s, StringComparer.Ordinal));
        FreeStrings(p, 60);
        Module1.delete(r);
        Assert.Equal(before, Module1._Blocks_in_use);
    }

    [Fact]
    public void AdjustHeapSiftsHoleDownAndValUp()
    {
        int before = Module1._Blocks_in_use;
        byte* p = Strings("zz", "yy", "xx", "pp", "tt-long-string-value", "ww", "vv", "aa", "bb", "ss");
        std.basic_string* val = Str("rr-another-long-string");
        // Starts a hole at index 0 of a 10-element range and places val. The original "zz" in that
        // slot is discarded, which is why it is missing from the expected multiset below.
        Module1._Adjust_heap((std.basic_string*)p, 0, 10, val, default);
        string[] h = ReadStrings(p, 10);
        // Max-heap rule: each parent at (i - 1) / 2 compares ordinally greater than or equal to
        // its child i.
        for (int i = 1; i < 10; i++)
            Assert.True(string.CompareOrdinal(h[(i - 1) / 2], h[i]) >= 0, string.Join(" ", h));
        Assert.Equal(new[] { "aa", "bb", "pp", "rr-another-long-string", "ss", "tt-long-string-value", "vv", "ww", "xx", "yy" },
            h.OrderBy(s => s, StringComparer.Ordinal));
        Free(val);
        // The hole at 2 is the top: a larger value stops there.
        val = Str("zzz-larger-than-the-root");
        // Only the hole and the top index change here. The asserts pin val at index 2 even though
        // it is larger than the root, and leave "ww" at 5 and "yy" at 0.
        Module1._Adjust_heap((std.basic_string*)p, 2, 10, val, default);
        h = ReadStrings(p, 10);
        Assert.Equal("zzz-larger-than-the-root", h[2]);
        Assert.Equal("ww", h[5]);
        Assert.Equal("yy", h[0]);
        Free(val);
        FreeStrings(p, 10);
        Assert.Equal(before, Module1._Blocks_in_use);
    }

    [Fact]
    public void UnguardedPartitionSplitsPairsByKeyThenArray()
    {
        int before = Module1._Blocks_in_use;
        // As a uint, 0x80000001 is the largest key, which catches any signed comparison of keys.
        uint[] keys = { 7, 0x80000001, 2 };
        string[][] arrs = { new string[0], new[] { "a" }, new[] { "a", "b" }, new[] { "b" },
            new[] { "a", "a-long-string-over-fifteen" }, new[] { "ab" } };
        // Slot i gets key i % 3 and array (i / 3) % 6. Slots 0 to 17 cover all 18 combinations
        // once, so the 60 slots repeat each combination three or four times.
        var v = Enumerable.Range(0, 60).Select(i => (keys[i % 3], arrs[(i / 3) % 6])).ToArray();
        byte* p = Pairs(v);
        std.sd* r = Heap.Alloc<std.sd>(8);
        Module1._Unguarded_partition(r, (std.rw*)p, (std.rw*)(p + 16 * 60), default);
        var after = Enumerable.Range(0, 60).Select(i => ReadPair(p + 16 * i)).ToList();
        CheckPartition(after, (Heap.Word(r, 0) - (int)p) / 16, (Heap.Word(r, 4) - (int)p) / 16, PairCmp);
        // The Show strings are compared as sorted multisets, so the partition must preserve every
        // pair exactly.
        Assert.Equal(v.Select(Show).OrderBy(s => s), after.Select(Show).OrderBy(s => s));
        FreePairs(p, 60);
        Module1.delete(r);
        Assert.Equal(before, Module1._Blocks_in_use);
    }

    [Fact]
    public void UniqueKeepsFirstOfEachRun()
    {
        int before = Module1._Blocks_in_use;
        string[] a = { "a" }, ab = { "a", "b" }, ac = { "a", "c-long-string-over-fifteen" }, none = { };
        // The pairs form the runs (1,a)x2, (1,ab), (2,ab)x3, (2,ac) and (0x80000000,none)x2. That
        // leaves five distinct values, so the new end is 16 * 5 bytes past p.
        byte* p = Pairs((1, a), (1, a), (1, ab), (2, ab), (2, ab), (2, ab), (2, ac), (0x80000000, none), (0x80000000, none));
        var end = Module1.unique((std.rw*)p, (std.rw*)(p + 16 * 9), default);
        Assert.Equal(16 * 5, (int)((byte*)end - p));
        Assert.Equal(new[] { "1:a", "1:a,b", "2:a,b", "2:a,c-long-string-over-fifteen", "2147483648:" },
            Enumerable.Range(0, 5).Select(i => Show(ReadPair(p + 16 * i))));
        // All nine slots are freed, including the four past the returned end. The block-count
        // check therefore requires unique to leave those slots as vectors that can still be
        // destroyed.
        FreePairs(p, 9);
        Assert.Equal(before, Module1._Blocks_in_use);
    }

    [Fact]
    public void UniqueReturnsLastWithoutRepeats()
    {
        byte* p = Pairs((1, new[] { "a" }), (1, new[] { "b" }), (2, new[] { "b" }));
        // With no adjacent repeats, unique returns last for ranges of three, one and zero
        // elements. The contents are checked unchanged afterwards.
        Assert.True((byte*)Module1.unique((std.rw*)p, (std.rw*)(p + 48), default) == p + 48);
        Assert.True((byte*)Module1.unique((std.rw*)p, (std.rw*)(p + 16), default) == p + 16);
        Assert.True((byte*)Module1.unique((std.rw*)p, (std.rw*)p, default) == p);
        Assert.Equal(new[] { "1:a", "1:b", "2:b" }, Enumerable.Range(0, 3).Select(i => Show(ReadPair(p + 16 * i))));
        FreePairs(p, 3);
    }
}
