using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds test data with the module's own @new, as its callers do, and reads it back.
/// </summary>
internal static unsafe class Heap
{
    internal static T* Alloc<T>(uint bytes) where T : unmanaged
    {
        byte* p = (byte*)Module1.@new(bytes);
        for (uint i = 0; i < bytes; i++)
            p[i] = 0;
        return (T*)p;
    }

    internal static sbyte* Text(string s)
    {
        byte[] bytes = Encoding.ASCII.GetBytes(s);
        sbyte* p = Alloc<sbyte>((uint)bytes.Length + 1);
        for (int i = 0; i < bytes.Length; i++)
            p[i] = (sbyte)bytes[i];
        return p;
    }

    /// <summary>A std.basic_string constructed in place from s.</summary>
    internal static std.basic_string* Str(string s) => Module1.construct(Alloc<std.basic_string>(24), Text(s));

    internal static string Read(std.basic_string* s)
    {
        int length = *(int*)((byte*)s + 16);
        byte* data = *(uint*)((byte*)s + 20) >= 16 ? (byte*)*(int*)s : (byte*)s;
        return Encoding.ASCII.GetString(data, length);
    }

    internal static int Word(void* p, int offset) => *(int*)((byte*)p + offset);
}
