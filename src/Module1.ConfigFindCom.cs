/*
 * Provides low-level helpers for several configuration and find dialogs, for pointer-based vectors
 * and iterators, and for COM interface holders and string data blocks. Each vector keeps three
 * words at offsets 12, 16 and 20 that act as begin, end and capacity-end addresses. Size and
 * capacity are byte differences shifted right by the element size. Iterators hold a container word
 * and a position word at +4, and each move or construction is checked against the container's
 * begin and end. Dialog helpers bind control IDs to member fields through DDX calls and filter
 * key-downs before the base dialog sees them. Interface holders raise an error through
 * _com_issue_error when used empty, and string data blocks are freed when their reference count
 * drops to zero.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1 {
    /// <summary>
    /// Only _First, _Count and _Val reach FillNUndoUnit, so the count-based fill is what fills
    /// these slots.
    /// </summary>
    internal static void UninitializedFillUndoUnits(DevSdk.Ut.UndoUnit** _First, uint _Count, DevSdk.Ut.UndoUnit** _Val, std.AllocatorRef* allocator, std._Scalar_ptr_iterator_tag pointerTag,
        std._Range_checked_iterator_tag rangeTag)
    {
        FillNUndoUnit(_First, _Count, _Val);
    }

    /// <summary>
    /// Writes the same pointer value into every slot of the half-open range [_First, _Last). An
    /// empty range, where _First == _Last, writes nothing.
    /// </summary>
    internal static void FillRange(DevSdk.Ut.UndoUnit** _First, DevSdk.Ut.UndoUnit** _Last, DevSdk.Ut.UndoUnit** _Val)
    {
        for (; _First != _Last; ++_First)
            *_First = *_Val;

    }

    /// <summary>
    /// Returns the default value of std._Undefined_move_tag, the tag type that CopyRange and
    /// MoveDoublesForward take.
    /// </summary>
    internal static std._Undefined_move_tag CreateUndefinedMoveTag(DevSdk.Ut.UndoUnit*** iterator)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// Dereferences the iterator slot to yield the element pointer it holds.
    /// </summary>
    internal static DevSdk.Ut.UndoUnit** ReadIterator(DevSdk.Ut.UndoUnit*** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Hands the range and allocator to UncheckedUninitializedCopyUndoUnit and returns that
    /// routine's result unchanged.
    /// </summary>
    internal static DevSdk.Ut.UndoUnit** CopyRange(DevSdk.Ut.UndoUnit** _First, DevSdk.Ut.UndoUnit** _Last, DevSdk.Ut.UndoUnit** _Dest, std.AllocatorRef* _Al, std._Undefined_move_tag moveTag,
        std._Range_checked_iterator_tag rangeTag)
    {
        return UncheckedUninitializedCopyUndoUnit(_First, _Last, _Dest, _Al);
    }

    internal static DevSdk.Ut.UndoUnit** MoveRangeBackward(DevSdk.Ut.UndoUnit** _First, DevSdk.Ut.UndoUnit** _Last, DevSdk.Ut.UndoUnit** _Dest, std.random_access_iterator_tag iteratorTag, std._Scalar_ptr_iterator_tag pointerTag,
        std._Range_checked_iterator_tag rangeTag)
    {
        // Each element is a 4-byte pointer, so the byte distance is shifted right by 2. For
        // example, _First at 0x1000 and _Last at 0x100C give 3 elements.
        int _Count = (int)_Last - (int)_First >> 2;
        // _Dest is the end of the target block, so the elements land in [_Dest - _Count, _Dest).
        // The returned pointer is the start of that block.
        DevSdk.Ut.UndoUnit** _Next = _Dest - _Count;
        // memmove_s tolerates overlapping source and target, so shifting elements toward higher
        // addresses inside one buffer keeps their values. A zero count copies nothing and returns
        // _Dest.
        if (0 < _Count)
            memmove_s(_Next, (uint)(_Count * 4), _First, (uint)(_Count * 4));

        return _Next;
    }

    /// <summary>
    /// Returns the caller's buffer unchanged. Nothing is written into it.
    /// </summary>
    internal static std.random_access_iterator_tag* PassIteratorTag(std.random_access_iterator_tag* pRetVal, DevSdk.Ut.UndoUnit*** iterator)
    {
        return pRetVal;
    }

    /// <summary>
    /// Stores *_Val into _Count consecutive slots from _First. A zero count writes nothing, and the
    /// unsigned counter stops at zero.
    /// </summary>
    internal static void FillCount(DevSdk.Ut.UndoUnit** _First, uint _Count, DevSdk.Ut.UndoUnit** _Val, std._Range_checked_iterator_tag rangeTag)
    {
        while (0 < _Count)
        {
            --_Count;
            *_First++ = *_Val;
        }
    }

    internal static DevSdk.Ut.UndoUnit** CopyForwardRange(DevSdk.Ut.UndoUnit** _First, DevSdk.Ut.UndoUnit** _Last, DevSdk.Ut.UndoUnit** _Dest, std.AllocatorRef* allocator, std._Scalar_ptr_iterator_tag pointerTag,
        std._Range_checked_iterator_tag rangeTag)
    {
        // The element count is the byte distance shifted right by 2. For example, 8 bytes between
        // _First and _Last means 2 pointers.
        uint _Count = (uint)((int)_Last - (int)_First >> 2);
        // _Next is one past the last slot written, so callers can chain further writes from it.
        DevSdk.Ut.UndoUnit** _Next = _Dest + _Count;
        if (0 < _Count)
            memmove_s(_Dest, _Count * 4, _First, _Count * 4);

        return _Next;
    }

    /// <summary>
    /// Compares the first words of the two iterator bases, the same word HasContainer tests against
    /// zero. Two unattached iterators, both holding zero, also compare equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IteratorsEqual(std._Iterator_base_aux* _Left, std._Iterator_base_aux* _Other)
    {
        return *(int*)_Left == *(int*)_Other;
    }

    /// <summary>
    /// Reinterprets the first word of _Pcont as the container address.
    /// </summary>
    internal static std._Container_base_aux* GetContainer(std._Aux_cont* _Pcont)
    {
        return (std._Container_base_aux*)*(int*)_Pcont;
    }

    /// <summary>
    /// True when the iterator's first word is non-zero, which the checked iterator code treats as
    /// being attached to a container.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasContainer(std._Iterator_base_aux* _Pit)
    {
        return *(int*)_Pit != 0;
    }

    /// <summary>
    /// Returning 1 follows the MFC OnInitDialog convention that lets the framework set the initial
    /// focus.
    /// </summary>
    internal static int OnInitDialog(CDlgConfigDisp* self)
    {
        CWndUpdateData((CWnd*)self, 1);
        return 1;
    }

    internal static void DoDataExchange(CDlgConfigDisp* self, CDataExchange* pDX)
    {
        // The base exchange runs first. The control at +116 and the three int check fields at
        // +244, +248 and +252 are then exchanged in the listed order, in both directions.
        CWndDoDataExchange((CWnd*)self, pDX);
        DDX_Control(pDX, 1058, (CWnd*)(CDlgConfigDisp*)((int)self + 116));
        DDX_Check(pDX, 1057, (int*)(CDlgConfigDisp*)((int)self + 244));
        DDX_Check(pDX, 1044, (int*)(CDlgConfigDisp*)((int)self + 248));
        DDX_Check(pDX, 1045, (int*)(CDlgConfigDisp*)((int)self + 252));
    }

    /// <summary>
    /// Hands back the message map that GetDispPageThisMessageMap supplies for this page.
    /// </summary>
    internal static AFX_MSGMAP* GetMessageMap(CDlgConfigDisp* self)
    {
        return GetDispPageThisMessageMap();
    }

    internal static int PreTranslateMessage(CDlgConfigDisp* self, tagMSG* pMsg)
    {
        // Enter (13) and Escape (27) return 0 without reaching CDialogPreTranslateMessage, so they
        // are not translated here and go on to normal dispatch.
        if (pMsg->message == WM_KEYDOWN)
        {
            switch (pMsg->wParam)
            {
                case 13:
                case 27:
                    return 0;
            }

        }

        // Every other message, including other key-downs, goes to the base dialog, and its result
        // is returned as is.
        return CDialogPreTranslateMessage((CDialog*)self, pMsg);
    }

    /// <summary>
    /// In MFC, UpdateData runs DoDataExchange, which is where DoDataExchangeSnap binds the members
    /// at +120 and +472 as controls 1046 and 1048. The two ReadSpinBuddyValue calls therefore come
    /// after it.
    /// </summary>
    internal static int OnInitDialogSnap(CDlgConfigSnap* self)
    {
        CWndUpdateData((CWnd*)self, 1);
        ReadSpinBuddyValue((DevSdk.Ct.AutoSpin*)(CDlgConfigSnap*)((int)self + 472));
        ReadSpinBuddyValue((DevSdk.Ct.AutoSpin*)(CDlgConfigSnap*)((int)self + 120));
        return 1;
    }

    internal static void DoDataExchangeSnap(CDlgConfigSnap* self, CDataExchange* pDX)
    {
        // Both AutoSpin members that OnInitDialogSnap reads are bound here, the one at +120 first
        // and the one at +472 fourth. The int at +696 is the page's only check field.
        CWndDoDataExchange((CWnd*)self, pDX);
        DDX_Control(pDX, 1046, (CWnd*)(CDlgConfigSnap*)((int)self + 120));
        DDX_Control(pDX, 1045, (CWnd*)(CDlgConfigSnap*)((int)self + 256));
        DDX_Control(pDX, 1044, (CWnd*)(CDlgConfigSnap*)((int)self + 344));
        DDX_Control(pDX, 1048, (CWnd*)(CDlgConfigSnap*)((int)self + 472));
        DDX_Control(pDX, 1047, (CWnd*)(CDlgConfigSnap*)((int)self + 608));
        DDX_Check(pDX, 1043, (int*)(CDlgConfigSnap*)((int)self + 696));
    }

    internal static AFX_MSGMAP* GetMessageMapSnap(CDlgConfigSnap* self)
    {
        return GetSnapPageThisMessageMap();
    }

    /// <summary>
    /// Same filter as the display page: Enter and Escape key-downs return 0 before the base call.
    /// </summary>
    internal static int PreTranslateMessageSnap(CDlgConfigSnap* self, tagMSG* pMsg)
    {
        if (pMsg->message == WM_KEYDOWN)
        {
            switch (pMsg->wParam)
            {
                case 13:
                case 27:
                    return 0;
            }

        }

        return CDialogPreTranslateMessage((CDialog*)self, pMsg);
    }

    /// <summary>
    /// Destroys the tab dialog through DestroyCDialog.
    /// </summary>
    internal static void OnCleanup(DlgConfigTab* self)
    {
        DestroyCDialog((CDialog*)self);
    }

    /// <summary>
    /// Same Enter and Escape filter as the other configuration pages.
    /// </summary>
    internal static int PreTranslateMessageTab(DlgConfigTab* self, tagMSG* pMsg)
    {
        if (pMsg->message == WM_KEYDOWN)
        {
            switch (pMsg->wParam)
            {
                case 13:
                case 27:
                    return 0;
            }

        }

        return CDialogPreTranslateMessage((CDialog*)self, pMsg);
    }

    internal static uint GetSize(std.CDialogVector* self)
    {
        // The count is (end word at +16 minus begin word at +12) shifted right by 2. For example,
        // begin 0x2000 and end 0x2010 give 4 entries, and an empty vector with both words zero
        // gives 0.
        return (uint)(*(int*)(std.CDialogVector*)((int)self + 16) - *(int*)(std.CDialogVector*)((int)self + 12)) >> 2;
    }

    internal static CDialog** GetItemAt(std.CDialogVector* self, uint _Pos)
    {
        // An index equal to the size or larger goes to _invalid_parameter_noinfo before any
        // address is formed.
        if (_Pos >= GetSize(self))
            _invalid_parameter_noinfo();

        // The slot address is begin plus 4 bytes per index, so _Pos 2 yields begin + 8.
        return (CDialog**)(*(int*)(std.CDialogVector*)((int)self + 12) + (int)(_Pos * 4U));
    }

    internal static void SetSelection(CEdit* self, int nStartChar, int nEndChar, int bNoScroll)
    {
        // Sends message 177 with the start and end character positions to the window handle stored
        // at +32.
        SendMessage(*(HWND__**)((int)self + 32), 177U, (uint)nStartChar, nEndChar);
        // A zero bNoScroll sends a second message, 183, with zero arguments to the same handle.
        if (0 == bNoScroll)
            SendMessage(*(HWND__**)((int)self + 32), 183U, 0U, 0);

    }

    internal static void DoDataExchangeUimg(CDlgConfigUimg* self, CDataExchange* pDX)
    {
        // Besides the control at +128 and the check at +264, two radio groups starting at buttons
        // 1010 and 1008 are exchanged. In MFC, DDX_Radio stores the zero-based index of the
        // checked button of each group in the ints at +268 and +272.
        CWndDoDataExchange((CWnd*)self, pDX);
        DDX_Control(pDX, 1056, (CWnd*)(CDlgConfigUimg*)((int)self + 128));
        DDX_Check(pDX, 1048, (int*)(CDlgConfigUimg*)((int)self + 264));
        DDX_Radio(pDX, 1010, (int*)(CDlgConfigUimg*)((int)self + 268));
        DDX_Radio(pDX, 1008, (int*)(CDlgConfigUimg*)((int)self + 272));
    }

    internal static AFX_MSGMAP* GetMessageMapUimg(CDlgConfigUimg* self)
    {
        return GetUimgThisMessageMap();
    }

    /// <summary>
    /// Passes the int at offset +32 to ShowHtmlHelp. OnHelpObject and OnHelpInfo read the same
    /// offset.
    /// </summary>
    internal static void OnHelp(CDlgConfigUimg* self)
    {
        ShowHtmlHelp(*(int*)((int)self + 32));
    }

    /// <summary>
    /// Overwrites the stored double and returns self so assignments can be chained.
    /// </summary>
    internal static DevSdk.Ge.CoordinateValue* AssignDouble(DevSdk.Ge.CoordinateValue* self, double* value)
    {
        *(double*)self = *value;
        return self;
    }

    /// <summary>
    /// Uses a strict comparison against 1e-9. A difference of 5e-10, as in 1.0 versus 1.0000000005,
    /// counts as equal, while a difference of exactly 1e-9 does not.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AlmostEqual(DevSdk.Ge.CoordinateValue* self, double* value)
    {
        return 0.000000001 > fabs(*(double*)self - *value);
    }

    /// <summary>
    /// Forwards the vector's value part to DestroyDoubleVectorAux.
    /// </summary>
    internal static void Clear(std.DoubleVectorVal* _Al)
    {
        DestroyDoubleVectorAux((std.DoubleContainerBase*)_Al);
    }

    internal static void ClearVector(std.DoubleVector* self)
    {
        // A zero begin word means nothing was ever allocated, so destruction and freeing are
        // skipped.
        if (*(int*)((int)self + 12) != 0)
        {
            DestroyRangeOf(self, *(double**)(std.DoubleVector*)((int)self + 12), *(double**)(std.DoubleVector*)((int)self + 16));
            // The size passed to DeallocateDoubles is the capacity, (capacity-end minus begin)
            // shifted right by 3 for 8-byte doubles. It is not the element count.
            DeallocateDoubles((std.DoubleAllocator*)(std.DoubleVector*)((int)self + 8), *(double**)((int)self + 12), (uint)(*(int*)(std.DoubleVector*)((int)self + 20) - *(int*)(std.DoubleVector*)((int)self + 12)) >> 3);
        }

        *(int*)(std.DoubleVector*)((int)self + 12) = 0;
        *(int*)(std.DoubleVector*)((int)self + 16) = 0;
        *(int*)(std.DoubleVector*)((int)self + 20) = 0;
    }

    /// <summary>
    /// Reinterprets the combo box as a ComboBoxSize and destroys it through DestroyComboBoxSize.
    /// </summary>
    internal static void ClearCombo(ComboBoxAlpha* self)
    {
        DestroyComboBoxSize((DevSdk.Ct.ComboBoxSize*)self);
    }

    internal static int IteratorDistance(std.DoubleIterator* _Left, std.DoubleIterator* _Right)
    {
        // The left iterator must be attached, and both must share the same first word. Otherwise
        // _invalid_parameter_noinfo is called.
        if (!HasContainer((std._Iterator_base_aux*)_Left) || !IteratorsEqual((std._Iterator_base_aux*)_Left, (std._Iterator_base_aux*)_Right))
            _invalid_parameter_noinfo();

        // The position words at +4 are subtracted and shifted right by 3, an arithmetic shift that
        // keeps the sign. Positions 0x3018 and 0x3000 give 3, and the reverse order gives -3.
        return *(int*)(std.DoubleIterator*)((int)_Left + 4) - *(int*)(std.DoubleIterator*)((int)_Right + 4) >> 3;
    }

    internal static uint GetDoubleCapacity(std.DoubleVector* self)
    {
        // Gives 0 when no buffer is allocated. Otherwise it gives the slot count between begin and
        // capacity-end, in 8-byte doubles.
        int _Index = (*(int*)((int)self + 12) == 0) ? 0 : *(int*)(std.DoubleVector*)((int)self + 20) - *(int*)(std.DoubleVector*)((int)self + 12) >> 3;
        return (uint)_Index;
    }

    internal static uint GetMaxSize(std.DoubleAllocator* allocator)
    {
        // The constant is positive, so result2 always takes it. Multiplied by 8 bytes per double
        // it gives 4294967288, which is below 2^32.
        uint result = 536870911U;
        uint result2;
        if (result > 0)
            result2 = result;
        else
            result2 = 1U;

        return result2;
    }

    internal static uint GetMaxSizeFromContainer(std.DoubleVector* self)
    {
        // The vector's allocator lives at +8, the same offset every double-vector helper here
        // passes on.
        return GetMaxSize((std.DoubleAllocator*)(std.DoubleVector*)((int)self + 8));
    }

    internal static double* AllocateDoubles(std.DoubleAllocator* self, uint _Count)
    {
        // Passes _Count and 0 to AllocateDoubleValues and returns the resulting buffer.
        return AllocateDoubleValues(_Count, 0);
    }

    internal static uint GetDoubleCount(std.DoubleVector* self)
    {
        // Element count is (end minus begin) shifted right by 3. For example, 24 bytes gives 3
        // doubles.
        return (uint)(*(int*)(std.DoubleVector*)((int)self + 16) - *(int*)(std.DoubleVector*)((int)self + 12)) >> 3;
    }

    /// <summary>
    /// Frees the buffer with delete.
    /// </summary>
    internal static void DeallocateDoubles(std.DoubleAllocator* allocator, double* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Stores *_Val into _Count doubles starting at _First. A zero count writes nothing.
    /// </summary>
    internal static void FillDoubles(double* _First, uint _Count, double* _Val, std._Range_checked_iterator_tag rangeTag)
    {
        while (0 < _Count)
        {
            --_Count;
            *_First++ = *_Val;
        }
    }

    internal static std.random_access_iterator_tag* PassDoubleTag(std.random_access_iterator_tag* pRetVal, double** iterator)
    {
        return pRetVal;
    }

    internal static void FillDoublesAlloc(double* _First, uint _Count, double* _Val, std.DoubleAllocator* allocator, std._Scalar_ptr_iterator_tag pointerTag,
        std._Range_checked_iterator_tag rangeTag)
    {
        // Only the first, count and value arguments reach FillNDouble.
        FillNDouble(_First, _Count, _Val);
    }

    internal static double* UninitializedFillDoubles(std.DoubleVector* self, double* _Ptr, uint _Count, double* _Val)
    {
        UninitializedFillNDouble(_Ptr, _Count, _Val, (std.DoubleAllocator*)(std.DoubleVector*)((int)self + 8));
        // Returns one past the last filled double. For example, a count of 3 returns _Ptr + 3,
        // which is 24 bytes further.
        return _Ptr + _Count;
    }

    /// <summary>
    /// The body is empty, so destroying a range of doubles here runs no per-element step.
    /// </summary>
    internal static void DestroyRange(double* _First, double* _Last, std.DoubleAllocator* _Al, std._Scalar_ptr_iterator_tag pointerTag)
    {
    }

    internal static void DestroyRangeOf(std.DoubleVector* self, double* _First, double* _Last)
    {
        // Supplies the vector's allocator at +8 to DestroyDoubleRange.
        DestroyDoubleRange(_First, _Last, (std.DoubleAllocator*)(std.DoubleVector*)((int)self + 8));
    }

    internal static double* CopyDoublesForward(double* _First, double* _Last, double* _Dest, std.DoubleAllocator* allocator, std._Scalar_ptr_iterator_tag pointerTag,
        std._Range_checked_iterator_tag rangeTag)
    {
        // The count is the byte distance shifted right by 3, since doubles are 8 bytes wide.
        uint _Count = (uint)((int)_Last - (int)_First >> 3);
        // Returns the address just past the copied block at the target.
        double* _Next = _Dest + _Count;
        if (0 < _Count)
            memmove_s(_Dest, _Count * 8, _First, _Count * 8);

        return _Next;
    }

    /// <summary>
    /// Returns UncheckedUninitializedCopyDouble's result for the same range, target and allocator.
    /// </summary>
    internal static double* MoveDoublesForward(double* _First, double* _Last, double* _Dest, std.DoubleAllocator* _Al, std._Undefined_move_tag moveTag,
        std._Range_checked_iterator_tag rangeTag)
    {
        return UncheckedUninitializedCopyDouble(_First, _Last, _Dest, _Al);
    }

    internal static double* UninitializedCopyDoubles(std.DoubleVector* self, double* _First, double* _Last, double* _Ptr)
    {
        // Adds the vector's own allocator at +8 and returns where UninitializedCopyDoubleRange
        // stopped.
        return UninitializedCopyDoubleRange(_First, _Last, _Ptr, (std.DoubleAllocator*)(std.DoubleVector*)((int)self + 8));
    }

    internal static double* MoveDoublesBackward(double* _First, double* _Last, double* _Dest, std.random_access_iterator_tag iteratorTag, std._Scalar_ptr_iterator_tag pointerTag,
        std._Range_checked_iterator_tag rangeTag)
    {
        // This is the backward form. _Dest marks the end of the target, and the block starts
        // _Count doubles below it.
        int _Count = (int)_Last - (int)_First >> 3;
        double* _Next = _Dest - _Count;
        // memmove_s handles overlap, which matters when elements shift up within one buffer.
        if (0 < _Count)
            memmove_s(_Next, (uint)(_Count * 8), _First, (uint)(_Count * 8));

        return _Next;
    }

    /// <summary>
    /// Returns the default std._Scalar_ptr_iterator_tag for a pair of double pointers.
    /// </summary>
    internal static std._Scalar_ptr_iterator_tag PassCopyTag(double** first, double** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Returns the default std._Undefined_move_tag for a double pointer.
    /// </summary>
    internal static std._Undefined_move_tag CreateMoveTag(double** iterator)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// Returns pRetVal as given, without writing to it.
    /// </summary>
    internal static std.random_access_iterator_tag* GetDoubleRandomAccessTag(std.random_access_iterator_tag* pRetVal, double** first, double** last)
    {
        return pRetVal;
    }

    /// <summary>
    /// Assigns *_Val to each double in [_First, _Last). An empty range writes nothing.
    /// </summary>
    internal static void FillDoublesRange(double* _First, double* _Last, double* _Val)
    {
        for (; _First != _Last; ++_First)
            *_First = *_Val;

    }

    /// <summary>
    /// Reads the raw double pointer held in the iterator slot.
    /// </summary>
    internal static double* ReadDoubleIterator(double** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Supplies the default tag so callers can use the single-argument form.
    /// </summary>
    internal static double* ReadDoubleIterator(double** _It)
    {
        return ReadDoubleIterator(_It, default(std._Unchanged_checked_iterator_base_type_tag));
    }

    internal static std.DoubleIterator* AdvanceIterator(std.DoubleIterator* self, int _Off)
    {
        // An unattached iterator goes to _invalid_parameter_noinfo before any bounds check.
        if (!HasContainer((std._Iterator_base_aux*)self))
            _invalid_parameter_noinfo();

        // The new position, the current position plus _Off times 8, must lie within the
        // container's [begin, end] words at +12 and +16, compared as unsigned. With begin 0x4000,
        // end 0x4020 and position 0x4008, an _Off of 3 reaches 0x4020 and is allowed, while 4 is
        // rejected.
        if ((uint)(*(int*)(std.DoubleIterator*)((int)self + 4) + _Off * 8) > (uint)(*(int*)((int)GetMyContainer((std._Iterator_base_aux*)self) + 16)) || (uint)(*(int*)(std.DoubleIterator*)((int)self + 4) + _Off * 8) < (uint)(*(int*)((int)GetMyContainer((std._Iterator_base_aux*)self) + 12)))
            _invalid_parameter_noinfo();

        *(int*)(std.DoubleIterator*)((int)self + 4) += _Off * 8;
        return self;
    }

    internal static std.DoubleIteratorRef* AdvanceIteratorRef(std.DoubleIteratorRef* self, int _Off)
    {
        // Advances the wrapped iterator in place and returns the wrapper so the call can be
        // chained.
        AdvanceIterator((std.DoubleIterator*)(std.DoubleIteratorRef*)((int)self), _Off);
        return self;
    }

    internal static std.DoubleIteratorRef* BeginIterator(std.DoubleVector* self, std.DoubleIteratorRef* _Bx)
    {
        // Builds the iterator at the begin word (+12), with the vector itself recorded as its
        // container.
        InitIteratorAt(_Bx, *(double**)((int)self + 12), (std._Container_base_aux*)self);
        return _Bx;
    }

    internal static std.DoubleIteratorCore* IncrementIterator(std.DoubleIteratorCore* self)
    {
        // Runs ConstructIteratorBaseAux on self. No position is moved.
        ConstructIteratorBaseAux((std._Iterator_base_aux*)self);
        return self;
    }

    internal static std.DoubleIteratorBase* IncrementIteratorBase(std.DoubleIteratorBase* self)
    {
        IncrementIterator((std.DoubleIteratorCore*)(std.DoubleIteratorBase*)((int)self));
        return self;
    }

    internal static std.DoubleIterator* InitIterator(std.DoubleIterator* self, double* _Ptr, std._Container_base_aux* _Pvector)
    {
        IncrementIteratorBase((std.DoubleIteratorBase*)(std.DoubleIterator*)((int)self));
        // The container must be non-null and _Ptr must lie within [begin, end] inclusive. An end
        // pointer is therefore valid, which EndIterator relies on.
        if (_Pvector == null || (uint)*(int*)(std._Container_base_aux*)((int)_Pvector + 12) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)(std._Container_base_aux*)((int)_Pvector + 16)))
            _invalid_parameter_noinfo();

        // The container is recorded first, then the raw position is stored in the word at +4.
        SetIteratorContainer((std._Iterator_base_aux*)self, _Pvector);
        *(int*)(std.DoubleIterator*)((int)self + 4) = (int)_Ptr;
        return self;
    }

    internal static std.DoubleIteratorRef* InitIteratorAt(std.DoubleIteratorRef* self, double* _Ptr, std._Container_base_aux* _Pvector)
    {
        // Initializes the wrapped iterator and returns the wrapper.
        InitIterator((std.DoubleIterator*)(std.DoubleIteratorRef*)((int)self), _Ptr, _Pvector);
        return self;
    }

    internal static std.DoubleIteratorRef* EndIterator(std.DoubleVector* self, std.DoubleIteratorRef* _Bx)
    {
        // Builds the iterator at the end word (+16). InitIterator's inclusive upper bound accepts
        // that position.
        InitIteratorAt(_Bx, *(double**)((int)self + 16), (std._Container_base_aux*)self);
        return _Bx;
    }

    internal static void DoDataExchangeFind(DlgFindTxt* self, CDataExchange* pDX)
    {
        // Controls 1000 and 1002 are bound twice: once as controls and once, through DDX_CBString,
        // as combo text into the strings at +892 and +908.
        CWndDoDataExchange((CWnd*)self, pDX);
        DDX_Control(pDX, 1061, (CWnd*)(DlgFindTxt*)((int)self + 312));
        DDX_Control(pDX, 1069, (CWnd*)(DlgFindTxt*)((int)self + 396));
        DDX_Control(pDX, 1062, (CWnd*)(DlgFindTxt*)((int)self + 480));
        DDX_Control(pDX, 1002, (CWnd*)(DlgFindTxt*)((int)self + 564));
        DDX_Control(pDX, 1001, (CWnd*)(DlgFindTxt*)((int)self + 684));
        DDX_Control(pDX, 1000, (CWnd*)(DlgFindTxt*)((int)self + 768));
        DDX_Check(pDX, 1064, (int*)(DlgFindTxt*)((int)self + 888));
        DDX_CBString(pDX, 1000, (ATL.CStringRef*)(DlgFindTxt*)((int)self + 892));
        DDX_Check(pDX, 1066, (int*)(DlgFindTxt*)((int)self + 896));
        DDX_Check(pDX, 1065, (int*)(DlgFindTxt*)((int)self + 900));
        DDX_Check(pDX, 1068, (int*)(DlgFindTxt*)((int)self + 904));
        DDX_CBString(pDX, 1002, (ATL.CStringRef*)(DlgFindTxt*)((int)self + 908));
        DDX_Check(pDX, 1070, (int*)(DlgFindTxt*)((int)self + 912));
    }

    internal static AFX_MSGMAP* GetMessageMapFind(DlgFindTxt* self)
    {
        // Hands back the find dialog's message map.
        return GetFindThisMessageMap();
    }

    /// <summary>
    /// Zeroes the ints at +136 and +132. ClearFindFields also zeroes the one at +128.
    /// </summary>
    internal static void ResetFindState(DlgFindTxt* self)
    {
        *(int*)(DlgFindTxt*)((int)self + 136) = 0;
        *(int*)(DlgFindTxt*)((int)self + 132) = 0;
    }

    internal static int PreTranslateFind(DlgFindTxt* self, tagMSG* pMsg)
    {
        if (pMsg->message == WM_KEYDOWN)
        {
            // F3 (114) runs FindNext and then returns 0, so the key press is still dispatched
            // afterwards.
            if (pMsg->wParam == 114)
            {
                // FindNext receives the dialog itself, so it works with the dialog's current
                // fields.
                FindNext(self);
                return 0;
            }

        }

        return CDialogPreTranslateMessage((CDialog*)self, pMsg);
    }

    /// <summary>
    /// Zeroes the three ints at +128, +132 and +136 in one step.
    /// </summary>
    internal static void ClearFindFields(DlgFindTxt* self)
    {
        *(int*)(DlgFindTxt*)((int)self + 128) = 0;
        *(int*)(DlgFindTxt*)((int)self + 132) = 0;
        *(int*)(DlgFindTxt*)((int)self + 136) = 0;
    }

    /// <summary>
    /// ResetAll and the four handlers after it share this body. The fields are cleared first so
    /// RestartFind runs with them at zero.
    /// </summary>
    internal static void ResetAll(DlgFindTxt* self)
    {
        ClearFindFields(self);
        RestartFind(self);
    }

    internal static void ResetSearchState(DlgFindTxt* self)
    {
        ClearFindFields(self);
        RestartFind(self);
    }

    internal static void ResetReplaceState(DlgFindTxt* self)
    {
        ClearFindFields(self);
        RestartFind(self);
    }

    internal static void ResetCaseState(DlgFindTxt* self)
    {
        ClearFindFields(self);
        RestartFind(self);
    }

    internal static void ResetWrapState(DlgFindTxt* self)
    {
        ClearFindFields(self);
        RestartFind(self);
    }

    internal static void OnDestroy(DlgFindTxt* self)
    {
        // Forwards to the base dialog's OnDestroy.
        CDialogOnDestroy((CDialog*)self);
    }

    /// <summary>
    /// The int at +124 is zeroed before FindAll runs, so FindAll starts from zero.
    /// </summary>
    internal static void ResetCounter(DlgFindTxt* self)
    {
        *(int*)(DlgFindTxt*)((int)self + 124) = 0;
        FindAll(self);
    }

    internal static IMatchCollectionPtr* InitMatchCollectionPtr(IMatchCollectionPtr* self, int @null)
    {
        *(int*)self = 0;
        if (@null != 0)
            _com_issue_error(-2147467261);

        return self;
    }

    internal static void ReleaseMatchCollectionPtr(IMatchCollectionPtr* self)
    {
        // Hands the holder to ReleaseMatchCollection.
        ReleaseMatchCollection(self);
    }

    /// <summary>
    /// An empty holder raises an error through _com_issue_error. Otherwise the held interface is
    /// returned without any reference change.
    /// </summary>
    internal static IMatchCollection* GetMatchCollection(IMatchCollectionPtr* self)
    {
        if (*(int*)self == 0)
            _com_issue_error(-2147467261);

        return *(IMatchCollection**)self;
    }

    internal static IMatchPtr* InitMatchPtr(IMatchPtr* self, int @null)
    {
        *(int*)self = 0;
        if (@null != 0)
            _com_issue_error(-2147467261);

        return self;
    }

    internal static void ReleaseMatchPtr(IMatchPtr* self)
    {
        // Hands the holder to ReleaseMatch.
        ReleaseMatch(self);
    }

    /// <summary>
    /// Raises an error when empty, otherwise returns the held match interface.
    /// </summary>
    internal static IMatch* GetMatch(IMatchPtr* self)
    {
        if (*(int*)self == 0)
            _com_issue_error(-2147467261);

        return *(IMatch**)self;
    }

    internal static IRegExpPtr* InitRegExpPtr(IRegExpPtr* self, int @null)
    {
        *(int*)self = 0;
        if (@null != 0)
            _com_issue_error(-2147467261);

        return self;
    }

    internal static void ReleaseRegExpPtr(IRegExpPtr* self)
    {
        // Hands the holder to ReleaseRegExp.
        ReleaseRegExp(self);
    }

    /// <summary>
    /// Raises an error when empty, otherwise returns the held regular-expression interface.
    /// </summary>
    internal static IRegExp* GetRegExp(IRegExpPtr* self)
    {
        if (*(int*)self == 0)
            _com_issue_error(-2147467261);

        return *(IRegExp**)self;
    }

    /// <summary>
    /// Returns the GUID that UuidOfRegExp provides.
    /// </summary>
    internal static _GUID* GetRegExpIid()
    {
        return UuidOfRegExp();
    }

    /// <summary>
    /// Copies cp's interface word into self and then calls AddRefDispatch on self, so the copy
    /// takes its own reference.
    /// </summary>
    internal static IDispatchPtr* AssignDispatch(IDispatchPtr* self, IDispatchPtr* cp)
    {
        *(int*)self = *(int*)cp;
        AddRefDispatch(self);
        return self;
    }

    internal static IDispatch* GetDispatch(IDispatchPtr* self)
    {
        // Same empty check as the other holders before the dispatch interface is returned.
        if (*(int*)self == 0)
            _com_issue_error(-2147467261);

        return *(IDispatch**)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDispatchNotNull(IDispatchPtr* self, int @null)
    {
        // This is the negation of IsDispatchNull, so it returns true when an interface is held.
        return !(IsDispatchNull(self, @null));
    }

    /// <summary>
    /// Returns the GUID that UuidOfMatchCollection provides.
    /// </summary>
    internal static _GUID* GetMatchCollectionIid()
    {
        return UuidOfMatchCollection();
    }

    internal static void AttachMatchCollection(IMatchCollectionPtr* self, IMatchCollection* pInterface)
    {
        // The held interface is passed to the same routine ReleaseMatchCollectionPtr uses before being
        // overwritten. The new one is stored with no further call, so the caller's reference
        // becomes this pointer's.
        ReleaseMatchCollection(self);
        *(IMatchCollection**)self = pInterface;
    }

    /// <summary>
    /// Returns the GUID that UuidOfMatch provides.
    /// </summary>
    internal static _GUID* GetMatchIid()
    {
        return UuidOfMatch();
    }

    /// <summary>
    /// Mirrors AttachMatchCollection: the held match is passed to ReleaseMatch, then the caller's
    /// reference is stored unchanged.
    /// </summary>
    internal static void AttachMatch(IMatchPtr* self, IMatch* pInterface)
    {
        ReleaseMatch(self);
        *(IMatch**)self = pInterface;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDispatchNull(IDispatchPtr* self, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);

        return *(int*)self == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EqualsString(ATL.CStringRef* str1, char* psz2)
    {
        // CStringCompare returns 0 on a match, so only that result counts as equal.
        return (0 == CStringCompare(str1, psz2));
    }

    /// <summary>
    /// The word at +8 is the reference count Release decrements, and it starts at 1. The word at +4
    /// is the character buffer FreeBstr deletes when non-zero, and it starts at 0.
    /// </summary>
    internal static _bstr_t.Data_t* InitBstrData(_bstr_t.Data_t* self, char* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy)
    {
        *(int*)((int)self + 4) = 0;
        *(int*)((int)self + 8) = 1;
        // A copy is made with SysAllocStringByteLen using SysStringByteLen, so the full byte
        // length is duplicated. Failure raises an error, while a null or non-copied input is
        // stored as given.
        if (fCopy && bstr != null)
        {
            *(char**)self = SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
            if (*(char**)self == null)
                _com_issue_error(-2147024882);

        }
        else
        {
            *(char**)self = bstr;
        }

        return self;
    }

    internal static char* PassThroughString(char* lp)
    {
        // Returns lp unchanged.
        return lp;
    }

    /// <summary>
    /// The interface is stored as given. A reference is added only when fAddRef is true, so false
    /// adopts the caller's existing reference.
    /// </summary>
    internal static IDispatchPtr* AssignDispatch(IDispatchPtr* self, IDispatch* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *(IDispatch**)self = pInterface;
        if (fAddRef)
            AddRefDispatch(self);

        return self;
    }

    internal static void ReleaseRef(IDispatchPtr* self)
    {
        // Hands the holder to ReleaseDispatch.
        ReleaseDispatch(self);
    }

    internal static void* Allocate(uint sz)
    {
        // Allocates sz bytes through @new.
        return @new(sz);
    }

    /// <summary>
    /// A null s leaves the string word null without an error. Only a failed allocation for a
    /// non-null s raises an error.
    /// </summary>
    internal static _bstr_t.Data_t* InitBstrData(_bstr_t.Data_t* self, char* s)
    {
        *(int*)((int)self + 4) = 0;
        *(int*)((int)self + 8) = 1;
        *(char**)self = SysAllocString(s);
        if (*(char**)self == null && s != null)
            _com_issue_error(-2147024882);

        return self;
    }

    /// <summary>
    /// The string word and the character buffer at +4 are checked and freed independently, so
    /// either may be zero.
    /// </summary>
    internal static void FreeBstr(_bstr_t.Data_t* self)
    {
        if (*(int*)self != 0)
            SysFreeString(*(char**)self);

        if (*(int*)((int)self + 4) != 0)
            DeleteCharArray(*(sbyte**)((int)self + 4));

    }

    internal static void FreeBstrWrapper(_bstr_t.Data_t* self)
    {
        FreeBstr(self);
    }

    /// <summary>
    /// Bit 1 of flags decides whether the data block itself is deleted after its contents are
    /// freed. Release passes 1.
    /// </summary>
    internal static void* DeleteData(_bstr_t.Data_t* self, uint flags)
    {
        FreeBstrWrapper(self);
        if ((1U & flags) != 0)
            delete(self);

        return self;
    }

    internal static uint Release(_bstr_t.Data_t* self)
    {
        // InterlockedDecrement lowers the count at +8 atomically and yields the new value. A count
        // of 2 becomes 1 and nothing is freed.
        uint lRef = (uint)InterlockedDecrement((int*)((int)self + 8));
        uint result;
        // Only the caller that brings the count to zero frees the block, through DeleteData with
        // flag 1.
        if (lRef == 0U)
        {
            _bstr_t.Data_t* ptr = self;
            if (ptr != null)
            {
                void* ptr2 = DeleteData(ptr, 1U);
            }
        }

        result = lRef;
        return result;
    }

    internal static void ResetBstr(_bstr_t* self)
    {
        // The pointer is set to null after the release, so a second reset does nothing.
        if (*(int*)self != 0)
        {
            Release(*(_bstr_t.Data_t**)self);
            *(_bstr_t.Data_t**)self = null;
        }

    }

    internal static void ResetBstrWrapper(_bstr_t* self)
    {
        // Forwards to ResetBstr.
        ResetBstr(self);
    }

    internal static char** AsWideCharPtr(_bstr_t.Data_t* self)
    {
        // The data block's first word is the string pointer, so the block address doubles as a
        // pointer to it.
        return (char**)self;
    }

    internal static char* GetWideString(_bstr_t* self)
    {
        // Null when no data block is attached. Otherwise it is the stored string, which itself may
        // be null.
        return (*(int*)self == 0) ? null : *AsWideCharPtr(*(_bstr_t.Data_t**)self);
    }

    internal static uint GetFormatVersion()
    {
        // Always returns 3.
        return 3U;
    }

    internal static void OnKeyDown(CWnd* self, uint nChar, uint nRepCnt, uint nFlags)
    {
        // Hands the key-down to CWndDefault, so the window's default processing runs.
        CWndDefault(self);
    }

    internal static void OnKeyUp(CWnd* self, uint nChar, uint nRepCnt, uint nFlags)
    {
        // Hands the key-up to CWndDefault in the same way.
        CWndDefault(self);
    }

    internal static void DoDataExchangeObject(CDlgObjectConf* self, CDataExchange* pDX)
    {
        // Binds control 1017 to the member at +156 after the base exchange.
        CWndDoDataExchange((CWnd*)self, pDX);
        DDX_Control(pDX, 1017, (CWnd*)(CDlgObjectConf*)((int)self + 156));
    }

    internal static AFX_MSGMAP* GetMessageMapObject(CDlgObjectConf* self)
    {
        // Hands back the object dialog's message map.
        return GetObjectConfThisMessageMap();
    }

    internal static void OnHelpObject(CDlgObjectConf* self)
    {
        // OnHelpObject and OnHelpInfo both pass the int at +32 to ShowHtmlHelp.
        ShowHtmlHelp(*(int*)((int)self + 32));
    }

    internal static int OnInitDialogObject(CDlgObjectConf* self)
    {
        // Returns DialogBaseOnInitDialog's result unchanged.
        return DialogBaseOnInitDialog((CWnd*)self);
    }

    internal static void OnHelpInfo(CDlgObjectConf* self)
    {
        // Same help call as OnHelpObject.
        ShowHtmlHelp(*(int*)((int)self + 32));
    }

    internal static uint GetTabCount(std.ConfigTabVector* self)
    {
        // Tab entries are 4-byte pointers, so the count is (end minus begin) shifted right by 2.
        return (uint)(*(int*)(std.ConfigTabVector*)((int)self + 16) - *(int*)(std.ConfigTabVector*)((int)self + 12)) >> 2;
    }

    internal static DlgConfigTab** GetTabAt(std.ConfigTabVector* self, uint _Pos)
    {
        // The index is checked against GetTabCount before the slot address, begin + _Pos × 4, is
        // formed.
        if (_Pos >= GetTabCount(self))
            _invalid_parameter_noinfo();

        return (DlgConfigTab**)(*(int*)(std.ConfigTabVector*)((int)self + 12) + (int)(_Pos * 4U));
    }

    internal static void ClearTabs(std.TabVectorHolder* _Al)
    {
        // Forwards to DestroyConfigTabVectorAux.
        DestroyConfigTabVectorAux((std.TabVectorAllocator*)_Al);
    }

    internal static uint GetTabCapacity(std.ConfigTabVector* self)
    {
        // Gives 0 with no buffer. Otherwise it gives (capacity-end minus begin) shifted right by
        // 2.
        int _Index = (*(int*)((int)self + 12) == 0) ? 0 : *(int*)(std.ConfigTabVector*)((int)self + 20) - *(int*)(std.ConfigTabVector*)((int)self + 12) >> 2;
        return (uint)_Index;
    }

    internal static std.ConfigTabIteratorWrapper* CopyTabsTo(std.ConfigTabVector* self, std.ConfigTabIteratorWrapper* _Bx)
    {
        // Initializes _Bx at the vector's end word (+16) with self as the container, and returns
        // it.
        InitIterator(_Bx, *(DlgConfigTab***)((int)self + 16), (std._Container_base_aux*)self);
        return _Bx;
    }

    /// <summary>
    /// The three words are zeroed first, so a zero capacity leaves an empty vector and returns
    /// false. Otherwise _Capacity slots are allocated, end starts at begin, and capacity-end is
    /// begin + _Capacity × 4. A capacity of 5 gives begin + 20.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ReserveTabs(std.ConfigTabVector* self, uint _Capacity)
    {
        *(int*)(std.ConfigTabVector*)((int)self + 12) = 0;
        *(int*)(std.ConfigTabVector*)((int)self + 16) = 0;
        *(int*)(std.ConfigTabVector*)((int)self + 20) = 0;
        if (_Capacity == 0U)
            return false;

        // A capacity above GetContainerMaxSize goes to ThrowConfigTabVectorTooLong and is not allocated.
        if (GetContainerMaxSize(self) < _Capacity)
        {
            ThrowConfigTabVectorTooLong();
        }
        else
        {
            *(int*)(std.ConfigTabVector*)((int)self + 12) = (int)Allocate((std.ElementAllocator*)(std.ConfigTabVector*)((int)self + 8), _Capacity);
            *(int*)(std.ConfigTabVector*)((int)self + 16) = *(int*)(std.ConfigTabVector*)((int)self + 12);
            *(int*)(std.ConfigTabVector*)((int)self + 20) = *(int*)(std.ConfigTabVector*)((int)self + 12) + (int)_Capacity * 4;
        }

        return true;
    }

    internal static void FreeTabs(std.ConfigTabVector* self)
    {
        // A zero begin word skips destruction and freeing.
        if (*(int*)((int)self + 12) != 0)
        {
            DestroyRange(self, *(DlgConfigTab***)(std.ConfigTabVector*)((int)self + 12), *(DlgConfigTab***)(std.ConfigTabVector*)((int)self + 16));
            // Deallocate receives the capacity in slots, (capacity-end minus begin) shifted right
            // by 2, rather than the element count.
            Deallocate((std.ElementAllocator*)(std.ConfigTabVector*)((int)self + 8), *(DlgConfigTab***)((int)self + 12), (uint)(*(int*)(std.ConfigTabVector*)((int)self + 20) - *(int*)(std.ConfigTabVector*)((int)self + 12)) >> 2);
        }

        *(int*)(std.ConfigTabVector*)((int)self + 12) = 0;
        *(int*)(std.ConfigTabVector*)((int)self + 16) = 0;
        *(int*)(std.ConfigTabVector*)((int)self + 20) = 0;
    }
}
