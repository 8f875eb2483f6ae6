/*
 * Keeps checked iterators tied to their containers, allocates and fills element storage, and
 * builds and tears down the elements of many vectors, a string-keyed map's tree and an MFC list. A
 * container's first word, _Myownedaux, is the shared state: SetIteratorContainer creates it on
 * first use and hands the same pointer to every iterator of that container, GetMyContainer follows
 * it back, and DestroyContainerProxy frees it. The per-type fill, copy and destroy wrappers mostly
 * forward to typed helpers together with tag arguments computed from their pointers. The
 * value-entry, point and vector copies build elements one by one and, if one throws, destroy what
 * they built before rethrowing. Tree copying and assignment always clear or build nodes through
 * the head node that TreeBuyHeadNode creates.
 */
using System;
using System.Runtime.InteropServices;
using std;

// The library functions the program instantiated (VC9's checked STL and MFC's CList): checked
// iterator links, allocation, construction, copying, filling and destruction of the element
// ranges of vectors, list and map. Each follows the sibling functions that call it: a vector is
// { aux +0, aux allocator +4, allocator +8, first +12, last +16, end +20 }, a checked iterator
// { the container's _Aux_cont +0, position +4 } (see src/Std.cs).
internal unsafe partial class Module1
{
    // ---- Checked iterator links ----

    /// <summary>
    /// _Iterator_base_aux(): the iterator belongs to no container.
    /// </summary>
    internal static void ConstructIteratorBaseAux(std._Iterator_base_aux* _Pit)
    {
        // A null _Myaux is the detached state: GetMyContainer checks HasContainer before following
        // this link, so a fresh iterator reports no container instead of reading through a null
        // pointer.
        _Pit->_Myaux = null;
    }

    /// <summary>
    /// Another entry point to the same construction: the iterator starts detached.
    /// </summary>
    internal static void ConstructIteratorBase(std._Iterator_base_aux* _Pit) => ConstructIteratorBaseAux(_Pit);

    /// <summary>
    /// Same as the two entry points above, reached by a different caller name.
    /// </summary>
    internal static void InitIteratorBaseAux(std._Iterator_base_aux* _Pit) => ConstructIteratorBaseAux(_Pit);

    /// <summary>
    /// _Set_container: the iterator takes the container's _Aux_cont. A container whose storage was
    /// only zeroed (its constructor never ran) gets its _Aux_cont here, pointing back to it, so
    /// its iterators still pass the same-container checks.
    /// </summary>
    internal static void SetIteratorContainer(std._Iterator_base_aux* _Pit, std._Container_base_aux* _Pcont)
    {
        // A null container detaches the iterator. It does not allocate an _Aux_cont, so passing
        // null never leaves a proxy behind.
        if (_Pcont == null)
        {
            _Pit->_Myaux = null;
            return;
        }
        // The proxy is created lazily. For example, two iterators set on a zero-filled container:
        // the first call allocates the proxy and stores it in the container, and the second finds
        // it already there and reuses it, so both end up holding the same pointer.
        if (_Pcont->_Myownedaux == null)
        {
            // Four bytes hold just the back pointer to the container, set on the next line.
            std._Aux_cont* aux = (std._Aux_cont*)@new(4U);
            aux->_Mycontainer = _Pcont;
            _Pcont->_Myownedaux = aux;
        }
        // Every iterator of one container holds this one pointer. Comparing _Myaux values is
        // therefore how two iterators can be told apart as belonging to the same container or not.
        _Pit->_Myaux = _Pcont->_Myownedaux;
    }

    /// <summary>
    /// Alias of SetIteratorContainer, with the same null and lazy-proxy behaviour.
    /// </summary>
    internal static void AdoptContainer(std._Iterator_base_aux* _Pit, std._Container_base_aux* _Pcont) => SetIteratorContainer(_Pit, _Pcont);

    /// <summary>
    /// Alias of SetIteratorContainer as well.
    /// </summary>
    internal static void AttachToContainer(std._Iterator_base_aux* _Pit, std._Container_base_aux* _Pcont) => SetIteratorContainer(_Pit, _Pcont);

    /// <summary>
    /// _Getmycont: the container reached through the iterator's _Aux_cont, or null.
    /// </summary>
    internal static std._Container_base_aux* GetMyContainer(std._Iterator_base_aux* _Pit)
    {
        // A detached iterator returns null here rather than passing a null proxy on to
        // GetContainer.
        if (!HasContainer(_Pit))
        {
            return null;
        }
        // GetContainer reads the back pointer stored in the proxy by SetIteratorContainer.
        return GetContainer(_Pit->_Myaux);
    }

    /// <summary>
    /// Alias of GetMyContainer.
    /// </summary>
    internal static std._Container_base_aux* GetIteratorContainer(std._Iterator_base_aux* _Pit) => GetMyContainer(_Pit);

    // ---- ~_Container_base_aux_alloc_real: a container's _Aux_cont is freed with it ----

    /// <summary>
    /// Frees the container's _Aux_cont (the first word) and clears the word, so a second call or a
    /// container that never had one does nothing.
    /// </summary>
    internal static void DestroyContainerProxy(std.ContainerBaseAuxAllocReal* container)
    {
        // The cast works because the proxy pointer is the container's first word in every layout
        // passed here. The wrappers below rely on that by casting their own container types to
        // this one.
        std._Container_base_aux* self = (std._Container_base_aux*)container;
        std._Aux_cont* aux = self->_Myownedaux;
        // The word is cleared before the block is freed, so the container never keeps the address
        // of freed memory.
        self->_Myownedaux = null;
        delete(aux);
    }

    /// <summary>
    /// Each of these wrappers is the proxy teardown for one container type. Each casts its
    /// container and forwards, so all share DestroyContainerProxy's rule of clearing the word and
    /// then freeing the block.
    /// </summary>
    internal static void TidyContainer(std.ComboBoxContainerBase* container) => DestroyContainerProxy((std.ContainerBaseAuxAllocReal*)container);

    internal static void ReleaseVectorBase(std.DocumentContainerBase* container) => DestroyContainerProxy((std.ContainerBaseAuxAllocReal*)container);

    internal static void DestroyDoubleVectorAux(std.DoubleContainerBase* container) => DestroyContainerProxy((std.ContainerBaseAuxAllocReal*)container);

    /// <summary>
    /// The tab vector's allocator object is passed as the container: its first word is read as the
    /// proxy.
    /// </summary>
    internal static void DestroyConfigTabVectorAux(std.TabVectorAllocator* container) => DestroyContainerProxy((std.ContainerBaseAuxAllocReal*)container);

    /// <summary>
    /// Same teardown for the CWnd pointer vector's base.
    /// </summary>
    internal static void DestroyCWndVectorAux(CWndContainerBase* container) => DestroyContainerProxy((std.ContainerBaseAuxAllocReal*)container);

    internal static void DestroyElement2dVectorAux(std.Element2dContainerBase* container) => DestroyContainerProxy((std.ContainerBaseAuxAllocReal*)container);

    internal static void DestroyDragVectorAux(std.DragContainerBase* container) => DestroyContainerProxy((std.ContainerBaseAuxAllocReal*)container);

    /// <summary>
    /// Same teardown for the undo-unit pointer vector's base.
    /// </summary>
    internal static void DestroyUndoUnitVectorAux(std.UndoUnitContainerBase* container) => DestroyContainerProxy((std.ContainerBaseAuxAllocReal*)container);

    // ---- vector::_Xlen: reserving past max_size ----

    internal static void ThrowConfigTabVectorTooLong() => ThrowVectorTooLong();

    /// <summary>
    /// Every too-long error shares ThrowVectorTooLong; the element type makes no difference to what
    /// is thrown.
    /// </summary>
    internal static void ThrowCWndVectorTooLong() => ThrowVectorTooLong();

    internal static void ThrowElement2dVectorTooLong() => ThrowVectorTooLong();

    internal static void ThrowDragVectorTooLong() => ThrowVectorTooLong();

    // ---- _Allocate(count, T*): count elements from operator new ----
    // A count whose byte size does not fit in 32 bits is std::bad_alloc. A zero count still gets
    // a block of its own.

    internal static DevSdk.Ut.UndoUnit** AllocateUndoUnitPointers(uint _Count, int _Ty)
    {
        // The test divides instead of multiplying, so it cannot overflow itself. For example,
        // _Count 0x40000000 gives MaxValue/_Count = 3, which is below 4, so it throws; _Count
        // 0x3FFFFFFF gives 4, so it passes and asks for 0xFFFFFFFC bytes.
        if (_Count != 0U && uint.MaxValue / _Count < 4U)
        {
            // The failure surfaces as OutOfMemoryException carrying the message "bad allocation",
            // not as a null return.
            throw new OutOfMemoryException("bad allocation");
        }
        return (DevSdk.Ut.UndoUnit**)@new(_Count * 4U);
    }

    internal static double* AllocateDoubleValues(uint _Count, int _Ty)
    {
        // With 8-byte doubles the limit is 0x1FFFFFFF elements. _Count 0x20000000 gives
        // MaxValue/_Count = 7, so it throws, because 0x20000000 * 8 would wrap to 0.
        if (_Count != 0U && uint.MaxValue / _Count < 8U)
        {
            throw new OutOfMemoryException("bad allocation");
        }
        return (double*)@new(_Count * 8U);
    }

    /// <summary>
    /// Same 4-byte-pointer limit as the undo-unit allocator: at most 0x3FFFFFFF elements.
    /// </summary>
    internal static DlgConfigTab** AllocateConfigTabPointers(uint _Count, int _Ty)
    {
        if (_Count != 0U && uint.MaxValue / _Count < 4U)
        {
            throw new OutOfMemoryException("bad allocation");
        }
        return (DlgConfigTab**)@new(_Count * 4U);
    }

    internal static CWnd** AllocateCWndPointers(uint _Count, int _Ty)
    {
        if (_Count != 0U && uint.MaxValue / _Count < 4U)
        {
            throw new OutOfMemoryException("bad allocation");
        }
        return (CWnd**)@new(_Count * 4U);
    }

    /// <summary>
    /// Same pointer-size check; the byte count _Count * 4 is exact whenever the check passes.
    /// </summary>
    internal static DevSdk.File.Element2dA** AllocateElement2dPointers(uint _Count, int _Ty)
    {
        if (_Count != 0U && uint.MaxValue / _Count < 4U)
        {
            throw new OutOfMemoryException("bad allocation");
        }
        return (DevSdk.File.Element2dA**)@new(_Count * 4U);
    }

    internal static stDrag** AllocateDragPointers(uint _Count, int _Ty)
    {
        if (_Count != 0U && uint.MaxValue / _Count < 4U)
        {
            throw new OutOfMemoryException("bad allocation");
        }
        return (stDrag**)@new(_Count * 4U);
    }

    /// <summary>
    /// Same rule again; it differs from the other pointer allocators only in the returned pointer
    /// type.
    /// </summary>
    internal static DevSdk.Ct.ComboBoxExEx** AllocateComboBoxPointers(uint _Count, int _Ty)
    {
        if (_Count != 0U && uint.MaxValue / _Count < 4U)
        {
            throw new OutOfMemoryException("bad allocation");
        }
        return (DevSdk.Ct.ComboBoxExEx**)@new(_Count * 4U);
    }

    /// <summary>
    /// Entries are 8 bytes (an int and a CString).
    /// </summary>
    internal static std.ValueEntry* AllocateValues(uint _Count, std.ValueEntry* _Ty)
    {
        // The limit for 8-byte entries is 0x1FFFFFFF. The product _Count * 8 on the next line only
        // runs after this check passes.
        if (_Count != 0U && uint.MaxValue / _Count < 8U)
        {
            throw new OutOfMemoryException("bad allocation");
        }
        return (std.ValueEntry*)@new(_Count * 8U);
    }

    // ---- vector<UndoUnit*> ----

    internal static void UninitializedFillNUndoUnit(DevSdk.Ut.UndoUnit** _First, uint _Count, DevSdk.Ut.UndoUnit** _Val, std.AllocatorRef* _Al)
    {
        // The scalar tag is computed from &_First twice, because source and destination share one
        // pointer type. The filling itself happens in UninitializedFillUndoUnits; this wrapper
        // only adds the tag arguments that helper takes.
        UninitializedFillUndoUnits(_First, _Count, _Val, _Al, GetUndoUnitScalarTag(&_First, &_First), default(std._Range_checked_iterator_tag));
    }

    internal static DevSdk.Ut.UndoUnit** UninitializedCopyUndoUnitRange(DevSdk.Ut.UndoUnit** _First, DevSdk.Ut.UndoUnit** _Last, DevSdk.Ut.UndoUnit** _Dest, std.AllocatorRef* _Al)
    {
        // It returns whatever CopyForwardRange returns. The unchecked copy below makes the
        // identical call, so both names behave the same way.
        return CopyForwardRange(_First, _Last, _Dest, _Al, GetUndoUnitScalarTag(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    internal static void FillNUndoUnit(DevSdk.Ut.UndoUnit** _First, uint _Count, DevSdk.Ut.UndoUnit** _Val)
    {
        // It takes no allocator, unlike the uninitialized fill above. It forwards to FillCount,
        // the same helper FillN uses for ComboBoxExEx pointers.
        FillCount(_First, _Count, _Val, default(std._Range_checked_iterator_tag));
    }

    /// <summary>
    /// The undefined-move path copies: pointers are moved by copying them.
    /// </summary>
    internal static DevSdk.Ut.UndoUnit** UncheckedUninitializedCopyUndoUnit(DevSdk.Ut.UndoUnit** _First, DevSdk.Ut.UndoUnit** _Last, DevSdk.Ut.UndoUnit** _Dest, std.AllocatorRef* _Al)
    {
        return CopyForwardRange(_First, _Last, _Dest, _Al, GetUndoUnitScalarTag(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    // ---- vector<double> ----

    internal static void FillNDouble(double* _First, uint _Count, double* _Val)
    {
        // The no-allocator fill uses FillDoubles; the uninitialized fill below goes through
        // FillDoublesAlloc instead.
        FillDoubles(_First, _Count, _Val, default(std._Range_checked_iterator_tag));
    }

    internal static void UninitializedFillNDouble(double* _First, uint _Count, double* _Val, std.DoubleAllocator* _Al)
    {
        // PassCopyTag is given &_First for both positions because the fill has no separate source
        // range.
        FillDoublesAlloc(_First, _Count, _Val, _Al, PassCopyTag(&_First, &_First), default(std._Range_checked_iterator_tag));
    }

    internal static void DestroyDoubleRange(double* _First, double* _Last, std.DoubleAllocator* _Al)
    {
        // The destroy goes through DestroyRange with the same tag helper used by the double fills
        // and copies.
        DestroyRange(_First, _Last, _Al, PassCopyTag(&_First, &_First));
    }

    internal static double* UncheckedUninitializedCopyDouble(double* _First, double* _Last, double* _Dest, std.DoubleAllocator* _Al)
    {
        // It shares CopyDoublesForward with UninitializedCopyDoubleRange, so the checked and
        // unchecked names give one result.
        return CopyDoublesForward(_First, _Last, _Dest, _Al, PassCopyTag(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    internal static double* UninitializedCopyDoubleRange(double* _First, double* _Last, double* _Dest, std.DoubleAllocator* _Al)
    {
        return CopyDoublesForward(_First, _Last, _Dest, _Al, PassCopyTag(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    /// <summary>
    /// Copies the range between two checked iterators: their positions (+4) are taken as they are.
    /// </summary>
    internal static double* CopyDoubleRange(std.DoubleIterator _First, std.DoubleIterator _Last, double* _Dest, std.DoubleAllocator* _Al)
    {
        // The iterators arrive by value, so these addresses refer to local copies. Only the
        // unwrapped raw positions are passed on to CopyDoubleBlock.
        double* first = UnwrapDoubleIterator(&_First);
        double* last = UnwrapDoubleIterator(&_Last);
        // The category is taken from the iterator _First and the raw _Dest, not from the unwrapped
        // first pointer.
        return CopyDoubleBlock(first, last, _Dest, _Al, DoublePointerCategory(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    // ---- vector<DlgConfigTab*> ----

    internal static void UninitializedFillNConfigTab(DlgConfigTab** _First, uint _Count, DlgConfigTab** _Val, std.ElementAllocator* _Al)
    {
        // Config-tab fill: the tag comes from GetScalarTagForConfig given the same address twice.
        FillConfigRange(_First, _Count, _Val, _Al, GetScalarTagForConfig(&_First, &_First), default(std._Range_checked_iterator_tag));
    }

    internal static void DestroyConfigTabRange(DlgConfigTab** _First, DlgConfigTab** _Last, std.ElementAllocator* _Al)
    {
        // The destroy uses the same tag helper as the fill, with &_First for both positions.
        DestroyConfigElements(_First, _Last, _Al, GetScalarTagForConfig(&_First, &_First));
    }

    internal static DlgConfigTab** UninitializedCopyConfigTabRange(DlgConfigTab** _First, DlgConfigTab** _Last, DlgConfigTab** _Dest, std.ElementAllocator* _Al)
    {
        // The copy goes through MoveConfigForward. UncheckedUninitializedCopyConfigTab makes the
        // same call, so the two copy names share one body.
        return MoveConfigForward(_First, _Last, _Dest, _Al, GetScalarTagForConfig(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    internal static void FillNConfigTab(DlgConfigTab** _First, uint _Count, DlgConfigTab** _Val)
    {
        // The fill into existing elements takes no allocator and uses FillConfigElements.
        FillConfigElements(_First, _Count, _Val, default(std._Range_checked_iterator_tag));
    }

    internal static DlgConfigTab** UncheckedUninitializedCopyConfigTab(DlgConfigTab** _First, DlgConfigTab** _Last, DlgConfigTab** _Dest, std.ElementAllocator* _Al)
    {
        return MoveConfigForward(_First, _Last, _Dest, _Al, GetScalarTagForConfig(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    // ---- vector<CWnd*> ----

    internal static void UninitializedFillNCWnd(CWnd** _First, uint _Count, CWnd** _Val, CWndAllocator* _Al)
    {
        // The CWnd wrappers follow the config-tab pattern: one tag helper, GetScalarTagForCWnd, is
        // used for fill, copy and destroy alike.
        FillCWndRange(_First, _Count, _Val, _Al, GetScalarTagForCWnd(&_First, &_First), default(std._Range_checked_iterator_tag));
    }

    internal static CWnd** UninitializedCopyCWndRange(CWnd** _First, CWnd** _Last, CWnd** _Dest, CWndAllocator* _Al)
    {
        // The copy is routed through MoveCWndForward, as is the unchecked copy below.
        return MoveCWndForward(_First, _Last, _Dest, _Al, GetScalarTagForCWnd(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    internal static void FillNCWnd(CWnd** _First, uint _Count, CWnd** _Val)
    {
        FillCWndElements(_First, _Count, _Val, default(std._Range_checked_iterator_tag));
    }

    internal static CWnd** UncheckedUninitializedCopyCWnd(CWnd** _First, CWnd** _Last, CWnd** _Dest, CWndAllocator* _Al)
    {
        return MoveCWndForward(_First, _Last, _Dest, _Al, GetScalarTagForCWnd(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    internal static void DestroyCWndPointerRange(CWnd** _First, CWnd** _Last, CWndAllocator* _Al)
    {
        // It destroys [_First, _Last) through DestroyCWndElements; the allocator is passed through
        // unchanged.
        DestroyCWndElements(_First, _Last, _Al, GetScalarTagForCWnd(&_First, &_First));
    }

    // ---- vector<ComboBoxExEx*> ----

    internal static void UninitializedFill(DevSdk.Ct.ComboBoxExEx** _First, uint _Count, DevSdk.Ct.ComboBoxExEx** _Val, std.ComboBoxAllocator* _Al)
    {
        // FillRangeChecked builds _Count copies; GetScalarIteratorTag is the same tag helper the
        // Element2dA wrappers use.
        FillRangeChecked(_First, _Count, _Val, _Al, GetScalarIteratorTag(&_First, &_First), default(std._Range_checked_iterator_tag));
    }

    internal static void FillN(DevSdk.Ct.ComboBoxExEx** _First, uint _Count, DevSdk.Ct.ComboBoxExEx** _Val)
    {
        FillCount(_First, _Count, _Val, default(std._Range_checked_iterator_tag));
    }

    internal static DevSdk.Ct.ComboBoxExEx** UninitializedCopy(DevSdk.Ct.ComboBoxExEx** _First, DevSdk.Ct.ComboBoxExEx** _Last, DevSdk.Ct.ComboBoxExEx** _Dest, std.ComboBoxAllocator* _Al)
    {
        // Copy and move both call MoveForwardRange with the same tag, so for these pointer
        // elements the two produce the same destination contents.
        return MoveForwardRange(_First, _Last, _Dest, _Al, GetScalarIteratorTag(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    internal static DevSdk.Ct.ComboBoxExEx** UninitializedMove(DevSdk.Ct.ComboBoxExEx** _First, DevSdk.Ct.ComboBoxExEx** _Last, DevSdk.Ct.ComboBoxExEx** _Dest, std.ComboBoxAllocator* _Al)
    {
        return MoveForwardRange(_First, _Last, _Dest, _Al, GetScalarIteratorTag(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    // ---- vector<Element2dA*> ----

    /// <summary>
    /// clear(): the elements are destroyed and last returns to first; the storage is kept.
    /// </summary>
    internal static void ClearElement2dVector(std.Element2dVector* vec)
    {
        // An empty vector skips the destroy call entirely.
        if (vec->_Myfirst != vec->_Mylast)
        {
            // DestroyElementRange receives the vector itself as well as the range.
            DestroyElementRange(vec, vec->_Myfirst, vec->_Mylast);
            // Only _Mylast moves, so capacity is unchanged. For example, a vector with 5 elements
            // and room for 8 ends with 0 elements and room for 8.
            vec->_Mylast = vec->_Myfirst;
        }
    }

    /// <summary>
    /// copy over existing elements; returns the end of what was written.
    /// </summary>
    internal static DevSdk.File.Element2dA** UncheckedCopyElement2d(DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Dest)
    {
        // The category is a local random-access tag. PassThroughIteratorTag gets its address and
        // the source and destination addresses, and its result is dereferenced so that a copy is
        // passed on.
        std.random_access_iterator_tag category = default(std.random_access_iterator_tag);
        return CopyRangeToElements(_First, _Last, _Dest, *PassThroughIteratorTag(&category, &_First, &_Dest), GetScalarIteratorTag(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    internal static void DestroyElement2dRange(DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, std.Element2dAllocator* _Al)
    {
        // NoOpRangeDestroy handles the range; the allocator and the tag are passed through to it.
        NoOpRangeDestroy(_First, _Last, _Al, GetScalarIteratorTag(&_First, &_First));
    }

    internal static void UninitializedFillNElement2d(DevSdk.File.Element2dA** _First, uint _Count, DevSdk.File.Element2dA** _Val, std.Element2dAllocator* _Al)
    {
        // Building into raw storage uses FillRangeElements; the fill over existing elements below
        // uses FillElement2dRange with no allocator.
        FillRangeElements(_First, _Count, _Val, _Al, GetScalarIteratorTag(&_First, &_First), default(std._Range_checked_iterator_tag));
    }

    internal static void FillNElement2d(DevSdk.File.Element2dA** _First, uint _Count, DevSdk.File.Element2dA** _Val)
    {
        FillElement2dRange(_First, _Count, _Val, default(std._Range_checked_iterator_tag));
    }

    /// <summary>
    /// Copies into raw storage; returns the end of what was written.
    /// </summary>
    internal static DevSdk.File.Element2dA** UninitializedCopyElement2dRange(DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Dest, std.Element2dAllocator* _Al)
    {
        // The tag is computed from the raw source and destination pointers.
        return CopyElement2dRange(_First, _Last, _Dest, _Al, GetScalarIteratorTag(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    /// <summary>
    /// Copies the range between two checked iterators into raw storage: their positions are taken
    /// as they are.
    /// </summary>
    internal static DevSdk.File.Element2dA** UninitializedCopyElement2dIteratorRange(std.Element2dVectorConstIterator _First, std.Element2dVectorConstIterator _Last, DevSdk.File.Element2dA** _Dest, std.Element2dAllocator* _Al)
    {
        // The positions are read straight from _Myptr rather than through an unwrap helper, unlike
        // the double and point versions.
        DevSdk.File.Element2dA** first = _First._Myptr;
        DevSdk.File.Element2dA** last = _Last._Myptr;
        // The tag is computed from the local copy first, not from the iterator argument.
        return CopyElement2dRange(first, last, _Dest, _Al, GetScalarIteratorTag(&first, &_Dest), default(std._Range_checked_iterator_tag));
    }

    /// <summary>
    /// Moves into raw storage, which for pointers is a copy.
    /// </summary>
    internal static DevSdk.File.Element2dA** UncheckedUninitializedMoveElement2d(DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Dest, std.Element2dAllocator* _Al)
    {
        // This path gets its tag from GetUndefinedMoveTag, given only &_Dest, rather than from the
        // scalar tag that the copy paths use.
        return MoveElement2dRange(_First, _Last, _Dest, _Al, GetUndefinedMoveTag(&_Dest), default(std._Range_checked_iterator_tag));
    }

    internal static DevSdk.File.Element2dA** UncheckedUninitializedCopyElement2d(DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Dest, std.Element2dAllocator* _Al)
    {
        // The unchecked copy uses CopyElement2dRangeChecked, a different helper from the checked
        // copy above.
        return CopyElement2dRangeChecked(_First, _Last, _Dest, _Al, GetScalarIteratorTag(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    // ---- vector<stDrag*> ----

    internal static uint GetDragVectorSize(std.DragVector* vec)
    {
        // The byte distance is shifted right by 2 to divide by the 4-byte pointer size. For
        // example, first 0x1000 and last 0x1010 give 16 bytes, so 4 elements. The int casts treat
        // addresses as 32-bit values.
        return (uint)((int)vec->_Mylast - (int)vec->_Myfirst >> 2);
    }

    /// <summary>
    /// operator[]: a position at or past the size goes to _invalid_parameter_noinfo.
    /// </summary>
    internal static stDrag** GetDragAt(std.DragVector* vec, uint _Pos)
    {
        // A position equal to the size is already out of range. With 4 elements, positions 0 to 3
        // pass and position 4 goes to _invalid_parameter_noinfo.
        if (_Pos >= GetDragVectorSize(vec))
        {
            _invalid_parameter_noinfo();
        }
        // The address is first plus _Pos * 4. For example, _Pos 3 lands 12 bytes past _Myfirst.
        return (stDrag**)((int)vec->_Myfirst + (int)(_Pos * 4U));
    }

    /// <summary>
    /// clear(): the elements are destroyed and last returns to first; the storage is kept.
    /// </summary>
    internal static void ClearDragVector(std.DragVector* vec)
    {
        if (vec->_Myfirst != vec->_Mylast)
        {
            // FreeDragRange is given the vector as well as the range, then the size drops to zero
            // while the storage stays.
            FreeDragRange(vec, vec->_Myfirst, vec->_Mylast);
            vec->_Mylast = vec->_Myfirst;
        }
    }

    internal static void UninitializedFillNDrag(stDrag** _First, uint _Count, stDrag** _Val, std.DragAllocator* _Al)
    {
        // Uninitialized fill: this FillDragRange overload takes the allocator and the scalar drag
        // tag.
        FillDragRange(_First, _Count, _Val, _Al, GetScalarDragTag(&_First, &_First), default(std._Range_checked_iterator_tag));
    }

    internal static void FillNDrag(stDrag** _First, uint _Count, stDrag** _Val)
    {
        // The fill over existing elements calls the other FillDragRange overload, which has no
        // allocator and no scalar tag.
        FillDragRange(_First, _Count, _Val, default(std._Range_checked_iterator_tag));
    }

    /// <summary>
    /// Destroying pointer elements does nothing.
    /// </summary>
    internal static void DestroyDragRange(stDrag** _First, stDrag** _Last, std.DragAllocator* _Al)
    {
        DestroyDragElements(_First, _Last, _Al, GetScalarDragTag(&_First, &_First));
    }

    internal static stDrag** UninitializedCopyDragRange(stDrag** _First, stDrag** _Last, stDrag** _Dest, std.DragAllocator* _Al)
    {
        // The checked and unchecked drag copies both call CopyDragRangeChecked with the same tag.
        return CopyDragRangeChecked(_First, _Last, _Dest, _Al, GetScalarDragTag(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    internal static stDrag** UncheckedUninitializedCopyDrag(stDrag** _First, stDrag** _Last, stDrag** _Dest, std.DragAllocator* _Al)
    {
        return CopyDragRangeChecked(_First, _Last, _Dest, _Al, GetScalarDragTag(&_First, &_Dest), default(std._Range_checked_iterator_tag));
    }

    // ---- vector<ValueEntry>: pair<int, CString>, 8 bytes, built and torn down one by one ----

    /// <summary>
    /// Placement copy construction: the int, then the CString copy constructor.
    /// </summary>
    internal static void ConstructValue(std.ValueEntry* _Ptr, std.ValueEntry* _Val)
    {
        // The two-argument @new places the entry at _Ptr. When it yields null, nothing is
        // constructed.
        void* where = @new(8U, _Ptr);
        if (where != null)
        {
            *(int*)where = *(int*)_Val;
            // The CString at +4 is built with its copy constructor rather than a byte copy, so the
            // string's lifetime is handled by CString itself.
            CStringCopyConstruct((ATL.CStringRef*)((byte*)where + 4), (ATL.CStringRef*)((byte*)_Val + 4));
        }
    }

    /// <summary>
    /// ~pair: only the CString needs releasing.
    /// </summary>
    internal static void DestructValueEntry(std.ValueEntry* entry)
    {
        // The int at +0 needs no teardown; only the string at +4 is released.
        DestroyCString((ATL.CStringRef*)((byte*)entry + 4));
    }

    /// <summary>
    /// Builds _Count copies of _Val in raw storage. If a copy throws, the ones already built are
    /// destroyed before the exception goes on.
    /// </summary>
    internal static void UninitializedFillValues(std.ValueEntry* _First, uint _Count, std.ValueEntry* _Val, std.ValueAllocator* _Al)
    {
        // next keeps the start of the range. On failure, the span from next to the advanced _First
        // covers exactly the entries that were built.
        std.ValueEntry* next = _First;
        try
        {
            for (; _Count > 0U; _Count--)
            {
                // _First advances only after ConstructElement returns, so an entry whose
                // construction threw is not counted. For example, with _Count 3 and a throw on the
                // third entry, entries 0 and 1 are destroyed and entry 2 is left untouched.
                ConstructElement(_Al, _First, _Val);
                _First = (std.ValueEntry*)((byte*)_First + 8);
            }
        }
        catch
        {
            for (; next != _First; next = (std.ValueEntry*)((byte*)next + 8))
            {
                DestroyElement(_Al, next);
            }
            // The bare throw rethrows the original exception once the rollback is done.
            throw;
        }
    }

    /// <summary>
    /// Builds copies of [_First, _Last) in raw storage at _Dest and returns the end of them. If a
    /// copy throws, the ones already built are destroyed before the exception goes on.
    /// </summary>
    internal static std.ValueEntry* UninitializedCopyElements(std.ValueEntry* _First, std.ValueEntry* _Last, std.ValueEntry* _Dest, std.ValueAllocator* _Al)
    {
        // As in the fill, next marks where construction began so that only the built entries are
        // rolled back.
        std.ValueEntry* next = _Dest;
        try
        {
            for (; _First != _Last; _First = (std.ValueEntry*)((byte*)_First + 8))
            {
                // The source entry is read in place at _First, and _Dest moves only after a
                // successful build.
                ConstructElement(_Al, _Dest, _First);
                _Dest = (std.ValueEntry*)((byte*)_Dest + 8);
            }
        }
        catch
        {
            for (; next != _Dest; next = (std.ValueEntry*)((byte*)next + 8))
            {
                DestroyElement(_Al, next);
            }
            throw;
        }
        // The result is one past the last entry built. For example, copying 2 entries to D returns
        // D + 16.
        return _Dest;
    }

    internal static std.ValueEntry* CopyValueRange(std.ValueEntry* _First, std.ValueEntry* _Last, std.ValueEntry* _Dest, std.ValueAllocator* _Al)
    {
        // Same behaviour as UninitializedCopyElements, under another name.
        return UninitializedCopyElements(_First, _Last, _Dest, _Al);
    }

    // ---- vectors of points, vectors, faces, ints and objects: copies into raw storage from the
    // range between two checked iterators (positions at +4 taken as they are) ----

    /// <summary>
    /// Placement copy construction of a 24-byte point.
    /// </summary>
    internal static void ConstructPoint3d(DevSdk.Ge.Point3d* _Ptr, DevSdk.Ge.Point3d* _Val)
    {
        // The point is placed at _Ptr as a 24-byte block; a null result from @new skips the copy.
        void* where = @new(24U, _Ptr);
        if (where != null)
        {
            // Buffer.MemoryCopy(source, destination, destination size, byte count) copies the 24
            // bytes bit for bit; no per-field construction runs.
            Buffer.MemoryCopy(_Val, where, 24, 24);
        }
    }

    internal static void ConstructPoint2d(DevSdk.Ge.Point2d* _Ptr, DevSdk.Ge.Point2d* _Val)
    {
        // Same as ConstructPoint3d, with a 16-byte element.
        void* where = @new(16U, _Ptr);
        if (where != null)
        {
            Buffer.MemoryCopy(_Val, where, 16, 16);
        }
    }

    internal static void ConstructVector3d(DevSdk.Ge.Vector3d* _Ptr, DevSdk.Ge.Vector3d* _Val)
    {
        // Same placement and byte copy as the points: 24 bytes here, 16 for Vector2d below.
        void* where = @new(24U, _Ptr);
        if (where != null)
        {
            Buffer.MemoryCopy(_Val, where, 24, 24);
        }
    }

    internal static void ConstructVector2d(DevSdk.Ge.Vector2d* _Ptr, DevSdk.Ge.Vector2d* _Val)
    {
        void* where = @new(16U, _Ptr);
        if (where != null)
        {
            Buffer.MemoryCopy(_Val, where, 16, 16);
        }
    }

    internal static DevSdk.Ge.Point3d* UninitializedCopyPoint3dRange(std.Point3dConstIterator _First, std.Point3dConstIterator _Last, DevSdk.Ge.Point3d* _Dest, std.Point3dAllocator* _Al)
    {
        // The iterators are unwrapped to raw positions, and byte pointers let the loop step by the
        // 24-byte element size.
        byte* first = (byte*)UnwrapPoint3dIterator(&_First);
        byte* last = (byte*)UnwrapPoint3dIterator(&_Last);
        byte* dest = (byte*)_Dest;
        try
        {
            // Source and destination advance together, so dest always marks the end of what has
            // been built.
            for (; first != last; first += 24, dest += 24)
            {
                Point3dAllocatorConstruct(_Al, (DevSdk.Ge.Point3d*)dest, (DevSdk.Ge.Point3d*)first);
            }
        }
        catch
        {
            // The rollback walks from _Dest up to, but not including, dest, so an element whose
            // construction threw is not destroyed.
            for (byte* next = (byte*)_Dest; next != dest; next += 24)
            {
                Point3dAllocatorDestroy(_Al, (DevSdk.Ge.Point3d*)next);
            }
            throw;
        }
        // The result is one past the last point built. For example, copying 2 points to D returns
        // D + 48.
        return (DevSdk.Ge.Point3d*)dest;
    }

    internal static DevSdk.Ge.Point2d* UninitializedCopyPoint2dRange(std.Point2dConstIterator _First, std.Point2dConstIterator _Last, DevSdk.Ge.Point2d* _Dest, std.Point2dAllocator* _Al)
    {
        // Same pattern as the 3d copy, stepping by 16 bytes.
        byte* first = (byte*)UnwrapPoint2dIterator(&_First);
        byte* last = (byte*)UnwrapPoint2dIterator(&_Last);
        byte* dest = (byte*)_Dest;
        try
        {
            for (; first != last; first += 16, dest += 16)
            {
                Point2dAllocatorConstruct(_Al, (DevSdk.Ge.Point2d*)dest, (DevSdk.Ge.Point2d*)first);
            }
        }
        catch
        {
            for (byte* next = (byte*)_Dest; next != dest; next += 16)
            {
                Point2dAllocatorDestroy(_Al, (DevSdk.Ge.Point2d*)next);
            }
            throw;
        }
        // Copying 2 elements to D returns D + 32.
        return (DevSdk.Ge.Point2d*)dest;
    }

    internal static DevSdk.Ge.Vector3d* UninitializedCopyVector3dRange(std.Vector3dConstIterator _First, std.Vector3dConstIterator _Last, DevSdk.Ge.Vector3d* _Dest, std.Vector3dAllocator* _Al)
    {
        // Same rollback pattern, stepping by 24 bytes.
        byte* first = (byte*)UnwrapVector3dIterator(&_First);
        byte* last = (byte*)UnwrapVector3dIterator(&_Last);
        byte* dest = (byte*)_Dest;
        try
        {
            for (; first != last; first += 24, dest += 24)
            {
                Vector3dAllocatorConstruct(_Al, (DevSdk.Ge.Vector3d*)dest, (DevSdk.Ge.Vector3d*)first);
            }
        }
        catch
        {
            for (byte* next = (byte*)_Dest; next != dest; next += 24)
            {
                Vector3dAllocatorDestroy(_Al, (DevSdk.Ge.Vector3d*)next);
            }
            throw;
        }
        return (DevSdk.Ge.Vector3d*)dest;
    }

    internal static DevSdk.Ge.Vector2d* UninitializedCopyVector2dRange(std.Vector2dConstIterator _First, std.Vector2dConstIterator _Last, DevSdk.Ge.Vector2d* _Dest, std.Vector2dAllocator* _Al)
    {
        // Same rollback pattern, stepping by 16 bytes.
        byte* first = (byte*)UnwrapVector2dIterator(&_First);
        byte* last = (byte*)UnwrapVector2dIterator(&_Last);
        byte* dest = (byte*)_Dest;
        try
        {
            for (; first != last; first += 16, dest += 16)
            {
                Vector2dAllocatorConstruct(_Al, (DevSdk.Ge.Vector2d*)dest, (DevSdk.Ge.Vector2d*)first);
            }
        }
        catch
        {
            for (byte* next = (byte*)_Dest; next != dest; next += 16)
            {
                Vector2dAllocatorDestroy(_Al, (DevSdk.Ge.Vector2d*)next);
            }
            throw;
        }
        return (DevSdk.Ge.Vector2d*)dest;
    }

    internal static DevSdk.Tp.TpFace** UninitializedCopyTpFaceRange(std.TpFaceConstIterator _First, std.TpFaceConstIterator _Last, DevSdk.Tp.TpFace** _Dest, std.TpFaceAllocator* _Al)
    {
        DevSdk.Tp.TpFace** first = UnwrapTpFaceIterator(&_First);
        DevSdk.Tp.TpFace** last = UnwrapTpFaceIterator(&_Last);
        // The pointer elements go to a typed helper. The category is computed from the unwrapped
        // local first and the raw _Dest.
        return CopyTpFaceRange(first, last, _Dest, _Al, TpFaceRawPointerCategory(&first, &_Dest), default(std._Range_checked_iterator_tag));
    }

    internal static int* UninitializedCopyIntRange(std.IntConstIterator _First, std.IntConstIterator _Last, int* _Dest, std.IntAllocator* _Al)
    {
        int* first = UnwrapIntIterator(&_First);
        int* last = UnwrapIntIterator(&_Last);
        // Same unwrap-then-forward pattern for ints; the allocator is passed through unchanged.
        return CopyIntRange(first, last, _Dest, _Al, IntRawPointerCategory(&first, &_Dest), default(std._Range_checked_iterator_tag));
    }

    internal static DevSdk.Ds.DsObjectA** UninitializedCopyDsObjectRange(std.DsObjectConstIterator _First, std.DsObjectConstIterator _Last, DevSdk.Ds.DsObjectA** _Dest, std.DsObjectAllocator* _Al)
    {
        DevSdk.Ds.DsObjectA** first = UnwrapDsObjectIterator(&_First);
        DevSdk.Ds.DsObjectA** last = UnwrapDsObjectIterator(&_Last);
        // Same pattern for DsObjectA pointers.
        return CopyDsObjectRange(first, last, _Dest, _Al, DsObjectRawPointerCategory(&first, &_Dest), default(std._Range_checked_iterator_tag));
    }

    // ---- map<CString, ...>'s tree ----

    /// <summary>
    /// _Buynode for the head: a node with null links, black, not nil (InitTree marks it nil).
    /// </summary>
    internal static TreeNod._Node* TreeBuyHeadNode(StringMapTree* tree)
    {
        // One node comes from the node allocator at offset 12 of the tree; the link slots are then
        // built through the pointer allocator at offset 16.
        TreeNod._Node* node = AllocateNode((TreeNodeAllocator*)((byte*)tree + 12), 1U);
        // The null source value that the three link constructions copy from.
        TreeNod._Node* none = null;
        ConstructNodePointer((TreeNodePtrAllocator*)((byte*)tree + 16), LeftOf(node), &none);
        ConstructNodePointer((TreeNodePtrAllocator*)((byte*)tree + 16), ParentOf(node), &none);
        ConstructNodePointer((TreeNodePtrAllocator*)((byte*)tree + 16), RightOf(node), &none);
        *ColorOf(node) = 1;
        *IsNil(node) = 0;
        // The caller gets a node whose links are null. TreeCopySubtree overwrites them right away.
        return node;
    }

    /// <summary>
    /// operator=: the tree is emptied, then rebuilt as a copy of _Right. Assigning a tree to itself
    /// changes nothing.
    /// </summary>
    internal static void TreeAssign(StringMapTree* tree, StringMapTree* _Right)
    {
        // The identity check matters: without it, ClearTree would empty _Right before CopyTree
        // reads from it.
        if (tree != _Right)
        {
            // Clearing comes first, so the copy is built into an empty tree.
            ClearTree(tree);
            CopyTree(tree, _Right);
        }
    }

    // ---- MFC's CList and CPlex ----

    /// <summary>
    /// CPlex::FreeDataChain: each block starts with the address of the next; all are freed.
    /// </summary>
    internal static void CPlexFreeDataChain(int pBlocks)
    {
        // Block addresses are handled as ints, so the walk assumes 32-bit addresses.
        int block = pBlocks;
        while (block != 0)
        {
            // The link is read before the delete because it lives inside the block being freed.
            int next = *(int*)block;
            delete((void*)block);
            // For example, with chain A then B then 0: B is read from A and A is freed, then 0 is
            // read from B and B is freed, and the loop stops.
            block = next;
        }
    }

    /// <summary>
    /// ~CList: every node is dropped (RemoveAll).
    /// </summary>
    internal static void DestroyCList(ListOwner* owner)
    {
        // The owner is cast and handed to CListRemoveAll, which does the node removal.
        CListRemoveAll((NodeList*)owner);
    }

    // ---- ATL ----

    /// <summary>
    /// AtlMultiplyThrow: nElements * size, or AtlThrowHresult(E_INVALIDARG) when the product does not fit in
    /// 32 bits.
    /// </summary>
    internal static uint AtlMultiplyThrowUInt(uint nElements, uint size)
    {
        uint result;
        // The product is written to result only through the checked multiply. Its return value
        // follows the HRESULT convention, where a negative value means failure.
        int hr = MultiplyUnsignedChecked(&result, nElements, size);
        if (hr < 0)
        {
            // An overflow, such as 0x10000 * 0x10000 = 2^32, gives a negative HRESULT and goes to
            // AtlThrowHresult.
            AtlThrowHresult(hr);
        }
        return result;
    }

    /// _Allocate for tree nodes (24 bytes each).
    internal static TreeNod._Node* AllocateTreeNodes(uint _Count, TreeNod._Node* _Ty)
    {
        // With 24-byte nodes the limit is MaxValue / 24 = 178956970. _Count 178956971 gives a
        // quotient of 23, so it throws.
        if (_Count != 0U && uint.MaxValue / _Count < 24U) throw new System.OutOfMemoryException("bad allocation");
        return (TreeNod._Node*)@new(_Count * 24U);
    }
      /// _Tree::_Copy: copies the subtree at _Rootnode under _Wherenode, returning its root (the head when empty).
    internal static TreeNod._Node* TreeCopySubtree(StringMapTree* tree, TreeNod._Node* _Rootnode, TreeNod._Node* _Wherenode)
    {
        // The result starts as the head. A nil source subtree therefore maps to this tree's head,
        // which serves as its empty marker.
        TreeNod._Node* newRoot = tree->_Myhead;
        if (*IsNil(_Rootnode) == 0)
        {
            // TreeBuyHeadNode is reused to get a fresh node. Its null links are replaced on the
            // next lines with the head and _Wherenode.
            TreeNod._Node* node = TreeBuyHeadNode(tree);
            *LeftOf(node) = tree->_Myhead; *ParentOf(node) = _Wherenode; *RightOf(node) = tree->_Myhead;
            *(int*)ValueOf(node) = 0;
            // The CString key at the start of the value is copy-constructed; the int at +4 is
            // copied after it.
            CStringCopyConstruct((ATL.CStringRef*)ValueOf(node), (ATL.CStringRef*)ValueOf(_Rootnode));
            *(int*)((byte*)ValueOf(node) + 4) = *(int*)((byte*)ValueOf(_Rootnode) + 4);
            *ColorOf(node) = *ColorOf(_Rootnode);
            // newRoot is set before the children are copied, so the catch block can erase this
            // node together with whatever has already been attached to it.
            newRoot = node;
            // The left subtree is copied in full before the right one, each with node as its
            // parent. If either copy throws, EraseSubtree removes newRoot and the exception goes
            // on.
            try
            {
                *LeftOf(node) = TreeCopySubtree(tree, *LeftOf(_Rootnode), node);
                *RightOf(node) = TreeCopySubtree(tree, *RightOf(_Rootnode), node);
            }
            catch { EraseSubtree(tree, newRoot); throw; }
        }
        return newRoot;
    }
      /// ~_Tree: every node, then the head, then the aux (base destructors).
    internal static void DestroyMapTree(StringMapTree* tree)
    {
        // The nodes are cleared first, while the head is still valid for ClearTree to work from.
        ClearTree(tree);
        // The head goes back through the node allocator at offset 12 with count 1, matching how
        // TreeBuyHeadNode obtained it.
        DeallocateNode((TreeNodeAllocator*)((byte*)tree + 12), tree->_Myhead, 1U);
        // The head pointer and size are reset, so the tree is not left pointing at freed memory.
        tree->_Myhead = null;
        tree->_Mysize = 0;
        // DestroyTree then runs the base teardown on the same object.
        DestroyTree((TreeVal*)tree);
    }
      /// ~_Container_base_aux_alloc_real of the tree.
    internal static void DestroyTreeContainerAux(TreeContainerBase* container) => DestroyContainerProxy((std.ContainerBaseAuxAllocReal*)container);
}
