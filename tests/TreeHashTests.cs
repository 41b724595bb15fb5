/*
 * Tests Module1's tree routines (erase, node allocation, node freeing, includes) and hash-table
 * routines (sizing, erase, bucket copy). Each test lays out the node and container words directly
 * in unmanaged memory through W and S. Trees go into a container whose head Module1 constructs:
 * Build makes a balanced node shape and Fill links it under that head. Hash tables come from
 * Table, which builds a circular doubly linked list and then lets _Init and _Reinsert create the
 * bucket array; Check verifies the result. Most tests compare Module1._Blocks_in_use before and
 * after, so a leaked node or string value shows as a count change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public unsafe class TreeHashTests
{
    const string Long = "a value that owns heap storage";
    /// <summary>
    /// With 8 buckets a value's bucket is its low three bits, so seven of these (1, 65, 9, 73, 17,
    /// 129, 137) share bucket 1, while 200 and 8 share bucket 0.
    /// </summary>
    static readonly uint[] Values = { 1, 65, 9, 130, 2, 73, 17, 66, 200, 8, 129, 137 };

    static int W(nint p, int o) => *(int*)(p + o);
    static void S(nint p, int o, int v) => *(int*)(p + o) = v;
    static void Del(nint p) => Module1.delete((void*)p);

    static void Put(nint at, string s)
    {
        sbyte* t = Heap.Text(s);
        Module1.construct((std.basic_string*)at, t);
        Module1.delete(t);
    }

    static void Head(nint t)
    {
        // Offset 0 of a tree container holds the head node and offset 4 holds the size. An empty
        // tree's head has its left, parent and right words all pointing to itself, and both bytes
        // at offset 12 set to 1.
        int h = W(t, 0);
        Assert.NotEqual(0, h);
        Assert.Equal(new[] { h, h, h, 0 }, new[] { W(h, 0), W(h, 4), W(h, 8), W(t, 4) });
        Assert.Equal(0x0101, *(ushort*)((nint)h + 12));
    }

    /// <summary>
    /// Builds a balanced shape from the sorted range s[lo..hi], with the middle element as the
    /// local root. For three strings, s[1] becomes the root with s[0] on the left and s[2] on the
    /// right. Nodes keep left at 0, parent at 4 and right at 8, with both bytes at 12 cleared.
    /// </summary>
    static int Build(int head, int parent, string[] s, int lo, int hi, Func<nint> alloc, int at)
    {
        if (lo > hi)
            return head;
        int mid = (lo + hi) / 2;
        nint n = alloc();
        S(n, 4, parent);
        *(ushort*)(n + 12) = 0;
        S(n, 0, Build(head, (int)n, s, lo, mid - 1, alloc, at));
        S(n, 8, Build(head, (int)n, s, mid + 1, hi, alloc, at));
        // A negative at means the node carries no string value, as for the pointer set in the
        // first Case.
        if (at >= 0)
            Put(n + at, s[mid]);
        return (int)n;
    }

    static int Fill(nint t, string[] s, Func<nint> alloc, int at)
    {
        int h = W(t, 0), root = Build(h, h, s, 0, s.Length - 1, alloc, at);
        if (s.Length == 0)
            return root;
        // The leftmost and rightmost nodes are found by following left and right links until the
        // head is reached. They are stored in the head's words 0 and 8, with the root in word 4
        // and the count in the container.
        int l = root, r = root;
        while (W(l, 0) != h) l = W(l, 0);
        while (W(r, 8) != h) r = W(r, 8);
        S(h, 0, l); S(h, 4, root); S(h, 8, r); S(t, 4, s.Length);
        return root;
    }

    /// <summary>
    /// Each case builds a container, checks that it starts empty, fills it with three long strings
    /// and erases from the root. It then destroys and deletes the container. The block count only
    /// matches if _Erase freed every node together with its string.
    /// </summary>
    static void Case(Action<nint> make, Func<nint> alloc, int at, Action<int> erase, Action<nint> release)
    {
        int before = Module1._Blocks_in_use;
        nint t = (nint)Heap.Alloc<byte>(8);
        make(t);
        Head(t);
        erase(Fill(t, new[] { Long + "1", Long + "2", Long + "3" }, alloc, at));
        release(t);
        Del(t);
        Assert.Equal(before, Module1._Blocks_in_use);
    }

    [Fact]
    public void EachTreeErasesItsNodesAndTheirValues()
    {
        // Each Case call passes the offset of the node's value: -1 for the pointer set, which
        // stores no string, then 16 and 32 for the other node types.
        Case(t => Module1.construct((std.set_Complex_Selector_ptr*)t, null, null), () => (nint)Module1._Allocate(1, (std.set_Complex_Selector_ptr_node*)null), -1,
            r => Module1._Erase(null, (std.set_Complex_Selector_ptr_node*)r), t => Module1.destroy((std.set_Complex_Selector_ptr*)t));
        Case(t => Module1.construct((std.set_string*)t, null, null), () => (nint)Module1._Allocate(1, (std.set_string_node*)null), 16,
            r => Module1._Erase(null, (std.set_string_node*)r), t => Module1.destroy((std.eq*)t));
        Case(t => Module1.construct((std.map_string*)t, null, null), () => (nint)Module1._Allocate(1, (std.map_string_node*)null), 16,
            r => Module1._Erase(null, (std.map_string_node*)r), t => Module1.destroy((std.er*)t));
        Case(t => Module1.construct((std.set_Complex_Selector*)t, null, null), () => (nint)Module1._Allocate(1, (std.set_Complex_Selector_node*)null), 32,
            r => Module1._Erase(null, (std.set_Complex_Selector_node*)r), t => Module1.destroy((std.ra*)t));
        Case(t => Module1.construct((std.map_Complex_Selector*)t, null, null), () => (nint)Module1._Allocate(1, (std.map_Complex_Selector_node*)null), 32,
            r => Module1._Erase(null, (std.map_Complex_Selector_node*)r), t => Module1.destroy((std.rb*)t));
        int before = Module1._Blocks_in_use;
        nint p = (nint)Heap.Alloc<byte>(8);
        // The std.pd container is constructed without arguments and must also start as an empty
        // head before std.pv destroy releases it.
        Module1.construct((std.pd*)p);
        Head(p);
        Module1.destroy((std.pv*)p);
        Del(p);
        Assert.Equal(before, Module1._Blocks_in_use);
    }

    [Fact]
    public void NodeAllocatorsRefuseCountsThatOverflow()
    {
        int before = Module1._Blocks_in_use;
        Func<uint, nint>[] alloc =
        {
            n => (nint)Module1._Allocate(n, (std.set_Complex_Selector_ptr_node*)null), n => (nint)Module1._Allocate(n, (std.set_string_node*)null), n => (nint)Module1._Allocate(n, (std.map_string_node*)null),
            n => (nint)Module1._Allocate(n, (std.qh*)null), n => (nint)Module1._Allocate(n, (std.set_Complex_Selector_node*)null), n => (nint)Module1._Allocate(n, (std.map_Complex_Selector_node*)null),
        };
        uint[] limit = { 214748364, 107374182, 97612893, 34636833, 38347922, 35791394 };
        for (int i = 0; i < alloc.Length; i++)
        {
            Assert.Throws<OutOfMemoryException>(() => alloc[i](limit[i] + 1));
            // Both limit + 1 and limit itself must throw OutOfMemoryException, and a count of 0
            // must return a null pointer without allocating.
            Assert.Throws<OutOfMemoryException>(() => alloc[i](limit[i]));
            Assert.Equal(0, alloc[i](0));
        }
        Assert.Equal(before, Module1._Blocks_in_use);
    }

    [Fact]
    public void FreeingANodeReleasesItsValue()
    {
        int before = Module1._Blocks_in_use;
        // c is a plain 40-byte block holding a string at offset 16, freed as std.mx. _Freenode
        // must release both the string's storage and the block for the count to return to before.
        nint a = (nint)Module1._Allocate(1, (std.map_string_node*)null), b = (nint)Module1._Allocate(1, (std.map_Complex_Selector_node*)null), c = (nint)Heap.Alloc<byte>(40);
        Put(a + 16, Long);
        Put(b + 32, Long);
        Put(c + 16, Long);
        Module1._Freenode(null, (std.map_string_node*)a);
        Module1._Freenode(null, (std.map_Complex_Selector_node*)b);
        Module1._Freenode(null, (std.mx*)c);
        Assert.Equal(before, Module1._Blocks_in_use);
    }

    [Fact]
    public void IncludesTellsWhetherTheSecondSetIsIncluded()
    {
        int before = Module1._Blocks_in_use;
        var made = new List<nint>();
        // Strings must be passed in sorted order, because Fill places them in that order into a
        // search-tree shape.
        nint Set(params string[] s)
        {
            nint t = (nint)Heap.Alloc<byte>(8);
            Module1.construct((std.set_string*)t, null, null);
            Fill(t, s, () => (nint)Module1._Allocate(1, (std.set_string_node*)null), 16);
            made.Add(t);
            return t;
        }
        // Each set is passed as the range from its leftmost node (the head's left word) to its
        // head, the end position.
        bool Includes(nint a, nint b) => Module1.includes(new std.set_string_iterator { _Ptr = W(W(a, 0), 0) }, new std.set_string_iterator { _Ptr = W(a, 0) },
            new std.set_string_iterator { _Ptr = W(W(b, 0), 0) }, new std.set_string_iterator { _Ptr = W(b, 0) }, default);
        nint all = Set("a", "b", "c", "d", "e", "f", "g");
        Assert.True(Includes(all, Set("b", "d", "g")));
        Assert.False(Includes(all, Set("b", "cc", "d")));
        Assert.False(Includes(all, Set("a", "h")));
        // An empty second set is always included, while a non-empty set is never included in an
        // empty one.
        Assert.True(Includes(all, Set()));
        Assert.False(Includes(Set(), Set("a")));
        foreach (nint t in made)
        {
            // Erasing starts from the root in the head's parent word. For an empty set, that word
            // is the head itself.
            Module1._Erase(null, (std.set_string_node*)W(W(t, 0), 4));
            Module1.destroy((std.eq*)t);
            Del(t);
        }
        Assert.Equal(before, Module1._Blocks_in_use);
    }

    /// <summary>
    /// The table block keeps the list head at 0, the size at 4 and the max load factor as a float
    /// at 28. The list head and each node use 12 bytes: next at 0, previous at 4, value at 8.
    /// Values are appended at the tail before _Init(8) and _Reinsert build the buckets.
    /// </summary>
    static nint Table(float load)
    {
        nint d = (nint)Heap.Alloc<byte>(32), h = (nint)Heap.Alloc<byte>(12);
        S(d, 0, (int)h); S(h, 0, (int)h); S(h, 4, (int)h);
        foreach (uint v in Values)
        {
            nint n = (nint)Heap.Alloc<byte>(12);
            int prev = W(h, 4);
            S(n, 0, (int)h); S(n, 4, prev); S(n, 8, (int)v); S(prev, 0, (int)n); S(h, 4, (int)n);
        }
        S(d, 4, Values.Length);
        *(float*)(d + 28) = load;
        Module1._Init((std._Hash*)d, 8);
        Module1._Reinsert((std._Hash*)d);
        return d;
    }

    static void Check(nint d, IEnumerable<uint> values, int buckets)
    {
        int h = W(d, 0), a = W(d, 8);
        // Offset 20 holds the mask buckets - 1 and offset 24 holds the bucket count. The words at
        // 12 and 16 lie buckets * 8 bytes past the bucket array at 8, because each bucket is two
        // words.
        Assert.Equal(new[] { buckets - 1, buckets, buckets * 8, buckets * 8 }, new[] { W(d, 20), W(d, 24), W(d, 12) - a, W(d, 16) - a });
        var nodes = new List<int>();
        // Walks the circular list checking every previous link, the stored size and the multiset
        // of values.
        for (int n = W(h, 0); n != h; n = W(n, 0))
        {
            Assert.Equal(nodes.Count == 0 ? h : nodes[^1], W(n, 4));
            nodes.Add(n);
        }
        Assert.Equal(nodes.Count == 0 ? h : nodes[^1], W(h, 4));
        Assert.Equal(nodes.Count, W(d, 4));
        Assert.Equal(values.OrderBy(v => v), nodes.Select(n => (uint)W(n, 8)).OrderBy(v => v));
        for (int b = 0; b < buckets; b++)
        {
            // A bucket's two words must name the first and last list nodes whose value masked by
            // buckets - 1 equals b, or the head if there are none. Those nodes must form one
            // contiguous run in list order.
            var at = Enumerable.Range(0, nodes.Count).Where(k => (W(nodes[k], 8) & (buckets - 1)) == b).ToList();
            int first = at.Count == 0 ? h : nodes[at[0]], last = at.Count == 0 ? h : nodes[at[^1]];
            Assert.Equal(new[] { first, last }, new[] { W(a, b * 8), W(a, b * 8 + 4) });
            Assert.True(at.Count == 0 || at[^1] - at[0] + 1 == at.Count);
        }
    }

    static void Free(nint d)
    {
        int h = W(d, 0);
        // Reads next before deleting each node, then releases the head, the bucket array and the
        // table block.
        for (int n = W(h, 0), next; n != h; n = next)
        {
            next = W(n, 0);
            Del(n);
        }
        Del(h);
        Del(W(d, 8));
        Del(d);
    }

    [Fact]
    public void CheckSizeGrowsAnOverloadedTableFromEightToSixtyFourBuckets()
    {
        int before = Module1._Blocks_in_use;
        nint d = Table(1.5f);
        // Twelve values in 8 buckets give a load of 1.5, which does not exceed a maximum of 1.5,
        // so the table stays at 8 buckets. Once the maximum drops to 1.0, the table must grow to
        // 64 buckets.
        Check(d, Values, 8);
        Module1._Check_size((std._Hash*)d);
        Check(d, Values, 8);
        *(float*)(d + 28) = 1f;
        Module1._Check_size((std._Hash*)d);
        Check(d, Values, 64);
        Free(d);
        Assert.Equal(before, Module1._Blocks_in_use);
    }

    [Fact]
    public void EraseRemovesOneElement()
    {
        int before = Module1._Blocks_in_use;
        nint d = Table(2f);
        // Takes bucket 1's first node (the first word at offset 8 of the bucket array) and follows
        // its next link. Bucket 1 holds seven values, so the run requirement keeps that successor
        // inside the same bucket.
        int node = W(W(W(d, 8), 8), 0);
        uint gone = (uint)W(node, 8);
        int blocks = Module1._Blocks_in_use;
        Module1.erase((std._Hash*)d, new std.list_iterator { _Ptr = node });
        // Erasing must free exactly one block, the node. Check then verifies that the list, size
        // and bucket bounds now match the eleven remaining values.
        Assert.Equal(blocks - 1, Module1._Blocks_in_use);
        var rest = Values.ToList();
        rest.Remove(gone);
        Check(d, rest, 8);
        Free(d);
        Assert.Equal(before, Module1._Blocks_in_use);
    }

    [Fact]
    public void UninitializedCopyCopiesBucketWords()
    {
        nint d = Table(2f), dest = (nint)Heap.Alloc<byte>(64);
        int src = W(d, 8);
        // 64 bytes covers 8 buckets of two words each, so the copy must end at dest + 64 with all
        // sixteen words equal.
        nint end = (nint)Module1._Uninitialized_copy((std.list_iterator*)(nint)src, (std.list_iterator*)(nint)(src + 64), (std.list_iterator*)dest, null);
        Assert.Equal(dest + 64, end);
        for (int i = 0; i < 64; i += 4)
            Assert.Equal(W(src, i), W(dest, i));
        Del(dest);
        Free(d);
    }
}
