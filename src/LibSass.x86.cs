/*
 * Supplies low-level helpers that work on raw 32-bit addresses: ordering, equality, chain walking
 * and covering tests for Sass selectors, and the string, vector, tree, list and hash operations
 * beneath them. Objects are reached at fixed byte offsets. A string keeps its length at 16 and its
 * capacity at 20, and holds its text inline while the capacity stays below 16, or behind a heap
 * pointer in its first word otherwise. Selector ordering runs from complex chains through compound
 * heads down to byte-wise string comparison. Each _Reserve calls _Grow_block, then moves the
 * elements, then hands the block to _Adopt_block, and teardown tidies elements before freeing the
 * block that holds them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Only the first 32-bit word is written; the rest of the object is left as the caller passed
	/// it.
	/// </summary>
	internal unsafe static void construct(LibSassNet.CallbackManager *self)
	{
		*(int *)self = 0;
	}

	/// <summary>
	/// Does nothing, so the failure paths in push_back and the in-place constructors that call it
	/// release no memory.
	/// </summary>
	internal unsafe static void delete(void *pointer, void *place)
	{
	}

	/// <summary>
	/// Copies the parent's first word into the iterator; a null parent leaves the iterator
	/// unchanged.
	/// </summary>
	internal unsafe static void _Adopt(std._Iterator_base12 *self, std._Container_base12 *_Parent)
	{
		if (_Parent != null)
		{
			*(int *)self = *(int *)_Parent;
		}
	}

	/// <summary>
	/// Tears the error down through the exception overload of _Tidy, treating the object as its
	/// exception base.
	/// </summary>
	internal unsafe static void destroy(std.runtime_error *self)
	{
		_Tidy((std.exception *)self);
	}

	/// <summary>
	/// Holds pi once czd has run, since Acos(-1) is pi, about 3.14159; until then it stays 0.
	/// </summary>
	internal static double ym;

	internal static void czd()
	{
		ym = Math.Acos(-1.0);
	}

	internal unsafe static void destroy(std.cu *self)
	{
	}

	/// <summary>
	/// The caller passes the outer object; the sub-object 104 bytes in gets destroy and then the
	/// ios_base destructor, in that order.
	/// </summary>
	internal unsafe static void __vbaseDtor(std.cu *self)
	{
		std.cu *b = (std.cu *)((nint)self + 104);
		destroy(b);
		_Ios_base_dtor((std.ios_base *)b);
	}

	/// <summary>
	/// Frees the heap buffer of the string held 12 bytes into the state, if it has one, and leaves
	/// that string empty.
	/// </summary>
	internal unsafe static void destroy(Sass.ParserState *self)
	{
		_Tidy((std.basic_string *)((nint)self + 12), true, 0u);
	}

	/// <summary>
	/// A shared value that specificity returns for every selector, whatever the selector contains.
	/// </summary>
	internal static uint _Plain_specificity;

	internal unsafe static uint specificity(Sass.Selector *self)
	{
		return _Plain_specificity;
	}

	/// <summary>
	/// Copies the simple selector's flag bytes at offsets 64 and 65 onto the bytes 16 and 15 before
	/// self. A flag is only ever set to 1 here and never cleared, so once any added selector raises
	/// it, it stays raised.
	/// </summary>
	internal unsafe static void _Propagate_flags(Sass.Compound_Selector *self, Sass.Simple_Selector *s)
	{
		if (*(byte *)((nint)s + 64) != 0)
		{
			*(sbyte *)((nint)self - 16) = 1;
		}
		if (*(byte *)((nint)s + 65) != 0)
		{
			*(sbyte *)((nint)self - 15) = 1;
		}
	}

	/// <summary>
	/// Begin and end words of the element vector are equal exactly when the compound holds no
	/// simple selectors.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool empty(Sass.Compound_Selector *self)
	{
		return *(int *)((nint)self + 84) == *(int *)((nint)self + 88);
	}

	/// <summary>
	/// Lexicographic order over the simple selectors. The first pair that differs decides, and when
	/// one list runs out first, self is less only if self is the shorter one. Example: [a] &lt; [a,
	/// b] is true, [a, b] &lt; [a] is false, and two equal lists give false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool op_LessThan(Sass.Compound_Selector *self, Sass.Compound_Selector *rhs)
	{
		int first = *(int *)((nint)self + 84);
		int first2 = *(int *)((nint)rhs + 84);
		int last = *(int *)((nint)self + 88);
		int last2 = *(int *)((nint)rhs + 88);
		for (; first != last && first2 != last2; first += 4, first2 += 4)
		{
			// Each 4-byte slot points at a simple selector, and only the string 80 bytes into it
			// takes part in the comparison.
			std.basic_string *text = (std.basic_string *)(*(int *)first + 80);
			std.basic_string *text2 = (std.basic_string *)(*(int *)first2 + 80);
			if (op_LessThan(text, text2))
			{
				return true;
			}
			if (op_LessThan(text2, text))
			{
				return false;
			}
		}
		return first == last && first2 != last2;
	}

	/// <summary>
	/// Returns the tail when self's combinator word is 0 and its head compound is empty, otherwise
	/// self. Only one leading link is skipped, even if the next link also matches.
	/// </summary>
	internal unsafe static Sass.Complex_Selector *_Skip_empty_descendant(Sass.Complex_Selector *self)
	{
		if (*(int *)((nint)self + 80) == 0 && empty((Sass.Compound_Selector *)*(int *)((nint)self + 84)))
		{
			return (Sass.Complex_Selector *)*(int *)((nint)self + 88);
		}
		return self;
	}

	/// <summary>
	/// A smaller combinator value wins first; then the heads are compared in both directions, so
	/// equal heads fall through to the next link. If every shared link ties, the shorter chain is
	/// less. Equal chains give false, so the result is a strict order.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool op_LessThan(Sass.Complex_Selector *self, Sass.Complex_Selector *rhs)
	{
		// As in op_Equality, a leading descendant link with an empty head is skipped on each side.
		Sass.Complex_Selector *link = _Skip_empty_descendant(self);
		Sass.Complex_Selector *link2 = _Skip_empty_descendant(rhs);
		while (link != null && link2 != null)
		{
			int combinator = *(int *)((nint)link + 80);
			int combinator2 = *(int *)((nint)link2 + 80);
			if (combinator != combinator2)
			{
				// Combinators compare as plain integers, so the numeric order of the enum values
				// sets the order of the selectors.
				return combinator < combinator2;
			}
			Sass.Compound_Selector *head = (Sass.Compound_Selector *)*(int *)((nint)link + 84);
			Sass.Compound_Selector *head2 = (Sass.Compound_Selector *)*(int *)((nint)link2 + 84);
			if (op_LessThan(head, head2))
			{
				return true;
			}
			if (op_LessThan(head2, head))
			{
				return false;
			}
			link = (Sass.Complex_Selector *)*(int *)((nint)link + 88);
			link2 = (Sass.Complex_Selector *)*(int *)((nint)link2 + 88);
		}
		return link == null && link2 != null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool op_Equality(Sass.Complex_Selector *self, Sass.Complex_Selector *rhs)
	{
		Sass.Complex_Selector *link = self;
		Sass.Complex_Selector *link2 = rhs;
		// A leading link with combinator 0 whose head is empty is skipped on each side
		// independently, so such a prefix does not affect equality.
		if (*(int *)((nint)self + 80) == 0 && empty((Sass.Compound_Selector *)*(int *)((nint)self + 84)))
		{
			link = (Sass.Complex_Selector *)*(int *)((nint)self + 88);
		}
		if (*(int *)((nint)rhs + 80) == 0 && empty((Sass.Compound_Selector *)*(int *)((nint)rhs + 84)))
		{
			link2 = (Sass.Complex_Selector *)*(int *)((nint)rhs + 88);
		}
		// Links must match pairwise on combinator and on head via op_Equality. The selectors are equal
		// only when both chains end at the same length.
		while (link != null)
		{
			if (link2 == null)
			{
				return false;
			}
			if (*(int *)((nint)link + 80) != *(int *)((nint)link2 + 80))
			{
				return false;
			}
			Sass.Compound_Selector *head = (Sass.Compound_Selector *)*(int *)((nint)link2 + 84);
			// Heads must match under the compound op_Equality, which needs the same count and
			// equal strings at each position, not just the absence of an order between them.
			if (!op_Equality((Sass.Compound_Selector *)*(int *)((nint)link + 84), head))
			{
				return false;
			}
			link = (Sass.Complex_Selector *)*(int *)((nint)link + 88);
			link2 = (Sass.Complex_Selector *)*(int *)((nint)link2 + 88);
		}
		return link2 == null;
	}

	/// <summary>
	/// Order matters: [a, b] and [b, a] differ. Two empty compounds are equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool op_Equality(Sass.Compound_Selector *self, Sass.Compound_Selector *rhs)
	{
		int first = *(int *)((nint)self + 84);
		int first2 = *(int *)((nint)rhs + 84);
		// count is a byte span, which is why the loop below advances 4 bytes per element.
		int count = *(int *)((nint)self + 88) - first;
		if (count != *(int *)((nint)rhs + 88) - first2)
		{
			return false;
		}
		for (int offset = 0; offset < count; offset += 4)
		{
			if (!op_Equality((std.basic_string *)(*(int *)(first + offset) + 80), (std.basic_string *)(*(int *)(first2 + offset) + 80)))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Ordering depends only on the two chains, through op_LessThan.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool op_FunctionCall(Sass.Complex_Selector_Pointer_Compare *self, Sass.Complex_Selector *pLeft, Sass.Complex_Selector *pRight)
	{
		return op_LessThan(pLeft, pRight);
	}

	/// <summary>
	/// Counts the links recursively through the tail word at offset 88. A lone link gives 1 and a
	/// three-link chain gives 3; the recursion is as deep as the chain is long.
	/// </summary>
	internal unsafe static uint length(Sass.Complex_Selector *self)
	{
		Sass.Complex_Selector *tail = (Sass.Complex_Selector *)*(int *)((nint)self + 88);
		if (tail == null)
		{
			return 1u;
		}
		return length(tail) + 1u;
	}

	/// <summary>
	/// Follows the tails to the final link and returns that link's head compound; a chain of one
	/// link returns its own head.
	/// </summary>
	internal unsafe static Sass.Compound_Selector *last_head(Sass.Complex_Selector *self)
	{
		Sass.Complex_Selector *tail = (Sass.Complex_Selector *)*(int *)((nint)self + 88);
		if (tail != null)
		{
			do
			{
				self = tail;
				tail = (Sass.Complex_Selector *)*(int *)((nint)self + 88);
			}
			while (tail != null);
		}
		return (Sass.Compound_Selector *)*(int *)((nint)self + 84);
	}

	/// <summary>
	/// Uses the same walk as last_head but returns the final link itself.
	/// </summary>
	internal unsafe static Sass.Complex_Selector *last(Sass.Complex_Selector *self)
	{
		Sass.Complex_Selector *tail = (Sass.Complex_Selector *)*(int *)((nint)self + 88);
		if (tail != null)
		{
			do
			{
				self = tail;
				tail = (Sass.Complex_Selector *)*(int *)((nint)self + 88);
			}
			while (tail != null);
		}
		return self;
	}

	/// <summary>
	/// Appends innermost after the final link and writes combinator onto that final link, not onto
	/// innermost, because the combinator joins the final link to its new tail. Any tail that
	/// innermost already has stays attached.
	/// </summary>
	internal unsafe static void set_innermost(Sass.Complex_Selector *self, Sass.Complex_Selector *innermost, Sass.Complex_Selector.Combinator combinator)
	{
		Sass.Complex_Selector *tail = (Sass.Complex_Selector *)*(int *)((nint)self + 88);
		if (tail != null)
		{
			do
			{
				self = tail;
				tail = (Sass.Complex_Selector *)*(int *)((nint)self + 88);
			}
			while (tail != null);
		}
		*(int *)((nint)self + 88) = (int)innermost;
		*(int *)((nint)self + 80) = (int)combinator;
	}

	/// <summary>
	/// Copies flags the same way as the Compound_Selector overload, from a complex selector into
	/// the list's flag bytes before self.
	/// </summary>
	internal unsafe static void _Propagate_flags(Sass.Selector_List *self, Sass.Complex_Selector *c)
	{
		if (*(byte *)((nint)c + 64) != 0)
		{
			*(sbyte *)((nint)self - 16) = 1;
		}
		if (*(byte *)((nint)c + 65) != 0)
		{
			*(sbyte *)((nint)self - 15) = 1;
		}
	}

	/// <summary>
	/// True when self covers every complex selector of sub, tested one at a time. An empty sub
	/// gives true without looking at self.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool covers(Sass.Selector_List *self, Sass.Selector_List *sub)
	{
		uint index = 0u;
		std.vector_Complex_Selector_ptr *elements = (std.vector_Complex_Selector_ptr *)((nint)sub + 84);
		// Count is the byte distance from begin to end shifted right by 2, one 4-byte pointer per
		// element: begin 1000 and end 1012 give 3.
		uint count = (uint)(*(int *)((nint)elements + 4) - *(int *)elements >> 2);
		if (index < count)
		{
			do
			{
				Sass.Complex_Selector **element = (Sass.Complex_Selector **)((int)(index * 4u) + *(int *)elements);
				if (!covers(self, (Sass.Complex_Selector *)*(int *)element))
				{
					return false;
				}
				index = index + 1u;
			}
			while (index < count);
		}
		return true;
	}

	/// <summary>
	/// True as soon as any complex selector of self covers sub through the three-argument covers,
	/// called with 0 as its last argument. An empty self gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool covers(Sass.Selector_List *self, Sass.Complex_Selector *sub)
	{
		int last = *(int *)((nint)self + 88);
		for (int ptr = *(int *)((nint)self + 84); ptr != last; ptr += 4)
		{
			if (covers((Sass.Complex_Selector *)*(int *)ptr, sub, 0))
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool dbw(Sass.Number *self)
	{
		// Both vectors, at 84/88 and at 96/100, must be empty, judged by begin equal to end.
		if (*(int *)((nint)self + 84) == *(int *)((nint)self + 88) && *(int *)((nint)self + 96) == *(int *)((nint)self + 100))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Treats the object as a string and frees its heap buffer if it has one.
	/// </summary>
	internal unsafe static void destroy(std.dj *self)
	{
		_Tidy((std.basic_string *)self, true, 0u);
	}

	/// <summary>
	/// Starts as an empty inline string and then copies all of _Right; assign clamps the count of
	/// uint.MaxValue to _Right's length.
	/// </summary>
	[SpecialName]
	internal unsafe static std.basic_string *construct(std.basic_string *self, std.basic_string *_Right)
	{
		*(int *)((nint)self + 16) = 0;
		*(int *)((nint)self + 20) = 0;
		// Length and capacity are zeroed before _Tidy runs, so it never reads leftover memory.
		_Tidy(self, false, 0u);
		assign(self, _Right, 0u, uint.MaxValue);
		return self;
	}

	/// <summary>
	/// Leaves an empty string: capacity 15, length 0, and a zero in byte 0.
	/// </summary>
	internal unsafe static std.basic_string *construct(std.basic_string *self)
	{
		*(int *)((nint)self + 16) = 0;
		*(int *)((nint)self + 20) = 0;
		_Tidy(self, false, 0u);
		return self;
	}

	/// <summary>
	/// Measures _Ptr up to its zero byte and copies that many bytes. _Ptr must not be null, because
	/// its first byte is read.
	/// </summary>
	internal unsafe static std.basic_string *construct(std.basic_string *self, sbyte *_Ptr)
	{
		*(int *)((nint)self + 16) = 0;
		*(int *)((nint)self + 20) = 0;
		_Tidy(self, false, 0u);
		uint length;
		if (*_Ptr == 0)
		{
			length = 0u;
		}
		else
		{
			sbyte *terminator;
			for (terminator = _Ptr; *terminator != 0; terminator++)
			{
			}
			// Length is the distance to the zero byte: for "abc" the terminator sits 3 bytes on,
			// which gives 3.
			length = (uint)(int)((nint)terminator - (nint)_Ptr);
		}
		assign(self, _Ptr, length);
		return self;
	}

	/// <summary>
	/// Move-constructs: the object starts empty and takes _Right's content through _Assign_rv,
	/// which leaves _Right empty.
	/// </summary>
	internal unsafe static std.basic_string *construct_rv(std.basic_string *self, std.basic_string *_Right)
	{
		*(int *)((nint)self + 16) = 0;
		*(int *)((nint)self + 20) = 0;
		_Tidy(self, false, 0u);
		_Assign_rv(self, _Right);
		return self;
	}

	/// <summary>
	/// Self-assignment changes nothing. Otherwise self's heap buffer is freed before _Right's
	/// content is taken over, and _Right is left empty.
	/// </summary>
	internal unsafe static std.basic_string *op_Assign(std.basic_string *self, std.basic_string *_Right)
	{
		if ((nint)self != (nint)_Right)
		{
			_Tidy(self, true, 0u);
			_Assign_rv(self, _Right);
		}
		return self;
	}

	internal unsafe static void destroy(std.basic_string *self)
	{
		_Tidy(self, true, 0u);
	}

	/// <summary>
	/// Resets a string to inline form with capacity 15. When _Built is set and the string has a
	/// heap buffer, the first _Newsize bytes are copied back inline before the buffer is freed.
	/// Then the length becomes _Newsize and a zero is written after it, so _Newsize must be at most
	/// 15 to fit inline.
	/// </summary>
	internal unsafe static void _Tidy(std.basic_string *self, bool _Built, uint _Newsize)
	{
		if (_Built && (uint)*(int *)((nint)self + 20) >= 16u)
		{
			sbyte *ptr = (sbyte *)*(int *)self;
			if (_Newsize != 0u)
			{
				// The inline area begins at the object itself, so this copy overwrites the pointer
				// word, whose value ptr already holds for the delete below.
				memmove(self, ptr, _Newsize);
			}
			delete(ptr);
		}
		*(int *)((nint)self + 20) = 15;
		*(int *)((nint)self + 16) = (int)_Newsize;
		*(sbyte *)((nint)self + (int)_Newsize) = 0;
	}

	/// <summary>
	/// Copies up to _Count bytes of _Right starting at _Roff, with the count clamped to what
	/// remains: length 10, _Roff 4 and _Count 100 copy 6 bytes. _Roff must not exceed _Right's
	/// length, because the subtraction is unsigned.
	/// </summary>
	internal unsafe static std.basic_string *assign(std.basic_string *self, std.basic_string *_Right, uint _Roff, uint _Count)
	{
		uint length = (uint)*(int *)((nint)_Right + 16) - _Roff;
		if (_Count > length)
		{
			_Count = length;
		}
		sbyte *ptr;
		// A capacity of 16 or more means the text is behind the pointer in the first word; below
		// that it is inline at the object's start.
		if ((uint)*(int *)((nint)_Right + 20) >= 16u)
		{
			ptr = (sbyte *)*(int *)_Right;
		}
		else
		{
			ptr = (sbyte *)_Right;
		}
		return assign(self, ptr + _Roff, _Count);
	}

	internal unsafe static std.basic_string *assign(std.basic_string *self, sbyte *_Ptr, uint _Count)
	{
		uint capacity = (uint)*(int *)((nint)self + 20);
		sbyte *data;
		// A longer text gets a new heap buffer, filled before the old one is freed, so _Ptr may
		// point into self.
		if (_Count > capacity)
		{
			// Capacity is rounded up by or-ing in the low four bits: a count of 20 gives 20 | 15 =
			// 31, and one more byte for the terminator makes a 32-byte allocation.
			capacity = _Count | 15u;
			data = (sbyte *)@new(capacity + 1u);
			memmove(data, _Ptr, _Count);
			_Tidy(self, true, 0u);
			*(int *)self = (int)data;
			*(int *)((nint)self + 20) = (int)capacity;
		}
		else
		{
			// The text fits, so it is overwritten in place; memmove tolerates _Ptr overlapping
			// self's own buffer.
			if (capacity >= 16u)
			{
				data = (sbyte *)*(int *)self;
			}
			else
			{
				data = (sbyte *)self;
			}
			memmove(data, _Ptr, _Count);
		}
		*(int *)((nint)self + 16) = (int)_Count;
		data[_Count] = 0;
		return self;
	}

	/// <summary>
	/// Three-way comparison of both whole texts: negative, zero or positive as self orders before,
	/// equal to or after _Right.
	/// </summary>
	internal unsafe static int compare(std.basic_string *self, std.basic_string *_Right)
	{
		uint length = (uint)*(int *)((nint)_Right + 16);
		sbyte *data;
		if ((uint)*(int *)((nint)_Right + 20) >= 16u)
		{
			data = (sbyte *)*(int *)_Right;
		}
		else
		{
			data = (sbyte *)_Right;
		}
		return compare(self, 0u, (uint)*(int *)((nint)self + 16), data, length);
	}

	internal unsafe static int compare(std.basic_string *self, sbyte *_Ptr)
	{
		uint length;
		if (*_Ptr == 0)
		{
			length = 0u;
		}
		else
		{
			sbyte *terminator;
			for (terminator = _Ptr; *terminator != 0; terminator++)
			{
			}
			length = (uint)(int)((nint)terminator - (nint)_Ptr);
		}
		return compare(self, 0u, (uint)*(int *)((nint)self + 16), _Ptr, length);
	}

	/// <summary>
	/// Compares at most _N0 bytes of self starting at _Off against _Count bytes at _Ptr. Callers
	/// use only the sign of the result.
	/// </summary>
	internal unsafe static int compare(std.basic_string *self, uint _Off, uint _N0, sbyte *_Ptr, uint _Count)
	{
		uint length = (uint)*(int *)((nint)self + 16) - _Off;
		// _N0 is clamped to the bytes after _Off: length 5, _Off 2 and _N0 10 give 3.
		if (_N0 > length)
		{
			_N0 = length;
		}
		byte *data;
		if ((uint)*(int *)((nint)self + 20) >= 16u)
		{
			data = (byte *)*(int *)self;
		}
		else
		{
			data = (byte *)self;
		}
		// The first differing byte decides, unsigned; when one side is a prefix of the other, the
		// shorter orders first.
		return new ReadOnlySpan<byte>(data + _Off, (int)_N0).SequenceCompareTo(new ReadOnlySpan<byte>(_Ptr, (int)_Count));
	}

	internal unsafe static void destroy(std.dp *self)
	{
		_Tidy(self);
	}

	internal unsafe static void destroy(std.dq *self)
	{
		_Tidy(self);
	}

	/// <summary>
	/// Copies _Right's begin, end and capacity-end words and then zeroes them in _Right. The buffer
	/// changes owner without any element being copied, and _Right becomes an empty vector.
	/// </summary>
	internal unsafe static std.vector_string *construct_rv(std.vector_string *self, std.vector_string *_Right)
	{
		*(int *)self = 0;
		*(int *)((nint)self + 4) = 0;
		*(int *)((nint)self + 8) = 0;
		_Swap_all((std._Container_base0 *)self, (std._Container_base0 *)_Right);
		*(int *)self = *(int *)_Right;
		*(int *)((nint)self + 4) = *(int *)((nint)_Right + 4);
		*(int *)((nint)self + 8) = *(int *)((nint)_Right + 8);
		*(int *)_Right = 0;
		*(int *)((nint)_Right + 4) = 0;
		*(int *)((nint)_Right + 8) = 0;
		return self;
	}

	/// <summary>
	/// Has an empty body, so the calls to it in clear and in the _Tidy overloads change nothing.
	/// </summary>
	internal unsafe static void _Orphan_all(std._Container_base0 *self)
	{
	}

	internal unsafe static void _Swap_all(std._Container_base0 *self, std._Container_base0 *_Right)
	{
	}

	/// <summary>
	/// Appends by moving, so _Val is left empty afterwards. Growth happens before the slot at end
	/// is filled, and only when end has reached capacity-end.
	/// </summary>
	internal unsafe static void push_back(std.vector_string *self, std.basic_string *_Val)
	{
		uint end = (uint)*(int *)((nint)self + 4);
		// When _Val points into this object's own storage, only its index is kept, because _Reserve may
		// move the storage. The source is found again from the new base after growing, so the copy
		// never reads the old buffer.
		bool insideStorage = (nuint)(nint)_Val < end && (uint)*(int *)self <= (nuint)(nint)_Val;
		if (insideStorage)
		{
			// Elements are 24 bytes. With storage at 2000 and _Val at 2048, index is 2, and after
			// growth the source is the new base plus 48.
			nint index = ((nint)_Val - *(int *)self) / 24;
			if ((int)end == *(int *)((nint)self + 8))
			{
				_Reserve(self, 1u);
			}
			std.basic_string *source = (std.basic_string *)(index * 24 + *(int *)self);
			std.basic_string *slot = (std.basic_string *)*(int *)((nint)self + 4);
			// The slot is first made an empty inline string so that _Assign_rv can take over the
			// source's content.
			bool constructed = false;
			try
			{
				if (slot != null)
				{
					*(int *)((nint)slot + 16) = 0;
					*(int *)((nint)slot + 20) = 0;
					_Tidy(slot, false, 0u);
					_Assign_rv(slot, source);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete(slot, slot);
				}
			}
			*(int *)((nint)self + 4) = *(int *)((nint)self + 4) + 24;
		}
		else
		{
			if ((int)end == *(int *)((nint)self + 8))
			{
				_Reserve(self, 1u);
			}
			std.basic_string *slot2 = (std.basic_string *)*(int *)((nint)self + 4);
			bool constructed2 = false;
			try
			{
				if (slot2 != null)
				{
					*(int *)((nint)slot2 + 16) = 0;
					*(int *)((nint)slot2 + 20) = 0;
					_Tidy(slot2, false, 0u);
					_Assign_rv(slot2, _Val);
				}
				constructed2 = true;
			}
			finally
			{
				if (!constructed2)
				{
					delete(slot2, slot2);
				}
			}
			*(int *)((nint)self + 4) = *(int *)((nint)self + 4) + 24;
		}
	}

	/// <summary>
	/// When _Grow_block returns a block, its capacity is in elements. The strings are moved into
	/// the block, the emptied originals are tidied, and the block is passed to _Adopt_block with
	/// the end of the moved range and its size of capacity * 24 bytes.
	/// </summary>
	internal unsafe static void _Reserve(std.vector_string *self, uint _Count)
	{
		byte *ptr = _Grow_block(self, _Count, 24u, out uint capacity);
		if (ptr != null)
		{
			std.basic_string *first = (std.basic_string *)*(int *)self;
			std.basic_string *last = (std.basic_string *)*(int *)((nint)self + 4);
			std.basic_string *end = _Uninitialized_move(first, last, (std.basic_string *)ptr, null);
			_Destroy(self, first, last);
			_Adopt_block(self, ptr, end, capacity * 24u);
		}
	}

	internal unsafe static void destroy(std.vector_string *self)
	{
		_Tidy(self);
	}

	internal unsafe static std.du *end(std.vector_string *self, std.du *b)
	{
		*(int *)b = *(int *)((nint)self + 4);
		return b;
	}

	/// <summary>
	/// Byte distance divided by the 24-byte string size: 72 bytes hold 3 strings.
	/// </summary>
	internal unsafe static uint size(std.vector_string *self)
	{
		return (uint)((*(int *)((nint)self + 4) - *(int *)self) / 24);
	}

	/// <summary>
	/// Tidies every string but keeps the block, so the capacity is unchanged and end returns to
	/// begin.
	/// </summary>
	internal unsafe static void clear(std.vector_string *self)
	{
		_Orphan_all((std._Container_base0 *)self);
		_Destroy(self, (std.basic_string *)*(int *)self, (std.basic_string *)*(int *)((nint)self + 4));
		*(int *)((nint)self + 4) = *(int *)self;
	}

	internal unsafe static uint size(std.dc *self)
	{
		return (uint)(*(int *)((nint)self + 4) - *(int *)self >> 2);
	}

	internal unsafe static void _Propagate_flags(Sass.df *self, Sass.Simple_Selector *element)
	{
	}

	internal unsafe static void destroy(std.vector_Simple_Selector_ptr *self)
	{
		_Tidy(self);
	}

	/// <summary>
	/// The head node, held in the map's first word, serves as the end position.
	/// </summary>
	internal unsafe static std.eo *end(std.map_string *self, std.eo *b)
	{
		*(int *)b = *(int *)self;
		return b;
	}

	/// <summary>
	/// Frees only the block whose pointer is in the first word, which for the trees built here is
	/// the head node; _Erase walks the other nodes.
	/// </summary>
	internal unsafe static void destroy(std.set_Complex_Selector_ptr *self)
	{
		delete((void *)*(int *)self);
	}

	internal unsafe static void destroy(std.eq *self)
	{
		delete((void *)*(int *)self);
	}

	internal unsafe static void destroy(std.er *self)
	{
		delete((void *)*(int *)self);
	}

	/// <summary>
	/// Moves _Right into self; callers tidy self first. Inline text is copied byte by byte,
	/// terminator included, while a heap buffer is handed over by copying its pointer and clearing
	/// _Right's pointer word. Length and capacity follow.
	/// </summary>
	internal unsafe static void _Assign_rv(std.basic_string *self, std.basic_string *_Right)
	{
		if ((uint)*(int *)((nint)_Right + 20) < 16u)
		{
			// Example: a length of 5 copies 6 bytes, the text and its zero.
			uint length = (uint)(*(int *)((nint)_Right + 16) + 1);
			if (length != 0u)
			{
				memmove(self, _Right, length);
			}
		}
		else
		{
			sbyte **place = (sbyte **)self;
			bool constructed = false;
			try
			{
				if (self != null)
				{
					*(int *)self = *(int *)_Right;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete(place, self);
				}
			}
			*(int *)_Right = 0;
		}
		*(int *)((nint)self + 16) = *(int *)((nint)_Right + 16);
		*(int *)((nint)self + 20) = *(int *)((nint)_Right + 20);
		// With _Built false, _Right is reset to an empty inline string without freeing anything,
		// because the buffer now belongs to self.
		_Tidy(_Right, false, 0u);
	}

	/// <summary>
	/// Stores in b the address one past the last character, in the inline area or the heap buffer
	/// as the capacity decides.
	/// </summary>
	internal unsafe static std.bp *end(std.basic_string *self, std.bp *b)
	{
		sbyte *data;
		if ((uint)*(int *)((nint)self + 20) >= 16u)
		{
			data = (sbyte *)*(int *)self;
		}
		else
		{
			data = (sbyte *)self;
		}
		*(int *)b = (int)(*(int *)((nint)self + 16) + (nint)data);
		return b;
	}

	/// <summary>
	/// When bit 0 of the word at offset 60 is set, the block starting at eback is freed. The get
	/// and put areas are then cleared, the word at 56 is zeroed and bit 0 is cleared, so a second
	/// call frees nothing.
	/// </summary>
	internal unsafe static void _Tidy(std.basic_stringbuf *self)
	{
		if ((*(int *)((nint)self + 60) & 1) != 0)
		{
			if (pptr((std.basic_streambuf *)self) != null)
			{
				epptr((std.basic_streambuf *)self);
			}
			else
			{
				egptr((std.basic_streambuf *)self);
			}
			eback((std.basic_streambuf *)self);
			delete(eback((std.basic_streambuf *)self));
		}
		setg((std.basic_streambuf *)self, 0, 0, 0);
		setp((std.basic_streambuf *)self, 0, 0);
		*(int *)((nint)self + 56) = 0;
		*(int *)((nint)self + 60) = *(int *)((nint)self + 60) & -2;
	}

	/// <summary>
	/// The get-area pointers are at offsets 4, 8 and 12 and the put-area pointers at 16, 20 and 24,
	/// as setg and setp write them.
	/// </summary>
	internal unsafe static sbyte *eback(std.basic_streambuf *self)
	{
		return (sbyte *)*(int *)((nint)self + 4);
	}

	internal unsafe static sbyte *egptr(std.basic_streambuf *self)
	{
		return (sbyte *)*(int *)((nint)self + 12);
	}

	internal unsafe static sbyte *pptr(std.basic_streambuf *self)
	{
		return (sbyte *)*(int *)((nint)self + 20);
	}

	internal unsafe static sbyte *epptr(std.basic_streambuf *self)
	{
		return (sbyte *)*(int *)((nint)self + 24);
	}

	internal unsafe static void setg(std.basic_streambuf *self, int _First, int _Next, int _End)
	{
		*(int *)((nint)self + 4) = _First;
		*(int *)((nint)self + 8) = _Next;
		*(int *)((nint)self + 12) = _End;
	}

	/// <summary>
	/// The put start and the current put position both become _First, so the put area starts empty.
	/// </summary>
	internal unsafe static void setp(std.basic_streambuf *self, int _First, int _End)
	{
		*(int *)((nint)self + 16) = _First;
		*(int *)((nint)self + 20) = _First;
		*(int *)((nint)self + 24) = _End;
	}

	/// <summary>
	/// Frees the block in the first word if there is one and zeroes the begin, end and capacity-end
	/// words, so a second call does nothing. No element teardown runs, unlike the vector_string
	/// overload.
	/// </summary>
	internal unsafe static void _Tidy(std.dp *self)
	{
		if (*(int *)self != 0)
		{
			_Orphan_all((std._Container_base0 *)self);
			delete((void *)*(int *)self);
			*(int *)self = 0;
			*(int *)((nint)self + 4) = 0;
			*(int *)((nint)self + 8) = 0;
		}
	}

	/// <summary>
	/// Same as the dp overload.
	/// </summary>
	internal unsafe static void _Tidy(std.dq *self)
	{
		if (*(int *)self != 0)
		{
			_Orphan_all((std._Container_base0 *)self);
			delete((void *)*(int *)self);
			*(int *)self = 0;
			*(int *)((nint)self + 4) = 0;
			*(int *)((nint)self + 8) = 0;
		}
	}

	internal unsafe static void _Tidy(std.ds *self)
	{
		if (*(int *)self != 0)
		{
			_Orphan_all((std._Container_base0 *)self);
			delete((void *)*(int *)self);
			*(int *)self = 0;
			*(int *)((nint)self + 4) = 0;
			*(int *)((nint)self + 8) = 0;
		}
	}

	internal unsafe static void _Tidy(std.dt *self)
	{
		if (*(int *)self != 0)
		{
			_Orphan_all((std._Container_base0 *)self);
			delete((void *)*(int *)self);
			*(int *)self = 0;
			*(int *)((nint)self + 4) = 0;
			*(int *)((nint)self + 8) = 0;
		}
	}

	/// <summary>
	/// Tidies each 24-byte string in [_First, _Last), freeing heap buffers; the block that holds
	/// them stays allocated.
	/// </summary>
	internal unsafe static void _Destroy(std.vector_string *self, std.basic_string *_First, std.basic_string *_Last)
	{
		for (std.basic_string *ptr = _First; (nint)ptr != (nint)_Last; ptr = (std.basic_string *)((nint)ptr + 24))
		{
			_Tidy(ptr, true, 0u);
		}
	}

	/// <summary>
	/// The strings are tidied before the block is freed, so their heap buffers are released too.
	/// </summary>
	internal unsafe static void _Tidy(std.vector_string *self)
	{
		if (*(int *)self != 0)
		{
			_Orphan_all((std._Container_base0 *)self);
			_Destroy(self, (std.basic_string *)*(int *)self, (std.basic_string *)*(int *)((nint)self + 4));
			delete((void *)*(int *)self);
			*(int *)self = 0;
			*(int *)((nint)self + 4) = 0;
			*(int *)((nint)self + 8) = 0;
		}
	}

	internal unsafe static void destroy(std.fj *self)
	{
		_Tidy(self);
	}

	internal unsafe static uint size(std.vector_Simple_Selector_ptr *self)
	{
		return (uint)(*(int *)((nint)self + 4) - *(int *)self >> 2);
	}

	/// <summary>
	/// Appends a copy of the pointer *_Val. An argument inside the vector's own storage is read
	/// again through its index after growth, as in the vector_string overload.
	/// </summary>
	internal unsafe static void push_back(std.vector_Simple_Selector_ptr *self, Sass.Simple_Selector **_Val)
	{
		uint end = (uint)*(int *)((nint)self + 4);
		bool insideStorage = (nuint)(nint)_Val < end && (uint)*(int *)self <= (nuint)(nint)_Val;
		if (insideStorage)
		{
			// Example: storage at 4000 and _Val at 4008 give index 2, so the source is the new
			// base plus 8 after _Reserve.
			nint index = (nint)_Val - *(int *)self >> 2;
			if ((int)end == *(int *)((nint)self + 8))
			{
				_Reserve(self, 1u);
			}
			Sass.Simple_Selector **source = (Sass.Simple_Selector **)(index * 4 + *(int *)self);
			Sass.Simple_Selector **slot = (Sass.Simple_Selector **)*(int *)((nint)self + 4);
			bool constructed = false;
			try
			{
				if (slot != null)
				{
					*(int *)slot = *(int *)source;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete(slot, slot);
				}
			}
			*(int *)((nint)self + 4) = *(int *)((nint)self + 4) + 4;
		}
		else
		{
			if ((int)end == *(int *)((nint)self + 8))
			{
				_Reserve(self, 1u);
			}
			Sass.Simple_Selector **slot2 = (Sass.Simple_Selector **)*(int *)((nint)self + 4);
			if (slot2 != null)
			{
				*(int *)slot2 = *(int *)_Val;
			}
			*(int *)((nint)self + 4) = *(int *)((nint)self + 4) + 4;
		}
	}

	/// <summary>
	/// Pointers are plain values, so one memmove copies them and the old elements need no teardown
	/// before _Adopt_block takes the new block.
	/// </summary>
	internal unsafe static void _Reserve(std.vector_Simple_Selector_ptr *self, uint _Count)
	{
		byte *ptr = _Grow_block(self, _Count, 4u, out uint capacity);
		if (ptr != null)
		{
			Sass.Simple_Selector **end = _Uninit_move((Sass.Simple_Selector **)*(int *)self, (Sass.Simple_Selector **)*(int *)((nint)self + 4), (Sass.Simple_Selector **)ptr, null, null, default(std._Scalar_ptr_iterator_tag));
			_Adopt_block(self, ptr, end, capacity * 4u);
		}
	}

	/// <summary>
	/// Frees only the pointer array; the selectors it points at are not freed.
	/// </summary>
	internal unsafe static void _Tidy(std.vector_Simple_Selector_ptr *self)
	{
		if (*(int *)self != 0)
		{
			_Orphan_all((std._Container_base0 *)self);
			delete((void *)*(int *)self);
			*(int *)self = 0;
			*(int *)((nint)self + 4) = 0;
			*(int *)((nint)self + 8) = 0;
		}
	}

	/// <summary>
	/// Frees a subtree. Each round recurses into the right child at offset 8, steps to the left
	/// child at offset 0 and frees the current node, so recursion follows right branches only. A
	/// node with byte 13 set ends the walk, so a call on the head frees nothing.
	/// </summary>
	internal unsafe static void _Erase(std.ej *self, std.set_Complex_Selector_ptr_node *_Rootnode)
	{
		std.set_Complex_Selector_ptr_node *next = _Rootnode;
		if (*(sbyte *)((nint)_Rootnode + 13) == 0)
		{
			do
			{
				_Erase(self, (std.set_Complex_Selector_ptr_node *)*(int *)((nint)next + 8));
				next = (std.set_Complex_Selector_ptr_node *)*(int *)next;
				delete(_Rootnode);
				_Rootnode = next;
			}
			while (*(sbyte *)((nint)next + 13) == 0);
		}
	}

	internal unsafe static std.ft *dfg(std.ft *self, std.ft *b)
	{
		return b;
	}

	internal unsafe static uint size(std.vector_Complex_Selector_ptr *self)
	{
		return (uint)(*(int *)((nint)self + 4) - *(int *)self >> 2);
	}

	/// <summary>
	/// Takes raw node memory from _Allocate and returns the same pointer, now set up as an empty
	/// tree's head.
	/// </summary>
	internal unsafe static void *_Head_node(void *node)
	{
		// The head of an empty tree is its own left, parent and right, and the only node marked as
		// the end.
		*(int *)node = (int)node;
		*(int *)((nint)node + 4) = (int)node;
		*(int *)((nint)node + 8) = (int)node;
		*(byte *)((nint)node + 12) = 1;
		*(byte *)((nint)node + 13) = 1;
		return node;
	}

	internal unsafe static std.set_string_node *_Buyheadnode(std.fy *self)
	{
		return (std.set_string_node *)_Head_node(_Allocate(1u, (std.set_string_node *)null));
	}

	/// <summary>
	/// Zeroes both words and then stores a freshly allocated head node of 40 bytes; the second word
	/// stays 0 for the empty set.
	/// </summary>
	internal unsafe static std.set_string *construct(std.set_string *self, std.fc *_Parg, std.fa *_Al)
	{
		*(int *)self = 0;
		*(int *)((nint)self + 4) = 0;
		*(int *)self = (int)_Buyheadnode((std.fy *)self);
		return self;
	}

	internal unsafe static std.map_string *construct(std.map_string *self, std.fc *_Parg, std.ga *_Al)
	{
		*(int *)self = 0;
		*(int *)((nint)self + 4) = 0;
		*(int *)self = (int)_Buyheadnode((std.gc *)self);
		return self;
	}

	internal unsafe static std.map_string_node *_Buyheadnode(std.gc *self)
	{
		return (std.map_string_node *)_Head_node(_Allocate(1u, (std.map_string_node *)null));
	}

	/// <summary>
	/// Two iterators are equal when they hold the same node pointer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool op_Equality(std.ca *self, std.ca *_Right)
	{
		return *(int *)self == *(int *)_Right;
	}

	internal unsafe static void destroy(std.gg *self)
	{
		delete((void *)*(int *)self);
	}

	/// <summary>
	/// Maps mode bits to state bits: mode bit 1 absent sets 4, bit 2 absent sets 2, bit 8 sets 8
	/// and bit 4 sets 16. Example: mode 3 gives 0, mode 1 gives 2, and mode 12 gives 4 | 2 | 8 | 16
	/// = 30.
	/// </summary>
	internal unsafe static int _Getstate(std.basic_stringbuf *self, int _Mode)
	{
		int state = (_Mode & 1) != 0 ? 0 : 4;
		if ((_Mode & 2) == 0)
		{
			state |= 2;
		}
		if ((_Mode & 8) != 0)
		{
			state |= 8;
		}
		if ((_Mode & 4) != 0)
		{
			state |= 16;
		}
		return state;
	}

	internal unsafe static std.bq *construct(std.bq *self, sbyte *_Parg, std._Container_base0 *_Pstring)
	{
		*(int *)self = (int)_Parg;
		return self;
	}

	internal unsafe static void _Tidy(std.fj *self)
	{
		if (*(int *)self != 0)
		{
			_Orphan_all((std._Container_base0 *)self);
			delete((void *)*(int *)self);
			*(int *)self = 0;
			*(int *)((nint)self + 4) = 0;
			*(int *)((nint)self + 8) = 0;
		}
	}

	/// <summary>
	/// Builds an empty set the same way as the set_string constructor, with a 20-byte head node.
	/// </summary>
	internal unsafe static std.set_Complex_Selector_ptr *construct(std.set_Complex_Selector_ptr *self, Sass.Complex_Selector_Pointer_Compare *comparer, std.fq *_Al)
	{
		*(int *)self = 0;
		*(int *)((nint)self + 4) = 0;
		*(int *)self = (int)_Buyheadnode((std.fs *)self);
		return self;
	}

	internal unsafe static std.set_Complex_Selector_ptr_node *_Buyheadnode(std.fs *self)
	{
		return (std.set_Complex_Selector_ptr_node *)_Head_node(_Allocate(1u, (std.set_Complex_Selector_ptr_node *)null));
	}

	internal unsafe static void deallocate(std.fs *self, std.set_Complex_Selector_ptr_node *_Pnode)
	{
		delete(_Pnode);
	}

	internal unsafe static std.fv *construct(std.fv *self, std.set_Complex_Selector_ptr_node *_Pnode, std.fu *_Plist)
	{
		*(int *)self = (int)_Pnode;
		return self;
	}

	internal unsafe static void deallocate(std.fy *self, std.set_string_node *_Pnode)
	{
		delete(_Pnode);
	}

	internal unsafe static std.set_string_const_iterator *construct(std.set_string_const_iterator *self, std.set_string_node *_Pnode, std.fz *_Plist)
	{
		*(int *)self = (int)_Pnode;
		return self;
	}

	internal unsafe static void deallocate(std.gc *self, std.map_string_node *_Pnode)
	{
		delete(_Pnode);
	}

	internal unsafe static std.bv *construct(std.bv *self, std.basic_string *_Parg, std._Container_base0 *_Pvector)
	{
		*(int *)self = (int)_Parg;
		return self;
	}

	internal unsafe static std.ge *construct(std.ge *self, std.map_string_node *_Pnode, std.gd *_Plist)
	{
		*(int *)self = (int)_Pnode;
		return self;
	}

	/// <summary>
	/// Moves end back to begin without freeing the block, so the capacity is kept.
	/// </summary>
	internal unsafe static void clear(std.fj *self)
	{
		_Orphan_all((std._Container_base0 *)self);
		*(int *)((nint)self + 4) = *(int *)self;
	}

	/// <summary>
	/// Walks the tree as the pointer-set _Erase does, but tidies each node's string at offset 16
	/// before freeing the node, so its heap text is released.
	/// </summary>
	internal unsafe static void _Erase(std.set_string *self, std.set_string_node *_Rootnode)
	{
		std.set_string_node *next = _Rootnode;
		if (*(sbyte *)((nint)_Rootnode + 13) == 0)
		{
			do
			{
				_Erase(self, (std.set_string_node *)*(int *)((nint)next + 8));
				next = (std.set_string_node *)*(int *)next;
				_Tidy((std.basic_string *)((nint)_Rootnode + 16), true, 0u);
				delete(_Rootnode);
				_Rootnode = next;
			}
			while (*(sbyte *)((nint)next + 13) == 0);
		}
	}

	/// <summary>
	/// Walks the tree as the set_string overload does; only the string at offset 16 of each node is
	/// tidied before the node is freed.
	/// </summary>
	internal unsafe static void _Erase(std.map_string *self, std.map_string_node *_Rootnode)
	{
		std.map_string_node *next = _Rootnode;
		if (*(sbyte *)((nint)_Rootnode + 13) == 0)
		{
			do
			{
				_Erase(self, (std.map_string_node *)*(int *)((nint)next + 8));
				next = (std.map_string_node *)*(int *)next;
				_Tidy((std.basic_string *)((nint)_Rootnode + 16), true, 0u);
				delete(_Rootnode);
				_Rootnode = next;
			}
			while (*(sbyte *)((nint)next + 13) == 0);
		}
	}

	internal unsafe static std.cd *construct(std.cd *self, std.gh *_Pnode, std.gi *_Plist)
	{
		*(int *)self = (int)_Pnode;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool op_Equality(std.basic_string *_Left, std.basic_string *_Right)
	{
		uint length = (uint)*(int *)((nint)_Right + 16);
		sbyte *data;
		if ((uint)*(int *)((nint)_Right + 20) >= 16u)
		{
			data = (sbyte *)*(int *)_Right;
		}
		else
		{
			data = (sbyte *)_Right;
		}
		// Equal exactly when the comparison gives 0; op_LessThan below treats a negative result as
		// less-than.
		return compare(_Left, 0u, (uint)*(int *)((nint)_Left + 16), data, length) == 0;
	}

	/// <summary>
	/// Byte order, with a prefix first: "ab" &lt; "abc" and "ab" &lt; "b" are both true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool op_LessThan(std.basic_string *_Left, std.basic_string *_Right)
	{
		uint length = (uint)*(int *)((nint)_Right + 16);
		sbyte *data;
		if ((uint)*(int *)((nint)_Right + 20) >= 16u)
		{
			data = (sbyte *)*(int *)_Right;
		}
		else
		{
			data = (sbyte *)_Right;
		}
		return compare(_Left, 0u, (uint)*(int *)((nint)_Left + 16), data, length) < 0;
	}

	internal unsafe static void delete(void *np, Sass.Memory_Manager *mem_mgr)
	{
		// remove runs before delete, so it sees the node while its memory is still valid.
		remove(mem_mgr, (Sass.AST_Node *)np);
		delete(np);
	}

	/// <summary>
	/// Finds the first entry equal to np, shifts the following pointers down one slot over it and
	/// moves end back by 4. Example: removing B from [A, B, C] leaves [A, C]. When np is absent,
	/// nothing changes.
	/// </summary>
	internal unsafe static void remove(Sass.Memory_Manager *self, Sass.AST_Node *np)
	{
		Sass.AST_Node **last = (Sass.AST_Node **)*(int *)((nint)self + 4);
		for (Sass.AST_Node **ptr = (Sass.AST_Node **)*(int *)self; (nint)ptr != (nint)last; ptr = (Sass.AST_Node **)((nint)ptr + 4))
		{
			if (*(int *)ptr == (int)np)
			{
				_Uninit_move((Sass.AST_Node **)((nint)ptr + 4), last, ptr, null, null, default(std._Scalar_ptr_iterator_tag));
				*(int *)((nint)self + 4) = (int)last - 4;
				return;
			}
		}
	}

	internal unsafe static void destroy(std.ev *self, sbyte **_Ptr)
	{
	}

	internal unsafe static std.set_Complex_Selector_ptr_node *_Allocate(uint _Count, std.set_Complex_Selector_ptr_node *hint)
	{
		void *result = null;
		if (_Count != 0u)
		{
			// Keeps _Count * 20 within 32 bits: 214748364 * 20 = 4294967280, and one more would
			// wrap to a small size. Over the limit, or when allocation returns null, _Xbad_alloc is called
			// and null is returned. A zero count returns null without allocating.
			if (_Count > 214748364u)
			{
				_Xbad_alloc();
				return null;
			}
			result = @new(_Count * 20u);
			if (result == null)
			{
				_Xbad_alloc();
				return null;
			}
		}
		return (std.set_Complex_Selector_ptr_node *)result;
	}

	/// <summary>
	/// Same limits as the 20-byte node overload: 107374182 * 40 = 4294967280 still fits in 32 bits.
	/// </summary>
	internal unsafe static std.set_string_node *_Allocate(uint _Count, std.set_string_node *hint)
	{
		void *result = null;
		if (_Count != 0u)
		{
			if (_Count > 107374182u)
			{
				_Xbad_alloc();
				return null;
			}
			result = @new(_Count * 40u);
			if (result == null)
			{
				_Xbad_alloc();
				return null;
			}
		}
		return (std.set_string_node *)result;
	}

	/// <summary>
	/// 97612893 * 44 = 4294967292 is the largest multiple of 44 that fits in 32 bits.
	/// </summary>
	internal unsafe static std.map_string_node *_Allocate(uint _Count, std.map_string_node *hint)
	{
		void *result = null;
		if (_Count != 0u)
		{
			if (_Count > 97612893u)
			{
				_Xbad_alloc();
				return null;
			}
			result = @new(_Count * 44u);
			if (result == null)
			{
				_Xbad_alloc();
				return null;
			}
		}
		return (std.map_string_node *)result;
	}

	internal unsafe static void erase(std._Hash *self, std.list_iterator _Plist)
	{
		// Unlinks the node from the list at the start of the hash, which lowers the list's count,
		// and frees it.
		delete(_Unlinknode((std.list *)self, _Plist));
	}

	/// <summary>
	/// Splices a node out of a circular doubly linked list that keeps next at offset 0 and previous
	/// at offset 4. The neighbours are joined, the count at self + 4 drops by one, and the detached
	/// node is returned for the caller to free.
	/// </summary>
	internal unsafe static void *_Unlinknode(std.list *self, std.list_const_iterator _Where)
	{
		int node = _Where._Ptr;
		int next = *(int *)node;
		int prev = *(int *)(node + 4);
		*(int *)prev = next;
		*(int *)(next + 4) = prev;
		*(int *)((nint)self + 4) = *(int *)((nint)self + 4) - 1;
		return (void *)node;
	}

	/// <summary>
	/// Rebuilds when the list's count divided by the bucket count exceeds the maximum load at
	/// offset 28. Below 512 buckets the count grows eightfold, and below 536870911 it doubles;
	/// larger counts stay as they are. Example: 8 buckets, a maximum load of 1.0 and 9 elements
	/// give 1.125, so 64 buckets follow.
	/// </summary>
	internal unsafe static void _Check_size(std._Hash *self)
	{
		float maxLoad = *(float *)((nint)self + 28);
		uint bucketCount = (uint)*(int *)((nint)self + 24);
		if (maxLoad < (float)((uint)*(int *)((nint)self + 4) / (float)bucketCount))
		{
			uint buckets = bucketCount;
			if (buckets < 512u)
			{
				buckets <<= 3;
			}
			else if (buckets < 536870911u)
			{
				buckets <<= 1;
			}
			_Init(self, buckets);
			_Reinsert(self);
		}
	}

	/// <summary>
	/// Fills every word of a fresh array with the list head, frees the old array and records begin,
	/// end, capacity-end, the mask _Buckets - 1 and the bucket count. The mask acts as a modulus
	/// only for power-of-two counts. Example: 64 buckets give mask 63 and a 512-byte array.
	/// </summary>
	internal unsafe static void _Init(std._Hash *self, uint _Buckets)
	{
		// Two words a bucket, its first and last node, both the list head while it is empty.
		int *buckets = (int *)@new(_Buckets * 8u);
		for (uint i = 0u; i < _Buckets * 2u; i++)
		{
			buckets[i] = *(int *)self;
		}
		delete((void *)*(int *)((nint)self + 8));
		*(int *)((nint)self + 8) = (int)buckets;
		*(int *)((nint)self + 12) = (int)buckets + (int)(_Buckets * 8u);
		*(int *)((nint)self + 16) = (int)buckets + (int)(_Buckets * 8u);
		*(int *)((nint)self + 20) = (int)(_Buckets - 1u);
		*(int *)((nint)self + 24) = (int)_Buckets;
	}

	internal unsafe static void _Reinsert(std._Hash *self)
	{
		int head = *(int *)self;
		int node = *(int *)head;
		int buckets = *(int *)((nint)self + 8);
		uint mask = (uint)*(int *)((nint)self + 20);
		// The chain is taken off the list, then each node is hung back after the last node of its
		// bucket, or at the end of the list when its bucket is still empty.
		*(int *)head = head;
		*(int *)(head + 4) = head;
		while (node != head)
		{
			int next = *(int *)node;
			// The bucket is the hash word at node offset 8 masked: 106 & 63 = 42, and bucket[0]
			// and bucket[1] are that bucket's first and last nodes.
			int *bucket = (int *)(buckets + (int)((uint)*(int *)(node + 8) & mask) * 8);
			int position = head;
			if (bucket[0] != head)
			{
				// position is the node after the bucket's last one, so inserting before it keeps
				// that bucket's nodes next to each other in the list.
				position = *(int *)bucket[1];
			}
			int prev = *(int *)(position + 4);
			*(int *)node = position;
			*(int *)(node + 4) = prev;
			*(int *)prev = node;
			*(int *)(position + 4) = node;
			if (bucket[0] == head)
			{
				bucket[0] = node;
			}
			bucket[1] = node;
			node = next;
		}
	}

	/// <summary>
	/// Same appending rules as the Simple_Selector pointer overload, applied to node pointers.
	/// </summary>
	internal unsafe static void push_back(std.vector_AST_Node_ptr *self, Sass.AST_Node **_Val)
	{
		uint end = (uint)*(int *)((nint)self + 4);
		bool insideStorage = (nuint)(nint)_Val < end && (uint)*(int *)self <= (nuint)(nint)_Val;
		if (insideStorage)
		{
			nint index = (nint)_Val - *(int *)self >> 2;
			if ((int)end == *(int *)((nint)self + 8))
			{
				_Reserve(self, 1u);
			}
			Sass.AST_Node **source = (Sass.AST_Node **)(index * 4 + *(int *)self);
			Sass.AST_Node **slot = (Sass.AST_Node **)*(int *)((nint)self + 4);
			bool constructed = false;
			try
			{
				if (slot != null)
				{
					*(int *)slot = *(int *)source;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete(slot, slot);
				}
			}
			*(int *)((nint)self + 4) = *(int *)((nint)self + 4) + 4;
		}
		else
		{
			if ((int)end == *(int *)((nint)self + 8))
			{
				_Reserve(self, 1u);
			}
			Sass.AST_Node **slot2 = (Sass.AST_Node **)*(int *)((nint)self + 4);
			if (slot2 != null)
			{
				*(int *)slot2 = *(int *)_Val;
			}
			*(int *)((nint)self + 4) = *(int *)((nint)self + 4) + 4;
		}
	}

	internal unsafe static void _Reserve(std.vector_AST_Node_ptr *self, uint _Count)
	{
		byte *ptr = _Grow_block(self, _Count, 4u, out uint capacity);
		if (ptr != null)
		{
			Sass.AST_Node **end = _Uninit_move((Sass.AST_Node **)*(int *)self, (Sass.AST_Node **)*(int *)((nint)self + 4), (Sass.AST_Node **)ptr, null, null, default(std._Scalar_ptr_iterator_tag));
			_Adopt_block(self, ptr, end, capacity * 4u);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool includes(std.set_string_iterator _First1, std.set_string_iterator _Last1, std.set_string_iterator _First2, std.set_string_iterator _Last2, std.ci _Pred)
	{
		return _Includes(_First1, _Last1, _First2, _Last2, _Pred);
	}

	/// <summary>
	/// In-order successor in a tree whose nodes keep left at 0, parent at 4 and right at 8, with
	/// byte 13 marking the head. With a real right child, the result is that child's leftmost
	/// descendant. Otherwise the walk climbs while the node is its parent's right child and returns
	/// the parent it reaches, which is the head after the largest node.
	/// </summary>
	internal unsafe static int _Tree_next(int node)
	{
		int next = *(int *)(node + 8);
		if (*(sbyte *)(next + 13) == 0)
		{
			while (*(sbyte *)(*(int *)next + 13) == 0)
			{
				next = *(int *)next;
			}
			return next;
		}
		while (*(sbyte *)((next = *(int *)(node + 4)) + 13) == 0 && node == *(int *)(next + 8))
		{
			node = next;
		}
		return next;
	}

	/// <summary>
	/// Merge test on two sorted ranges: true when every string of the second range also appears in
	/// the first. Each round advances the first range, and the second advances only on a match.
	/// Example: {a, b, d} and {b, d} give true; {a, b, d} and {c} give false once c is found to be
	/// less than d.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool _Includes(std.set_string_iterator _First1, std.set_string_const_iterator _Last1, std.set_string_const_iterator _First2, std.set_string_const_iterator _Last2, std.ci _Pred)
	{
		int first1 = _First1._Ptr;
		int first2 = _First2._Ptr;
		while (first1 != _Last1._Ptr && first2 != _Last2._Ptr)
		{
			std.basic_string *value = (std.basic_string *)(first1 + 16);
			std.basic_string *value2 = (std.basic_string *)(first2 + 16);
			if (op_LessThan(value2, value))
			{
				return false;
			}
			if (!op_LessThan(value, value2))
			{
				first2 = _Tree_next(first2);
			}
			first1 = _Tree_next(first1);
		}
		return first2 == _Last2._Ptr;
	}

	/// <summary>
	/// Copy-constructs a string at _Ptr from _Val; a null _Ptr builds nothing.
	/// </summary>
	internal unsafe static void construct(std.fa *self, std.basic_string *_Ptr, std.basic_string *_Val)
	{
		std.basic_string *place = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*(int *)((nint)_Ptr + 16) = 0;
				*(int *)((nint)_Ptr + 20) = 0;
				_Tidy(_Ptr, false, 0u);
				assign(_Ptr, _Val, 0u, uint.MaxValue);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(place, _Ptr);
			}
		}
	}

	/// <summary>
	/// Tidies the node's string at offset 16 and then frees the node.
	/// </summary>
	internal unsafe static void _Freenode(std.map_string *self, std.map_string_node *_Newnode)
	{
		_Tidy((std.basic_string *)((nint)_Newnode + 16), true, 0u);
		delete(_Newnode);
	}

	/// <summary>
	/// Move-constructs each 24-byte string into _Dest in order, leaves the sources empty and
	/// returns the end of the filled range.
	/// </summary>
	internal unsafe static std.basic_string *_Uninitialized_move(std.basic_string *_First, std.basic_string *_Last, std.basic_string *_Dest, std.fb *_Al)
	{
		return _Uninit_move(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
	}

	internal unsafe static std.basic_string *_Uninit_move(std.basic_string *_First, std.basic_string *_Last, std.basic_string *_Dest, std.fb *_Al, std._Nonscalar_ptr_iterator_tag tag)
	{
		for (; (nint)_First != (nint)_Last; _First = (std.basic_string *)((nint)_First + 24))
		{
			construct_rv(_Dest, _First);
			_Dest = (std.basic_string *)((nint)_Dest + 24);
		}
		return _Dest;
	}

	/// <summary>
	/// Builds a copy of b at _Ptr through assign, so b keeps its text; a null _Ptr builds nothing.
	/// </summary>
	internal unsafe static void construct_rv(std.fa *self, std.basic_string *_Ptr, std.basic_string *b)
	{
		std.basic_string *place = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*(int *)((nint)_Ptr + 16) = 0;
				*(int *)((nint)_Ptr + 20) = 0;
				_Tidy(_Ptr, false, 0u);
				assign(_Ptr, b, 0u, uint.MaxValue);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(place, _Ptr);
			}
		}
	}

	internal unsafe static std.basic_string *_Uninitialized_copy(std.basic_string *_First, std.basic_string *_Last, std.basic_string *_Dest, std.fb *_Al)
	{
		return _Uninit_copy(_First, _Last, _Dest, _Al, 0, default(std._Nonscalar_ptr_iterator_tag));
	}

	/// <summary>
	/// Copy-constructs each string into _Dest, keeps the sources unchanged and returns the end of
	/// the filled range.
	/// </summary>
	internal unsafe static std.basic_string *_Uninit_copy(std.basic_string *_First, std.basic_string *_Last, std.basic_string *_Dest, std.fb *_Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
	{
		for (; (nint)_First != (nint)_Last; _First = (std.basic_string *)((nint)_First + 24))
		{
			construct(_Dest, _First);
			_Dest = (std.basic_string *)((nint)_Dest + 24);
		}
		return _Dest;
	}

	internal unsafe static std.list_iterator *_Uninitialized_copy(std.list_iterator *_First, std.list_iterator *_Last, std.list_iterator *_Dest, std.gj *_Al)
	{
		return _Uninit_copy(_First, _Last, _Dest, _Al, 0, default(std._Nonscalar_ptr_iterator_tag));
	}

	/// <summary>
	/// Iterators are plain 4-byte values, so one memmove copies the range and the end of the
	/// destination is returned.
	/// </summary>
	internal unsafe static std.list_iterator *_Uninit_copy(std.list_iterator *_First, std.list_iterator *_Last, std.list_iterator *_Dest, std.gj *_Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
	{
		uint byteCount = (uint)((nint)_Last - (nint)_First);
		return (std.list_iterator *)((nint)memmove(_Dest, _First, byteCount) + (int)byteCount);
	}

	internal unsafe static Sass.Simple_Selector **_Uninit_move(Sass.Simple_Selector **_First, Sass.Simple_Selector **_Last, Sass.Simple_Selector **_Dest, std.fp *allocator, Sass.Simple_Selector **destHint, std._Scalar_ptr_iterator_tag tag)
	{
		// The byte count is the element count times 4: a distance of 12 bytes gives 3 pointers and
		// 12 bytes copied.
		uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
		return (Sass.Simple_Selector **)((nint)memmove(_Dest, _First, byteCount) + (int)byteCount);
	}

	internal unsafe static Sass.AST_Node **_Uninit_move(Sass.AST_Node **_First, Sass.AST_Node **_Last, Sass.AST_Node **_Dest, std.hb *allocator, Sass.AST_Node **destHint, std._Scalar_ptr_iterator_tag tag)
	{
		uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
		return (Sass.AST_Node **)((nint)memmove(_Dest, _First, byteCount) + (int)byteCount);
	}
}
