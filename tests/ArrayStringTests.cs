/*
 * Drives the module's growable arrays and 24-byte strings through raw blocks from @new. Each test
 * notes Module1._Blocks_in_use first and checks it again at the end, so a leak or a double release
 * in push_back, assignment or teardown shows up as a count mismatch. Array tests append until the
 * array is full, then append one of its own elements, which has to survive the growth that append
 * forces.
 */
using System;
using Xunit;

public unsafe class ArrayStringTests
{
    /// <summary>
    /// App appends the element at v to the array header at a; Rel tears the array down so the count
    /// can balance.
    /// </summary>
    delegate void App(void* a, void* v);
    delegate void Rel(void* a);

    /// <summary>
    /// Copies s into a zero-filled block one byte longer, so the text ends in a zero. A char above
    /// 0x7F is cut to its low byte and stored as a negative sbyte.
    /// </summary>
    static sbyte* T(string s)
    {
        sbyte* t = Heap.Alloc<sbyte>((uint)s.Length + 1);
        for (int i = 0; i < s.Length; i++)
            t[i] = (sbyte)s[i];
        return t;
    }

    static std.basic_string* S(string s)
    {
        sbyte* t = T(s);
        std.basic_string* c = Module1.construct(Heap.Alloc<std.basic_string>(24), t);
        Module1.delete(t);
        return c;
    }

    /// <summary>
    /// destroy must run first, since it reads the header that delete hands back to the free list.
    /// </summary>
    static void Free(std.basic_string* s)
    {
        Module1.destroy(s);
        Module1.delete(s);
    }

    /// <summary>
    /// Even i gives a short text and odd i a long one, so arrays hold both layouts. For example,
    /// Txt(2) is "s2" and stays inline, while Txt(3) is "string number 3 is long" at 23 characters.
    /// </summary>
    static string Txt(int i) => i % 2 == 0 ? "s" + i : "string number " + i + " is long";
    static byte* At(byte* a, int i, int size) => (byte*)Heap.Word(a, 0) + i * size;
    static bool Full(byte* a) => Heap.Word(a, 4) == Heap.Word(a, 8);

    // Appends past capacity until full, then appends element 2 of the array itself.
    static void Words(int size, App app, Rel rel)
    {
        int before = Module1._Blocks_in_use;
        byte* a = Heap.Alloc<byte>(12), v = Heap.Alloc<byte>(8);
        int n = 0;
        // At least 10 appends, then more until full. Each value ends in the word 1000 + n. With
        // 8-byte elements byte n also sits at +0, which 4-byte elements overwrite with that word.
        for (; n < 10 || !Full(a); n++)
        {
            *v = (byte)n;
            *(int*)(v + size - 4) = 1000 + n;
            app(a, v);
        }
        // The value lives inside the array being grown, so the last slot must still match element
        // 2 after the append.
        app(a, At(a, 2, size));
        Assert.Equal(n + 1, (Heap.Word(a, 4) - Heap.Word(a, 0)) / size);
        for (int i = 0; i <= n; i++)
        {
            int k = i == n ? 2 : i;
            byte* e = At(a, i, size);
            Assert.Equal(1000 + k, Heap.Word(e, size - 4));
            if (size == 8)
                Assert.Equal((byte)k, *e);
        }
        // The elements are plain numbers owning nothing, so without a release callback it is
        // enough to free the storage block at +0.
        if (rel != null)
            rel(a);
        else
            Module1.delete((void*)Heap.Word(a, 0));
        Module1.delete(a);
        Module1.delete(v);
        Assert.Equal(before, Module1._Blocks_in_use);
    }

    [Fact]
    public void PointerAndValueArraysGrowAndAppendOwnElement()
    {
        Words(4, (a, v) => Module1.push_back((std.vector_Block_ptr*)a, (Sass.Block**)v), null);
        Words(4, (a, v) => Module1.push_back((std.vector_String_ptr*)a, (Sass.String**)v), a => Module1._Tidy((std.vector_String_ptr*)a));
        Words(4, (a, v) => Module1.push_back((std.vector_Selector_ptr*)a, (Sass.Selector**)v), a => Module1._Tidy((std.vector_Selector_ptr*)a));
        Words(4, (a, v) => Module1.push_back_rv((std.vector_Selector_ptr*)a, (Sass.Selector**)v), a => Module1._Tidy((std.vector_Selector_ptr*)a));
        Words(4, (a, v) => Module1.push_back((std.vector_Syntactic_Context*)a, (Sass.Parser.Syntactic_Context*)v), null);
        Words(4, (a, v) => Module1.push_back((std.vector_Statement_ptr*)a, (Sass.Statement**)v), a => Module1._Tidy((std.vector_Statement_ptr*)a));
        Words(4, (a, v) => Module1.push_back_rv((std.vector_Simple_Selector_ptr*)a, (Sass.Simple_Selector**)v), a => Module1._Tidy((std.vector_Simple_Selector_ptr*)a));
        Words(4, (a, v) => Module1.push_back((std.vector_Simple_Selector_ptr*)a, (Sass.Simple_Selector**)v), a => Module1._Tidy((std.vector_Simple_Selector_ptr*)a));
        Words(4, (a, v) => Module1.push_back((std.vector_AST_Node_ptr*)a, (Sass.AST_Node**)v), null);
        Words(8, (a, v) => Module1.push_back((std.od*)a, (std.oe*)v), a => Module1._Tidy((std.od*)a));
        Words(8, (a, v) => Module1.push_back((std.pn*)a, (std.po*)v), a => Module1._Tidy((std.pn*)a));
    }

    [Fact]
    public void StringsAssignCopyMove()
    {
        int before = Module1._Blocks_in_use;
        // Lengths 15, 16 and 37 straddle the inline limit. The 15-character text keeps capacity 15
        // in the header, while the others need a separate block.
        string s15 = "fifteen chars!!", s16 = "sixteen chars!!!", lg = "a string well past fifteen characters";
        std.basic_string* a = S(s15), b = S(s16), c = S(lg), d = Heap.Alloc<std.basic_string>(24), e = Heap.Alloc<std.basic_string>(24);
        Assert.Equal(15, Heap.Word(a, 20));
        Assert.True(Heap.Word(b, 20) > 15);
        Assert.Equal(s15, Heap.Read(a));
        Assert.Equal(s16, Heap.Read(b));
        Module1.construct(d, c);
        Assert.NotEqual(Heap.Word(c, 0), Heap.Word(d, 0));
        Module1.construct_rv(e, d);
        Assert.Equal(lg, Heap.Read(c));
        Assert.Equal(lg, Heap.Read(e));
        Assert.Equal("", Heap.Read(d));
        // op_Assign is expected to move here: each source reads "" afterwards and the target takes
        // its text, while assigning d to itself must keep s16.
        Module1.op_Assign(e, a);
        Module1.op_Assign(d, b);
        Module1.op_Assign(d, d);
        Assert.Equal(s15, Heap.Read(e));
        Assert.Equal(15, Heap.Word(e, 20));
        Assert.Equal(s16, Heap.Read(d));
        Assert.Equal("", Heap.Read(a));
        Assert.Equal("", Heap.Read(b));
        std.bp* end = Heap.Alloc<std.bp>(4);
        // end stores the address just past the last character, which for the 16-character d is its
        // text pointer + 16.
        Module1.end(d, end);
        Assert.Equal(Heap.Word(d, 0) + 16, Heap.Word(end, 0));
        foreach (std.basic_string* s in new[] { a, b, c, d, e })
            Free(s);
        Module1.delete(end);
        Assert.Equal(before, Module1._Blocks_in_use);
    }

    /// <summary>
    /// Each row gives the expected sign of compare(x, y). Comparing against a bare zero-terminated
    /// text must match it, and op_LessThan and op_Equality must agree. For é against "a" to give 1,
    /// compare has to order bytes as unsigned, since T stores é as a negative sbyte.
    /// </summary>
    [Theory]
    [InlineData("abc", "abd", -1)]
    [InlineData("abd", "abc", 1)]
    [InlineData("abc", "abc", 0)]
    [InlineData("abc", "abcd", -1)]
    [InlineData("abcd", "abc", 1)]
    [InlineData("", "a", -1)]
    [InlineData("a string", "a string well past fifteen", -1)]
    [InlineData("a string well past fifteen!", "a string well past fifteen?", -1)]
    [InlineData("a string well past fifteen", "a string well past fifteen", 0)]
    [InlineData("\u00e9", "a", 1)]
    public void StringCompare(string x, string y, int sign)
    {
        std.basic_string* a = S(x), b = S(y);
        sbyte* t = T(y);
        Assert.Equal(sign, Math.Sign(Module1.compare(a, b)));
        Assert.Equal(sign, Math.Sign(Module1.compare(a, t)));
        Assert.Equal(sign < 0, Module1.op_LessThan(a, b));
        Assert.Equal(sign == 0, Module1.op_Equality(a, b));
        Free(a);
        Free(b);
        Module1.delete(t);
    }

    [Fact]
    public void StringArrayOf20AppendClearRelease()
    {
        int before = Module1._Blocks_in_use;
        byte* a = Heap.Alloc<byte>(12);
        std.vector_string* h = (std.vector_string*)a;
        int n = 0;
        // Twenty or more appends force several growth steps over inline and separately stored
        // strings. s is freed right after each append, so the array has to keep its own copy.
        for (; n < 20 || !Full(a); n++)
        {
            std.basic_string* s = S(Txt(n));
            Module1.push_back(h, s);
            Free(s);
        }
        // Self-append of element 3, which the checks expect to be moved: slot 3 then reads "" and
        // the new last slot reads Txt(3).
        Module1.push_back(h, (std.basic_string*)At(a, 3, 24));
        Assert.Equal((uint)n + 1, Module1.size(h));
        for (int i = 0; i <= n; i++)
            Assert.Equal(i == 3 ? "" : Txt(i == n ? 3 : i), Heap.Read((std.basic_string*)At(a, i, 24)));
        int cap = Heap.Word(a, 8);
        // clear keeps the capacity word at +8, so the next push_back reuses the storage from slot
        // 0.
        Module1.clear(h);
        Assert.Equal(0u, Module1.size(h));
        Assert.Equal(cap, Heap.Word(a, 8));
        std.basic_string* x = S(Txt(1));
        Module1.push_back(h, x);
        Assert.Equal(Txt(1), Heap.Read((std.basic_string*)At(a, 0, 24)));
        Free(x);
        Module1._Tidy(h);
        Module1.delete(a);
        Assert.Equal(before, Module1._Blocks_in_use);
    }

    // Elements: key word(s), then a string array at size - 12.
    static void Pairs(int size, App app, Rel rel)
    {
        int before = Module1._Blocks_in_use;
        // Key words come first: off is 8 for 20-byte elements with two keys and 4 for 16-byte
        // elements with one.
        int off = size - 12;
        byte* a = Heap.Alloc<byte>(12), v = Heap.Alloc<byte>(20);
        int n = 0;
        for (; n < 10 || !Full(a); n++)
        {
            *(int*)v = n;
            if (off == 8)
                *(int*)(v + 4) = 100 + n;
            std.basic_string* s = S(Txt(n));
            Module1.push_back((std.vector_string*)(v + off), s);
            Free(s);
            // Each stored nested array must end with exactly one string. So app has to move v in
            // and leave v's nested array empty for the next round.
            app(a, v);
        }
        // The checks expect this append to move as well: slot 2's nested array ends empty and the
        // last slot holds Txt(2).
        app(a, At(a, 2, size));
        Assert.Equal(n + 1, (Heap.Word(a, 4) - Heap.Word(a, 0)) / size);
        for (int i = 0; i <= n; i++)
        {
            int k = i == n ? 2 : i;
            byte* e = At(a, i, size);
            std.vector_string* h = (std.vector_string*)(e + off);
            Assert.Equal(k, Heap.Word(e, 0));
            if (off == 8)
                Assert.Equal(100 + k, Heap.Word(e, 4));
            Assert.Equal(i == 2 ? 0u : 1u, Module1.size(h));
            if (i != 2)
                Assert.Equal(Txt(k), Heap.Read((std.basic_string*)Heap.Word(h, 0)));
        }
        rel(a);
        Module1.delete(a);
        Module1.delete(v);
        Assert.Equal(before, Module1._Blocks_in_use);
    }

    [Fact]
    public void PairArraysHoldingStringArraysGrow()
    {
        Pairs(20, (a, v) => Module1.push_back((std.qv*)a, (std.qw*)v), a => Module1._Tidy((std.qv*)a));
        Pairs(16, (a, v) => Module1.push_back((std.rx*)a, (std.rw*)v), a => Module1._Tidy((std.rx*)a));
    }

    [Fact]
    public void RangesOfStringsAndArraysCopyAndMove()
    {
        int before = Module1._Blocks_in_use;
        byte* src = Heap.Alloc<byte>(72), cp = Heap.Alloc<byte>(72), mv = Heap.Alloc<byte>(72);
        for (int i = 0; i < 3; i++)
        {
            sbyte* t = T(Txt(i));
            Module1.construct((std.basic_string*)(src + 24 * i), t);
            Module1.delete(t);
        }
        // Both calls return the destination end, 72 bytes past its start for three strings. The
        // copy must leave src intact for the move after it.
        Assert.Equal((nint)(cp + 72), (nint)Module1._Uninitialized_copy((std.basic_string*)src, (std.basic_string*)(src + 72), (std.basic_string*)cp, null));
        Assert.Equal((nint)(mv + 72), (nint)Module1._Uninitialized_move((std.basic_string*)src, (std.basic_string*)(src + 72), (std.basic_string*)mv, null));
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(Txt(i), Heap.Read((std.basic_string*)(cp + 24 * i)));
            Assert.Equal(Txt(i), Heap.Read((std.basic_string*)(mv + 24 * i)));
            Assert.Equal("", Heap.Read((std.basic_string*)(src + 24 * i)));
            foreach (byte* p in new[] { src, cp, mv })
                Module1.destroy((std.basic_string*)(p + 24 * i));
        }
        byte* f = Heap.Alloc<byte>(24), g = Heap.Alloc<byte>(24);
        for (int i = 0; i < 6; i++)
            *(int*)(f + 4 * i) = i + 1;
        Assert.Equal((nint)(g + 24), (nint)Module1._Uninitialized_move((std.pi*)f, (std.pi*)(f + 24), (std.pi*)g, null));
        for (int i = 0; i < 6; i++)
        {
            Assert.Equal(i + 1, Heap.Word(g, 4 * i));
            Assert.Equal(0, Heap.Word(f, 4 * i));
        }
        foreach (byte* p in new[] { src, cp, mv, f, g })
            Module1.delete(p);
        Assert.Equal(before, Module1._Blocks_in_use);
    }
}
