// What a caller of the module does: build the data with @new, run a few jobs, read back the results.
using System;
using System.Text;

unsafe
{
    // Every block comes from Module1.@new and is zeroed. A container built in one therefore starts
    // with null pointers, which is the state _Tidy skips over.
    byte* Alloc(uint bytes)
    {
        byte* p = (byte*)Module1.@new(bytes);
        new Span<byte>(p, (int)bytes).Clear();
        return p;
    }
    sbyte* Text(string s)
    {
        // One byte more than the text is allocated, so the zeroed last byte ends the string.
        byte* p = Alloc((uint)s.Length + 1);
        Encoding.ASCII.GetBytes(s, new Span<byte>(p, s.Length));
        return (sbyte*)p;
    }
    string Read(std.basic_string* s)
    {
        // The word at offset 20 picks where the text lives. At 16 or more, the word at offset 0 is
        // a pointer to it; below that, the bytes sit inline from offset 0. The length is read from
        // offset 16.
        byte* data = *(uint*)((byte*)s + 20) >= 16 ? (byte*)*(int*)s : (byte*)s;
        return Encoding.ASCII.GetString(data, *(int*)((byte*)s + 16));
    }

    // A string array, filled by push_back and compared by op_LessThan and compare.
    std.vector_string* names = (std.vector_string*)Alloc(12);
    // The middle name is longer than fifteen characters, so Read takes the pointer branch for it.
    foreach (string name in new[] { "selector", "a string longer than fifteen", "block" })
        Module1.push_back(names, Module1.construct((std.basic_string*)Alloc(24), Text(name)));
    // The array's first word is its buffer start. Strings follow each other 24 bytes apart.
    std.basic_string* first = (std.basic_string*)*(int*)names;
    Console.WriteLine($"string array: {Module1.size(names)} strings");
    for (uint i = 0; i < Module1.size(names); i++)
        Console.WriteLine($"  [{i}] \"{Read((std.basic_string*)((byte*)first + i * 24))}\"");
    std.basic_string* second = (std.basic_string*)((byte*)first + 24);
    Console.WriteLine($"  \"{Read(first)}\" before \"{Read(second)}\": {Module1.op_LessThan(first, second)}; compare gives {Math.Sign(Module1.compare(first, second))}");
    // _Tidy frees the buffer and zeroes all three pointers.
    Module1._Tidy(names);

    // A pointer array grown past its capacity by push_back.
    std.vector_Block_ptr* blocks = (std.vector_Block_ptr*)Alloc(12);
    int* value = (int*)Alloc(4);
    for (int i = 1; i <= 10; i++)
    {
        *value = i * 100;
        Module1.push_back(blocks, (Sass.Block**)value);
    }
    // Both counts divide a byte span by the 4-byte element size: end minus start, and capacity end
    // minus start. Ten elements give a span of 40 bytes, so count is 10.
    int count = (*(int*)((byte*)blocks + 4) - *(int*)blocks) / 4;
    int capacity = (*(int*)((byte*)blocks + 8) - *(int*)blocks) / 4;
    Console.Write($"pointer array: {count} elements, capacity {capacity}:");
    for (int i = 0; i < count; i++)
        Console.Write($" {*(int*)(*(int*)blocks + i * 4)}");
    Console.WriteLine();
    Module1._Tidy((std.vector_String_ptr*)blocks);

    // Selectors: "a b" and "a > b" compared, and tested for covering.
    Sass.Compound_Selector* Compound(string text)
    {
        byte* simple = Alloc(104);
        Module1.construct((std.basic_string*)(simple + 80), Text(text));
        byte* compound = Alloc(96);
        int* slot = (int*)Alloc(4);
        *slot = (int)simple;
        // The slot holds the simple selector's address, which push_back_rv appends to the array at
        // offset 84.
        Module1.push_back_rv((std.vector_Simple_Selector_ptr*)(compound + 84), (Sass.Simple_Selector**)slot);
        return (Sass.Compound_Selector*)compound;
    }
    Sass.Complex_Selector* Complex(string outer, int combinator, string subject)
    {
        byte* inner = Alloc(92);
        *(int*)(inner + 84) = (int)Compound(subject);
        // The link stores the combinator at 80, the outer compound at 84 and the inner link at 88.
        // The inner link holds only its compound at 84.
        byte* link = Alloc(92);
        *(int*)(link + 80) = combinator;
        *(int*)(link + 84) = (int)Compound(outer);
        *(int*)(link + 88) = (int)inner;
        return (Sass.Complex_Selector*)link;
    }
    Sass.Complex_Selector* descendant = Complex("a", 0, "b");
    Sass.Complex_Selector* child = Complex("a", 1, "b");
    Console.WriteLine($"selectors: \"a b\" equals \"a > b\": {Module1.op_Equality(descendant, child)}");
    Console.WriteLine($"  \"a b\" orders before \"a > b\": {Module1.op_LessThan(descendant, child)}");
    Console.WriteLine($"  \"a b\" covers \"a > b\": {Module1.covers(descendant, child, 0)}");
    Console.WriteLine($"  \"a > b\" covers \"a b\": {Module1.covers(child, descendant, 0)}");
}
