/*
 * Builds complex selectors as chains of 92-byte links, and compound selectors as 96-byte blocks
 * whose pointer array at +84 lists 104-byte simple selectors holding their text at +80. It then
 * checks Module1's equality, ordering, coverage, merging and flag propagation on them. The helpers
 * read a small notation: compounds separated by spaces, combinator tokens between them, dots
 * starting a new simple selector, and "_" for a compound with no simple selectors.
 */
using System;
using Xunit;

public unsafe class SelectorTests
{
    /// <summary>
    /// Begin, end and capacity end go at +84, +88 and +92. End equals capacity end, so the array
    /// starts full.
    /// </summary>
    static byte* Arr(nint[] items)
    {
        byte* o = Heap.Alloc<byte>(96);
        byte* a = Heap.Alloc<byte>((uint)items.Length * 4 + 4);
        for (int i = 0; i < items.Length; i++)
            *(int*)(a + 4 * i) = (int)items[i];
        *(int*)(o + 84) = (int)a;
        *(int*)(o + 88) = *(int*)(o + 92) = (int)(a + 4 * items.Length);
        return o;
    }

    // "a.x" -> texts "a", ".x"; "_" -> no texts
    static Sass.Compound_Selector* Comp(string s)
    {
        // Erasing "_" first and spacing each dot makes the split give one text per simple
        // selector. Each text is built into a 104-byte block at +80.
        string[] t = s.Replace("_", "").Replace(".", " .").Split(' ', StringSplitOptions.RemoveEmptyEntries);
        nint[] p = new nint[t.Length];
        for (int i = 0; i < t.Length; i++)
        {
            p[i] = (nint)Heap.Alloc<byte>(104);
            Module1.construct((std.basic_string*)(p[i] + 80), Heap.Text(t[i]));
        }
        return (Sass.Compound_Selector*)Arr(p);
    }

    // "a > b.x c": links outermost first; > + ~ are combinators 1, 2, 3
    static Sass.Complex_Selector* Sel(string s)
    {
        // Each link keeps its compound at +84, the combinator toward the next link at +80 and the
        // next link at +88.
        byte* first = null, last = null;
        int comb = 0;
        foreach (string t in s.Split(' '))
        {
            int c = " >+~".IndexOf(t);
            if (c > 0) { comb = c; continue; }
            byte* l = Heap.Alloc<byte>(92);
            *(int*)(l + 84) = (int)Comp(t);
            if (last == null) first = l;
            else { *(int*)(last + 80) = comb; *(int*)(last + 88) = (int)l; }
            last = l;
            // A link followed by no combinator token keeps 0, the value for a plain space.
            comb = 0;
        }
        return (Sass.Complex_Selector*)first;
    }

    static Sass.Selector_List* List(params string[] sels)
    {
        nint[] p = new nint[sels.Length];
        for (int i = 0; i < sels.Length; i++)
            p[i] = (nint)Sel(sels[i]);
        return (Sass.Selector_List*)Arr(p);
    }

    /// <summary>
    /// Both argument orders and both selectors_equal modes must give the same answer.
    /// </summary>
    static void Same(string x, string y, bool eq)
    {
        Sass.Complex_Selector* l = Sel(x), r = Sel(y);
        Assert.True(eq == Module1.op_Equality(l, r), $"op_Equality({x}, {y})");
        Assert.True(eq == Module1.op_Equality(r, l), $"op_Equality({y}, {x})");
        Assert.True(eq == Module1.selectors_equal(l, r, false), $"selectors_equal({x}, {y}, false)");
        Assert.True(eq == Module1.selectors_equal(l, r, true), $"selectors_equal({x}, {y}, true)");
    }

    static bool Less(string x, string y)
    {
        Sass.Complex_Selector* l = Sel(x), r = Sel(y);
        // Null goes in as the comparator object, and both op_FunctionCall overloads must agree.
        bool v = Module1.op_FunctionCall((Sass.Complex_Selector_Pointer_Compare*)null, l, r);
        Assert.Equal(v, Module1.op_FunctionCall((std.rj*)null, l, r));
        return v;
    }

    static bool Covers(string[] a, params string[] b) => Module1.covers(List(a), List(b));

    [Fact]
    public void EqualityInBothModes()
    {
        Same("a b", "a b", true);
        Same("a b", "a > b", false);
        Same("a b", "a b c", false);
        // A leading empty compound joined by a space leaves equality intact; joined by > or placed
        // in the middle, it breaks it.
        Same("_ a b", "a b", true);
        Same("_ > a b", "a b", false);
        Same("a _ b", "a b", false);
        Same("a b.x", "a b", false);
        Same("a b.x", "a b.y", false);
        Same("a.x.y b", "a.x.y b", true);
    }

    [Fact]
    public void ComplexOrderOfTheSets()
    {
        // A strict order: no selector is less than itself, and "_ a b" and "a b" are neither less
        // than the other. "a b" precedes "a b c", and "b c" precedes "a > c" although "a" precedes
        // "b".
        Assert.True(Less("a", "b"));
        Assert.False(Less("b", "a"));
        Assert.False(Less("a b", "a b"));
        Assert.True(Less("a b", "a > b"));
        Assert.True(Less("b c", "a > c"));
        Assert.False(Less("a > c", "b c"));
        Assert.True(Less("a b", "a b c"));
        Assert.False(Less("a b c", "a b"));
        Assert.True(Less("a", "_ b"));
        Assert.False(Less("_ b", "a"));
        Assert.False(Less("_ a b", "a b"));
        Assert.False(Less("a b", "_ a b"));
        Assert.True(Less("a b", "a.x b"));
        Assert.False(Less("a.x b", "a b"));
    }

    [Fact]
    public void CompoundOrder()
    {
        // Compounds order by their texts in turn with a shorter prefix first, and the empty
        // compound precedes "a".
        Assert.True(Module1.op_FunctionCall(null, Comp("a"), Comp("a.x")));
        Assert.False(Module1.op_FunctionCall(null, Comp("a.x"), Comp("a")));
        Assert.True(Module1.op_FunctionCall(null, Comp("a.y"), Comp("b")));
        Assert.False(Module1.op_FunctionCall(null, Comp("b"), Comp("a.y")));
        Assert.True(Module1.op_FunctionCall(null, Comp("a.x"), Comp("a.y")));
        Assert.False(Module1.op_FunctionCall(null, Comp("a.x"), Comp("a.x")));
        Assert.True(Module1.op_FunctionCall(null, Comp("_"), Comp("a")));
    }

    [Fact]
    public void ListCoversList()
    {
        // A space lets the target have extra links in between, so "a b" covers "a c b" and "a >
        // b". A > needs the links adjacent, and neither a space nor > covers + or ~. ".x" covers
        // "a.x", but "a.x" does not cover "a".
        Assert.True(Covers(new[] { "a b" }, "a c b"));
        Assert.True(Covers(new[] { "a b" }, "a > b"));
        Assert.False(Covers(new[] { "a > b" }, "a c b"));
        Assert.True(Covers(new[] { ".x" }, "a.x"));
        Assert.False(Covers(new[] { "a.x" }, "a"));
        Assert.True(Covers(new[] { "b" }, "a b"));
        Assert.False(Covers(new[] { "a b" }, "b"));
        Assert.False(Covers(new[] { "c b" }, "a b"));
        Assert.True(Covers(new[] { "a b c" }, "a x b y c"));
        Assert.False(Covers(new[] { "b a c" }, "a x b y c"));
        Assert.True(Covers(new[] { "a > b c" }, "a > b d c"));
        Assert.False(Covers(new[] { "a > b c" }, "a > x b c"));
        Assert.False(Covers(new[] { "a > b" }, "a ~ b"));
        Assert.False(Covers(new[] { "a b" }, "a + b"));
        Assert.True(Covers(new[] { "_ a b" }, "a b"));
        Assert.True(Covers(new[] { ".x b" }, "a.x c b"));
    }

    [Fact]
    public void EveryElementOfTheListMustBeCovered()
    {
        Assert.True(Covers(new[] { "a > b", ".x" }, "a.x", "a > b"));
        Assert.False(Covers(new[] { "a > b", ".x" }, "a.x", "a c b"));
        // An empty target list gives true and an empty covering list gives false.
        Assert.True(Covers(new[] { "a" }));
        Assert.False(Covers(new string[0], "a"));
        Sass.Selector_List* l = List("a b", ".x"), s = List("a c b", "a.x", "a > b");
        // covers must leave the block count unchanged.
        int blocks = Module1._Blocks_in_use;
        Assert.True(Module1.covers(l, s));
        Assert.Equal(blocks, Module1._Blocks_in_use);
    }

    [Fact]
    public void MergeKeepsTheMoreSpecific()
    {
        var cmp = Heap.Alloc<Sass.LcsCollectionComparator>(4);
        var pOut = Heap.Alloc<Sass.Complex_Selector>(4);
        var o = (Sass.Complex_Selector**)pOut;
        Sass.Complex_Selector* ab = Sel("a b"), acb = Sel("a c b");
        // The comparator writes the more specific of two related selectors to *o and returns true.
        // "a c b" beats "a b" in either order, and the first argument wins when they are equal.
        // Unrelated or differently combined pairs return false and leave *o at 77.
        Assert.True(Module1.op_FunctionCall(cmp, ab, acb, o));
        Assert.Equal((int)acb, Heap.Word(pOut, 0));
        Assert.True(Module1.op_FunctionCall(cmp, acb, ab, o));
        Assert.Equal((int)acb, Heap.Word(pOut, 0));
        Assert.True(Module1.op_FunctionCall(cmp, ab, Sel("a b"), o));
        Assert.Equal((int)ab, Heap.Word(pOut, 0));
        var eab = Sel("_ a b");
        Assert.True(Module1.op_FunctionCall(cmp, eab, ab, o));
        Assert.Equal((int)eab, Heap.Word(pOut, 0));
        *(int*)pOut = 77;
        Assert.False(Module1.op_FunctionCall(cmp, ab, Sel("c d"), o));
        Assert.False(Module1.op_FunctionCall(cmp, ab, Sel("a > b"), o));
        Assert.Equal(77, Heap.Word(pOut, 0));
    }

    static void Add(bool list, byte* owner, byte* s)
    {
        // The owner's array is passed 80 bytes in, yet the checks read the owner's flag bytes at
        // +64 and +65.
        if (list) Module1._Propagate_flags((Sass.Selector_List*)(owner + 80), (Sass.Complex_Selector*)s);
        else Module1._Propagate_flags((Sass.Compound_Selector*)(owner + 80), (Sass.Simple_Selector*)s);
    }

    [Fact]
    public void AddingSetsOwnerFlags()
    {
        foreach (bool list in new[] { false, true })
        {
            byte* owner = Heap.Alloc<byte>(96), s1 = Heap.Alloc<byte>(104), s2 = Heap.Alloc<byte>(104);
            // s1 carries the byte at +64 and s2 the one at +65. Each owner flag turns on with the
            // first element that has it, and a later plain element does not clear it; +63 and +66
            // stay 0.
            s1[64] = 1;
            s2[65] = 1;
            Add(list, owner, Heap.Alloc<byte>(104));
            Assert.Equal(0, owner[64] | owner[65]);
            Add(list, owner, s1);
            Assert.Equal((1, 0), (owner[64], owner[65]));
            Add(list, owner, s2);
            Add(list, owner, Heap.Alloc<byte>(104));
            Assert.Equal((1, 1), (owner[64], owner[65]));
            Assert.Equal(0, owner[63] | owner[66]);
        }
    }

    [Fact]
    public void PlainSelectorSpecificity()
    {
        // A zero-filled plain selector has specificity 0.
        Assert.Equal(0u, Module1.specificity((Sass.Selector*)Heap.Alloc<byte>(96)));
    }

    [Fact]
    public void AppendInnermostLink()
    {
        Sass.Complex_Selector* s = Sel("a b"), c = Sel("c.x");
        var b = (Sass.Complex_Selector*)Heap.Word(s, 88);
        // Appending c with combinator 1 gives "a b > c.x": three links, c last, and c's compound
        // as last_head. b's combinator word becomes 1 while s's stays 0.
        Module1.set_innermost(s, c, (Sass.Complex_Selector.Combinator)1);
        Assert.Equal(3u, Module1.length(s));
        Assert.Equal((nint)c, (nint)Module1.last(s));
        Assert.Equal(Heap.Word(c, 84), (int)Module1.last_head(s));
        Assert.Equal((1, 0), (Heap.Word(b, 80), Heap.Word(s, 80)));
        Assert.True(Module1.op_Equality(s, Sel("a b > c.x")));
    }
}
