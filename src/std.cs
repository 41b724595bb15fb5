/*
 * Empty structs give containers, strings, streams and exceptions distinct pointer types, so
 * Module1 overloads such as push_back, _Tidy and destroy differ by argument type. The four
 * iterator structs alone carry data, one 32-bit position word each. Each const variant accepts its
 * mutable counterpart through an implicit conversion that copies that word.
 */
namespace std
{
    internal struct _Container_base0 { }
    internal struct _Container_base12 { }
    internal struct _Iterator_base12 { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct set_string_iterator
    {
        /// <summary>
        /// The address is held as int because the runtime maps its heap below 2 GiB, so every block
        /// address fits a signed 32-bit word.
        /// </summary>
        internal int _Ptr;
    }
    internal struct bp { }
    internal struct bq { }
    internal struct bv { }
    internal struct list_const_iterator
    {
        internal int _Ptr;

        /// <summary>
        /// Copies just the position, so a list_iterator passes wherever a list_const_iterator is
        /// expected; no conversion runs the other way.
        /// </summary>
        public static implicit operator list_const_iterator(list_iterator b) => new list_const_iterator { _Ptr = b._Ptr };
    }
    internal struct ca { }
    internal struct cd { }
    internal struct ce { }
    internal struct list_iterator
    {
        internal int _Ptr;
    }
    internal struct ci { }
    internal struct set_string_const_iterator
    {
        internal int _Ptr;

        /// <summary>
        /// The same one-way widening as for list iterators, keeping the word unchanged.
        /// </summary>
        public static implicit operator set_string_const_iterator(set_string_iterator b) => new set_string_const_iterator { _Ptr = b._Ptr };
    }
    /// <summary>
    /// The tests give each string 24 bytes. Heap.Read takes the length from +16 and the capacity
    /// from +20, and reads the text inline at +0 while capacity is under 16, else through the
    /// pointer at +0. A 15-character string thus stays inline with capacity 15, while 16 characters
    /// move it out.
    /// </summary>
    internal struct basic_string { }
    internal struct cu { }
    internal struct dc { }
    /// <summary>
    /// The tests lay arrays out as three words: element start at +0, end at +4 and capacity end at
    /// +8, with strings 24 bytes apart. Equal +4 and +8 means the next append has to grow.
    /// </summary>
    internal struct vector_string { }
    internal struct dj { }
    internal struct basic_streambuf { }
    /// <summary>
    /// Runtime._Ios_base_dtor frees the block whose address sits at +4, then zeroes that word so a
    /// repeated teardown deletes null, which does nothing.
    /// </summary>
    internal struct ios_base { }
    internal struct basic_stringbuf { }
    internal struct dp { }
    internal struct dq { }
    internal struct ds { }
    internal struct dt { }
    internal struct du { }
    internal struct _Hash { }
    internal struct vector_Simple_Selector_ptr { }
    internal struct ej { }
    internal struct set_string { }
    internal struct map_string { }
    internal struct eo { }
    internal struct set_Complex_Selector_ptr { }
    internal struct eq { }
    internal struct er { }
    internal struct ev { }
    /// <summary>
    /// Runtime._Tidy reads a message pointer at +4 and an ownership byte at +8, and frees the
    /// message only when that byte is nonzero.
    /// </summary>
    internal struct exception { }
    internal struct fa { }
    internal struct fb { }
    internal struct fc { }
    internal struct list { }
    internal struct fj { }
    internal struct vector_Statement_ptr { }
    internal struct fo { }
    internal struct fp { }
    internal struct fq { }
    internal struct set_Complex_Selector_ptr_node { }
    internal struct fs { }
    internal struct ft { }
    internal struct fu { }
    internal struct fv { }
    internal struct vector_Complex_Selector_ptr { }
    internal struct set_string_node { }
    internal struct fy { }
    internal struct fz { }
    internal struct ga { }
    internal struct map_string_node { }
    internal struct gc { }
    internal struct gd { }
    internal struct ge { }
    internal struct gg { }
    internal struct gh { }
    internal struct gi { }
    internal struct gj { }
    internal struct gk { }
    internal struct go { }
    internal struct gu { }
    internal struct vector_AST_Node_ptr { }
    internal struct hb { }
    internal struct vector_Block_ptr { }
    internal struct vector_Syntactic_Context { }
    internal struct ll { }
    internal struct lm { }
    internal struct mn { }
    internal struct mp { }
    internal struct vector_String_ptr { }
    internal struct vector_Selector_ptr { }
    internal struct mv { }
    internal struct mw { }
    internal struct mx { }
    internal struct my { }
    internal struct na { }
    internal struct nc { }
    internal struct ne { }
    internal struct nf { }
    internal struct nh { }
    internal struct nj { }
    internal struct nl { }
    internal struct nn { }
    internal struct no { }
    internal struct nq { }
    internal struct nt { }
    internal struct nu { }
    internal struct od { }
    internal struct oe { }
    internal struct oj { }
    internal struct om { }
    internal struct os { }
    internal struct ot { }
    internal struct ov { }
    /// <summary>
    /// The tests treat +16 as an element count and +12 as a start offset, and expect pop_back to
    /// reset the offset to 0 once the count reaches zero.
    /// </summary>
    internal struct deque { }
    internal struct ox { }
    internal struct oy { }
    internal struct oz { }
    internal struct pa { }
    internal struct pb { }
    internal struct pd { }
    internal struct ph { }
    internal struct pi { }
    internal struct pl { }
    internal struct pn { }
    internal struct po { }
    internal struct pq { }
    internal struct pr { }
    internal struct pt { }
    internal struct pu { }
    internal struct pv { }
    internal struct px { }
    internal struct qa { }
    internal struct qb { }
    internal struct qc { }
    internal struct qe { }
    internal struct qf { }
    internal struct qh { }
    internal struct qi { }
    internal struct qj { }
    internal struct ql { }
    internal struct qn { }
    internal struct qo { }
    internal struct qp { }
    internal struct qv { }
    internal struct qw { }
    internal struct set_Complex_Selector { }
    internal struct map_Complex_Selector { }
    internal struct ra { }
    internal struct rb { }
    internal struct re { }
    internal struct rf { }
    internal struct set_Complex_Selector_node { }
    internal struct ri { }
    internal struct rj { }
    internal struct rk { }
    internal struct map_Complex_Selector_node { }
    internal struct rm { }
    internal struct rn { }
    internal struct ro { }
    internal struct rp { }
    internal struct rq { }
    internal struct rr { }
    internal struct rt { }
    internal struct runtime_error { }
    internal struct rw { }
    internal struct rx { }
    internal struct sa { }
    internal struct sc { }
    internal struct sd { }
}
