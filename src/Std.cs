using System.Runtime.InteropServices;

// The C++ library instantiations the program was compiled with (the checked STL of VC9 with
// _SECURE_SCL): vectors, the map's tree and their checked iterators, the allocators and tag types
// that only steer overloads, and MFC's CList and CArray as the code reads them. 32-bit layouts:
//
// - A vector is 24 bytes: +0 the pointer to its _Aux_cont (whose first word points back to the
//   vector), +4 the aux allocator, +8 the element allocator, +12 _Myfirst, +16 _Mylast, +20 _Myend.
//   Several names below are the same shape (vectors of different element types); each is declared
//   as the code names it.
// - A checked iterator is 8 bytes: +0 the pointer to its container's _Aux_cont (0 when it belongs
//   to no container), +4 the position. Its base classes are the first 4 bytes.
// - The destructor chain of a vector runs through _Vector_val (12 bytes: up to the element
//   allocator) and _Container_base_aux_alloc_real (8 bytes: aux pointer and aux allocator).
// - The map's tree is 32 bytes: +0 aux, +4 aux allocator, +8 comparator, +12 node allocator,
//   +16 node-pointer allocator, +20 value allocator, +24 _Myhead, +28 _Mysize. Its nodes are 24
//   bytes: left +0, parent +4, right +8, value +12 (a CString key and a 4-byte value), colour +20,
//   nil flag +21.
// - Allocators, comparators and tags hold no data: 1 byte, no fields (the code declares tag locals
//   without assigning them, which needs a struct with no fields).

namespace std
{
    // Tags.
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct _Different_checked_iterator_base_type_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct _Unchanged_checked_iterator_base_type_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct _Nonscalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct _Scalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct _Range_checked_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct _Undefined_move_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct forward_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct random_access_iterator_tag { }

    // Allocators (no state).
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct AllocatorRef { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct DocumentAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct DoubleAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct ElementAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct AuxContAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct Element2dAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct DragAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct ComboBoxAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct ValueAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct Point3dAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct Point2dAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct Vector3dAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct Vector2dAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct TpFaceAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct IntAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct DsObjectAllocator { }

    /// <summary>
    /// The container's auxiliary object: its one word points back to the container, so checked
    /// iterators that hold the same _Aux_cont belong to the same container.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal unsafe struct _Aux_cont
    {
        [FieldOffset(0)] internal _Container_base_aux* _Mycontainer;
    }

    /// <summary>
    /// Any container seen through its checked base: the aux pointer at +0, and for vectors the
    /// first and last element pointers at +12 (_Myfirst) and +16 (_Mylast) that the iterator
    /// range checks read.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal unsafe struct _Container_base_aux
    {
        [FieldOffset(0)] internal _Aux_cont* _Myownedaux;
        [FieldOffset(12)] internal void* _Myfirst;
        [FieldOffset(16)] internal void* _Mylast;
    }

    /// <summary>
    /// The checked iterator's base: the container's _Aux_cont, or null for no container.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal unsafe struct _Iterator_base_aux
    {
        [FieldOffset(0)] internal _Aux_cont* _Myaux;
    }

    // Vectors (24 bytes).
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct ComboBoxVector { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct ConfigTabVector { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct DocumentVector { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct DoubleVector { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct ValueVector { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct CDialogVector { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct Point3dVector { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct Point2dVector { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct DsObjectVector { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct IntVector { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct Vector3dVector { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct Vector2dVector { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct TpFaceVector { }

    /// <summary>
    /// vector&lt;Element2dA*&gt;: allocator at +8, first +12, last +16, end of storage +20.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal unsafe struct Element2dVector
    {
        [FieldOffset(8)] internal Element2dAllocator _Alval;
        [FieldOffset(12)] internal DevSdk.File.Element2dA** _Myfirst;
        [FieldOffset(16)] internal DevSdk.File.Element2dA** _Mylast;
        [FieldOffset(20)] internal DevSdk.File.Element2dA** _Myend;
    }

    /// <summary>
    /// vector&lt;UndoUnit*&gt;: allocator at +8, first +12, last +16, end of storage +20.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal unsafe struct UndoUnitVector
    {
        [FieldOffset(8)] internal AllocatorRef _Alval;
        [FieldOffset(12)] internal DevSdk.Ut.UndoUnit** _Myfirst;
        [FieldOffset(16)] internal DevSdk.Ut.UndoUnit** _Mylast;
        [FieldOffset(20)] internal DevSdk.Ut.UndoUnit** _Myend;
    }

    /// <summary>
    /// vector&lt;stDrag*&gt; (the document's data units): allocator at +8, first +12, last +16,
    /// end of storage +20.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal unsafe struct DragVector
    {
        [FieldOffset(8)] internal DragAllocator _Alval;
        [FieldOffset(12)] internal stDrag** _Myfirst;
        [FieldOffset(16)] internal stDrag** _Mylast;
        [FieldOffset(20)] internal stDrag** _Myend;
    }

    // A vector's _Vector_val (12 bytes) and _Container_base_aux_alloc_real (8 bytes), destructor
    // chain only.
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal unsafe struct ComboBoxContainer { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct ComboBoxContainerBase { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal unsafe struct ContainerProxyOwner { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct ContainerBaseAuxAllocReal { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal unsafe struct DocumentVectorVal { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct DocumentContainerBase { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal unsafe struct TabVectorHolder { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct TabVectorAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal unsafe struct DoubleVectorVal { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct DoubleContainerBase { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal unsafe struct UndoUnitVectorVal { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct UndoUnitContainerBase { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal unsafe struct Element2dVectorVal { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct Element2dContainerBase { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal unsafe struct DragVectorVal { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct DragContainerBase { }

    // Checked iterators (8 bytes) and their bases (4 bytes).
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct ComboBoxConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct ComboBoxIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct ComboBoxRandomIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct ComboBoxIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct DoubleIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct DoubleIteratorRef { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct Element2dConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct Element2dIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct ConfigTabIteratorWrapper { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct DoubleIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct DoubleIteratorCore { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct ValueConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct ValueIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct ValueIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct ValueIteratorCore { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct UndoUnitConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct UndoUnitIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct UndoUnitIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct UndoUnitIteratorCore { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct Element2dVectorIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct DragIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct Element2dVectorIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct Element2dVectorIteratorCore { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct DragIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct DragIteratorCore { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct Point3dConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct Point2dConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct Vector3dConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct Vector2dConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct TpFaceConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct IntConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct DsObjectConstIterator { }

    /// <summary>
    /// vector&lt;Element2dA*&gt;::const_iterator: container link at +0, position at +4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal unsafe struct Element2dVectorConstIterator
    {
        [FieldOffset(4)] internal DevSdk.File.Element2dA** _Myptr;
    }

    /// <summary>
    /// vector&lt;stDrag*&gt;::const_iterator: container link at +0, position at +4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal unsafe struct DragConstIterator
    {
        [FieldOffset(4)] internal stDrag** _Myptr;
    }

    // Elements: pair<int, CString> (the int at +0, the string at +4).
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct ValueEntry { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct IntStringPair { }
}

// vector<CWnd*> and its iterators and allocator.
[StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct CWndVector { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct CWndAllocator { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct CWndIterator { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct CWndIteratorWrapper { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct CWndIteratorBase { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct CWndIteratorCore { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal unsafe struct CWndVectorVal { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct CWndContainerBase { }

// vector<DlgConfigTab*>'s iterator and its bases.
[StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct ConfigTabIterator { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct ConfigTabIteratorBase { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct ConfigTabIteratorCore { }

/// <summary>
/// MFC's CList of 4-byte values: +0 vtable, +4 head node, +8 tail node, +12 count, +16 free
/// list, +20 the chain of allocated blocks (CPlex, each starting with the next block's address),
/// +24 block size. A node is { next, previous, value }.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal unsafe struct NodeList
{
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal unsafe struct CNode { }
}

/// <summary>
/// The owner that DestroyListOwner tears down: a CList of the same shape as NodeList.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)] internal unsafe struct ListOwner { }

/// <summary>
/// MFC's opaque list position (really a node pointer).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct __POSITION { }

/// <summary>
/// MFC's CArray of ribbon element pointers: +0 vtable, +4 data, +8 size, +12 capacity, +16 grow-by.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)] internal unsafe struct RibbonElementArray { }

/// <summary>
/// The map's tree (map&lt;CString, 4-byte value&gt;): aux +0, aux allocator +4, comparator +8,
/// node allocator +12, node-pointer allocator +16, value allocator +20, the nil head +24, the
/// element count +28.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 32)]
internal unsafe struct StringMapTree
{
    [FieldOffset(24)] internal TreeNod._Node* _Myhead;
    [FieldOffset(28)] internal uint _Mysize;

    /// <summary>
    /// Tree iterator: container link at +0, node at +4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal unsafe struct const_iterator
    {
        [FieldOffset(4)] internal TreeNod._Node* _Ptr;
    }

    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal unsafe struct iterator
    {
        [FieldOffset(4)] internal TreeNod._Node* _Ptr;
    }
}

// The map (StringMap) and the tree's destructor chain: _Tree_val (TreeVal), _Tree_ptr (TreePtr),
// _Tree_nod (TreeNod), the map traits (MapTraits) and the aux base (TreeContainerBase).
[StructLayout(LayoutKind.Sequential, Size = 32)] internal unsafe struct StringMap { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct TreeVal { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal unsafe struct TreePtr { }

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal unsafe struct TreeNod
{
    /// <summary>
    /// Left +0, parent +4, right +8, value +12 (8 bytes), colour +20 (0 red, 1 black), nil +21.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct _Node { }
}

[StructLayout(LayoutKind.Sequential, Size = 12)] internal unsafe struct MapTraits { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct TreeContainerBase { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct TreeNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct TreeNodePtrAllocator { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct StringMapPair { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct TreeIteratorBase { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct TreeIteratorCore { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct StringLess { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal unsafe struct StringMapPairAllocator { }
