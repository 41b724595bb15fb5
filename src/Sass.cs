/*
 * Empty structs that act as distinct pointer types, so Module1 overloads such as construct or
 * op_Equality are picked by the kind of block passed; fields are reached by byte offset, not
 * through these declarations.
 */
namespace Sass
{
    internal struct AST_Node { }
    internal struct Block { }
    internal struct Bubble { }
    internal struct Complex_Selector
    {
        /// <summary>
        /// No members are named; callers cast plain integers to it, as the tests pass 1.
        /// </summary>
        internal enum Combinator { }
    }
    internal struct Complex_Selector_Pointer_Compare { }
    internal struct Compound_Selector { }
    internal struct Cssize { }
    internal struct Expression { }
    internal struct LcsCollectionComparator { }
    internal struct Listize { }
    internal struct Node { }
    internal struct Number { }
    internal struct Parameter { }
    internal struct Parser
    {
        internal struct Syntactic_Context { }
    }
    internal struct ParserState { }
    internal struct Selector { }
    internal struct Selector_List { }
    internal struct Selector_Reference { }
    internal struct Simple_Selector { }
    internal struct Statement { }
    internal struct String { }
    internal struct df { }
    internal struct Memory_Manager { }
    internal struct ni { }
}
