using System.Runtime.CompilerServices;
using ATL;
using DevSdk.Ut;
using std;

internal partial class Module1
{
    /// <summary>
    /// The mode is stored in field_1A8 before gfk runs, so the calls that follow run with the new
    /// mode already set. The same order holds in the other SetViewMode methods.
    /// </summary>
    internal unsafe static void SetViewMode15(KReportDoc* doc)
    {
        doc->field_1A8 = 15;
        gfk(doc);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal unsafe static void SetViewMode16(KReportDoc* doc)
    {
        doc->field_1A8 = 16;
        gfk(doc);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal unsafe static void SetViewMode17(KReportDoc* doc)
    {
        doc->field_1A8 = 17;
        gfk(doc);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal unsafe static void SetViewMode1(KReportDoc* doc)
    {
        doc->field_1A8 = 1;
        gfk(doc);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal unsafe static void SetViewMode0(KReportDoc* doc)
    {
        doc->field_1A8 = 0;
        gfk(doc);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal unsafe static void RefreshViewLayout(KReportDoc* doc)
    {
        ResetLayoutParts(doc);
        gfb(doc);
    }

    internal unsafe static void ResetLayoutParts(KReportDoc* doc)
    {
        gfc(doc);
        gfd(doc);
    }

    internal unsafe static void RefreshDocumentState(KReportDoc* doc)
    {
        gff(doc);
    }

    internal unsafe static void RedrawDocumentView(KReportDoc* doc)
    {
        gfb(doc);
    }

    internal unsafe static void ActivateMainFrame(KReportDoc* doc)
    {
        var mainFrame = GetMainFrame();
        ShowPropertiesPane(mainFrame);
    }

    internal unsafe static void NoOpHandlerOne(KReportDoc* doc)
    {
    }

    internal unsafe static void NoOpHandlerTwo(KReportDoc* doc)
    {
    }

    /// <summary>
    /// The properties window is reset only when hsn reports something other than select_object_not.
    /// </summary>
    internal unsafe static void SelectPropertyAndRefresh(KReportDoc* doc)
    {
        gls(doc->field_1DC);
        gfk(doc);
        ivi((CDocument*)doc, 0, 0, 0);
        if (enumProperty.select_object_not != hsn((CPropertiesWnd*)&GetMainFrame()->field_B3A4))
        {
            ResetPropertiesWnd(GetMainFrame());
        }
    }

    internal unsafe static void SelectAltPropertyAndRefresh(KReportDoc* doc)
    {
        glt(doc->field_1DC);
        gfk(doc);
        ivi((CDocument*)doc, 0, 0, 0);
        if (enumProperty.select_object_not != hsn((CPropertiesWnd*)&GetMainFrame()->field_B3A4))
        {
            ResetPropertiesWnd(GetMainFrame());
        }
    }

    internal unsafe static void NoOpHandlerThree(KReportDoc* doc)
    {
    }

    internal unsafe static void NoOpHandlerFour(KReportDoc* doc)
    {
    }

    /// <summary>
    /// ioq returns 0 on a match, so only that result counts as equal.
    /// </summary>
    internal unsafe static bool AreStringsEqual(CStringRef* str1, char* psz2)
    {
        if (ioq(str1, psz2) == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Copies the pointers of _Right into vec in one of four ways, chosen by comparing _Right's fck
    /// count with vec's fck count and with vec's capacity. Assigning a vector to itself returns at
    /// once.
    /// </summary>
    internal unsafe static std.alf* AssignElementVector(std.alf* vec, std.alf* _Right)
    {
        if (vec != _Right)
        {
            if (fck(_Right) == 0)
            {
                gmz(vec);
            }
            else if (fck(_Right) <= fck(vec))
            {
                DevSdk.File.Element2dA** newLast = gpr(_Right->field_0C, _Right->field_10, vec->field_0C);
                DestroyElementRange(vec, newLast, vec->field_10);
                vec->field_10 = vec->field_0C + (int)fck(_Right);
            }
            else if (fck(_Right) <= GetVectorSize(vec))
            {
                DevSdk.File.Element2dA** middle = _Right->field_0C + (int)fck(vec);
                gpr(_Right->field_0C, middle, vec->field_0C);
                vec->field_10 = RelocateElementRange(vec, middle, _Right->field_10, vec->field_10);
            }
            else
            {
                // The old block is destroyed and freed before ReserveVectorCapacity runs. That
                // call nulls all three pointers first, so doing it in the other order would lose
                // the old block.
                if (vec->field_0C != null)
                {
                    DestroyElementRange(vec, vec->field_0C, vec->field_10);
                    FreeElementBlock(&vec->field_8, vec->field_0C, (uint)(vec->field_14 - vec->field_0C));
                }

                if (ReserveVectorCapacity(vec, fck(_Right)))
                {
                    vec->field_10 = RelocateElementRange(vec, _Right->field_0C, _Right->field_10, vec->field_0C);
                }

            }
        }

        return vec;
    }

    internal unsafe static std.aoo* GetVectorBegin(std.alf* vec, std.aoo* result)
    {
        InitVectorIterator(result, vec->field_0C, (std._Container_base_aux*)vec);
        return result;
    }

    internal unsafe static std.aoo* GetVectorEnd(std.alf* vec, std.aoo* result)
    {
        InitVectorIterator(result, vec->field_10, (std._Container_base_aux*)vec);
        return result;
    }

    /// <summary>
    /// When gnr returns null, there is no view to flush and the call does nothing.
    /// </summary>
    internal unsafe static void FlushMfcView()
    {
        if (gnr() != null)
        {
            jdo((DevSdk.Mfc.MFCViewCommon*)gnr());
        }
    }

    /// <summary>
    /// The zero test comes first. Field_1C is the cursor, and -1 means before the first entry.
    /// Example: with 3 entries, cursors -1, 0 and 1 report a next entry, and cursor 2 does not.
    /// </summary>
    internal unsafe static bool HasNextEntry(UndoHandle* handle)
    {
        if (fdp(&handle->field_4) != 0 && handle->field_1C < fdp(&handle->field_4) - 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    internal unsafe static void ResetUndoCursor(UndoHandle* handle)
    {
        gpt(&handle->field_4);
        // -1 puts the cursor before index 0, so HasNextEntry reports true whenever there is at
        // least one entry.
        handle->field_1C = -1;
        fds(handle);
    }

    internal unsafe static DevSdk.File.Element2dA** DereferenceIterator(std.aoo* it)
    {
        DevSdk.File.Element2dA** element;
        element = DereferenceElement((std.aop*)it);
        return element;
    }

    internal unsafe static bool IsIteratorNotEqual(std.aop* it, std.aop* _Right)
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

    internal unsafe static void ClearIteratorAdapter(std.aoy* adapter)
    {
        gnf((std.apd*)adapter);
    }

    internal unsafe static void ReleaseAdapterB(std.apc* adapter)
    {
        gnp((std.apf*)adapter);
    }

    internal unsafe static void DestroyUndoEntryA(DevSdk.Ut.aos* entry)
    {
        ffu((DevSdk.Ut.UndoUnit*)entry);
    }

    internal unsafe static void DestroyUndoEntryB(DevSdk.Ut.aot* entry)
    {
        ffu((DevSdk.Ut.UndoUnit*)entry);
    }

    /// <summary>
    /// An index at or beyond the fdp count goes to _invalid_parameter_noinfo before the pointer
    /// arithmetic.
    /// </summary>
    internal unsafe static DevSdk.Ut.UndoUnit** GetUndoUnitAt(std.alk* units, uint _Pos)
    {
        if (_Pos >= fdp(units))
        {
            _invalid_parameter_noinfo();
        }
        var unit = units->field_C + (int)_Pos;
        return unit;
    }

    /// <summary>
    /// Measures field_0C to field_14, the allocated capacity in elements, not the filled part that
    /// ends at field_10. Storage that was never allocated counts as 0.
    /// </summary>
    internal unsafe static uint GetVectorSize(std.alf* vec)
    {
        uint size;
        if (vec->field_0C == null)
        {
            size = 0;
        }
        else
        {
            size = (uint)(vec->field_14 - vec->field_0C);
        }
        return size;
    }

    /// <summary>
    /// All three pointers are nulled before any check, so a zero or over-limit request leaves an
    /// empty vector and never the old block. Returns false only for zero. When the request exceeds
    /// GetVectorMaxSize, god is called and no block is allocated.
    /// </summary>
    internal unsafe static bool ReserveVectorCapacity(std.alf* vec, uint _Capacity)
    {
        vec->field_0C = null;
        vec->field_10 = null;
        vec->field_14 = null;
        if (_Capacity == 0)
        {
            return false;
        }
        else
        {
            if (GetVectorMaxSize(vec) < _Capacity)
            {
                god();
            }
            else
            {
                vec->field_0C = AllocateElementBlock(&vec->field_8, _Capacity);
                vec->field_10 = vec->field_0C;
                // field_10 equals field_0C, so the vector is empty; field_14 marks the end of
                // capacity. Example: capacity 8 gives field_14 = field_0C + 8 elements.
                vec->field_14 = vec->field_0C + (int)_Capacity;
            }
        }

        return true;
    }

    internal unsafe static void DestroyElementRange(std.alf* vec, DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last)
    {
        gpv(_First, _Last, &vec->field_8);
    }

    /// <summary>
    /// Elements are destroyed before their block is freed. Storage that was never allocated skips
    /// straight to nulling the pointers.
    /// </summary>
    internal unsafe static void ClearVector(std.alf* vec)
    {
        if (vec->field_0C != null)
        {
            DestroyElementRange(vec, vec->field_0C, vec->field_10);
            FreeElementBlock(&vec->field_8, vec->field_0C, (uint)(vec->field_14 - vec->field_0C));
        }

        vec->field_0C = null;
        vec->field_10 = null;
        vec->field_14 = null;
    }

    internal unsafe static DevSdk.File.Element2dA** FillElementsAndAdvance(std.alf* vec, DevSdk.File.Element2dA** _Ptr, uint _Count, DevSdk.File.Element2dA** _Val)
    {
        gpw(_Ptr, _Count, _Val, &vec->field_8);
        var end = _Ptr + (int)_Count;
        return end;
    }

    internal unsafe static NativePairB* AllocatorIdentity(NativePairB* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// The allocator carries no state here. Assignment returns the left operand unchanged.
    /// </summary>
    [SpecialName]
    internal unsafe static NativePairB* AllocatorAssign(NativePairB* allocator, NativePairB* other)
    {
        return allocator;
    }

    /// <summary>
    /// The count argument is ignored; the whole block goes to delete.
    /// </summary>
    internal unsafe static void FreeElementBlock(NativePairB* allocator, DevSdk.File.Element2dA** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    internal unsafe static uint GetDragListSize(std.ann* list)
    {
        uint size;
        if (list->field_0C == null)
        {
            size = 0;
        }
        else
        {
            size = (uint)(list->field_14 - list->field_0C);
        }
        return size;
    }

    internal unsafe static std.ape* GetDragListEnd(std.ann* list, std.ape* result)
    {
        InitDragIterator(result, list->field_10, (std._Container_base_aux*)list);
        return result;
    }

    /// <summary>
    /// Same rules as ReserveVectorCapacity. Pointers are nulled first, zero returns false, and when
    /// the request exceeds GetDragListMaxSize, gol is called.
    /// </summary>
    internal unsafe static bool ReserveDragListCapacity(std.ann* list, uint _Capacity)
    {
        list->field_0C = null;
        list->field_10 = null;
        list->field_14 = null;
        if (_Capacity == 0)
        {
            return false;
        }
        else
        {
            if (GetDragListMaxSize(list) < _Capacity)
            {
                gol();
            }
            else
            {
                list->field_0C = AllocateDragStorage(&list->field_8, _Capacity);
                list->field_10 = list->field_0C;
                list->field_14 = list->field_0C + (int)_Capacity;
            }
        }

        return true;
    }

    /// <summary>
    /// Same order as ClearVector: release the range, then the block, then null the three pointers.
    /// </summary>
    internal unsafe static void ClearDragList(std.ann* list)
    {
        if (list->field_0C != null)
        {
            FreeDragRange(list, list->field_0C, list->field_10);
            FreeDragBlock(&list->field_8, list->field_0C, (uint)(list->field_14 - list->field_0C));
        }

        list->field_0C = null;
        list->field_10 = null;
        list->field_14 = null;
    }

    internal unsafe static stDrag** AllocateDragBlock(std.ann* list, stDrag** _Ptr, uint _Count, stDrag** _Val)
    {
        gpx(_Ptr, _Count, _Val, &list->field_8);
        var end = _Ptr + (int)_Count;
        return end;
    }

    internal unsafe static NativePairC* DragAllocatorIdentity(NativePairC* allocator)
    {
        return allocator;
    }

    [SpecialName]
    internal unsafe static NativePairC* DragAllocatorAssign(NativePairC* allocator, NativePairC* other)
    {
        return allocator;
    }

    internal unsafe static std.aoo* InitVectorIterator(std.aoo* it, DevSdk.File.Element2dA** _Ptr, std._Container_base_aux* _Pvector)
    {
        InitElementIterator((std.aop*)it, _Ptr, _Pvector);
        return it;
    }

    internal unsafe static std.aoo* IncrementVectorIterator(std.aoo* it)
    {
        IncrementElementIterator((std.aop*)it);
        return it;
    }

    /// <summary>
    /// Both the missing-container check and the at-or-past-end check call
    /// _invalid_parameter_noinfo. The end iterator can be built but never dereferenced.
    /// </summary>
    internal unsafe static DevSdk.File.Element2dA** DereferenceElement(std.aop* it)
    {
        if (!HasContainer((std._Iterator_base_aux*)it))
        {
            _invalid_parameter_noinfo();
        }

        if ((uint)it->field_4 >= (uint)ffq((std._Iterator_base_aux*)it)->field_10)
        {
            _invalid_parameter_noinfo();
        }

        var element = it->field_4;
        return element;
    }

    /// <summary>
    /// Both iterators must pass the HasContainer and IteratorsEqual checks before their positions
    /// are compared.
    /// </summary>
    internal unsafe static bool AreIteratorsEqual(std.aop* it, std.aop* _Right)
    {
        if (!HasContainer((std._Iterator_base_aux*)it) || !IteratorsEqual((std._Iterator_base_aux*)it, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        if (it->field_4 == _Right->field_4)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    internal unsafe static void ClearListAdapter(std.alm* adapter)
    {
        gnz((std.aln*)adapter);
    }

    /// <summary>
    /// Same rules for the undo set. Pointers are nulled first, zero returns false, and when the
    /// request exceeds fen, feo is called.
    /// </summary>
    internal unsafe static bool ReserveSetCapacity(std.alk* set, uint _Capacity)
    {
        set->field_C = null;
        set->field_10 = null;
        set->field_14 = null;
        if (_Capacity == 0)
        {
            return false;
        }
        else
        {
            if (fen(set) < _Capacity)
            {
                feo();
            }
            else
            {
                set->field_C = fep(&set->field_8, _Capacity);
                set->field_10 = set->field_C;
                set->field_14 = set->field_C + (int)_Capacity;
            }
        }

        return true;
    }

    internal unsafe static void ClearSetStorage(std.alk* set)
    {
        if (set->field_C != null)
        {
            fdz(set, set->field_C, set->field_10);
            feh(&set->field_8, set->field_C, (uint)(set->field_14 - set->field_C));
        }

        set->field_C = null;
        set->field_10 = null;
        set->field_14 = null;
    }

    internal unsafe static AllocatorRef* SetAllocatorIdentity(AllocatorRef* allocator)
    {
        return allocator;
    }

    [SpecialName]
    internal unsafe static AllocatorRef* SetAllocatorAssign(AllocatorRef* allocator, AllocatorRef* other)
    {
        return allocator;
    }

    internal unsafe static std.aop* GetVectorBeginIterator(std.alf* vec, std.aop* result)
    {
        InitElementIterator(result, vec->field_0C, (std._Container_base_aux*)vec);
        return result;
    }

    internal unsafe static std.aop* GetVectorEndIterator(std.alf* vec, std.aop* result)
    {
        InitElementIterator(result, vec->field_10, (std._Container_base_aux*)vec);
        return result;
    }

    internal unsafe static uint GetVectorMaxSize(std.alf* vec)
    {
        var maxSize = GetElementMaxCount(&vec->field_8);
        return maxSize;
    }

    internal unsafe static DevSdk.File.Element2dA** AllocateElementBlock(NativePairB* allocator, uint _Count)
    {
        var block = gqc(_Count, 0);
        return block;
    }

    internal unsafe static std.ape* GetDragListBegin(std.ann* list, std.ape* result)
    {
        InitDragIterator(result, list->field_0C, (std._Container_base_aux*)list);
        return result;
    }

    internal unsafe static uint GetDragListMaxSize(std.ann* list)
    {
        var maxSize = GetDragMaxCount(&list->field_8);
        return maxSize;
    }

    internal unsafe static void FreeDragRange(std.ann* list, stDrag** _First, stDrag** _Last)
    {
        gqd(_First, _Last, &list->field_8);
    }

    internal unsafe static void FreeDragBlock(NativePairC* allocator, stDrag** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    internal unsafe static stDrag** AllocateDragStorage(NativePairC* allocator, uint _Count)
    {
        var block = gqi(_Count, 0);
        return block;
    }

    /// <summary>
    /// The base is reset first. _Ptr must lie between field_0C and field_10 inclusive, so an end
    /// iterator is accepted. The comparisons cast the pointers to uint and are therefore unsigned.
    /// </summary>
    internal unsafe static std.aop* InitElementIterator(std.aop* it, DevSdk.File.Element2dA** _Ptr, std._Container_base_aux* _Pvector)
    {
        ResetElementIteratorBase((std.apg*)it);
        if (_Pvector == null || (uint)_Pvector->field_0C > (uint)_Ptr || !((uint)_Ptr <= (uint)_Pvector->field_10))
        {
            _invalid_parameter_noinfo();
        }

        epq((std._Iterator_base_aux*)it, _Pvector);
        it->field_4 = _Ptr;
        return it;
    }

    /// <summary>
    /// Stepping is rejected once field_4 has reached field_10, so the iterator never moves past
    /// end.
    /// </summary>
    internal unsafe static std.aop* IncrementElementIterator(std.aop* it)
    {
        if (!HasContainer((std._Iterator_base_aux*)it))
        {
            _invalid_parameter_noinfo();
        }

        if ((uint)it->field_4 >= (uint)ffq((std._Iterator_base_aux*)it)->field_10)
        {
            _invalid_parameter_noinfo();
        }

        it->field_4 = it->field_4 + 1;
        return it;
    }

    /// <summary>
    /// Distance is counted in elements, not bytes. Example: positions 5 and 2 give 3, and the
    /// reversed order gives -3.
    /// </summary>
    internal unsafe static int GetIteratorDistance(std.aop* it, std.aop* _Right)
    {
        if (!HasContainer((std._Iterator_base_aux*)it) || !IteratorsEqual((std._Iterator_base_aux*)it, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        var distance = (int)(it->field_4 - _Right->field_4);
        return distance;
    }

    internal unsafe static std.ape* InitDragIterator(std.ape* it, stDrag** _Ptr, std._Container_base_aux* _Pvector)
    {
        InitDragIteratorFull((std.aoq*)it, _Ptr, _Pvector);
        return it;
    }

    internal unsafe static int GetDragIteratorDistance(std.aoq* it, std.aoq* _Right)
    {
        if (!HasContainer((std._Iterator_base_aux*)it) || !IteratorsEqual((std._Iterator_base_aux*)it, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        var distance = (int)(it->field_4 - _Right->field_4);
        return distance;
    }

    internal unsafe static std.apg* ResetElementIteratorBase(std.apg* it)
    {
        ResetIteratorCore((std.aph*)it);
        return it;
    }

    internal unsafe static std.aph* ResetIteratorCore(std.aph* it)
    {
        epp((std._Iterator_base_aux*)it);
        return it;
    }

    /// <summary>
    /// maxCount starts at 0, so this always returns 1073741823. The allocator argument is not read.
    /// </summary>
    internal unsafe static uint GetElementMaxCount(NativePairB* allocator)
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

    internal unsafe static uint GetDragMaxCount(NativePairC* allocator)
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

    internal unsafe static std.aoo* AdvanceVectorIterator(std.aoo* it, int _Off)
    {
        OffsetElementIterator((std.aop*)it, _Off);
        return it;
    }

    internal unsafe static std.ape* AdvanceDragIterator(std.ape* it, int _Off)
    {
        OffsetDragIterator((std.aoq*)it, _Off);
        return it;
    }

    internal unsafe static std.aoq* InitDragIteratorFull(std.aoq* it, stDrag** _Ptr, std._Container_base_aux* _Pvector)
    {
        ResetDragIteratorBase((std.api*)it);
        if (_Pvector == null || (uint)_Pvector->field_0C > (uint)_Ptr || !((uint)_Ptr <= (uint)_Pvector->field_10))
        {
            _invalid_parameter_noinfo();
        }

        epq((std._Iterator_base_aux*)it, _Pvector);
        it->field_4 = _Ptr;
        return it;
    }

    internal unsafe static std.api* ResetDragIteratorBase(std.api* it)
    {
        ResetDragIteratorCore((std.apj*)it);
        return it;
    }

    internal unsafe static std.apj* ResetDragIteratorCore(std.apj* it)
    {
        epp((std._Iterator_base_aux*)it);
        return it;
    }

    /// <summary>
    /// The target may equal field_10 (end) but may not lie past it or before field_0C. Example:
    /// with begin at 0 and end at 5, offsets that land on 0 through 5 are accepted.
    /// </summary>
    internal unsafe static std.aop* OffsetElementIterator(std.aop* it, int _Off)
    {
        if (!HasContainer((std._Iterator_base_aux*)it))
        {
            _invalid_parameter_noinfo();
        }

        if ((uint)(it->field_4 + _Off) > (uint)ffq((std._Iterator_base_aux*)it)->field_10 || (uint)(it->field_4 + _Off) < (uint)ffq((std._Iterator_base_aux*)it)->field_0C)
        {
            _invalid_parameter_noinfo();
        }

        it->field_4 = it->field_4 + _Off;
        return it;
    }

    internal unsafe static std.aoq* OffsetDragIterator(std.aoq* it, int _Off)
    {
        if (!HasContainer((std._Iterator_base_aux*)it))
        {
            _invalid_parameter_noinfo();
        }

        if ((uint)(it->field_4 + _Off) > (uint)ffq((std._Iterator_base_aux*)it)->field_10 || (uint)(it->field_4 + _Off) < (uint)ffq((std._Iterator_base_aux*)it)->field_0C)
        {
            _invalid_parameter_noinfo();
        }

        it->field_4 = it->field_4 + _Off;
        return it;
    }

    /// <summary>
    /// The character count is written first, then the raw characters at two bytes each. Example: a
    /// 5-character string writes its length and then 10 bytes.
    /// </summary>
    internal unsafe static CArchive* WriteStringToArchive(CArchive* archive, CStringRef* str)
    {
        AfxWriteStringLength(archive, (uint)ixv((ATL.gt*)str), 1);
        isa(archive, (void*)ioj((ATL.gt*)str), (uint)(ixv((ATL.gt*)str) * 2));
        return archive;
    }

    /// <summary>
    /// Compares pointer identity, not content. Returns the first matching index, or -1 when the
    /// vector is empty or holds no match.
    /// </summary>
    internal unsafe static int FindElementIndex(std.alf* vec, DevSdk.File.Element2dA* target)
    {
        for (int i = 0; i < (int)fck(vec); i++)
        {
            if (*(DevSdk.File.Element2dA**)fcl(vec, (uint)i) == target)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Each slot is tested as an int for nonzero before it is read as a pointer. Flag 1 makes
    /// DestroyDragNode delete the node after gdr. The vector itself is handed to gqm only after
    /// every node is gone.
    /// </summary>
    internal unsafe static void ReleaseDragVector(std.ann* vec)
    {
        for (int i = 0; i < (int)fyf(vec); i++)
        {
            if (*(int*)fye(vec, (uint)i) != 0)
            {
                stDrag* drag = *(stDrag**)fye(vec, (uint)i);
                void* result = default;
                if (drag != null)
                {
                    result = DestroyDragNode(drag, 1);
                }
            }
        }

        gqm(vec);
    }

    /// <summary>
    /// The same slot passed twice is left untouched.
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

    internal unsafe static DevSdk.File.Element2dA** RelocateElementRange(std.alf* vec, DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Ptr)
    {
        var end = grl(_First, _Last, _Ptr, &vec->field_8);
        return end;
    }

    internal unsafe static DevSdk.File.Element2dA** RelocateIteratorRange(std.alf* vec, std.aop _First, std.aop _Last, DevSdk.File.Element2dA** _Ptr)
    {
        var end = grm(_First, _Last, _Ptr, &vec->field_8);
        return end;
    }

    internal unsafe static DevSdk.File.Element2dA** RelocateElementRangeAlt(std.alf* vec, DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Ptr)
    {
        var end = grq(_First, _Last, _Ptr, &vec->field_8);
        return end;
    }

    internal unsafe static EmptyBase* CastAllocatorBaseA(EmptyBase* self, NativePairB* allocator)
    {
        return self;
    }

    internal unsafe static stDrag** RelocateDragRange(std.ann* list, stDrag** _First, stDrag** _Last, stDrag** _Ptr)
    {
        var end = gru(_First, _Last, _Ptr, &list->field_8);
        return end;
    }

    internal unsafe static EmptyBase* CastAllocatorBaseB(EmptyBase* self, NativePairC* allocator)
    {
        return self;
    }

    internal unsafe static EmptyBase* CastAllocatorBaseC(EmptyBase* self, AllocatorRef* allocator)
    {
        return self;
    }

    /// <summary>
    /// gdr always runs. The node's memory is released only when bit 0 of flags is set, so a caller
    /// passing 0 keeps ownership of the memory.
    /// </summary>
    internal unsafe static void* DestroyDragNode(stDrag* node, uint flags)
    {
        gdr(node);
        if ((flags & 1) != 0)
        {
            delete(node);
        }
        return node;
    }

    internal unsafe static ATL.apk* InitNarrowStringBuffer(ATL.apk* buffer, uint nElements)
    {
        // field_0 is nulled before allocating, so it never holds a stale value if the allocation
        // raises.
        buffer->field_0 = null;
        AllocateNarrowBuffer(buffer, nElements);
        return buffer;
    }

    /// <summary>
    /// Only a heap block is freed. When field_0 points at the inline storage in field_4, nothing is
    /// released.
    /// </summary>
    internal unsafe static void ReleaseNarrowStringBuffer(ATL.apk* buffer)
    {
        if (buffer->field_0 != (sbyte*)&buffer->field_4)
        {
            FreeNarrowBuffer(buffer);
        }
    }

    internal unsafe static sbyte* GetNarrowStringPointer(ATL.apk* buffer)
    {
        var pointer = buffer->field_0;
        return pointer;
    }

    internal unsafe static ATL.apl* InitWideStringBuffer(ATL.apl* buffer, uint nElements)
    {
        buffer->field_0 = null;
        AllocateWideBuffer(buffer, nElements);
        return buffer;
    }

    internal unsafe static void ReleaseWideStringBuffer(ATL.apl* buffer)
    {
        if (buffer->field_0 != (char*)&buffer->field_4)
        {
            FreeWideBuffer(buffer);
        }
    }

    internal unsafe static char* GetWideStringPointer(ATL.apl* buffer)
    {
        var pointer = buffer->field_0;
        return pointer;
    }

    internal unsafe static sbyte* AllocateNarrowBuffer(ATL.apk* buffer, uint nElements)
    {
        var pointer = AllocateNarrowBufferInternal(buffer, gta(nElements, 1));
        return pointer;
    }

    internal unsafe static void FreeNarrowBuffer(ATL.apk* buffer)
    {
        FreeBuffer(buffer->field_0);
    }

    internal unsafe static char* AllocateWideBuffer(ATL.apl* buffer, uint nElements)
    {
        var pointer = AllocateWideBufferInternal(buffer, gta(nElements, 2));
        return pointer;
    }

    internal unsafe static void FreeWideBuffer(ATL.apl* buffer)
    {
        FreeBuffer(buffer->field_0);
    }

    internal unsafe static bool IsDragIteratorNotEqual(std.aoq* it, std.aoq* _Right)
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
    /// Requests of 128 bytes or fewer use the inline storage at field_4. Only larger ones take a
    /// heap block.
    /// </summary>
    internal unsafe static sbyte* AllocateNarrowBufferInternal(ATL.apk* buffer, uint nBytes)
    {
        if (nBytes > 128)
        {
            GrowNarrowBuffer(buffer, nBytes);
        }
        else
        {
            buffer->field_0 = (sbyte*)&buffer->field_4;
        }
        return buffer->field_0;
    }

    internal unsafe static char* AllocateWideBufferInternal(ATL.apl* buffer, uint nBytes)
    {
        if (nBytes > 128)
        {
            GrowWideBuffer(buffer, nBytes);
        }
        else
        {
            buffer->field_0 = (char*)&buffer->field_4;
        }

        return buffer->field_0;
    }

    internal unsafe static bool AreDragIteratorsEqual(std.aoq* it, std.aoq* _Right)
    {
        if (!HasContainer((std._Iterator_base_aux*)it) || !IteratorsEqual((std._Iterator_base_aux*)it, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        if (it->field_4 == _Right->field_4)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// A null result goes to eme with a fixed code. field_0 is assigned only after that check.
    /// </summary>
    internal unsafe static void GrowNarrowBuffer(ATL.apk* buffer, uint nBytes)
    {
        var result = (sbyte*)AllocateBuffer(nBytes);
        if (result == null)
        {
            eme(unchecked((int)0x8007000E));
        }
        buffer->field_0 = result;
    }

    internal unsafe static void GrowWideBuffer(ATL.apl* buffer, uint nBytes)
    {
        var result = (char*)AllocateBuffer(nBytes);
        if (result == null)
        {
            eme(unchecked((int)0x8007000E));
        }
        buffer->field_0 = result;
    }

    internal unsafe static DevSdk.File.Element2dA** GetCheckedIterator(std.aoo* _It)
    {
        std._Different_checked_iterator_base_type_tag tag = default;
        var baseIterator = GetElement2dBase((std.Element2dConstIterator*)_It, tag);
        return baseIterator;
    }

    internal unsafe static DevSdk.File.Element2dA** GetUncheckedIterator(DevSdk.File.Element2dA*** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tag = default;
        var baseIterator = GetElement2dIteratorBase(_It, tag);
        return baseIterator;
    }

    internal unsafe static std.random_access_iterator_tag* PassThroughIteratorTag(std.random_access_iterator_tag* tag, DevSdk.File.Element2dA*** first, DevSdk.File.Element2dA*** last)
    {
        return tag;
    }

    internal unsafe static std._Scalar_ptr_iterator_tag GetScalarIteratorTag(DevSdk.File.Element2dA*** first, DevSdk.File.Element2dA*** last)
    {
        std._Scalar_ptr_iterator_tag _Dummy = default;
        return _Dummy;
    }

    /// <summary>
    /// memmove_s is used, so overlapping source and destination ranges are allowed. Each element is
    /// a 4-byte pointer. Example: 3 pointers move 12 bytes and the returned end is _Dest + 3.
    /// </summary>
    internal unsafe static DevSdk.File.Element2dA** CopyRangeToElements(DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Dest, std.random_access_iterator_tag categoryTag, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag)
    {
        int count = (int)(_Last - _First);
        var end = _Dest + count;
        if (count > 0)
        {
            memmove_s(_Dest, (uint)(count * 4), _First, (uint)(count * 4));
        }
        return end;
    }

    internal unsafe static void NoOpRangeDestroy(DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, NativePairB* _Al, std._Scalar_ptr_iterator_tag scalarTag)
    {
    }

    internal unsafe static void FillRangeElements(DevSdk.File.Element2dA** _First, uint _Count, DevSdk.File.Element2dA** _Val, NativePairB* allocator, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag)
    {
        gsg(_First, _Count, _Val);
    }

    internal unsafe static std._Scalar_ptr_iterator_tag GetScalarDragTag(stDrag*** first, stDrag*** last)
    {
        std._Scalar_ptr_iterator_tag _Dummy = default;
        return _Dummy;
    }

    internal unsafe static void FillDragRange(stDrag** _First, uint _Count, stDrag** _Val, NativePairC* allocator, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag)
    {
        gsh(_First, _Count, _Val);
    }

    /// <summary>
    /// Copies the pointer value into every slot, so all slots end up referring to the same object.
    /// An empty range writes nothing.
    /// </summary>
    internal unsafe static void FillRangeWithValue(DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Val)
    {
        while (_First != _Last)
        {
            *_First = *_Val;
            _First++;
        }
    }

    internal unsafe static std._Undefined_move_tag GetUndefinedMoveTag(DevSdk.File.Element2dA*** it)
    {
        std._Undefined_move_tag _Dummy = default;
        return _Dummy;
    }
}
