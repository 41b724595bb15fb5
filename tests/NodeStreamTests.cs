/*
 * Builds node, queue, manager, string-buffer, stream and error blocks by hand at fixed offsets,
 * then checks what Module1's copy, assignment and teardown routines do to them. Most tests compare
 * Module1._Blocks_in_use before and after. That shows which blocks a routine frees and which stay
 * with the caller.
 */
using System;
using Xunit;

public unsafe class NodeStreamTests
{
    static int W(void* p, int o) => Heap.Word(p, o);
    static void Set(void* p, int o, int v) => *(int*)((byte*)p + o) = v;
    static int Live => Module1._Blocks_in_use;

    /// <summary>
    /// Layout as built here: tag byte at +0, words at +4, +8 and +12, storage at +16, and a handle
    /// at +20. The handle's word 0 counts owners, starting at 1, and its word 4 points at the same
    /// storage.
    /// </summary>
    static Sass.Node* NewNode(byte tag)
    {
        var n = Heap.Alloc<Sass.Node>(24);
        var h = Heap.Alloc<byte>(8);
        var s = Heap.Alloc<byte>(16);
        *(byte*)n = tag;
        Set(n, 4, 11); Set(n, 8, 22); Set(n, 12, 33);
        Set(h, 0, 1); Set(h, 4, (int)s);
        Set(n, 16, (int)s); Set(n, 20, (int)h);
        return n;
    }

    static void Put(void* at, string s)
    {
        var t = Heap.Text(s);
        Module1.construct((std.basic_string*)at, t);
        Module1.delete(t);
    }

    [Fact]
    public void CopiesShareHandleAndStorageIsFreedAfterLastOwner()
    {
        int before = Live;
        var a = NewNode(7);
        int h = W(a, 20), s = W(a, 16);
        var b = Heap.Alloc<Sass.Node>(24);
        var c = Heap.Alloc<Sass.Node>(24);
        // Junk storage and a null handle in b show that construct writes its fields without
        // releasing old ones.
        Set(b, 16, 99); Set(b, 20, 0);
        Module1.construct(b, a);
        Module1.op_Assign(c, a);
        // Two copies raise the shared count from 1 to 3, and all three nodes hold the same storage
        // and handle.
        Assert.Equal(3, W((void*)h, 0));
        Assert.Equal(7, *(byte*)c);
        Assert.Equal(new[] { 11, 22, 33, s, h }, new[] { W(b, 4), W(b, 8), W(b, 12), W(b, 16), W(b, 20) });
        Assert.Equal(s, (int)Module1.get((std.ov*)((byte*)c + 16)));
        Assert.Equal(s, (int)Module1.get((std.px*)((byte*)b + 16)));
        int mid = Live;
        // Dropping two of three owners lowers the count to 1 and frees nothing. The last owner's
        // destroy frees the storage and the handle, two blocks.
        Module1.destroy(a);
        Module1.destroy((std.px*)((byte*)b + 16));
        Assert.Equal(mid, Live);
        Assert.Equal(1, W((void*)h, 0));
        Module1.destroy((std.ov*)((byte*)c + 16));
        Assert.Equal(mid - 2, Live);
        Module1.delete(a); Module1.delete(b); Module1.delete(c);
        Assert.Equal(before, Live);
    }

    [Fact]
    public void CopyAssignReleasesOldHandleAndKeepsSelfAssigned()
    {
        int before = Live;
        var a = NewNode(1);
        var b = NewNode(2);
        int h = W(a, 20), mid = Live;
        Module1.op_Assign(a, a);
        Assert.Equal((1, mid), (W((void*)h, 0), Live));
        // Overwriting b drops its only owner and frees b's storage and handle; b then shares a's
        // handle at count 2. The self-assignment above changed nothing.
        Module1.op_Assign(b, a);
        Assert.Equal(mid - 2, Live);
        Assert.Equal(h, W(b, 20));
        Assert.Equal(2, W((void*)h, 0));
        var e = Heap.Alloc<Sass.Node>(24);
        // Assigning a zero-filled node leaves b with a null handle and lowers a's count back to 1.
        Module1.op_Assign(b, e);
        Assert.Equal(0, W(b, 20));
        Assert.Equal(1, W((void*)h, 0));
        Module1.destroy(b);
        Module1.destroy(a);
        Module1.delete(a); Module1.delete(b); Module1.delete(e);
        Assert.Equal(before, Live);
    }

    [Fact]
    public void QueueCountClearsOffsetAtZeroAndProxyIsFreed()
    {
        var q = Heap.Alloc<std.deque>(20);
        // The count at +16 is 2 and the offset at +12 is 5. One pop_back gives (1, 5); the second
        // reaches 0 and resets the offset.
        Set(q, 12, 5); Set(q, 16, 2);
        Module1.pop_back(q);
        Assert.Equal((1, 5), (W(q, 16), W(q, 12)));
        Module1.pop_back(q);
        Assert.Equal((0, 0), (W(q, 16), W(q, 12)));
        int before = Live;
        var p = Heap.Alloc<std.qa>(4);
        var parent = Heap.Alloc<std._Container_base12>(4);
        Set(parent, 0, (int)p);
        var it = Heap.Alloc<std._Iterator_base12>(4);
        Set(it, 0, 3);
        // With a null parent the iterator word stays 3; with a parent it takes the parent's word
        // 0.
        Module1._Adopt(it, null);
        Assert.Equal(3, W(it, 0));
        Module1._Adopt(it, parent);
        Assert.Equal((int)p, W(it, 0));
        Set(p, 0, (int)Heap.Alloc<byte>(8));
        // Together the two destroy calls free the 8-byte block stored in p and leave p's word 0 at
        // zero.
        Module1.destroy((std.qb*)p);
        Module1.destroy(p);
        Assert.Equal(0, W(p, 0));
        Module1.delete(p); Module1.delete(parent); Module1.delete(it);
        Assert.Equal(before, Live);
        Module1.delete(q);
    }

    [Fact]
    public void ManagerRecordsNodesAndDeleteRemovesAndFreesOne()
    {
        int before = Live;
        var mm = Heap.Alloc<Sass.Memory_Manager>(12);
        var v = Heap.Alloc<int>(4);
        var n = new int[3];
        for (int i = 0; i < 3; i++)
        {
            n[i] = (int)Heap.Alloc<byte>(16);
            *v = n[i];
            Module1.push_back((std.vector_AST_Node_ptr*)mm, (Sass.AST_Node**)v);
        }
        Assert.Equal(W(mm, 4), W(mm, 8));
        // The array is full here, so this appends slot 1's own value across a growth and records
        // n[1] twice.
        Module1.push_back((std.vector_AST_Node_ptr*)mm, (Sass.AST_Node**)(W(mm, 0) + 4));
        int[] Items() { var r = new int[(W(mm, 4) - W(mm, 0)) / 4]; for (int i = 0; i < r.Length; i++) r[i] = W((void*)W(mm, 0), 4 * i); return r; }
        Assert.Equal(new[] { n[0], n[1], n[2], n[1] }, Items());
        int live = Live;
        // Each delete frees the node and removes its entry, keeping the others in order.
        Module1.delete((void*)n[2], mm);
        Assert.Equal(new[] { n[0], n[1], n[1] }, Items());
        Module1.delete((void*)n[0], mm);
        Assert.Equal(new[] { n[1], n[1] }, Items());
        Assert.Equal(live - 2, Live);
        Module1.delete((void*)n[1]); Module1.delete((void*)W(mm, 0));
        Module1.delete(mm); Module1.delete(v);
        Assert.Equal(before, Live);
    }

    [Fact]
    public void StringBufferTeardownFreesOnlyAnOwnedBuffer()
    {
        int before = Live;
        foreach (int state in new[] { 5, 4 })
        {
            // Six pointers into buf fill +4..+24, another sits at +56 and the state at +60. The
            // number of blocks freed is state & 1, so 5 frees buf and 4 leaves it, and a second
            // _Tidy frees nothing more. Both runs end with those words zeroed and the state at 4.
            var sb = Heap.Alloc<std.basic_stringbuf>(64);
            var buf = Heap.Alloc<byte>(32);
            int[] words = { (int)buf, (int)buf + 3, (int)buf + 10, (int)buf, (int)buf + 5, (int)buf + 32 };
            for (int i = 0; i < 6; i++) Set(sb, 4 + 4 * i, words[i]);
            Set(sb, 56, (int)buf + 10); Set(sb, 60, state);
            int live = Live;
            Module1._Tidy(sb);
            Module1._Tidy(sb);
            Assert.Equal(live - (state & 1), Live);
            for (int o = 4; o <= 56; o += 4)
                if (o <= 24 || o == 56) Assert.Equal(0, W(sb, o));
            Assert.Equal(4, W(sb, 60));
            if ((state & 1) == 0) Module1.delete(buf);
            Module1.delete(sb);
        }
        Assert.Equal(before, Live);
    }

    [Fact]
    public void OpenModeMapsToBufferState()
    {
        var sb = Heap.Alloc<std.basic_stringbuf>(64);
        int[] modes = { 0, 1, 2, 3, 4, 8, 12, 15 };
        int[] want = { 6, 2, 4, 0, 22, 14, 30, 24 };
        for (int i = 0; i < modes.Length; i++)
            Assert.Equal(want[i], Module1._Getstate(sb, modes[i]));
        Module1.delete(sb);
    }

    [Fact]
    public void StreamAndErrorTeardownFreeWhatTheyOwn()
    {
        int before = Live;
        var st = Heap.Alloc<std.cu>(120);
        Set(st, 4, 77);
        Set(st, 108, (int)Heap.Alloc<byte>(40));
        // The block at +108 is freed and its word zeroed, while +4 keeps 77.
        Module1.__vbaseDtor(st);
        Assert.Equal((0, 77), (W(st, 108), W(st, 4)));
        Module1.delete(st);
        Assert.Equal(before, Live);
        // Teardown frees the message only when byte +8 is nonzero. With 0 the test frees the
        // message itself, and the count matches either way.
        foreach (byte owned in new byte[] { 1, 0 })
        {
            var e = Heap.Alloc<std.runtime_error>(12);
            var msg = Heap.Text("boom");
            Set(e, 4, (int)msg);
            *((byte*)e + 8) = owned;
            Module1.destroy(e);
            if (owned == 0) Module1.delete(msg);
            Module1.delete(e);
            Assert.Equal(before, Live);
        }
    }

    [Fact]
    public void ConstantsHoldPiAndCallbackManagerStartsEmpty()
    {
        Assert.Equal(Math.PI, Module1.ym);
        Assert.Equal(Math.PI, Module1.bdg);
        Assert.Equal(Math.PI, Module1.bea);
        Assert.Equal(Math.PI, Module1.bfj);
        var cm = Heap.Alloc<LibSassNet.CallbackManager>(4);
        Set(cm, 0, 9);
        Module1.construct(cm);
        Assert.Equal(0, W(cm, 0));
        Module1.delete(cm);
    }

    /// <summary>
    /// Header over storage for count elements plus one spare slot: end at start + count * size,
    /// capacity end one element further.
    /// </summary>
    static void* Arr(int count, int size)
    {
        var a = Heap.Alloc<byte>(12);
        var d = Heap.Alloc<byte>((uint)(count * size + size));
        Set(a, 0, (int)d); Set(a, 4, (int)d + count * size); Set(a, 8, (int)d + count * size + size);
        return a;
    }

    [Fact]
    public void ArraysOfStringsAndSelectorRecordsReleaseEveryBlock()
    {
        int before = Live;
        foreach (int count in new[] { 3, 0 })
        {
            var ni = Arr(count, 24);
            var pl = Arr(count, 104);
            for (int i = 0; i < count; i++)
            {
                // Slot 1 is short and the rest are long, covering both string layouts; each
                // 104-byte record keeps its string at +16.
                Put((void*)(W(ni, 0) + 24 * i), i == 1 ? "short" : "a string longer than fifteen " + i);
                Put((void*)(W(pl, 0) + 104 * i + 16), "selector state text number " + i);
            }
            Module1.destroy((std.nl*)ni);
            Module1.destroy((std.pl*)pl);
            // destroy zeroes all three header words, so the second pair of calls frees nothing;
            // count 0 covers empty arrays.
            Assert.Equal(new int[6], new[] { W(ni, 0), W(ni, 4), W(ni, 8), W(pl, 0), W(pl, 4), W(pl, 8) });
            Module1.destroy((std.nl*)ni);
            Module1.destroy((std.pl*)pl);
            Module1.delete(ni); Module1.delete(pl);
            Assert.Equal(before, Live);
        }
    }
}
