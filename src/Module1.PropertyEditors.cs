internal partial class Module1
{
    internal unsafe static void ResetSpinValue(PropertyGridColorPropertyRectBase* pThis, int value)
    {
    }
    internal unsafe static void ApplySpinStep(PropertyGridColorPropertyFontBase* pThis, int value)
    {
    }
    /// <summary>
    /// Sets the shared bSpinButtonClicked flag before handing the click to
    /// CMFCPropertyGridProperty_OnClickValue, so the flag is already true for anything that runs
    /// during or after that base handler. The flag stays set until CommitPropertyGridEdit clears
    /// it.
    /// </summary>
    internal unsafe static int HitTestPropertyGrid(PropertyGridPropertyTextBase* pThis, tagPOINT* point)
    {
        bSpinButtonClicked = true;
        return CMFCPropertyGridProperty_OnClickValue((CMFCPropertyGridProperty*)pThis, point);
    }
    /// <summary>
    /// Ends an edit in three steps whose order matters. The text value is applied first, then the
    /// shared click flag is cleared, and only then does the base OnEndEdit run. The apply step
    /// therefore still sees the flag as the earlier click left it, and the base handler always sees
    /// it false.
    /// </summary>
    internal unsafe static int CommitPropertyGridEdit(PropertyGridPropertyTextBase* pThis)
    {
        ApplyTextPropertyValue(pThis);
        bSpinButtonClicked = false;
        return CMFCPropertyGridProperty_OnEndEdit((CMFCPropertyGridProperty*)pThis);
    }
    /// <summary>
    /// Tears down the proxy by treating the owner pointer as the container-base object that
    /// DestroyContainerProxy expects.
    /// </summary>
    internal unsafe static void ReleaseContainer(std.ContainerProxyOwner* pThis)
    {
        DestroyContainerProxy((std.ContainerBaseAuxAllocReal*)pThis);
    }
    /// <summary>
    /// Builds the begin iterator of a vector of doubles from the pointer held at offset 12, with
    /// the vector itself as the owning container for later range checks. The caller supplies the
    /// iterator storage and gets the same pointer back.
    /// </summary>
    internal unsafe static std.DoubleIterator* ResolveBeginIterator(std.DoubleVector* pThis, std.DoubleIterator* iterator)
    {
        InitIterator(iterator, (double*)*(int*)((int)pThis + 12), (std._Container_base_aux*)pThis);
        return iterator;
    }
    /// <summary>
    /// Same as ResolveBeginIterator, but uses the pointer at offset 16, which is the end of the
    /// used elements.
    /// </summary>
    internal unsafe static std.DoubleIterator* ResolveEndIterator(std.DoubleVector* pThis, std.DoubleIterator* iterator)
    {
        InitIterator(iterator, (double*)*(int*)((int)pThis + 16), (std._Container_base_aux*)pThis);
        return iterator;
    }
    /// <summary>
    /// Reports capacity in 8-byte entries as (end of storage at offset 20 minus start at offset 12)
    /// shifted right by 3. For example, 80 bytes of storage gives 10. A vector with a null start
    /// reports 0 without reading offset 20.
    /// </summary>
    internal unsafe static uint GetValueCapacity(std.ValueVector* pThis)
    {
        int num;
        // A null start means no buffer was ever reserved or it has been freed, so the subtraction
        // is skipped.
        if (*(int*)((int)pThis + 12) == 0)
        {
            num = 0;
        }
        else
        {
            num = *(int*)((int)pThis + 20) - *(int*)((int)pThis + 12) >> 3;
        }
        return (uint)num;
    }
    /// <summary>
    /// Wraps the first-entry pointer at offset 12 in a checked iterator tied to this vector.
    /// </summary>
    internal unsafe static std.ValueIterator* GetBeginIterator(std.ValueVector* pThis, std.ValueIterator* iterator)
    {
        InitIterator(iterator, (std.ValueEntry*)*(int*)((int)pThis + 12), (std._Container_base_aux*)pThis);
        return iterator;
    }
    /// <summary>
    /// Wraps the one-past-last-used pointer at offset 16 in a checked iterator; InitIteratorChecked
    /// accepts this end position because its upper bound is inclusive.
    /// </summary>
    internal unsafe static std.ValueIterator* GetEndIterator(std.ValueVector* pThis, std.ValueIterator* iterator)
    {
        InitIterator(iterator, (std.ValueEntry*)*(int*)((int)pThis + 16), (std._Container_base_aux*)pThis);
        return iterator;
    }
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ReserveVectorCapacity(std.ValueVector* pThis, uint _Capacity)
    {
        *(int*)((int)pThis + 12) = 0;
        *(int*)((int)pThis + 16) = 0;
        *(int*)((int)pThis + 20) = 0;
        bool result;
        if (_Capacity == 0)
        {
            result = false;
        }
        else
        {
            // The request is checked against GetValueMaxSize before allocating, so _Capacity * 8
            // below cannot exceed 32 bits. At most 536870911 entries is 4294967288 bytes.
            if (GetValueMaxSize(pThis) < _Capacity)
            {
                ThrowLengthError();
            }
            else
            {
                *(int*)((int)pThis + 12) = (int)AllocateBuffer((std.ValueAllocator*)((int)pThis + 8), _Capacity);
                *(int*)((int)pThis + 16) = *(int*)((int)pThis + 12);
                *(int*)((int)pThis + 20) = *(int*)((int)pThis + 12) + (int)_Capacity * 8;
            }
            result = true;
        }
        return result;
    }
    /// <summary>
    /// Releases everything the vector owns and returns it to the all-null state that
    /// ReserveVectorCapacity expects. Live entries in [start, used end) are destroyed one by one
    /// first. The buffer is then handed back with its full capacity count, computed as (storage end
    /// minus start) &gt;&gt; 3.
    /// </summary>
    internal unsafe static void FreeVectorStorage(std.ValueVector* pThis)
    {
        // With a null start there are no entries and no buffer, so only the pointer reset below
        // runs. Calling this twice is therefore harmless.
        if (*(int*)((int)pThis + 12) != 0)
        {
            DestroyRange(pThis, (std.ValueEntry*)*(int*)((int)pThis + 12), (std.ValueEntry*)*(int*)((int)pThis + 16));
            DeallocateBuffer((std.ValueAllocator*)((int)pThis + 8), (std.ValueEntry*)*(int*)((int)pThis + 12), (uint)(*(int*)((int)pThis + 20) - *(int*)((int)pThis + 12) >> 3));
        }
        *(int*)((int)pThis + 12) = 0;
        *(int*)((int)pThis + 16) = 0;
        *(int*)((int)pThis + 20) = 0;
    }
    /// <summary>
    /// Constructs _Count copies of *_Val in raw storage at _Ptr through the vector's allocator at
    /// offset 8. It returns the slot just past the last one filled: for _Count 3 that is _Ptr + 24
    /// bytes.
    /// </summary>
    internal unsafe static std.ValueEntry* UninitializedFillN(std.ValueVector* pThis, std.ValueEntry* _Ptr, uint _Count, std.ValueEntry* _Val)
    {
        UninitializedFillValues(_Ptr, _Count, _Val, (std.ValueAllocator*)((int)pThis + 8));
        return (std.ValueEntry*)((int)_Ptr + (int)(_Count * 8u));
    }
    /// <summary>
    /// The allocator keeps no state of its own, so it is handed back as is.
    /// </summary>
    internal unsafe static std.ValueAllocator* GetAllocator(std.ValueAllocator* pThis)
    {
        return pThis;
    }
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    internal unsafe static std.ValueAllocator* AssignAllocator(std.ValueAllocator* pThis, std.ValueAllocator* other)
    {
        return pThis;
    }
    /// <summary>
    /// Performs one step of the auto-spin control and then pushes the result into the owning
    /// property. The owner is found through the pointer stored at offset 136 of the spin control.
    /// The step must come first so the value applied reflects the new position.
    /// </summary>
    internal unsafe static void SetSpinDirection(PropertyGridPropertyBaseSpin.SpinControl* pThis, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool bUp)
    {
        AutoSpinStep((DevSdk.Ct.AutoSpin*)pThis, bUp);
        ReleaseSpinBase((PropertyGridPropertyBaseSpin*)*(int*)((int)pThis + 136));
    }
    /// <summary>
    /// Destroys the embedded edit control through its auto-edit base.
    /// </summary>
    internal unsafe static void ReleaseAutoEdit(PropertyGridPropertyBaseSpin.EditControl* pThis)
    {
        DestroyAutoEdit((DevSdk.Ct.AutoEdit*)pThis);
    }
    /// <summary>
    /// Destroys the embedded spin control through its auto-spin base.
    /// </summary>
    internal unsafe static void ReleaseAutoSpin(PropertyGridPropertyBaseSpin.SpinControl* pThis)
    {
        DestroyAutoSpin((DevSdk.Ct.AutoSpin*)pThis);
    }
    /// <summary>
    /// The limit comes from the allocator embedded at offset 8, not from the vector's current
    /// contents.
    /// </summary>
    internal unsafe static uint GetValueMaxSize(std.ValueVector* pThis)
    {
        return GetMaxSize((std.ValueAllocator*)((int)pThis + 8));
    }
    /// <summary>
    /// Runs each entry's destructor over [_First, _Last) without freeing memory; the buffer itself
    /// is released separately by DeallocateBuffer.
    /// </summary>
    internal unsafe static void DestroyRange(std.ValueVector* pThis, std.ValueEntry* _First, std.ValueEntry* _Last)
    {
        DestroyElements(_First, _Last, (std.ValueAllocator*)((int)pThis + 8), default);
    }
    /// <summary>
    /// Frees the whole block with delete. The count is accepted for the allocator interface but is
    /// not used here.
    /// </summary>
    internal unsafe static void DeallocateBuffer(std.ValueAllocator* pThis, std.ValueEntry* _Ptr, uint count)
    {
        delete(_Ptr);
    }
    /// <summary>
    /// Obtains raw storage for _Count entries; the entries are not constructed here, which is why
    /// callers follow up with a fill or copy.
    /// </summary>
    internal unsafe static std.ValueEntry* AllocateBuffer(std.ValueAllocator* pThis, uint _Count)
    {
        return AllocateValues(_Count, null);
    }
    /// <summary>
    /// Applies the pending value through the property's base class; it is reached after every step
    /// in SetSpinDirection.
    /// </summary>
    internal unsafe static void ReleaseSpinBase(PropertyGridPropertyBaseSpin* pThis)
    {
        ApplyPropertyBaseValue((PropertyGridPropertyBase*)pThis);
    }
    /// <summary>
    /// Typed wrapper around InitIteratorChecked that returns the iterator in its non-const form.
    /// </summary>
    internal unsafe static std.ValueIterator* InitIterator(std.ValueIterator* pThis, std.ValueEntry* _Ptr, std._Container_base_aux* _Pvector)
    {
        InitIteratorChecked((std.ValueConstIterator*)pThis, _Ptr, _Pvector);
        return pThis;
    }
    /// <summary>
    /// Returns the distance between two iterators in entries, not bytes. Both positions live at
    /// offset 4, and their byte difference is shifted right by 3. For example, positions 0x1010 and
    /// 0x1000 give 16 bytes, which is 2 entries. The value is negative when _Right is further
    /// along.
    /// </summary>
    internal unsafe static int IteratorDifference(std.ValueConstIterator* pThis, std.ValueConstIterator* _Right)
    {
        // Reports an invalid parameter when this iterator has no container or when IteratorsEqual
        // rejects the pair at the base level.
        if (!HasContainer((std._Iterator_base_aux*)pThis) || !IteratorsEqual((std._Iterator_base_aux*)pThis, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((int)pThis + 4) - *(int*)((int)_Right + 4) >> 3;
    }
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IteratorNotEqual(std.ValueConstIterator* pThis, std.ValueConstIterator* _Right)
    {
        int result;
        if (!IteratorEquals(pThis, _Right))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    internal unsafe static std.ValueEntry* AssignElement(std.ValueEntry* pThis, std.ValueEntry* other)
    {
        *(int*)pThis = *(int*)other;
        AssignStringRef((ATL.CStringRef*)((int)pThis + 4), (ATL.CStringRef*)((int)other + 4));
        return pThis;
    }
    /// <summary>
    /// Largest entry count the allocator will hand out: 536870911. Multiplied by the 8-byte entry
    /// size this is 4294967288, which still fits in 32 bits.
    /// </summary>
    internal unsafe static uint GetMaxSize(std.ValueAllocator* pThis)
    {
        uint num = 536870911u;
        uint result;
        if (0u < num)
        {
            result = num;
        }
        else
        {
            result = 1u;
        }
        return result;
    }
    /// <summary>
    /// Moves the iterator by _Off entries using the range-checked OffsetIterator and returns it for
    /// chaining.
    /// </summary>
    internal unsafe static std.ValueIterator* AdvanceIterator(std.ValueIterator* pThis, int _Off)
    {
        OffsetIterator((std.ValueConstIterator*)pThis, _Off);
        return pThis;
    }
    /// <summary>
    /// Builds a checked iterator. Its base part is reset first, then _Ptr is verified to lie within
    /// [start at offset 12, used end at offset 16] of the container, inclusive at both ends so an
    /// end iterator is allowed. The container is then recorded and the position stored at offset 4.
    /// </summary>
    internal unsafe static std.ValueConstIterator* InitIteratorChecked(std.ValueConstIterator* pThis, std.ValueEntry* _Ptr, std._Container_base_aux* _Pvector)
    {
        ResetIterator((std.ValueIteratorBase*)pThis);
        // Comparisons are unsigned so pointers in the upper half of the address space order
        // correctly. A null container is reported through the same invalid-parameter path.
        if (_Pvector == null || (uint)*(int*)((int)_Pvector + 12) > (uint)_Ptr || (uint)_Ptr > (uint)*(int*)((int)_Pvector + 16))
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((std._Iterator_base_aux*)pThis, _Pvector);
        *(int*)((int)pThis + 4) = (int)_Ptr;
        return pThis;
    }
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IteratorEquals(std.ValueConstIterator* pThis, std.ValueConstIterator* _Right)
    {
        if (!HasContainer((std._Iterator_base_aux*)pThis) || !IteratorsEqual((std._Iterator_base_aux*)pThis, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int result;
        if (*(int*)((int)pThis + 4) == *(int*)((int)_Right + 4))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }
    /// <summary>
    /// Resets the iterator by delegating down the base chain to ConstructIteratorBase, which
    /// detaches it from any container.
    /// </summary>
    internal unsafe static std.ValueIteratorBase* ResetIterator(std.ValueIteratorBase* pThis)
    {
        ResetIteratorBase((std.ValueIteratorCore*)pThis);
        return pThis;
    }
    internal unsafe static std.ValueIteratorCore* ResetIteratorBase(std.ValueIteratorCore* pThis)
    {
        ConstructIteratorBase((std._Iterator_base_aux*)pThis);
        return pThis;
    }
    /// <summary>
    /// Moves the position by _Off * 8 bytes after checking that the result stays within the
    /// container's [start, used end] range, inclusive of the end. For example, with the position at
    /// start + 16 and _Off of -3, the target is start - 8. That is below start and is reported as
    /// an invalid parameter.
    /// </summary>
    internal unsafe static std.ValueConstIterator* OffsetIterator(std.ValueConstIterator* pThis, int _Off)
    {
        if (!HasContainer((std._Iterator_base_aux*)pThis))
        {
            _invalid_parameter_noinfo();
        }
        // The container is looked up through the iterator itself, so an iterator whose container
        // has gone away is caught by the HasContainer check above before this line dereferences
        // it.
        if ((uint)(*(int*)((int)pThis + 4) + _Off * 8) > (uint)*(int*)((int)GetIteratorContainer((std._Iterator_base_aux*)pThis) + 16) || (uint)(*(int*)((int)pThis + 4) + _Off * 8) < (uint)*(int*)((int)GetIteratorContainer((std._Iterator_base_aux*)pThis) + 12))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)pThis + 4) = *(int*)((int)pThis + 4) + _Off * 8;
        return pThis;
    }
    /// <summary>
    /// Copies doubles from the iterator range into raw storage at _Ptr through the vector's
    /// allocator at offset 8, returning the slot past the last copied value.
    /// </summary>
    internal unsafe static double* CopyDoubles(std.DoubleVector* pThis, std.DoubleIterator _First, std.DoubleIterator _Last, double* _Ptr)
    {
        return CopyDoubleRange(_First, _Last, _Ptr, (std.DoubleAllocator*)((int)pThis + 8));
    }
    /// <summary>
    /// Copies entries in [_First, _Last) into raw storage at _Ptr using the vector's allocator,
    /// returning the slot past the last copied entry.
    /// </summary>
    internal unsafe static std.ValueEntry* CopyElements(std.ValueVector* pThis, std.ValueEntry* _First, std.ValueEntry* _Last, std.ValueEntry* _Ptr)
    {
        return CopyValueRange(_First, _Last, _Ptr, (std.ValueAllocator*)((int)pThis + 8));
    }
    /// <summary>
    /// Conversion from the value allocator carries no state; other is ignored.
    /// </summary>
    internal unsafe static std.AuxContAllocator* CreateDefaultAllocator(std.AuxContAllocator* pThis, std.ValueAllocator* other)
    {
        return pThis;
    }
    /// <summary>
    /// Returns the spin button control already stored at offset 188. The rectangle is not used, so
    /// the caller receives the existing control rather than one placed at rectSpin.
    /// </summary>
    internal unsafe static CSpinButtonCtrl* GetSpinButtonControl(SpinPropertyA* pThis, CRect rectSpin)
    {
        return (CSpinButtonCtrl*)*(int*)((int)pThis + 188);
    }
    /// <summary>
    /// Same click pattern as HitTestPropertyGrid: the shared flag is raised before the base click
    /// handler runs.
    /// </summary>
    internal unsafe static int HitTestSpinEdit(SpinEditPropertyA* pThis, tagPOINT* point)
    {
        bSpinButtonClicked = true;
        return CMFCPropertyGridProperty_OnClickValue((CMFCPropertyGridProperty*)pThis, point);
    }
    /// <summary>
    /// Applies the spin-edit value, clears the shared flag, then ends the edit in the base class,
    /// in that order.
    /// </summary>
    internal unsafe static int CommitSpinEdit(SpinEditPropertyA* pThis)
    {
        ApplySpinEditValueA(pThis);
        bSpinButtonClicked = false;
        return CMFCPropertyGridProperty_OnEndEdit((CMFCPropertyGridProperty*)pThis);
    }
    /// <summary>
    /// Same as GetSpinButtonControl: returns the control pointer at offset 188 and ignores
    /// rectSpin.
    /// </summary>
    internal unsafe static CSpinButtonCtrl* GetSpinButtonControlB(SpinPropertyB* pThis, CRect rectSpin)
    {
        return (CSpinButtonCtrl*)*(int*)((int)pThis + 188);
    }
    /// <summary>
    /// Raises the shared click flag, then defers to the base click handler.
    /// </summary>
    internal unsafe static int HitTestSpinEditB(SpinEditPropertyB* pThis, tagPOINT* point)
    {
        bSpinButtonClicked = true;
        return CMFCPropertyGridProperty_OnClickValue((CMFCPropertyGridProperty*)pThis, point);
    }
    /// <summary>
    /// Apply, clear flag, then base OnEndEdit, as in CommitSpinEdit.
    /// </summary>
    internal unsafe static int CommitSpinEditB(SpinEditPropertyB* pThis)
    {
        ApplySpinEditValueB(pThis);
        bSpinButtonClicked = false;
        return CMFCPropertyGridProperty_OnEndEdit((CMFCPropertyGridProperty*)pThis);
    }
    /// <summary>
    /// Returns the stored control at offset 188; rectSpin is not used.
    /// </summary>
    internal unsafe static CSpinButtonCtrl* GetSpinButtonControlC(SpinPropertyC* pThis, CRect rectSpin)
    {
        return (CSpinButtonCtrl*)*(int*)((int)pThis + 188);
    }
    /// <summary>
    /// Raises the shared click flag, then defers to the base click handler.
    /// </summary>
    internal unsafe static int HitTestSpinEditC(SpinEditPropertyC* pThis, tagPOINT* point)
    {
        bSpinButtonClicked = true;
        return CMFCPropertyGridProperty_OnClickValue((CMFCPropertyGridProperty*)pThis, point);
    }
    /// <summary>
    /// Apply, clear flag, then base OnEndEdit.
    /// </summary>
    internal unsafe static int CommitSpinEditC(SpinEditPropertyC* pThis)
    {
        ApplySpinEditValueC(pThis);
        bSpinButtonClicked = false;
        return CMFCPropertyGridProperty_OnEndEdit((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void FillComboA(ComboPropertyA* pThis, CComboBoxDummy* combo)
    {
    }
    /// <summary>
    /// Applies the chosen value before the base OnSelectCombo runs, so the base handler works with
    /// the updated value.
    /// </summary>
    internal unsafe static void SelectComboA(ComboPropertyA* pThis)
    {
        ApplyComboValueA(pThis);
        CMFCPropertyGridProperty_OnSelectCombo((CMFCPropertyGridProperty*)pThis);
    }
    /// <summary>
    /// Returns the stored control at offset 188; rectSpin is not used.
    /// </summary>
    internal unsafe static CSpinButtonCtrl* GetSpinButtonControlD(SpinPropertyD* pThis, CRect rectSpin)
    {
        return (CSpinButtonCtrl*)*(int*)((int)pThis + 188);
    }
    /// <summary>
    /// Raises the shared click flag, then defers to the base click handler.
    /// </summary>
    internal unsafe static int HitTestSpinEditD(SpinEditPropertyD* pThis, tagPOINT* point)
    {
        bSpinButtonClicked = true;
        return CMFCPropertyGridProperty_OnClickValue((CMFCPropertyGridProperty*)pThis, point);
    }
    /// <summary>
    /// Apply, clear flag, then base OnEndEdit.
    /// </summary>
    internal unsafe static int CommitSpinEditD(SpinEditPropertyD* pThis)
    {
        ApplySpinEditValueD(pThis);
        bSpinButtonClicked = false;
        return CMFCPropertyGridProperty_OnEndEdit((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void FillComboB(ComboPropertyB* pThis, CComboBoxDummy* combo)
    {
    }
    /// <summary>
    /// Value is applied first, then the base selection handler runs.
    /// </summary>
    internal unsafe static void SelectComboB(ComboPropertyB* pThis)
    {
        ApplyComboValueB(pThis);
        CMFCPropertyGridProperty_OnSelectCombo((CMFCPropertyGridProperty*)pThis);
    }
    /// <summary>
    /// Although this is a plain edit property, it raises the same shared bSpinButtonClicked flag as
    /// the spin variants, so all of them share one piece of state.
    /// </summary>
    internal unsafe static int HitTestEditA(EditPropertyA* pThis, tagPOINT* point)
    {
        bSpinButtonClicked = true;
        return CMFCPropertyGridProperty_OnClickValue((CMFCPropertyGridProperty*)pThis, point);
    }
    /// <summary>
    /// Apply, clear the shared flag, then base OnEndEdit; the flag cleared here may have been
    /// raised by any property type's click.
    /// </summary>
    internal unsafe static int CommitEditA(EditPropertyA* pThis)
    {
        ApplyEditValueA(pThis);
        bSpinButtonClicked = false;
        return CMFCPropertyGridProperty_OnEndEdit((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void FillComboC(ComboPropertyC* pThis, CComboBoxDummy* combo)
    {
    }
    /// <summary>
    /// Value is applied first, then the base selection handler runs.
    /// </summary>
    internal unsafe static void SelectComboC(ComboPropertyC* pThis)
    {
        ApplyComboValueC(pThis);
        CMFCPropertyGridProperty_OnSelectCombo((CMFCPropertyGridProperty*)pThis);
    }
    /// <summary>
    /// Returns the stored control at offset 188; rectSpin is not used.
    /// </summary>
    internal unsafe static CSpinButtonCtrl* GetSpinButtonControlE(SpinPropertyE* pThis, CRect rectSpin)
    {
        return (CSpinButtonCtrl*)*(int*)((int)pThis + 188);
    }
    /// <summary>
    /// Raises the shared click flag, then defers to the base click handler.
    /// </summary>
    internal unsafe static int HitTestSpinEditE(SpinEditPropertyE* pThis, tagPOINT* point)
    {
        bSpinButtonClicked = true;
        return CMFCPropertyGridProperty_OnClickValue((CMFCPropertyGridProperty*)pThis, point);
    }
    /// <summary>
    /// Apply, clear flag, then base OnEndEdit.
    /// </summary>
    internal unsafe static int CommitSpinEditE(SpinEditPropertyE* pThis)
    {
        ApplySpinEditValueE(pThis);
        bSpinButtonClicked = false;
        return CMFCPropertyGridProperty_OnEndEdit((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void FillComboD(ComboPropertyD* pThis, CComboBoxDummy* combo)
    {
    }
    /// <summary>
    /// Value is applied first, then the base selection handler runs.
    /// </summary>
    internal unsafe static void SelectComboD(ComboPropertyD* pThis)
    {
        ApplyComboValueD(pThis);
        CMFCPropertyGridProperty_OnSelectCombo((CMFCPropertyGridProperty*)pThis);
    }
    /// <summary>
    /// Raises the shared click flag, then defers to the base click handler.
    /// </summary>
    internal unsafe static int HitTestEditB(EditPropertyB* pThis, tagPOINT* point)
    {
        bSpinButtonClicked = true;
        return CMFCPropertyGridProperty_OnClickValue((CMFCPropertyGridProperty*)pThis, point);
    }
    /// <summary>
    /// Apply, clear flag, then base OnEndEdit.
    /// </summary>
    internal unsafe static int CommitEditB(EditPropertyB* pThis)
    {
        ApplyEditValueB(pThis);
        bSpinButtonClicked = false;
        return CMFCPropertyGridProperty_OnEndEdit((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void FillComboE(ComboPropertyE* pThis, CComboBoxDummy* combo)
    {
    }
    /// <summary>
    /// Value is applied first, then the base selection handler runs.
    /// </summary>
    internal unsafe static void SelectComboE(ComboPropertyE* pThis)
    {
        ApplyComboValueE(pThis);
        CMFCPropertyGridProperty_OnSelectCombo((CMFCPropertyGridProperty*)pThis);
    }
    /// <summary>
    /// Raises the shared click flag, then defers to the base click handler.
    /// </summary>
    internal unsafe static int HitTestEditC(EditPropertyC* pThis, tagPOINT* point)
    {
        bSpinButtonClicked = true;
        return CMFCPropertyGridProperty_OnClickValue((CMFCPropertyGridProperty*)pThis, point);
    }
    /// <summary>
    /// Apply, clear flag, then base OnEndEdit.
    /// </summary>
    internal unsafe static int CommitEditC(EditPropertyC* pThis)
    {
        ApplyEditValueC(pThis);
        bSpinButtonClicked = false;
        return CMFCPropertyGridProperty_OnEndEdit((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void FillComboF(ComboPropertyF* pThis, CComboBoxDummy* combo)
    {
    }
    /// <summary>
    /// Value is applied first, then the base selection handler runs.
    /// </summary>
    internal unsafe static void SelectComboF(ComboPropertyF* pThis)
    {
        ApplyComboValueF(pThis);
        CMFCPropertyGridProperty_OnSelectCombo((CMFCPropertyGridProperty*)pThis);
    }
    /// <summary>
    /// Raises the shared click flag, then defers to the base click handler.
    /// </summary>
    internal unsafe static int HitTestEditD(EditPropertyD* pThis, tagPOINT* point)
    {
        bSpinButtonClicked = true;
        return CMFCPropertyGridProperty_OnClickValue((CMFCPropertyGridProperty*)pThis, point);
    }
    /// <summary>
    /// Apply, clear flag, then base OnEndEdit.
    /// </summary>
    internal unsafe static int CommitEditD(EditPropertyD* pThis)
    {
        ApplyEditValueD(pThis);
        bSpinButtonClicked = false;
        return CMFCPropertyGridProperty_OnEndEdit((CMFCPropertyGridProperty*)pThis);
    }
    /// <summary>
    /// Each Destroy* method below holds no teardown of its own; all of them go straight to the
    /// common property-grid destructor.
    /// </summary>
    internal unsafe static void DestroySpinEditA(SpinEditPropertyA* pThis)
    {
        DestroyPropertyGridProperty((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void DestroySpinEditB(SpinEditPropertyB* pThis)
    {
        DestroyPropertyGridProperty((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void DestroySpinEditC(SpinEditPropertyC* pThis)
    {
        DestroyPropertyGridProperty((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void DestroyComboA(ComboPropertyA* pThis)
    {
        DestroyPropertyGridProperty((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void DestroySpinEditD(SpinEditPropertyD* pThis)
    {
        DestroyPropertyGridProperty((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void DestroyComboB(ComboPropertyB* pThis)
    {
        DestroyPropertyGridProperty((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void DestroyEditA(EditPropertyA* pThis)
    {
        DestroyPropertyGridProperty((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void DestroyComboC(ComboPropertyC* pThis)
    {
        DestroyPropertyGridProperty((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void DestroySpinEditE(SpinEditPropertyE* pThis)
    {
        DestroyPropertyGridProperty((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void DestroyComboD(ComboPropertyD* pThis)
    {
        DestroyPropertyGridProperty((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void DestroyEditB(EditPropertyB* pThis)
    {
        DestroyPropertyGridProperty((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void DestroyComboE(ComboPropertyE* pThis)
    {
        DestroyPropertyGridProperty((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void DestroyEditC(EditPropertyC* pThis)
    {
        DestroyPropertyGridProperty((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void DestroyComboF(ComboPropertyF* pThis)
    {
        DestroyPropertyGridProperty((CMFCPropertyGridProperty*)pThis);
    }
    internal unsafe static void DestroyEditD(EditPropertyD* pThis)
    {
        DestroyPropertyGridProperty((CMFCPropertyGridProperty*)pThis);
    }
    /// <summary>
    /// The Release* methods reinterpret the owner pointer as the property it wraps and run that
    /// property's destroy routine, so owner and property share the same address.
    /// </summary>
    internal unsafe static void ReleaseSpinPropertyA(SpinPropertyOwnerA* pThis)
    {
        DestroySpinPropertyA((SpinPropertyA*)pThis);
    }
    internal unsafe static void ReleaseSpinEditA(SpinEditPropertyOwnerA* pThis)
    {
        DestroySpinEditA((SpinEditPropertyA*)pThis);
    }
    internal unsafe static void ReleaseSpinPropertyB(SpinPropertyOwnerB* pThis)
    {
        DestroySpinPropertyB((SpinPropertyB*)pThis);
    }
    internal unsafe static void ReleaseSpinEditB(SpinEditPropertyOwnerB* pThis)
    {
        DestroySpinEditB((SpinEditPropertyB*)pThis);
    }
    internal unsafe static void ReleaseSpinPropertyC(SpinPropertyOwnerC* pThis)
    {
        DestroySpinPropertyC((SpinPropertyC*)pThis);
    }
    internal unsafe static void ReleaseSpinEditC(SpinEditPropertyOwnerC* pThis)
    {
        DestroySpinEditC((SpinEditPropertyC*)pThis);
    }
    internal unsafe static void ReleaseComboA(ComboPropertyOwnerA* pThis)
    {
        DestroyComboA((ComboPropertyA*)pThis);
    }
    internal unsafe static void ReleaseSpinPropertyD(SpinPropertyOwnerD* pThis)
    {
        DestroySpinPropertyD((SpinPropertyD*)pThis);
    }
    internal unsafe static void ReleaseSpinEditD(SpinEditPropertyOwnerD* pThis)
    {
        DestroySpinEditD((SpinEditPropertyD*)pThis);
    }
    internal unsafe static void ReleaseComboB(ComboPropertyOwnerB* pThis)
    {
        DestroyComboB((ComboPropertyB*)pThis);
    }
    internal unsafe static void ReleaseEditA(EditPropertyOwnerA* pThis)
    {
        DestroyEditA((EditPropertyA*)pThis);
    }
    internal unsafe static void ReleaseComboC(ComboPropertyOwnerC* pThis)
    {
        DestroyComboC((ComboPropertyC*)pThis);
    }
    internal unsafe static void ReleaseSpinPropertyE(SpinPropertyOwnerE* pThis)
    {
        DestroySpinPropertyE((SpinPropertyE*)pThis);
    }
    internal unsafe static void ReleaseSpinEditE(SpinEditPropertyOwnerE* pThis)
    {
        DestroySpinEditE((SpinEditPropertyE*)pThis);
    }
    internal unsafe static void ReleaseComboD(ComboPropertyOwnerD* pThis)
    {
        DestroyComboD((ComboPropertyD*)pThis);
    }
    internal unsafe static void ReleaseEditB(EditPropertyOwnerB* pThis)
    {
        DestroyEditB((EditPropertyB*)pThis);
    }
    internal unsafe static void ReleaseComboE(ComboPropertyOwnerE* pThis)
    {
        DestroyComboE((ComboPropertyE*)pThis);
    }
    internal unsafe static void ReleaseEditC(EditPropertyOwnerC* pThis)
    {
        DestroyEditC((EditPropertyC*)pThis);
    }
    internal unsafe static void ReleaseComboF(ComboPropertyOwnerF* pThis)
    {
        DestroyComboF((ComboPropertyF*)pThis);
    }
    internal unsafe static void ReleaseEditD(EditPropertyOwnerD* pThis)
    {
        DestroyEditD((EditPropertyD*)pThis);
    }
    /// <summary>
    /// One spin step, then the owning property, found through the pointer at offset 136, is updated
    /// from the control. The five lettered variants differ only in which property type they update.
    /// </summary>
    internal unsafe static void SetSpinDirectionA(SpinPropertyA.SpinControl* pThis, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool bUp)
    {
        AutoSpinStep((DevSdk.Ct.AutoSpin*)pThis, bUp);
        UpdateSpinPropertyA((SpinPropertyA*)*(int*)((int)pThis + 136));
    }
    internal unsafe static void SetSpinDirectionB(SpinPropertyB.SpinControl* pThis, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool bUp)
    {
        AutoSpinStep((DevSdk.Ct.AutoSpin*)pThis, bUp);
        UpdateSpinPropertyB((SpinPropertyB*)*(int*)((int)pThis + 136));
    }
    internal unsafe static void SetSpinDirectionC(SpinPropertyC.SpinControl* pThis, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool bUp)
    {
        AutoSpinStep((DevSdk.Ct.AutoSpin*)pThis, bUp);
        UpdateSpinPropertyC((SpinPropertyC*)*(int*)((int)pThis + 136));
    }
    internal unsafe static void SetSpinDirectionD(SpinPropertyD.SpinControl* pThis, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool bUp)
    {
        AutoSpinStep((DevSdk.Ct.AutoSpin*)pThis, bUp);
        UpdateSpinPropertyD((SpinPropertyD*)*(int*)((int)pThis + 136));
    }
    internal unsafe static void SetSpinDirectionE(SpinPropertyE.SpinControl* pThis, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool bUp)
    {
        AutoSpinStep((DevSdk.Ct.AutoSpin*)pThis, bUp);
        UpdateSpinPropertyE((SpinPropertyE*)*(int*)((int)pThis + 136));
    }
    internal unsafe static void ReleaseAutoEditA(SpinPropertyA.EditControl* pThis)
    {
        DestroyAutoEdit((DevSdk.Ct.AutoEdit*)pThis);
    }
    internal unsafe static void ReleaseAutoSpinA(SpinPropertyA.SpinControl* pThis)
    {
        DestroyAutoSpin((DevSdk.Ct.AutoSpin*)pThis);
    }
    internal unsafe static void ReleaseAutoEditB(SpinPropertyB.EditControl* pThis)
    {
        DestroyAutoEdit((DevSdk.Ct.AutoEdit*)pThis);
    }
    internal unsafe static void ReleaseAutoSpinB(SpinPropertyB.SpinControl* pThis)
    {
        DestroyAutoSpin((DevSdk.Ct.AutoSpin*)pThis);
    }
    internal unsafe static void ReleaseAutoEditC(SpinPropertyC.EditControl* pThis)
    {
        DestroyAutoEdit((DevSdk.Ct.AutoEdit*)pThis);
    }
    internal unsafe static void ReleaseAutoSpinC(SpinPropertyC.SpinControl* pThis)
    {
        DestroyAutoSpin((DevSdk.Ct.AutoSpin*)pThis);
    }
    internal unsafe static void ReleaseAutoEditD(SpinPropertyD.EditControl* pThis)
    {
        DestroyAutoEdit((DevSdk.Ct.AutoEdit*)pThis);
    }
    internal unsafe static void ReleaseAutoSpinD(SpinPropertyD.SpinControl* pThis)
    {
        DestroyAutoSpin((DevSdk.Ct.AutoSpin*)pThis);
    }
    internal unsafe static void ReleaseAutoEditE(SpinPropertyE.EditControl* pThis)
    {
        DestroyAutoEdit((DevSdk.Ct.AutoEdit*)pThis);
    }
    internal unsafe static void ReleaseAutoSpinE(SpinPropertyE.SpinControl* pThis)
    {
        DestroyAutoSpin((DevSdk.Ct.AutoSpin*)pThis);
    }
    /// <summary>
    /// Updating the spin property reuses the spin-edit apply routine by casting, which relies on
    /// the two types sharing one layout at this address.
    /// </summary>
    internal unsafe static void UpdateSpinPropertyA(SpinPropertyA* pThis)
    {
        ApplySpinEditValueA((SpinEditPropertyA*)pThis);
    }
    internal unsafe static void UpdateSpinPropertyB(SpinPropertyB* pThis)
    {
        ApplySpinEditValueB((SpinEditPropertyB*)pThis);
    }
    internal unsafe static void UpdateSpinPropertyC(SpinPropertyC* pThis)
    {
        ApplySpinEditValueC((SpinEditPropertyC*)pThis);
    }
    internal unsafe static void UpdateSpinPropertyD(SpinPropertyD* pThis)
    {
        ApplySpinEditValueD((SpinEditPropertyD*)pThis);
    }
    internal unsafe static void UpdateSpinPropertyE(SpinPropertyE* pThis)
    {
        ApplySpinEditValueE((SpinEditPropertyE*)pThis);
    }
    /// <summary>
    /// Supplies the tag that selects the overload below, which simply reads the raw pointer.
    /// </summary>
    internal unsafe static std.ValueEntry* UnwrapIterator(std.ValueEntry** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tag = default(std._Unchanged_checked_iterator_base_type_tag);
        return UnwrapIterator(_It, tag);
    }
    /// <summary>
    /// Category query for raw entry pointers; it returns the caller's tag object unchanged.
    /// </summary>
    internal unsafe static std.random_access_iterator_tag* IteratorCategory(std.random_access_iterator_tag* category, std.ValueEntry** first, std.ValueEntry** last)
    {
        return category;
    }
    /// <summary>
    /// Classifies entry pointers as non-scalar, steering copies and destruction to the
    /// element-by-element loops rather than a block copy.
    /// </summary>
    internal unsafe static std._Nonscalar_ptr_iterator_tag PointerCategory(std.ValueEntry** first, std.ValueEntry** last)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }
    /// <summary>
    /// Destroys entries one at a time with an 8-byte stride; an empty range (_First equal to _Last)
    /// does nothing.
    /// </summary>
    internal unsafe static void DestroyElements(std.ValueEntry* _First, std.ValueEntry* _Last, std.ValueAllocator* _Al, std._Nonscalar_ptr_iterator_tag category)
    {
        while (_First != _Last)
        {
            DestroyElement(_Al, _First);
            _First = (std.ValueEntry*)((int)_First + 8);
        }
    }
    /// <summary>
    /// Assigns *_Val into every slot of [_First, _Last). The slots must already hold constructed
    /// entries, because AssignValue copies over them rather than constructing them.
    /// </summary>
    internal unsafe static void FillElements(std.ValueEntry* _First, std.ValueEntry* _Last, std.ValueEntry* _Val)
    {
        while (_First != _Last)
        {
            AssignValue(_First, _Val);
            _First = (std.ValueEntry*)((int)_First + 8);
        }
    }
    /// <summary>
    /// Marks entries as having no move support, so MoveElements falls back to copying.
    /// </summary>
    internal unsafe static std._Undefined_move_tag MoveCategory(std.ValueEntry** iterator)
    {
        return default(std._Undefined_move_tag);
    }
    /// <summary>
    /// Copies the integer at offset 0 and then the string reference at offset 4 via CopyStringRef;
    /// it returns the target for chaining.
    /// </summary>
    internal unsafe static std.ValueEntry* AssignValue(std.ValueEntry* pThis, std.ValueEntry* other)
    {
        *(int*)pThis = *(int*)other;
        CopyStringRef((ATL.CStringRef*)((int)pThis + 4), (ATL.CStringRef*)((int)other + 4));
        return pThis;
    }
    /// <summary>
    /// Construction goes straight to ConstructValue; the allocator argument is not consulted.
    /// </summary>
    internal unsafe static void ConstructElement(std.ValueAllocator* pThis, std.ValueEntry* _Ptr, std.ValueEntry* _Val)
    {
        ConstructValue(_Ptr, _Val);
    }
    /// <summary>
    /// Runs the entry's destructor only; the memory stays part of the vector's buffer.
    /// </summary>
    internal unsafe static void DestroyElement(std.ValueAllocator* pThis, std.ValueEntry* _Ptr)
    {
        DestroyValue(_Ptr);
    }
    /// <summary>
    /// Supplies the tag that makes the overload below pull the raw pointer out of the checked
    /// double iterator.
    /// </summary>
    internal unsafe static double* UnwrapDoubleIterator(std.DoubleIterator* _It)
    {
        std._Different_checked_iterator_base_type_tag tag = default(std._Different_checked_iterator_base_type_tag);
        return UnwrapDoubleIterator(_It, tag);
    }
    /// <summary>
    /// Marks doubles as scalar, which routes copies to the memmove path in CopyDoubleBlock.
    /// </summary>
    internal unsafe static std._Scalar_ptr_iterator_tag DoublePointerCategory(std.DoubleIterator* iterator, double** pointer)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }
    /// <summary>
    /// Block-copies doubles. The count is (_Last minus _First) &gt;&gt; 3, and the result is _Dest
    /// plus count * 8. For example, 5 doubles span 40 bytes and the result is _Dest + 40. memmove_s
    /// is used, so overlapping ranges copy correctly, and an empty range skips the call and returns
    /// _Dest.
    /// </summary>
    internal unsafe static double* CopyDoubleBlock(double* _First, double* _Last, double* _Dest, std.DoubleAllocator* allocator, std._Scalar_ptr_iterator_tag category, std._Range_checked_iterator_tag rangeTag)
    {
        uint count = (uint)((int)_Last - (int)_First >> 3);
        double* result = (double*)((int)_Dest + (int)(count * 8u));
        if (count > 0u)
        {
            memmove_s(_Dest, count * 8u, _First, count * 8u);
        }
        return result;
    }
    /// <summary>
    /// Raw pointers need no unwrapping; the stored pointer is returned.
    /// </summary>
    internal unsafe static std.ValueEntry* UnwrapIterator(std.ValueEntry** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }
    /// <summary>
    /// Assigns entries front to back and returns the slot after the last written one. This order is
    /// safe when the destination starts at or before the source.
    /// </summary>
    internal unsafe static std.ValueEntry* CopyElementsForward(std.ValueEntry* _First, std.ValueEntry* _Last, std.ValueEntry* _Dest, std.forward_iterator_tag category, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeTag)
    {
        while (_First != _Last)
        {
            AssignValue(_Dest, _First);
            _Dest = (std.ValueEntry*)((int)_Dest + 8);
            _First = (std.ValueEntry*)((int)_First + 8);
        }
        return _Dest;
    }
    /// <summary>
    /// Because entries have no move support, a move is an uninitialized copy into _Dest; the source
    /// entries remain intact.
    /// </summary>
    internal unsafe static std.ValueEntry* MoveElements(std.ValueEntry* _First, std.ValueEntry* _Last, std.ValueEntry* _Dest, std.ValueAllocator* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag rangeTag)
    {
        return UninitializedCopyElements(_First, _Last, _Dest, _Al);
    }
    internal unsafe static void DestroyValue(std.ValueEntry* _Ptr)
    {
        DeleteValueEntry(_Ptr, 0u);
    }
    /// <summary>
    /// Runs the entry's destructor and, only when bit 1 of flags is set, also frees its memory.
    /// DestroyValue passes 0, so entries inside a vector buffer are never freed one by one.
    /// </summary>
    internal unsafe static void* DeleteValueEntry(std.ValueEntry* pThis, uint flags)
    {
        DestructValueEntry(pThis);
        if ((flags & 1u) != 0u)
        {
            delete(pThis);
        }
        return pThis;
    }
    /// <summary>
    /// Checked double iterators keep their raw position at offset 4, which GetDoublePointer reads.
    /// </summary>
    internal unsafe static double* UnwrapDoubleIterator(std.DoubleIterator* _It, std._Different_checked_iterator_base_type_tag tag)
    {
        return GetDoublePointer(_It);
    }
    /// <summary>
    /// Copies from the back: each step first moves _Last and _Dest back one entry, then assigns.
    /// This order is needed when the destination overlaps the source further along. It returns the
    /// first written slot, for example _Dest - 16 after two entries.
    /// </summary>
    internal unsafe static std.ValueEntry* CopyElementsBackward(std.ValueEntry* _First, std.ValueEntry* _Last, std.ValueEntry* _Dest, std.forward_iterator_tag category, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeTag)
    {
        while (_First != _Last)
        {
            _Last = (std.ValueEntry*)((int)_Last - 8);
            _Dest = (std.ValueEntry*)((int)_Dest - 8);
            AssignValue(_Dest, _Last);
        }
        return _Dest;
    }
    internal unsafe static double* GetDoublePointer(std.DoubleIterator* pThis)
    {
        return (double*)*(int*)((int)pThis + 4);
    }
    /// <summary>
    /// Returns 1 when the integers at offsets 228 and 232 differ, otherwise 0.
    /// </summary>
    internal unsafe static int HasColorChanged(CMFCPropertyGridColorProperty* pThis)
    {
        int result;
        if (*(int*)((int)pThis + 228) != *(int*)((int)pThis + 232))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    /// <summary>
    /// Returns 1 when the field at offset 248 is zero. IsDifferentEditWindow reads the same field
    /// as a window pointer.
    /// </summary>
    internal unsafe static int IsColorUnset(CMFCPropertyGridColorProperty* pThis)
    {
        int result;
        if (*(int*)((int)pThis + 248) == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    /// <summary>
    /// Compares window handles through GetSafeHwnd rather than comparing object pointers, so it
    /// returns 1 only when the two handles differ.
    /// </summary>
    internal unsafe static int IsDifferentEditWindow(CMFCPropertyGridColorProperty* pThis, CWnd* pNewWnd)
    {
        int result;
        if ((int)GetSafeHwnd(pNewWnd) != (int)GetSafeHwnd((CWnd*)*(int*)((int)pThis + 248)))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    internal unsafe static int CanBeDocked(CMFCToolBar* pThis)
    {
        return 1;
    }
    /// <summary>
    /// The button argument is ignored; every button reports the single toolbar-wide value at offset
    /// 2680.
    /// </summary>
    internal unsafe static int GetButtonState(CMFCToolBar* pThis, CMFCToolBarButton* button)
    {
        return *(int*)((int)pThis + 2680);
    }
    internal unsafe static int IsButtonVisible(CMFCToolBar* pThis, uint id)
    {
        return 0;
    }
    internal unsafe static int HasHiddenButtons(CMFCToolBar* pThis)
    {
        return 0;
    }
    internal unsafe static int IsCustomizable(CPropertiesToolBar* pThis)
    {
        return 0;
    }
    internal unsafe static int IsPaneLocked(CMFCToolBar* pThis)
    {
        return 0;
    }
    internal unsafe static int IsButtonEnabled(CMFCToolBar* pThis, CMFCToolBarButton* button)
    {
        return 0;
    }
    internal unsafe static void DrawToolBarBackground(CMFCToolBar* pThis, CDC* dc)
    {
    }
    internal unsafe static void RefreshToolBar(CMFCToolBar* pThis)
    {
    }
    internal unsafe static int ShouldShowButton(CMFCToolBar* pThis, CMFCToolBarButton* button, uint id)
    {
        return 1;
    }
    internal unsafe static int IsToolBarFloating(CMFCToolBar* pThis)
    {
        return 1;
    }
    /// <summary>
    /// Style is read directly from the toolbar's field at offset 2652.
    /// </summary>
    internal unsafe static int GetToolBarStyle(CMFCToolBar* pThis)
    {
        return *(int*)((int)pThis + 2652);
    }
    /// <summary>
    /// Selects the horizontal measure at offset 440 when bHorz is nonzero, otherwise the vertical
    /// one at offset 444.
    /// </summary>
    internal unsafe static int GetToolBarMetric(AFX_GLOBAL_DATA* pThis, int bHorz)
    {
        int result;
        if (bHorz != 0)
        {
            result = *(int*)((int)pThis + 440);
        }
        else
        {
            result = *(int*)((int)pThis + 444);
        }
        return result;
    }
    internal unsafe static int AllowsResize(CMFCToolBar* pThis)
    {
        return 1;
    }
    internal unsafe static void CalculateDockRect(CPane* pThis, tagRECT* rect, tagRECT* dockRect)
    {
    }
    internal unsafe static int IsPointInDockArea(CMFCBaseToolBar* pThis, CPoint point)
    {
        return 0;
    }
    internal unsafe static void LayoutPane(CPane* pThis)
    {
    }
    /// <summary>
    /// Writes 0 through bWasDocked and returns the pane itself; bWasDocked must point at writable
    /// memory.
    /// </summary>
    internal unsafe static CPane* UndockPane(CPane* pThis, int* bWasDocked)
    {
        *bWasDocked = 0;
        return pThis;
    }
    internal unsafe static int IsPaneVisible(CBasePane* pThis)
    {
        return 1;
    }
    /// <summary>
    /// target is not used. Commands are updated against the toolbar's owner, the properties pane.
    /// </summary>
    internal unsafe static void UpdateToolBarCommands(CPropertiesToolBar* pThis, CFrameWnd* target, int bDisableIfNoHndler)
    {
        ToolBarOnUpdateCmdUI((CMFCToolBar*)pThis, (CFrameWnd*)GetOwnerWnd((CWnd*)pThis), bDisableIfNoHndler);
    }
    internal unsafe static int DockPaneTo(CPane* pThis, uint dwAlignment, tagRECT* lpRect, uint dwDockFlags, CBasePane* pRelativeBar, int nRelativeIndex, int bOuterEdge)
    {
        return 0;
    }
    internal unsafe static void EnablePane(CBasePane* pThis, int bEnable)
    {
    }
    internal unsafe static int IsPaneFloating(CBasePane* pThis)
    {
        return 0;
    }
    internal unsafe static int IsToolBarLocked(CMFCToolBar* pThis)
    {
        return 0;
    }
    /// <summary>
    /// Masks bit value 2, so the result is 2 or 0, not 1; callers should test for nonzero.
    /// </summary>
    internal unsafe static int HasPaneFlag(CBasePane* pThis)
    {
        return *(int*)((int)pThis + 116) & 2;
    }
    /// <summary>
    /// Returns 1 when the count field at offset 2640 is zero.
    /// </summary>
    internal unsafe static int IsToolBarEmpty(CMFCToolBar* pThis)
    {
        int result;
        if (*(int*)((int)pThis + 2640) == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    internal unsafe static AFX_DOCK_TYPE GetDockType(CMFCBaseToolBar* pThis)
    {
        return AFX_DOCK_TYPE.DT_IMMEDIATE;
    }
    internal unsafe static int CanDockPane(CPane* pThis)
    {
        return 0;
    }
    internal unsafe static int IsPaneAutoHidden(CBasePane* pThis)
    {
        return 0;
    }
    internal unsafe static int IsPaneCaptionVisible(CBasePane* pThis)
    {
        return 0;
    }
    internal unsafe static int CanDockNextTo(CBasePane* pThis, CBasePane* pBar)
    {
        return 0;
    }
    internal unsafe static int IsPaneGripperShown(CPane* pThis)
    {
        return 0;
    }
    /// <summary>
    /// Height is read from the toolbar's field at offset 2660.
    /// </summary>
    internal unsafe static int GetToolBarHeight(CMFCToolBar* pThis)
    {
        return *(int*)((int)pThis + 2660);
    }
    /// <summary>
    /// Returns the address of the value stored inside the property at offset 4, not a copy. Writes
    /// through it change the property directly, and the pointer is valid only while the property
    /// lives.
    /// </summary>
    internal unsafe static COleVariant* GetPropertyValue(CMFCPropertyGridProperty* pThis)
    {
        return (COleVariant*)((int)pThis + 4);
    }
    internal unsafe static int IsPropertyEnabled(CMFCPropertyGridProperty* pThis)
    {
        return 1;
    }
    internal unsafe static int IsPropertyVisible(CMFCPropertyGridProperty* pThis)
    {
        return 1;
    }
    internal unsafe static int IsPropertyEditable(CMFCPropertyGridProperty* pThis)
    {
        return 1;
    }
    /// <summary>
    /// Answers 1 for any window, including null.
    /// </summary>
    internal unsafe static int IsEditWindowOwner(CMFCPropertyGridProperty* pThis, CWnd* window)
    {
        return 1;
    }
    internal unsafe static void AddSubItem(CMFCPropertyGridProperty* pThis, CMFCPropertyGridProperty* subItem)
    {
    }
    internal unsafe static void RemoveSubItem(CMFCPropertyGridProperty* pThis, CMFCPropertyGridProperty* subItem)
    {
    }
    internal unsafe static void SetValueRect(CMFCPropertyGridProperty* pThis, CRect rect)
    {
    }
}
