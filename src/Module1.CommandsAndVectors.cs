/*
 * Runs the report document's view, undo and refresh commands and backs them with helpers for
 * vectors of Element2dA, stDrag and UndoUnit pointers, their checked iterators and ATL temporary
 * string buffers. The command handlers change state on the KReportDoc or its undo handle, then
 * drop stale data units and refresh the active view and the main frame's properties window. Each
 * vector keeps three pointers: the filled slots run from _Myfirst to _Mylast, and the capacity
 * ends at _Myend. The reserve and clear routines null all three together. Iterators are bound to
 * their container, and any position outside that container goes to _invalid_parameter_noinfo.
 * Temporary string buffers use inline storage for up to 128 bytes and a heap block above that.
 */
using System.Runtime.CompilerServices;
using ATL;
using DevSdk.Ut;
using std;

internal partial class Module1
{
    /// <summary>
    /// The mode is stored in curViewMode before ClearStaleDataUnits runs, so the calls that follow
    /// run with the new mode already set. The same order holds in the other SetViewMode methods.
    /// </summary>
    internal unsafe static void SetViewMode15(KReportDoc* doc)
    {
        doc->curViewMode = 15;
        ClearStaleDataUnits(doc);
        FlushMfcView();
        // The properties window is reset only after the view has been flushed, so it is rebuilt
        // against the view state that now matches the new mode.
        ResetPropertiesWnd(GetMainFrame());
    }

    internal unsafe static void SetViewMode16(KReportDoc* doc)
    {
        doc->curViewMode = 16;
        ClearStaleDataUnits(doc);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal unsafe static void SetViewMode17(KReportDoc* doc)
    {
        doc->curViewMode = 17;
        ClearStaleDataUnits(doc);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal unsafe static void SetViewMode1(KReportDoc* doc)
    {
        doc->curViewMode = 1;
        ClearStaleDataUnits(doc);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal unsafe static void SetViewMode0(KReportDoc* doc)
    {
        doc->curViewMode = 0;
        ClearStaleDataUnits(doc);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    /// <summary>
    /// Layout state is cleared and the document view flushed before RedrawDocViews runs, so the
    /// redraw paints from the reset state and not from stale layout parts.
    /// </summary>
    internal unsafe static void RefreshViewLayout(KReportDoc* doc)
    {
        ResetLayoutParts(doc);
        RedrawDocViews(doc);
    }

    /// <summary>
    /// ClearUnitsAndResetProperties runs before FlushDocView, so the flush sees units that have
    /// already been cleared.
    /// </summary>
    internal unsafe static void ResetLayoutParts(KReportDoc* doc)
    {
        ClearUnitsAndResetProperties(doc);
        FlushDocView(doc);
    }

    /// <summary>
    /// Forwards to RefreshDocViews with the same document and does no work of its own.
    /// </summary>
    internal unsafe static void RefreshDocumentState(KReportDoc* doc)
    {
        RefreshDocViews(doc);
    }

    /// <summary>
    /// Forwards to RedrawDocViews with the same document.
    /// </summary>
    internal unsafe static void RedrawDocumentView(KReportDoc* doc)
    {
        RedrawDocViews(doc);
    }

    /// <summary>
    /// Shows the properties pane on the frame returned by GetMainFrame.
    /// </summary>
    internal unsafe static void ActivateMainFrame(KReportDoc* doc)
    {
        var mainFrame = GetMainFrame();
        ShowPropertiesPane(mainFrame);
    }

    internal unsafe static void OnDocCommand1(KReportDoc* doc)
    {
    }

    internal unsafe static void OnDocCommand2(KReportDoc* doc)
    {
    }

    /// <summary>
    /// The properties window is reset only when GetPropertiesWndMode reports something other than
    /// select_object_not.
    /// </summary>
    internal unsafe static void UndoEditAndRefresh(KReportDoc* doc)
    {
        // The undo step is applied to pUndoHandle first. ClearStaleDataUnits then drops units
        // cached from the state before the undo, and only after that are the views told to update.
        UndoEdit(doc->pUndoHandle);
        ClearStaleDataUnits(doc);
        // Notifies the document's views through CDocumentUpdateAllViews, with zero for the sender
        // and both hint arguments.
        CDocumentUpdateAllViews((CDocument*)doc, 0, 0, 0);
        if (enumProperty.select_object_not != GetPropertiesWndMode(&GetMainFrame()->m_wndProperties))
        {
            ResetPropertiesWnd(GetMainFrame());
        }
    }

    /// <summary>
    /// Mirrors UndoEditAndRefresh step for step, with RedoEdit in place of UndoEdit.
    /// </summary>
    internal unsafe static void RedoEditAndRefresh(KReportDoc* doc)
    {
        RedoEdit(doc->pUndoHandle);
        ClearStaleDataUnits(doc);
        CDocumentUpdateAllViews((CDocument*)doc, 0, 0, 0);
        if (enumProperty.select_object_not != GetPropertiesWndMode(&GetMainFrame()->m_wndProperties))
        {
            ResetPropertiesWnd(GetMainFrame());
        }
    }

    internal unsafe static void OnDocCommand3(KReportDoc* doc)
    {
    }

    internal unsafe static void OnDocCommand4(KReportDoc* doc)
    {
    }

    /// <summary>
    /// CStringCompare returns 0 on a match, so only that result counts as equal.
    /// </summary>
    internal unsafe static bool AreStringsEqual(CStringRef* str1, char* psz2)
    {
        if (CStringCompare(str1, psz2) == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Copies the pointers of _Right into vec in one of four ways, chosen by comparing _Right's GetElementCount
    /// count with vec's GetElementCount count and with vec's capacity. Assigning a vector to itself returns at
    /// once.
    /// </summary>
    internal unsafe static std.Element2dVector* AssignElementVector(std.Element2dVector* vec, std.Element2dVector* _Right)
    {
        if (vec != _Right)
        {
            // An empty source clears vec through ClearElement2dVector. No copy is made.
            if (GetElementCount(_Right) == 0)
            {
                ClearElement2dVector(vec);
            }
            else if (GetElementCount(_Right) <= GetElementCount(vec))
            {
                // The source fits in vec's filled part. The source pointers overwrite the front
                // slots, DestroyElementRange runs over the surplus from the returned end to the
                // old _Mylast, and _Mylast moves back. Example: vec holds 5 and _Right holds 3.
                // Slots 0 to 2 are copied, slots 3 and 4 are destroyed, and _Mylast becomes
                // _Myfirst + 3.
                DevSdk.File.Element2dA** newLast = UncheckedCopyElement2d(_Right->_Myfirst, _Right->_Mylast, vec->_Myfirst);
                DestroyElementRange(vec, newLast, vec->_Mylast);
                vec->_Mylast = vec->_Myfirst + (int)GetElementCount(_Right);
            }
            else if (GetElementCount(_Right) <= GetElement2dCapacity(vec))
            {
                // The source fits in capacity but exceeds the filled part. The first
                // GetElementCount(vec) source pointers are copied over the live slots, and the
                // rest are relocated into the raw slots from the old _Mylast onward. Example: vec
                // has 2 filled slots and capacity 8, and _Right holds 5. Two pointers are copied,
                // three are relocated, and _Mylast ends at _Myfirst + 5.
                DevSdk.File.Element2dA** middle = _Right->_Myfirst + (int)GetElementCount(vec);
                UncheckedCopyElement2d(_Right->_Myfirst, middle, vec->_Myfirst);
                vec->_Mylast = RelocateElementRange(vec, middle, _Right->_Mylast, vec->_Mylast);
            }
            else
            {
                // The source is larger than the capacity. The old block is destroyed and freed, a
                // new block exactly the size of the source is reserved, and every source pointer
                // is relocated into it.
                if (vec->_Myfirst != null)
                {
                    DestroyElementRange(vec, vec->_Myfirst, vec->_Mylast);
                    FreeElementBlock(&vec->_Alval, vec->_Myfirst, (uint)(vec->_Myend - vec->_Myfirst));
                }

                // ReserveVectorCapacity nulls all three pointers before it allocates, so the freed
                // block is no longer referenced. It cannot return false here, because this branch
                // is reached only with a nonzero source count.
                if (ReserveVectorCapacity(vec, GetElementCount(_Right)))
                {
                    vec->_Mylast = RelocateElementRange(vec, _Right->_Myfirst, _Right->_Mylast, vec->_Myfirst);
                }

            }
        }

        // vec is returned so that assignments can be chained like an assignment operator.
        return vec;
    }

    /// <summary>
    /// The iterator is bound to vec and placed at _Myfirst. InitVectorIterator checks that position
    /// against vec's bounds.
    /// </summary>
    internal unsafe static std.Element2dVectorIterator* GetVectorBegin(std.Element2dVector* vec, std.Element2dVectorIterator* result)
    {
        InitVectorIterator(result, vec->_Myfirst, (std._Container_base_aux*)vec);
        return result;
    }

    /// <summary>
    /// Places the iterator at _Mylast, the end position. InitElementIterator accepts it because its
    /// upper bound is inclusive.
    /// </summary>
    internal unsafe static std.Element2dVectorIterator* GetVectorEnd(std.Element2dVector* vec, std.Element2dVectorIterator* result)
    {
        InitVectorIterator(result, vec->_Mylast, (std._Container_base_aux*)vec);
        return result;
    }

    /// <summary>
    /// When GetActiveReportView returns null, there is no view to flush and the call does nothing.
    /// </summary>
    internal unsafe static void FlushMfcView()
    {
        if (GetActiveReportView() != null)
        {
            RefreshViewCommon((DevSdk.Mfc.MFCViewCommon*)GetActiveReportView());
        }
    }

    /// <summary>
    /// The zero test comes first. The cursor is the position, and -1 means before the first entry.
    /// Example: with 3 entries, cursors -1, 0 and 1 report a next entry, and cursor 2 does not.
    /// </summary>
    internal unsafe static bool HasNextEntry(UndoHandle* handle)
    {
        if (GetUndoUnitCount(&handle->units) != 0 && handle->cursor < GetUndoUnitCount(&handle->units) - 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Clearing the units and setting cursor to -1 go together. With no units left, HasNextEntry
    /// reports false, and -1 again means before the first entry. FreeUndoUnitStorage runs last,
    /// after the units are cleared.
    /// </summary>
    internal unsafe static void ResetUndoCursor(UndoHandle* handle)
    {
        ClearUndoUnits(&handle->units);
        handle->cursor = -1;
        FreeUndoUnitStorage(handle);
    }

    /// <summary>
    /// The mutable iterator is viewed as a const iterator so that DereferenceElement's checks
    /// apply. The result is the slot address, not the element.
    /// </summary>
    internal unsafe static DevSdk.File.Element2dA** DereferenceIterator(std.Element2dVectorIterator* it)
    {
        DevSdk.File.Element2dA** element;
        element = DereferenceElement((std.Element2dVectorConstIterator*)it);
        return element;
    }

    /// <summary>
    /// Negates AreIteratorsEqual, so the same container checks run first.
    /// </summary>
    internal unsafe static bool IsIteratorNotEqual(std.Element2dVectorConstIterator* it, std.Element2dVectorConstIterator* _Right)
    {
        if (!AreIteratorsEqual(it, _Right))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// The adapter is passed to DestroyElement2dVectorAux as its container base.
    /// </summary>
    internal unsafe static void ClearIteratorAdapter(std.Element2dVectorVal* adapter)
    {
        DestroyElement2dVectorAux((std.Element2dContainerBase*)adapter);
    }

    /// <summary>
    /// The adapter is passed to DestroyDragVectorAux as its container base.
    /// </summary>
    internal unsafe static void DestroyDragVectorVal(std.DragVectorVal* adapter)
    {
        DestroyDragVectorAux((std.DragContainerBase*)adapter);
    }

    /// <summary>
    /// Both undo entry kinds are destroyed through the base UndoUnit pointer by the same
    /// DestroyUndoUnit call.
    /// </summary>
    internal unsafe static void DestroyEditUndoUnit(DevSdk.Ut.EditUndoUnit* entry)
    {
        DestroyUndoUnit((DevSdk.Ut.UndoUnit*)entry);
    }

    internal unsafe static void DestroyUndoEntryB(DevSdk.Ut.UndoUnitB* entry)
    {
        DestroyUndoUnit((DevSdk.Ut.UndoUnit*)entry);
    }

    /// <summary>
    /// An index at or beyond the GetUndoUnitCount count goes to _invalid_parameter_noinfo before the pointer
    /// arithmetic.
    /// </summary>
    internal unsafe static DevSdk.Ut.UndoUnit** GetUndoUnitAt(std.UndoUnitVector* units, uint _Pos)
    {
        if (_Pos >= GetUndoUnitCount(units))
        {
            _invalid_parameter_noinfo();
        }
        // Returns the slot address, so a caller reads or replaces the stored UndoUnit pointer
        // through it.
        return units->_Myfirst + (int)_Pos;
    }

    /// <summary>
    /// Measures _Myfirst to _Myend, the allocated capacity in elements, not the filled part that
    /// ends at _Mylast. Storage that was never allocated counts as 0.
    /// </summary>
    internal unsafe static uint GetElement2dCapacity(std.Element2dVector* vec)
    {
        uint size;
        if (vec->_Myfirst == null)
        {
            size = 0;
        }
        else
        {
            // Pointer subtraction counts elements, not bytes. Example: _Myend 8 slots past
            // _Myfirst gives 8.
            size = (uint)(vec->_Myend - vec->_Myfirst);
        }
        return size;
    }

    /// <summary>
    /// All three pointers are nulled before any check, so a zero or over-limit request leaves an
    /// empty vector and never the old block. Returns false only for zero. When the request exceeds
    /// GetVectorMaxSize, ThrowElement2dVectorTooLong is called and no block is allocated.
    /// </summary>
    internal unsafe static bool ReserveVectorCapacity(std.Element2dVector* vec, uint _Capacity)
    {
        vec->_Myfirst = null;
        vec->_Mylast = null;
        vec->_Myend = null;
        if (_Capacity == 0)
        {
            return false;
        }
        else
        {
            if (GetVectorMaxSize(vec) < _Capacity)
            {
                ThrowElement2dVectorTooLong();
            }
            else
            {
                // AllocateElementBlock obtains the block through AllocateElement2dPointers, which
                // is passed the count and 0.
                vec->_Myfirst = AllocateElementBlock(&vec->_Alval, _Capacity);
                vec->_Mylast = vec->_Myfirst;
                // _Mylast equals _Myfirst, so the vector is empty; _Myend marks the end of
                // capacity. Example: capacity 8 gives _Myend = _Myfirst + 8 elements.
                vec->_Myend = vec->_Myfirst + (int)_Capacity;
            }
        }

        return true;
    }

    internal unsafe static void DestroyElementRange(std.Element2dVector* vec, DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last)
    {
        DestroyElement2dRange(_First, _Last, &vec->_Alval);
    }

    /// <summary>
    /// Destroys the filled range, frees the whole block up to _Myend, then nulls all three
    /// pointers. On a vector that is already empty, only the nulling happens.
    /// </summary>
    internal unsafe static void ClearVector(std.Element2dVector* vec)
    {
        if (vec->_Myfirst != null)
        {
            DestroyElementRange(vec, vec->_Myfirst, vec->_Mylast);
            FreeElementBlock(&vec->_Alval, vec->_Myfirst, (uint)(vec->_Myend - vec->_Myfirst));
        }

        vec->_Myfirst = null;
        vec->_Mylast = null;
        vec->_Myend = null;
    }

    /// <summary>
    /// Fills _Count raw slots starting at _Ptr with the value at _Val and returns the slot one past
    /// the last one filled. Example: _Ptr at slot 2 with _Count 3 returns slot 5.
    /// </summary>
    internal unsafe static DevSdk.File.Element2dA** FillElementsAndAdvance(std.Element2dVector* vec, DevSdk.File.Element2dA** _Ptr, uint _Count, DevSdk.File.Element2dA** _Val)
    {
        UninitializedFillNElement2d(_Ptr, _Count, _Val, &vec->_Alval);
        return _Ptr + (int)_Count;
    }

    /// <summary>
    /// Returns its argument unchanged. The allocator carries no state that needs setting up.
    /// </summary>
    internal unsafe static Element2dAllocator* InitElement2dAllocator(Element2dAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Assignment returns the target allocator and copies nothing from other.
    /// </summary>
    [SpecialName]
    internal unsafe static Element2dAllocator* AllocatorAssign(Element2dAllocator* allocator, Element2dAllocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// Releases the block with one delete on _Ptr. ClearVector and AssignElementVector pass
    /// _Myfirst here, the start of the block.
    /// </summary>
    internal unsafe static void FreeElementBlock(Element2dAllocator* allocator, DevSdk.File.Element2dA** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Measures _Myfirst to _Myend, so the result is the allocated capacity, as in
    /// GetElement2dCapacity, and is 0 when nothing was allocated.
    /// </summary>
    internal unsafe static uint GetDragListSize(std.DragVector* list)
    {
        uint size;
        if (list->_Myfirst == null)
        {
            size = 0;
        }
        else
        {
            size = (uint)(list->_Myend - list->_Myfirst);
        }
        return size;
    }

    /// <summary>
    /// Binds the iterator to list at _Mylast, the end position.
    /// </summary>
    internal unsafe static std.DragIterator* GetDragListEnd(std.DragVector* list, std.DragIterator* result)
    {
        InitDragIterator(result, list->_Mylast, (std._Container_base_aux*)list);
        return result;
    }

    /// <summary>
    /// Same rules as ReserveVectorCapacity. Pointers are nulled first, zero returns false, and when
    /// the request exceeds GetDragListMaxSize, ThrowDragVectorTooLong is called.
    /// </summary>
    internal unsafe static bool ReserveDragListCapacity(std.DragVector* list, uint _Capacity)
    {
        list->_Myfirst = null;
        list->_Mylast = null;
        list->_Myend = null;
        if (_Capacity == 0)
        {
            return false;
        }
        else
        {
            if (GetDragListMaxSize(list) < _Capacity)
            {
                ThrowDragVectorTooLong();
            }
            else
            {
                list->_Myfirst = AllocateDragStorage(&list->_Alval, _Capacity);
                list->_Mylast = list->_Myfirst;
                list->_Myend = list->_Myfirst + (int)_Capacity;
            }
        }

        return true;
    }

    /// <summary>
    /// Same steps as ClearVector: the drag range up to _Mylast is freed, the whole block is
    /// released, and all pointers are nulled.
    /// </summary>
    internal unsafe static void ClearDragList(std.DragVector* list)
    {
        if (list->_Myfirst != null)
        {
            FreeDragRange(list, list->_Myfirst, list->_Mylast);
            FreeDragBlock(&list->_Alval, list->_Myfirst, (uint)(list->_Myend - list->_Myfirst));
        }

        list->_Myfirst = null;
        list->_Mylast = null;
        list->_Myend = null;
    }

    /// <summary>
    /// Fills _Count raw slots at _Ptr with the stDrag pointer at _Val and returns the slot just
    /// past them.
    /// </summary>
    internal unsafe static stDrag** AllocateDragBlock(std.DragVector* list, stDrag** _Ptr, uint _Count, stDrag** _Val)
    {
        UninitializedFillNDrag(_Ptr, _Count, _Val, &list->_Alval);
        return _Ptr + (int)_Count;
    }

    internal unsafe static DragAllocator* InitDragAllocator(DragAllocator* allocator)
    {
        return allocator;
    }

    [SpecialName]
    internal unsafe static DragAllocator* DragAllocatorAssign(DragAllocator* allocator, DragAllocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// Builds a mutable iterator by running the const iterator initializer on it, so the same
    /// bounds check applies.
    /// </summary>
    internal unsafe static std.Element2dVectorIterator* InitVectorIterator(std.Element2dVectorIterator* it, DevSdk.File.Element2dA** _Ptr, std._Container_base_aux* _Pvector)
    {
        InitElementIterator((std.Element2dVectorConstIterator*)it, _Ptr, _Pvector);
        return it;
    }

    /// <summary>
    /// Steps through IncrementElementIterator, so stepping past end is rejected.
    /// </summary>
    internal unsafe static std.Element2dVectorIterator* IncrementVectorIterator(std.Element2dVectorIterator* it)
    {
        IncrementElementIterator((std.Element2dVectorConstIterator*)it);
        return it;
    }

    internal unsafe static DevSdk.File.Element2dA** DereferenceElement(std.Element2dVectorConstIterator* it)
    {
        // The iterator must be bound to a container before its bounds can be read.
        if (!HasContainer((std._Iterator_base_aux*)it))
        {
            _invalid_parameter_noinfo();
        }

        // _Mylast is excluded, so an end iterator cannot be dereferenced. Example: with 3
        // elements, _Myptr at _Myfirst + 3 is rejected.
        if ((uint)it->_Myptr >= (uint)GetMyContainer((std._Iterator_base_aux*)it)->_Mylast)
        {
            _invalid_parameter_noinfo();
        }

        return it->_Myptr;
    }

    internal unsafe static bool AreIteratorsEqual(std.Element2dVectorConstIterator* it, std.Element2dVectorConstIterator* _Right)
    {
        // Both iterators must belong to the same container before their positions are compared.
        // Comparing iterators from two different vectors goes to _invalid_parameter_noinfo.
        if (!HasContainer((std._Iterator_base_aux*)it) || !IteratorsEqual((std._Iterator_base_aux*)it, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        if (it->_Myptr == _Right->_Myptr)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// The undo unit vector adapter is destroyed as its container base.
    /// </summary>
    internal unsafe static void ClearListAdapter(std.UndoUnitVectorVal* adapter)
    {
        DestroyUndoUnitVectorAux((std.UndoUnitContainerBase*)adapter);
    }

    /// <summary>
    /// Same rules for the undo set. Pointers are nulled first, zero returns false, and when the
    /// request exceeds GetUndoUnitMaxSize, ThrowUndoSetTooLong is called.
    /// </summary>
    internal unsafe static bool ReserveSetCapacity(std.UndoUnitVector* set, uint _Capacity)
    {
        set->_Myfirst = null;
        set->_Mylast = null;
        set->_Myend = null;
        if (_Capacity == 0)
        {
            return false;
        }
        else
        {
            if (GetUndoUnitMaxSize(set) < _Capacity)
            {
                ThrowUndoSetTooLong();
            }
            else
            {
                set->_Myfirst = AllocateUndoUnits(&set->_Alval, _Capacity);
                set->_Mylast = set->_Myfirst;
                set->_Myend = set->_Myfirst + (int)_Capacity;
            }
        }

        return true;
    }

    /// <summary>
    /// Destroys the undo units from _Myfirst to _Mylast, deallocates the full capacity, then nulls
    /// all three pointers.
    /// </summary>
    internal unsafe static void ClearSetStorage(std.UndoUnitVector* set)
    {
        if (set->_Myfirst != null)
        {
            DestroyUndoUnitRange(set, set->_Myfirst, set->_Mylast);
            DeallocateUndoUnits(&set->_Alval, set->_Myfirst, (uint)(set->_Myend - set->_Myfirst));
        }

        set->_Myfirst = null;
        set->_Mylast = null;
        set->_Myend = null;
    }

    /// <summary>
    /// Returns the allocator as passed.
    /// </summary>
    internal unsafe static AllocatorRef* InitUndoUnitAllocator(AllocatorRef* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Returns the target and takes nothing from other.
    /// </summary>
    [SpecialName]
    internal unsafe static AllocatorRef* SetAllocatorAssign(AllocatorRef* allocator, AllocatorRef* other)
    {
        return allocator;
    }

    /// <summary>
    /// Const begin iterator at _Myfirst, checked by InitElementIterator.
    /// </summary>
    internal unsafe static std.Element2dVectorConstIterator* GetVectorBeginIterator(std.Element2dVector* vec, std.Element2dVectorConstIterator* result)
    {
        InitElementIterator(result, vec->_Myfirst, (std._Container_base_aux*)vec);
        return result;
    }

    /// <summary>
    /// Const end iterator at _Mylast. The inclusive upper bound lets this position through.
    /// </summary>
    internal unsafe static std.Element2dVectorConstIterator* GetVectorEndIterator(std.Element2dVector* vec, std.Element2dVectorConstIterator* result)
    {
        InitElementIterator(result, vec->_Mylast, (std._Container_base_aux*)vec);
        return result;
    }

    /// <summary>
    /// The limit comes from GetElementMaxCount and does not depend on vec's contents.
    /// </summary>
    internal unsafe static uint GetVectorMaxSize(std.Element2dVector* vec)
    {
        return GetElementMaxCount(&vec->_Alval);
    }

    internal unsafe static DevSdk.File.Element2dA** AllocateElementBlock(Element2dAllocator* allocator, uint _Count)
    {
        return AllocateElement2dPointers(_Count, 0);
    }

    /// <summary>
    /// Binds a drag iterator to list at _Myfirst.
    /// </summary>
    internal unsafe static std.DragIterator* GetDragListBegin(std.DragVector* list, std.DragIterator* result)
    {
        InitDragIterator(result, list->_Myfirst, (std._Container_base_aux*)list);
        return result;
    }

    /// <summary>
    /// Drag counterpart of GetVectorMaxSize.
    /// </summary>
    internal unsafe static uint GetDragListMaxSize(std.DragVector* list)
    {
        return GetDragMaxCount(&list->_Alval);
    }

    /// <summary>
    /// Runs DestroyDragRange over the given slots with list's allocator.
    /// </summary>
    internal unsafe static void FreeDragRange(std.DragVector* list, stDrag** _First, stDrag** _Last)
    {
        DestroyDragRange(_First, _Last, &list->_Alval);
    }

    /// <summary>
    /// Releases the drag block with one delete on its first slot.
    /// </summary>
    internal unsafe static void FreeDragBlock(DragAllocator* allocator, stDrag** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Obtains the drag block through AllocateDragPointers, which is passed the count and 0.
    /// </summary>
    internal unsafe static stDrag** AllocateDragStorage(DragAllocator* allocator, uint _Count)
    {
        return AllocateDragPointers(_Count, 0);
    }

    /// <summary>
    /// The base is reset first. _Ptr must lie between _Myfirst and _Mylast inclusive, so an end
    /// iterator is accepted. The comparisons cast the pointers to uint and are therefore unsigned.
    /// </summary>
    internal unsafe static std.Element2dVectorConstIterator* InitElementIterator(std.Element2dVectorConstIterator* it, DevSdk.File.Element2dA** _Ptr, std._Container_base_aux* _Pvector)
    {
        ResetElementIteratorBase((std.Element2dVectorIteratorBase*)it);
        if (_Pvector == null || (uint)_Pvector->_Myfirst > (uint)_Ptr || !((uint)_Ptr <= (uint)_Pvector->_Mylast))
        {
            _invalid_parameter_noinfo();
        }

        // The container is recorded before _Myptr is set. Later checks read bounds through
        // GetMyContainer.
        SetIteratorContainer((std._Iterator_base_aux*)it, _Pvector);
        it->_Myptr = _Ptr;
        return it;
    }

    /// <summary>
    /// Stepping is rejected once _Myptr has reached _Mylast, so the iterator never moves past
    /// end.
    /// </summary>
    internal unsafe static std.Element2dVectorConstIterator* IncrementElementIterator(std.Element2dVectorConstIterator* it)
    {
        if (!HasContainer((std._Iterator_base_aux*)it))
        {
            _invalid_parameter_noinfo();
        }

        if ((uint)it->_Myptr >= (uint)GetMyContainer((std._Iterator_base_aux*)it)->_Mylast)
        {
            _invalid_parameter_noinfo();
        }

        it->_Myptr = it->_Myptr + 1;
        return it;
    }

    /// <summary>
    /// The result is it minus _Right in elements, and it is positive when it lies later. Example:
    /// it at slot 4 and _Right at slot 1 give 3. Both must share a container.
    /// </summary>
    internal unsafe static int GetIteratorDistance(std.Element2dVectorConstIterator* it, std.Element2dVectorConstIterator* _Right)
    {
        if (!HasContainer((std._Iterator_base_aux*)it) || !IteratorsEqual((std._Iterator_base_aux*)it, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        return (int)(it->_Myptr - _Right->_Myptr);
    }

    /// <summary>
    /// A mutable drag iterator is initialized through the const path with the same bounds check.
    /// </summary>
    internal unsafe static std.DragIterator* InitDragIterator(std.DragIterator* it, stDrag** _Ptr, std._Container_base_aux* _Pvector)
    {
        InitDragIteratorFull((std.DragConstIterator*)it, _Ptr, _Pvector);
        return it;
    }

    /// <summary>
    /// Same check and arithmetic as GetIteratorDistance, applied to drag iterators.
    /// </summary>
    internal unsafe static int GetDragIteratorDistance(std.DragConstIterator* it, std.DragConstIterator* _Right)
    {
        if (!HasContainer((std._Iterator_base_aux*)it) || !IteratorsEqual((std._Iterator_base_aux*)it, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        return (int)(it->_Myptr - _Right->_Myptr);
    }

    /// <summary>
    /// Resetting the base passes through the core to ConstructIteratorBaseAux. This leaves the
    /// iterator unbound until SetIteratorContainer runs.
    /// </summary>
    internal unsafe static std.Element2dVectorIteratorBase* ResetElementIteratorBase(std.Element2dVectorIteratorBase* it)
    {
        ResetIteratorCore((std.Element2dVectorIteratorCore*)it);
        return it;
    }

    internal unsafe static std.Element2dVectorIteratorCore* ResetIteratorCore(std.Element2dVectorIteratorCore* it)
    {
        ConstructIteratorBaseAux((std._Iterator_base_aux*)it);
        return it;
    }

    /// <summary>
    /// maxCount starts at 0, so the comparison is true and every call returns 1073741823.
    /// </summary>
    internal unsafe static uint GetElementMaxCount(Element2dAllocator* allocator)
    {
        uint maxCount = 0;
        if (maxCount < 1073741823)
        {
            maxCount = 1073741823U;
        }
        else
        {
            maxCount = 1;
        }
        return maxCount;
    }

    /// <summary>
    /// Works the same way as GetElementMaxCount and returns 1073741823 on every call.
    /// </summary>
    internal unsafe static uint GetDragMaxCount(DragAllocator* allocator)
    {
        uint maxCount = 0;
        if (maxCount < 1073741823)
        {
            maxCount = 1073741823U;
        }
        else
        {
            maxCount = 1;
        }
        return maxCount;
    }

    /// <summary>
    /// Moves the iterator by _Off through OffsetElementIterator, whose range check applies.
    /// </summary>
    internal unsafe static std.Element2dVectorIterator* AdvanceVectorIterator(std.Element2dVectorIterator* it, int _Off)
    {
        OffsetElementIterator((std.Element2dVectorConstIterator*)it, _Off);
        return it;
    }

    /// <summary>
    /// Moves the drag iterator by _Off through OffsetDragIterator's range check.
    /// </summary>
    internal unsafe static std.DragIterator* AdvanceDragIterator(std.DragIterator* it, int _Off)
    {
        OffsetDragIterator((std.DragConstIterator*)it, _Off);
        return it;
    }

    /// <summary>
    /// Same steps as InitElementIterator: reset, check that _Ptr lies from _Myfirst to _Mylast
    /// inclusive, bind, then set _Myptr.
    /// </summary>
    internal unsafe static std.DragConstIterator* InitDragIteratorFull(std.DragConstIterator* it, stDrag** _Ptr, std._Container_base_aux* _Pvector)
    {
        ResetDragIteratorBase((std.DragIteratorBase*)it);
        if (_Pvector == null || (uint)_Pvector->_Myfirst > (uint)_Ptr || !((uint)_Ptr <= (uint)_Pvector->_Mylast))
        {
            _invalid_parameter_noinfo();
        }

        SetIteratorContainer((std._Iterator_base_aux*)it, _Pvector);
        it->_Myptr = _Ptr;
        return it;
    }

    internal unsafe static std.DragIteratorBase* ResetDragIteratorBase(std.DragIteratorBase* it)
    {
        ResetDragIteratorCore((std.DragIteratorCore*)it);
        return it;
    }

    /// <summary>
    /// Ends the reset chain at ConstructIteratorBaseAux.
    /// </summary>
    internal unsafe static std.DragIteratorCore* ResetDragIteratorCore(std.DragIteratorCore* it)
    {
        ConstructIteratorBaseAux((std._Iterator_base_aux*)it);
        return it;
    }

    /// <summary>
    /// The target may equal _Mylast (end) but may not lie past it or before _Myfirst. Example:
    /// with begin at 0 and end at 5, offsets that land on 0 through 5 are accepted.
    /// </summary>
    internal unsafe static std.Element2dVectorConstIterator* OffsetElementIterator(std.Element2dVectorConstIterator* it, int _Off)
    {
        if (!HasContainer((std._Iterator_base_aux*)it))
        {
            _invalid_parameter_noinfo();
        }

        if ((uint)(it->_Myptr + _Off) > (uint)GetMyContainer((std._Iterator_base_aux*)it)->_Mylast || (uint)(it->_Myptr + _Off) < (uint)GetMyContainer((std._Iterator_base_aux*)it)->_Myfirst)
        {
            _invalid_parameter_noinfo();
        }

        it->_Myptr = it->_Myptr + _Off;
        return it;
    }

    /// <summary>
    /// Same bounds rule as OffsetElementIterator: the target may be end but not past it or before
    /// _Myfirst.
    /// </summary>
    internal unsafe static std.DragConstIterator* OffsetDragIterator(std.DragConstIterator* it, int _Off)
    {
        if (!HasContainer((std._Iterator_base_aux*)it))
        {
            _invalid_parameter_noinfo();
        }

        if ((uint)(it->_Myptr + _Off) > (uint)GetMyContainer((std._Iterator_base_aux*)it)->_Mylast || (uint)(it->_Myptr + _Off) < (uint)GetMyContainer((std._Iterator_base_aux*)it)->_Myfirst)
        {
            _invalid_parameter_noinfo();
        }

        it->_Myptr = it->_Myptr + _Off;
        return it;
    }

    /// <summary>
    /// A length prefix is written first, then the characters at two bytes each. Example: a
    /// 5-character string writes its prefix and then 10 bytes. The archive is returned for
    /// chaining.
    /// </summary>
    internal unsafe static CArchive* WriteStringToArchive(CArchive* archive, CStringRef* str)
    {
        AfxWriteStringLength(archive, (uint)CStringGetLength((ATL.CSimpleString*)str), 1);
        CArchiveWrite(archive, CStringGetString((ATL.CSimpleString*)str), (uint)(CStringGetLength((ATL.CSimpleString*)str) * 2));
        return archive;
    }

    /// <summary>
    /// Linear scan comparing pointer identity, not contents. The first match wins, so with
    /// duplicates the lowest index is returned. Example: target stored at slots 2 and 4 returns 2.
    /// Not found returns -1.
    /// </summary>
    internal unsafe static int FindElementIndex(std.Element2dVector* vec, DevSdk.File.Element2dA* target)
    {
        for (int i = 0; i < (int)GetElementCount(vec); i++)
        {
            if (*GetElementAt(vec, (uint)i) == target)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Each slot is tested as an int for nonzero before it is read as a pointer. Flag 1 makes
    /// DestroyDragNode delete the node after DestroyDragUnit. The vector itself is handed to
    /// ClearDragVector only after every node is gone.
    /// </summary>
    internal unsafe static void ReleaseDragVector(std.DragVector* vec)
    {
        for (int i = 0; i < (int)GetDragVectorSize(vec); i++)
        {
            if (*(int*)GetDragAt(vec, (uint)i) != 0)
            {
                // The slot is reread as a stDrag pointer after the int test, and the null check
                // repeats that test on the pointer.
                stDrag* drag = *GetDragAt(vec, (uint)i);
                void* result = default;
                if (drag != null)
                {
                    result = DestroyDragNode(drag, 1);
                }
            }
        }

        ClearDragVector(vec);
    }

    /// <summary>
    /// Swaps the pointer values stored in two slots. The same slot passed twice is left as is.
    /// </summary>
    internal unsafe static void SwapElements(DevSdk.File.Element2dA** _Left, DevSdk.File.Element2dA** _Right)
    {
        if (_Left != _Right)
        {
            DevSdk.File.Element2dA* temp = *_Left;
            *_Left = *_Right;
            *_Right = temp;
        }
    }

    /// <summary>
    /// Copies the pointers from _First to _Last into raw slots starting at _Ptr and returns the end
    /// of the written range.
    /// </summary>
    internal unsafe static DevSdk.File.Element2dA** RelocateElementRange(std.Element2dVector* vec, DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Ptr)
    {
        return UninitializedCopyElement2dRange(_First, _Last, _Ptr, &vec->_Alval);
    }

    /// <summary>
    /// Same as RelocateElementRange, with the source given as a pair of const iterators.
    /// </summary>
    internal unsafe static DevSdk.File.Element2dA** RelocateIteratorRange(std.Element2dVector* vec, std.Element2dVectorConstIterator _First, std.Element2dVectorConstIterator _Last, DevSdk.File.Element2dA** _Ptr)
    {
        return UninitializedCopyElement2dIteratorRange(_First, _Last, _Ptr, &vec->_Alval);
    }

    /// <summary>
    /// Moves the source pointers into raw slots at _Ptr and returns the end of the destination.
    /// </summary>
    internal unsafe static DevSdk.File.Element2dA** UninitializedMoveElementRange(std.Element2dVector* vec, DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Ptr)
    {
        return UncheckedUninitializedMoveElement2d(_First, _Last, _Ptr, &vec->_Alval);
    }

    /// <summary>
    /// Returns self. Nothing is taken from the element allocator.
    /// </summary>
    internal unsafe static AuxContAllocator* RebindElement2dAllocator(AuxContAllocator* self, Element2dAllocator* allocator)
    {
        return self;
    }

    /// <summary>
    /// Copies drag pointers into raw slots at _Ptr and returns the end of the written range.
    /// </summary>
    internal unsafe static stDrag** RelocateDragRange(std.DragVector* list, stDrag** _First, stDrag** _Last, stDrag** _Ptr)
    {
        return UninitializedCopyDragRange(_First, _Last, _Ptr, &list->_Alval);
    }

    internal unsafe static AuxContAllocator* RebindDragAllocator(AuxContAllocator* self, DragAllocator* allocator)
    {
        return self;
    }

    internal unsafe static AuxContAllocator* RebindUndoUnitAllocator(AuxContAllocator* self, AllocatorRef* allocator)
    {
        return self;
    }

    /// <summary>
    /// DestroyDragUnit always runs. The node's memory is released only when bit 0 of flags is set, so a caller
    /// passing 0 keeps ownership of the memory.
    /// </summary>
    internal unsafe static void* DestroyDragNode(stDrag* node, uint flags)
    {
        DestroyDragUnit(node);
        if ((flags & 1) != 0)
        {
            delete(node);
        }
        return node;
    }

    internal unsafe static ATL.NarrowTempBuffer* InitNarrowStringBuffer(ATL.NarrowTempBuffer* buffer, uint nElements)
    {
        // m_p is nulled before allocating, so it never holds a stale value if the allocation
        // raises.
        buffer->m_p = null;
        AllocateNarrowBuffer(buffer, nElements);
        return buffer;
    }

    /// <summary>
    /// Only a heap block is freed. When m_p points at the inline storage in m_abFixedBuffer, nothing is
    /// released.
    /// </summary>
    internal unsafe static void ReleaseNarrowStringBuffer(ATL.NarrowTempBuffer* buffer)
    {
        if (buffer->m_p != &buffer->m_abFixedBuffer)
        {
            FreeNarrowBuffer(buffer);
        }
    }

    /// <summary>
    /// Returns m_p, which points either at the inline storage or at a heap block.
    /// </summary>
    internal unsafe static sbyte* GetNarrowStringPointer(ATL.NarrowTempBuffer* buffer)
    {
        return buffer->m_p;
    }

    /// <summary>
    /// m_p is nulled before AllocateWideBuffer runs, as in the narrow version.
    /// </summary>
    internal unsafe static ATL.WideTempBuffer* InitWideStringBuffer(ATL.WideTempBuffer* buffer, uint nElements)
    {
        buffer->m_p = null;
        AllocateWideBuffer(buffer, nElements);
        return buffer;
    }

    /// <summary>
    /// Frees only a heap block. Inline storage is left alone.
    /// </summary>
    internal unsafe static void ReleaseWideStringBuffer(ATL.WideTempBuffer* buffer)
    {
        if (buffer->m_p != &buffer->m_abFixedBuffer)
        {
            FreeWideBuffer(buffer);
        }
    }

    /// <summary>
    /// Returns the current wide pointer.
    /// </summary>
    internal unsafe static char* GetWideStringPointer(ATL.WideTempBuffer* buffer)
    {
        return buffer->m_p;
    }

    /// <summary>
    /// The element count times 1 gives the byte count, and AtlMultiplyThrowUInt throws on overflow.
    /// </summary>
    internal unsafe static sbyte* AllocateNarrowBuffer(ATL.NarrowTempBuffer* buffer, uint nElements)
    {
        return AllocateNarrowBufferInternal(buffer, AtlMultiplyThrowUInt(nElements, 1));
    }

    /// <summary>
    /// Frees the block m_p points to. ReleaseNarrowStringBuffer calls this only when m_p is not the
    /// inline storage.
    /// </summary>
    internal unsafe static void FreeNarrowBuffer(ATL.NarrowTempBuffer* buffer)
    {
        FreeBuffer(buffer->m_p);
    }

    /// <summary>
    /// Bytes are two per wide character. Example: 64 characters give 128 bytes and use the inline
    /// storage, while 65 give 130 and take the heap.
    /// </summary>
    internal unsafe static char* AllocateWideBuffer(ATL.WideTempBuffer* buffer, uint nElements)
    {
        return AllocateWideBufferInternal(buffer, AtlMultiplyThrowUInt(nElements, 2));
    }

    internal unsafe static void FreeWideBuffer(ATL.WideTempBuffer* buffer)
    {
        FreeBuffer(buffer->m_p);
    }

    /// <summary>
    /// Negates AreDragIteratorsEqual, so its container checks apply first.
    /// </summary>
    internal unsafe static bool IsDragIteratorNotEqual(std.DragConstIterator* it, std.DragConstIterator* _Right)
    {
        if (!AreDragIteratorsEqual(it, _Right))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Requests of 128 bytes or fewer use the inline storage at m_abFixedBuffer. Only larger ones take a
    /// heap block.
    /// </summary>
    internal unsafe static sbyte* AllocateNarrowBufferInternal(ATL.NarrowTempBuffer* buffer, uint nBytes)
    {
        if (nBytes > 128)
        {
            GrowNarrowBuffer(buffer, nBytes);
        }
        else
        {
            buffer->m_p = &buffer->m_abFixedBuffer;
        }
        return buffer->m_p;
    }

    /// <summary>
    /// The threshold is in bytes, so up to 64 wide characters fit in the inline storage.
    /// </summary>
    internal unsafe static char* AllocateWideBufferInternal(ATL.WideTempBuffer* buffer, uint nBytes)
    {
        if (nBytes > 128)
        {
            GrowWideBuffer(buffer, nBytes);
        }
        else
        {
            buffer->m_p = &buffer->m_abFixedBuffer;
        }

        return buffer->m_p;
    }

    /// <summary>
    /// Same rules as AreIteratorsEqual: both drag iterators must share a container before their
    /// positions are compared.
    /// </summary>
    internal unsafe static bool AreDragIteratorsEqual(std.DragConstIterator* it, std.DragConstIterator* _Right)
    {
        if (!HasContainer((std._Iterator_base_aux*)it) || !IteratorsEqual((std._Iterator_base_aux*)it, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        if (it->_Myptr == _Right->_Myptr)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// A null result goes to AtlThrowHresult with a fixed code. m_p is assigned only after that
    /// check.
    /// </summary>
    internal unsafe static void GrowNarrowBuffer(ATL.NarrowTempBuffer* buffer, uint nBytes)
    {
        var result = (sbyte*)AllocateBuffer(nBytes);
        if (result == null)
        {
            AtlThrowHresult(unchecked((int)0x8007000E));
        }
        buffer->m_p = result;
    }

    /// <summary>
    /// Same check order as GrowNarrowBuffer: a null result goes to AtlThrowHresult before m_p is
    /// assigned.
    /// </summary>
    internal unsafe static void GrowWideBuffer(ATL.WideTempBuffer* buffer, uint nBytes)
    {
        var result = (char*)AllocateBuffer(nBytes);
        if (result == null)
        {
            AtlThrowHresult(unchecked((int)0x8007000E));
        }
        buffer->m_p = result;
    }

    /// <summary>
    /// The tag type selects the GetElement2dBase overload and returns the raw slot pointer behind
    /// the iterator.
    /// </summary>
    internal unsafe static DevSdk.File.Element2dA** GetCheckedIterator(std.Element2dVectorIterator* _It)
    {
        std._Different_checked_iterator_base_type_tag tag = default;
        return GetElement2dBase((std.Element2dConstIterator*)_It, tag);
    }

    /// <summary>
    /// A tag of a different type selects the GetElement2dIteratorBase overload. The pointer passes
    /// through at that level.
    /// </summary>
    internal unsafe static DevSdk.File.Element2dA** GetUncheckedIterator(DevSdk.File.Element2dA*** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tag = default;
        return GetElement2dIteratorBase(_It, tag);
    }

    /// <summary>
    /// Returns the tag as passed. The range arguments only take part in overload choice.
    /// </summary>
    internal unsafe static std.random_access_iterator_tag* PassThroughIteratorTag(std.random_access_iterator_tag* tag, DevSdk.File.Element2dA*** first, DevSdk.File.Element2dA*** last)
    {
        return tag;
    }

    /// <summary>
    /// Returns a default tag value. Only the tag's type carries meaning.
    /// </summary>
    internal unsafe static std._Scalar_ptr_iterator_tag GetScalarIteratorTag(DevSdk.File.Element2dA*** first, DevSdk.File.Element2dA*** last)
    {
        return default;
    }

    internal unsafe static DevSdk.File.Element2dA** CopyRangeToElements(DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Dest, std.random_access_iterator_tag categoryTag, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag)
    {
        // The count is in elements, and the end is computed before any copy. With count 0 or less
        // the result is _Dest and nothing moves.
        int count = (int)(_Last - _First);
        var end = _Dest + count;
        if (count > 0)
        {
            // memmove_s allows the source and destination to overlap. Example: 3 pointers move 12
            // bytes, four bytes per slot as written.
            memmove_s(_Dest, (uint)(count * 4), _First, (uint)(count * 4));
        }
        return end;
    }

    /// <summary>
    /// Destroying a range of pointer slots does nothing here, and the objects pointed to are left
    /// alone.
    /// </summary>
    internal unsafe static void NoOpRangeDestroy(DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, Element2dAllocator* _Al, std._Scalar_ptr_iterator_tag scalarTag)
    {
    }

    /// <summary>
    /// Forwards to FillNElement2d. The tags and allocator only take part in overload choice.
    /// </summary>
    internal unsafe static void FillRangeElements(DevSdk.File.Element2dA** _First, uint _Count, DevSdk.File.Element2dA** _Val, Element2dAllocator* allocator, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag)
    {
        FillNElement2d(_First, _Count, _Val);
    }

    internal unsafe static std._Scalar_ptr_iterator_tag GetScalarDragTag(stDrag*** first, stDrag*** last)
    {
        return default;
    }

    /// <summary>
    /// Forwards to FillNDrag with the same first slot, count and value.
    /// </summary>
    internal unsafe static void FillDragRange(stDrag** _First, uint _Count, stDrag** _Val, DragAllocator* allocator, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag)
    {
        FillNDrag(_First, _Count, _Val);
    }

    /// <summary>
    /// Writes the value at _Val into every slot from _First up to but not including _Last. Equal
    /// pointers mean an empty range, and nothing is written.
    /// </summary>
    internal unsafe static void FillRangeWithValue(DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Val)
    {
        while (_First != _Last)
        {
            *_First = *_Val;
            _First++;
        }
    }

    /// <summary>
    /// Returns a default tag. Only its type selects the move strategy.
    /// </summary>
    internal unsafe static std._Undefined_move_tag GetUndefinedMoveTag(DevSdk.File.Element2dA*** it)
    {
        return default;
    }
}
