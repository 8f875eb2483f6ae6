internal partial class Module1
{
    /// <summary>
    /// HRESULT that MultiplyUnsignedChecked returns when a product does not fit in 32 bits.
    /// </summary>
    private const int E_INVALIDARG = unchecked((int)0x80070057);
    /// <summary>
    /// Resource type ids for menus and cursor groups. They are passed as integer values cast to
    /// char pointers, so AfxFindResourceHandle receives them in resource-id form instead of as
    /// strings.
    /// </summary>
    private const int RT_MENU = 4;
    private const int RT_GROUP_CURSOR = 12;
    /// <summary>
    /// Status bar message that sets a pane's text. SetPaneText sends it with the pane index and
    /// draw type OR-ed into wParam.
    /// </summary>
    private const uint SB_SETTEXTW = 1035u;
    private const int WS_EX_ACCEPTFILES = 0x10;

    /// <summary>
    /// The drag element pointers need no per-element teardown, so this body is empty and a range of
    /// any length is left untouched.
    /// </summary>
    internal static unsafe void DestroyDragElements(stDrag** _First, stDrag** _Last, std.DragAllocator* _Al, std._Scalar_ptr_iterator_tag iteratorTag)
    {
    }

    /// <summary>
    /// Supplies the unchanged-base tag so the call resolves to the overload below, which just
    /// dereferences the iterator slot.
    /// </summary>
    internal static unsafe stDrag** GetDragIteratorBase(stDrag*** _It)
    {
        return GetDragIteratorBase(_It, default(std._Unchanged_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// Writes the single value *_Val into every slot from _First up to, but not including, _Last.
    /// An empty range (_First == _Last) writes nothing.
    /// </summary>
    internal static unsafe void AssignDragPointerRange(stDrag** _First, stDrag** _Last, stDrag** _Val)
    {
        for (; _First != _Last; _First++)
        {
            *_First = *_Val;
        }
    }

    /// <summary>
    /// Returns the caller's tag pointer unchanged and ignores both iterators. Callers use it only
    /// to choose the random-access overloads.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* PassThroughRandomAccessTag(std.random_access_iterator_tag* tag, stDrag*** first, stDrag*** last)
    {
        return tag;
    }

    /// <summary>
    /// Produces an empty tag value. Its type alone routes a move of drag pointers to the plain copy
    /// path in MoveDragRange.
    /// </summary>
    internal static unsafe std._Undefined_move_tag MakeUndefinedMoveTag(stDrag*** iterator)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// The iterator's base pointer is not its first field, so this reads it through
    /// ReadElement2dPointer.
    /// </summary>
    internal static unsafe DevSdk.File.Element2dA** GetElement2dBase(std.Element2dConstIterator* _It, std._Different_checked_iterator_base_type_tag baseTag)
    {
        return ReadElement2dPointer(_It);
    }

    internal static unsafe DevSdk.File.Element2dA** GetElement2dIteratorBase(DevSdk.File.Element2dA*** _It, std._Unchanged_checked_iterator_base_type_tag baseTag)
    {
        return *_It;
    }

    /// <summary>
    /// Copies the pointers in [_First, _Last) to _Dest in one memmove_s call and returns the slot
    /// after the last one written. The allocator and tags only choose this overload. With 3
    /// pointers of 4 bytes each it moves 12 bytes and returns _Dest + 3.
    /// </summary>
    internal static unsafe DevSdk.File.Element2dA** CopyElement2dRange(DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Dest, std.Element2dAllocator* allocator, std._Scalar_ptr_iterator_tag iteratorTag, std._Range_checked_iterator_tag rangeTag)
    {
        uint count = (uint)(_Last - _First);
        uint byteCount = count * (uint)sizeof(DevSdk.File.Element2dA*);
        // Skips memmove_s on an empty range, so _Dest is returned unchanged.
        if (count > 0u)
        {
            memmove_s(_Dest, byteCount, _First, byteCount);
        }
        return _Dest + count;
    }

    internal static unsafe DevSdk.File.Element2dA** GetElement2dIteratorBase(std.Element2dIterator* _It)
    {
        return GetElement2dIteratorBaseTagged(_It, default(std._Different_checked_iterator_base_type_tag));
    }

    internal static unsafe std._Scalar_ptr_iterator_tag MakeScalarPtrTag(std.Element2dIterator* iterator, DevSdk.File.Element2dA*** pointer)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Same byte-wise copy as CopyElement2dRange. memmove_s tolerates overlap, so shifting elements
    /// toward the front of the same buffer is allowed.
    /// </summary>
    internal static unsafe DevSdk.File.Element2dA** CopyElement2dRangeChecked(DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Dest, std.Element2dAllocator* allocator, std._Scalar_ptr_iterator_tag iteratorTag, std._Range_checked_iterator_tag rangeTag)
    {
        uint count = (uint)(_Last - _First);
        uint byteCount = count * (uint)sizeof(DevSdk.File.Element2dA*);
        if (count > 0u)
        {
            memmove_s(_Dest, byteCount, _First, byteCount);
        }
        return _Dest + count;
    }

    /// <summary>
    /// Moving Element2dA pointers needs nothing beyond a copy, so this forwards to
    /// UncheckedUninitializedCopyElement2d with the same range, destination and allocator.
    /// </summary>
    internal static unsafe DevSdk.File.Element2dA** MoveElement2dRange(DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Dest, std.Element2dAllocator* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag rangeTag)
    {
        return UncheckedUninitializedCopyElement2d(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Copies [_First, _Last) into the block that ends at _Dest and returns where that block
    /// starts. With 2 elements the data lands at _Dest - 2 .. _Dest - 1, and _Dest - 2 is returned.
    /// Because memmove_s handles overlap, this works when elements shift toward the end of one
    /// buffer.
    /// </summary>
    internal static unsafe DevSdk.File.Element2dA** MoveElement2dRangeBackward(DevSdk.File.Element2dA** _First, DevSdk.File.Element2dA** _Last, DevSdk.File.Element2dA** _Dest, std.random_access_iterator_tag categoryTag, std._Scalar_ptr_iterator_tag iteratorTag, std._Range_checked_iterator_tag rangeTag)
    {
        int count = (int)(_Last - _First);
        DevSdk.File.Element2dA** start = _Dest - count;
        // For an empty range start equals _Dest and nothing is copied.
        if (count > 0)
        {
            uint byteCount = (uint)(count * sizeof(DevSdk.File.Element2dA*));
            memmove_s(start, byteCount, _First, byteCount);
        }
        return start;
    }

    /// <summary>
    /// Drag pointers are moved by plain copying through UncheckedUninitializedCopyDrag.
    /// </summary>
    internal static unsafe stDrag** MoveDragRange(stDrag** _First, stDrag** _Last, stDrag** _Dest, std.DragAllocator* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag rangeTag)
    {
        return UncheckedUninitializedCopyDrag(_First, _Last, _Dest, _Al);
    }

    internal static unsafe stDrag** GetDragIteratorBase(stDrag*** _It, std._Unchanged_checked_iterator_base_type_tag baseTag)
    {
        return *_It;
    }

    /// <summary>
    /// Drag-pointer version of MoveElement2dRangeBackward. The result is _Dest minus the element
    /// count, and the copied block ends just before _Dest.
    /// </summary>
    internal static unsafe stDrag** MoveDragRangeBackward(stDrag** _First, stDrag** _Last, stDrag** _Dest, std.random_access_iterator_tag categoryTag, std._Scalar_ptr_iterator_tag iteratorTag, std._Range_checked_iterator_tag rangeTag)
    {
        int count = (int)(_Last - _First);
        stDrag** start = _Dest - count;
        if (count > 0)
        {
            uint byteCount = (uint)(count * sizeof(stDrag*));
            memmove_s(start, byteCount, _First, byteCount);
        }
        return start;
    }

    /// <summary>
    /// Forward copy of drag pointers that returns _Dest + count. The count is taken as int here,
    /// and a non-positive count copies nothing.
    /// </summary>
    internal static unsafe stDrag** CopyDragRangeForward(stDrag** _First, stDrag** _Last, stDrag** _Dest, std.random_access_iterator_tag categoryTag, std._Scalar_ptr_iterator_tag iteratorTag, std._Range_checked_iterator_tag rangeTag)
    {
        int count = (int)(_Last - _First);
        if (count > 0)
        {
            uint byteCount = (uint)(count * sizeof(stDrag*));
            memmove_s(_Dest, byteCount, _First, byteCount);
        }
        return _Dest + count;
    }

    internal static unsafe DevSdk.File.Element2dA** ReadElement2dPointer(std.Element2dConstIterator* iterator)
    {
        // The pointer stored 4 bytes into the iterator object is its base position; the leading
        // bytes are skipped.
        return *(DevSdk.File.Element2dA***)((byte*)iterator + 4);
    }

    internal static unsafe DevSdk.File.Element2dA** GetElement2dIteratorBaseTagged(std.Element2dIterator* _It, std._Different_checked_iterator_base_type_tag baseTag)
    {
        return ReadElement2dIteratorPointer(_It);
    }

    internal static unsafe std.random_access_iterator_tag* PassThroughElement2dTag(std.random_access_iterator_tag* tag, DevSdk.File.Element2dA*** iterator)
    {
        return tag;
    }

    internal static unsafe std.random_access_iterator_tag* PassThroughDragTag(std.random_access_iterator_tag* tag, stDrag*** iterator)
    {
        return tag;
    }

    internal static unsafe DevSdk.File.Element2dA** ReadElement2dIteratorPointer(std.Element2dIterator* iterator)
    {
        return *(DevSdk.File.Element2dA***)((byte*)iterator + 4);
    }

    /// <summary>
    /// Writes *_Val into _Count consecutive slots starting at _First, counting down to zero. A
    /// count of zero leaves memory untouched.
    /// </summary>
    internal static unsafe void FillElement2dRange(DevSdk.File.Element2dA** _First, uint _Count, DevSdk.File.Element2dA** _Val, std._Range_checked_iterator_tag rangeTag)
    {
        for (; 0u < _Count; _Count--, _First++)
        {
            *_First = *_Val;
        }
    }

    internal static unsafe void FillDragRange(stDrag** _First, uint _Count, stDrag** _Val, std._Range_checked_iterator_tag rangeTag)
    {
        for (; 0u < _Count; _Count--, _First++)
        {
            *_First = *_Val;
        }
    }

    /// <summary>
    /// Same layout as CopyElement2dRangeChecked, applied to drag pointers.
    /// </summary>
    internal static unsafe stDrag** CopyDragRangeChecked(stDrag** _First, stDrag** _Last, stDrag** _Dest, std.DragAllocator* allocator, std._Scalar_ptr_iterator_tag iteratorTag, std._Range_checked_iterator_tag rangeTag)
    {
        uint count = (uint)(_Last - _First);
        uint byteCount = count * (uint)sizeof(stDrag*);
        if (count > 0u)
        {
            memmove_s(_Dest, byteCount, _First, byteCount);
        }
        return _Dest + count;
    }

    internal static unsafe int GetDocumentFlags(CDocument* document)
    {
        // Returns the raw int stored 72 bytes into the document object.
        return *(int*)((byte*)document + 72);
    }

    internal static unsafe void* AllocateBuffer(uint nBytes)
    {
        return malloc(nBytes);
    }

    internal static unsafe void FreeBuffer(void* p)
    {
        free(p);
    }

    /// <summary>
    /// Multiplies in 64 bits so the overflow check is exact. For 65536 * 65536 = 4294967296, which
    /// exceeds uint.MaxValue, it returns E_INVALIDARG and leaves *piResult untouched. For 1000 * 3
    /// it stores 3000 and returns 0.
    /// </summary>
    internal static unsafe int MultiplyUnsignedChecked(uint* piResult, uint iLeft, uint iRight)
    {
        ulong product = (ulong)iLeft * iRight;
        if (product > uint.MaxValue)
        {
            return E_INVALIDARG;
        }
        *piResult = (uint)product;
        return 0;
    }

    internal static unsafe KReportDoc.stDefaultAlignment* SetDefaultAlignment(KReportDoc.stDefaultAlignment* alignment, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bHorizontal)
    {
        // Writes the structure as two ints. The first is always 0, and the second is 0 for
        // horizontal and 2 otherwise.
        int* fields = (int*)alignment;
        fields[0] = 0;
        fields[1] = bHorizontal ? 0 : 2;
        return alignment;
    }

    internal static unsafe Gdiplus.RectF* SetRectF(Gdiplus.RectF* rect, float x, float y, float width, float height)
    {
        // RectF is laid out as X, Y, Width, Height floats, so each argument is written by index.
        float* fields = (float*)rect;
        fields[0] = x;
        fields[1] = y;
        fields[2] = width;
        fields[3] = height;
        return rect;
    }

    /// <summary>
    /// Adds pt2 into pt1 in place and returns pt1, so the first operand is modified.
    /// AddPointFToResult leaves its inputs alone instead.
    /// </summary>
    internal static unsafe Gdiplus.PointF* AddPointF(Gdiplus.PointF* pt1, Gdiplus.PointF* pt2)
    {
        float* target = (float*)pt1;
        float* source = (float*)pt2;
        target[0] = target[0] + source[0];
        target[1] = target[1] + source[1];
        return pt1;
    }

    internal static unsafe CWnd* GetFocusedWindow()
    {
        // Wraps the Win32 focus handle in a CWnd through WindowFromHandle.
        return WindowFromHandle(GetFocus());
    }

    internal static unsafe CMainFrame* GetMainFrame()
    {
        return (CMainFrame*)AfxGetMainWnd();
    }

    internal static unsafe CArchive* WriteSize(CArchive* ar, tagSIZE* size)
    {
        // A SIZE is two 32-bit ints (cx then cy), so it is written as one 8-byte block.
        WriteArchiveBytes(ar, size, 8u);
        return ar;
    }

    internal static unsafe CSize* SetSize(CSize* size, int initCX, int initCY)
    {
        int* fields = (int*)size;
        fields[0] = initCX;
        fields[1] = initCY;
        return size;
    }

    internal static unsafe CSize* GetSizeReference(CSize* size)
    {
        return size;
    }

    /// <summary>
    /// Tests the low bit of the int at offset 24 and normalizes the result to 1 or 0.
    /// ReadArchiveInt and WriteArchiveInt below forward to the long readers and writers.
    /// </summary>
    internal static unsafe int IsArchiveLoading(CArchive* archive)
    {
        return (*(int*)((byte*)archive + 24) & 1) != 0 ? 1 : 0;
    }

    internal static unsafe CArchive* ReadArchiveInt(CArchive* archive, int* i)
    {
        return ReadArchiveLong(archive, i);
    }

    internal static unsafe CArchive* WriteArchiveInt(CArchive* archive, int i)
    {
        return WriteArchiveLong(archive, i);
    }

    /// <summary>
    /// The colour is a packed 32-bit ARGB value, so red sits in bits 16-23, green in bits 8-15 and
    /// blue in the low byte.
    /// </summary>
    internal static unsafe byte GetRed(Gdiplus.Color* color)
    {
        return (byte)(*(uint*)color >> 16);
    }

    internal static unsafe byte GetGreen(Gdiplus.Color* color)
    {
        return (byte)(*(uint*)color >> 8);
    }

    internal static unsafe byte GetBlue(Gdiplus.Color* color)
    {
        return (byte)*(uint*)color;
    }

    /// <summary>
    /// Repacks the colour with red in the low byte, as in a Win32 COLORREF. ARGB 0xFF112233 becomes
    /// 0x00332211, and alpha is dropped.
    /// </summary>
    internal static unsafe uint GetRgb(Gdiplus.Color* color)
    {
        return GetRed(color) | (uint)GetGreen(color) << 8 | (uint)GetBlue(color) << 16;
    }

    /// <summary>
    /// Packs the bytes as ARGB. a=0x80, r=1, g=2, b=3 gives 0x80010203.
    /// </summary>
    internal static uint MakeArgb(byte a, byte r, byte g, byte b)
    {
        return b | (uint)g << 8 | (uint)r << 16 | (uint)a << 24;
    }

    /// <summary>
    /// Inverse of GetRgb with alpha forced to 255. rgb 0x00332211 yields r=0x11, g=0x22, b=0x33 and
    /// stores 0xFF112233.
    /// </summary>
    internal static unsafe void SetColorRgb(Gdiplus.Color* color, uint rgb)
    {
        *(uint*)color = MakeArgb(255, (byte)(rgb & 255u), (byte)(rgb >> 8 & 255u), (byte)(rgb >> 16 & 255u));
    }

    /// <summary>
    /// Records only failures in the field 4 bytes into the matrix wrapper, so a later Ok never
    /// clears an earlier error. The status is always returned unchanged.
    /// </summary>
    internal static unsafe Gdiplus.Status SetMatrixStatus(Gdiplus.Matrix* matrix, Gdiplus.Status status)
    {
        if (status != Gdiplus.Status.Ok)
        {
            *(Gdiplus.Status*)((byte*)matrix + 4) = status;
        }
        return status;
    }

    internal static unsafe Gdiplus.Status GetMatrixElements(Gdiplus.Matrix* matrix, float* m)
    {
        // The wrapper's first field holds the native GDI+ matrix handle, which every Gdip* call
        // here receives.
        return SetMatrixStatus(matrix, GdipGetMatrixElements(*(Gdiplus.GpMatrix**)matrix, m));
    }

    internal static unsafe AFX_MSGMAP* GetStatusBarMessageMap(KReportStatusBar* statusBar)
    {
        return GetStatusBarThisMessageMap();
    }

    internal static unsafe void OnStatusBarMouseEvent(KReportStatusBar* statusBar, uint nFlags, CPoint point)
    {
        // Forwards the status bar's mouse event to the control-bar handler by treating the status
        // bar as a CControlBar.
        OnControlBarMouseEvent((CControlBar*)statusBar, nFlags, point);
    }

    internal static unsafe void OnWindowMouseEvent(CWnd* window, uint nFlags, CPoint point)
    {
        CallDefaultWindowProc(window);
    }

    internal static unsafe CMenu* GetSubMenuAt(CMenu* menu, int nPos)
    {
        // The menu's HMENU sits 4 bytes into the CMenu. The native submenu handle is wrapped back
        // into a CMenu.
        return MenuFromHandle(GetSubMenu(*(HMENU__**)((byte*)menu + 4), nPos));
    }

    internal static unsafe int LoadMenuResource(CMenu* menu, uint nIDResource)
    {
        // Only the low 16 bits of the id survive this cast, as in integer resource ids. 0x10064
        // becomes 0x0064.
        char* resourceName = (char*)(ushort)nIDResource;
        // Finds the module that holds the menu, loads it, and attaches the handle to the CMenu.
        // The result is AttachMenu's return value.
        return AttachMenu(menu, LoadMenuW(AfxFindResourceHandle(resourceName, (char*)RT_MENU), resourceName));
    }

    internal static unsafe int ContainsPoint(CRect* rect, tagPOINT point)
    {
        return PtInRect((tagRECT*)rect, point);
    }

    /// <summary>
    /// Copies the source RECT into this CRect and returns it for chaining.
    /// </summary>
    internal static unsafe CRect* CopyRectFrom(CRect* rect, tagRECT* lpSrcRect)
    {
        CopyRect((tagRECT*)rect, lpSrcRect);
        return rect;
    }

    internal static unsafe CStatusBarCtrl* GetStatusBarCtrl(CStatusBar* statusBar)
    {
        // The two types are treated as the same object here, so the pointer is only reinterpreted.
        return (CStatusBarCtrl*)statusBar;
    }

    internal static unsafe int SetPaneText(CStatusBarCtrl* statusBarCtrl, char* lpszText, int nPane, int nType)
    {
        // The window handle sits 32 bytes into the control. Pane and type are OR-ed into one
        // wParam, and the text pointer is passed as lParam.
        return SendMessage(*(HWND__**)((byte*)statusBarCtrl + 32), SB_SETTEXTW, (uint)(nPane | nType), (int)lpszText);
    }

    /// <summary>
    /// Stores the document pointer 84 bytes into the view. GetReportDoc, used by the printing and
    /// reset code below, is the reader for that slot.
    /// </summary>
    internal static unsafe void SetViewDocument(KReportView* view, CDocument* pDocument)
    {
        *(CDocument**)((byte*)view + 84) = pDocument;
    }

    internal static unsafe CRuntimeClass* GetViewRuntimeClass()
    {
        return GetViewBaseRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetViewMessageMap(KReportView* view)
    {
        return GetViewThisMessageMap();
    }

    /// <summary>
    /// The int 44 bytes into CREATESTRUCTW is the extended style. Adding WS_EX_ACCEPTFILES before
    /// the common pre-create step lets the window accept dropped files.
    /// </summary>
    internal static unsafe int OnCreateView(KReportView* view, tagCREATESTRUCTW* cs)
    {
        *(int*)((byte*)cs + 44) |= WS_EX_ACCEPTFILES;
        return PreCreateViewCommon((DevSdk.Mfc.MFCViewCommon*)view, cs);
    }

    /// <summary>
    /// Any update hint is ignored; the whole view is invalidated.
    /// </summary>
    internal static unsafe void OnViewUpdate(KReportView* view, CView* pSender, int lHint, CObject* pHint)
    {
        InvalidateViewCommon((DevSdk.Mfc.MFCViewCommon*)view);
    }

    /// <summary>
    /// Resets the report document state and then raises the byte flag at offset 116 for the length
    /// of the print job. OnEndPrinting clears it.
    /// </summary>
    internal static unsafe void OnBeginPrinting(KReportView* view, CDC* pDC, CPrintInfo* pInfo)
    {
        ResetReportDocState(GetReportDoc(view));
        *((byte*)view + 116) = 1;
    }

    internal static unsafe void OnEndPrinting(KReportView* view, CDC* pDC, CPrintInfo* pInfo)
    {
        *((byte*)view + 116) = 0;
    }

    internal static unsafe void OnPrepareDC(KReportView* view, CDC* pDC, CPrintInfo* pInfo)
    {
        OnPrepareDCBase((CView*)view, pDC, pInfo);
    }

    /// <summary>
    /// PrintReportPage runs only when the int GetDcFlags reads from the DC is nonzero. It uses the
    /// device mode of the print dialog held first in pInfo. The base OnPrint always runs afterward.
    /// </summary>
    internal static unsafe void OnPrint(KReportView* view, CDC* pDC, CPrintInfo* pInfo)
    {
        if (GetDcFlags(pDC) != 0)
        {
            _devicemodeW* devMode = GetDialogDevMode(*(CPrintDialog**)pInfo);
            PrintReportPage(view, pDC, devMode);
        }
        OnPrintBase((CView*)view, pDC, pInfo);
    }

    /// <summary>
    /// Zeroes the view int at offset 100 before default processing. ResetViewState clears the same
    /// field.
    /// </summary>
    internal static unsafe void OnLButtonDownView(KReportView* view, uint nFlags, CPoint point)
    {
        *(int*)((byte*)view + 100) = 0;
        NotifyWindowMouseDown((CWnd*)view, nFlags, point);
    }

    /// <summary>
    /// Ends any drag first, then hands the message to default processing. NotifyWindowMouseMove,
    /// like the other Notify helpers here, just calls CallDefaultWindowProc.
    /// </summary>
    internal static unsafe void OnLButtonUpView(KReportView* view, uint nFlags, CPoint point)
    {
        EndViewDrag(view);
        NotifyWindowMouseMove((CWnd*)view, nFlags, point);
    }

    /// <summary>
    /// ResetViewState runs first, while the document and view fields are still valid. The bitmap
    /// and element settings owned by the view are deleted next, and the common destroy runs last.
    /// </summary>
    internal static unsafe void CleanupView(KReportView* view)
    {
        ResetViewState(view);
        DeleteBitmapPointer((Gdiplus.Bitmap**)((byte*)view + 120));
        DeleteElementSettingPointer((DevSdk.File.Element2dSetting**)((byte*)view + 88));
        OnDestroyViewCommon((DevSdk.Mfc.MFCViewCommon*)view);
    }

    internal static unsafe int OnCreateBase(KReportView* view, tagCREATESTRUCTW* lpCreateStruct)
    {
        // Any result other than -1 from the base is normalized to 0.
        return OnCreateViewBase((CView*)view, lpCreateStruct) == -1 ? -1 : 0;
    }

    internal static unsafe void OnActivateView(KReportView* view, int bActivate, CView* pActivateView, CView* pDeactiveView)
    {
        OnActivateViewBase((CView*)view, bActivate, pActivateView, pDeactiveView);
    }

    /// <summary>
    /// Clears the document int at offset 424 and deletes the element at view offset 92. It then
    /// resets the document state, zeroes offset 96, deletes the selection rectangle at offset 104
    /// and zeroes offset 100. OnBeginPrinting performs the same document reset.
    /// </summary>
    internal static unsafe void ResetViewState(KReportView* view)
    {
        *(int*)((byte*)GetReportDoc(view) + 424) = 0;
        DeleteElement2dPointer((DevSdk.File.Element2dA**)((byte*)view + 92));
        ResetReportDocState(GetReportDoc(view));
        *(int*)((byte*)view + 96) = 0;
        DeleteSelRectPointer((DevSdk.File.Element2dSelRect**)((byte*)view + 104));
        *(int*)((byte*)view + 100) = 0;
    }

    /// <summary>
    /// Cancel mode ends a drag just as a button release does.
    /// </summary>
    internal static unsafe void OnCancelMode(KReportView* view)
    {
        EndViewDrag(view);
    }

    /// <summary>
    /// The vector's begin, last and end pointers start 12 bytes in, so the size is last minus
    /// begin, counted in elements.
    /// </summary>
    internal static unsafe uint GetVectorSize(std.DocumentVector* vector)
    {
        CDocument*** fields = (CDocument***)((byte*)vector + 12);
        return (uint)(fields[1] - fields[0]);
    }

    internal static unsafe CDocument** GetVectorElementAt(std.DocumentVector* vector, uint _Pos)
    {
        // When _Pos is not below the size, _invalid_parameter_noinfo is called before the element
        // address is computed.
        if (_Pos >= GetVectorSize(vector))
        {
            _invalid_parameter_noinfo();
        }
        CDocument** first = *(CDocument***)((byte*)vector + 12);
        return first + _Pos;
    }

    internal static unsafe void ReleaseVectorBuffer(std.DocumentVectorVal* vector)
    {
        ReleaseVectorBase((std.DocumentContainerBase*)vector);
    }

    /// <summary>
    /// Destroys the live elements, then frees the whole capacity (end minus begin) with the
    /// allocator 8 bytes into the vector. All three pointers are nulled in every case, so a second
    /// call finds begin null and frees nothing.
    /// </summary>
    internal static unsafe void ClearVector(std.DocumentVector* vector)
    {
        CDocument*** fields = (CDocument***)((byte*)vector + 12);
        if (fields[0] != null)
        {
            DestroyDocumentRange(vector, fields[0], fields[1]);
            DeallocateDocuments((std.DocumentAllocator*)((byte*)vector + 8), fields[0], (uint)(fields[2] - fields[0]));
        }
        fields[0] = null;
        fields[1] = null;
        fields[2] = null;
    }

    internal static unsafe void DestroyDocumentRange(std.DocumentVector* vector, CDocument** _First, CDocument** _Last)
    {
        DeallocateDocumentRange(_First, _Last, (std.DocumentAllocator*)((byte*)vector + 8), default);
    }

    /// <summary>
    /// The count is not used; the block is released with one delete of its start pointer.
    /// </summary>
    internal static unsafe void DeallocateDocuments(std.DocumentAllocator* allocator, CDocument** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Returns the first smallest element, because only a strictly smaller value replaces the
    /// current pick. For {3, 1, 1} it points at index 1. An empty range returns _First, which
    /// equals _Last.
    /// </summary>
    internal static unsafe double* FindMinimumDouble(double* _First, double* _Last)
    {
        double* minimum = _First;
        if (_First != _Last)
        {
            while (++_First != _Last)
            {
                if (*_First < *minimum)
                {
                    minimum = _First;
                }
            }
        }
        return minimum;
    }

    internal static unsafe void SetIteratorPointer(std.DoubleIteratorRef* _Dest, double** _Src)
    {
        SetIteratorBase(_Dest, *_Src);
    }

    internal static unsafe std._Scalar_ptr_iterator_tag MakeScalarPtrTagDocument(CDocument*** first, CDocument*** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe void DeallocateDocumentRange(CDocument** _First, CDocument** _Last, std.DocumentAllocator* _Al, std._Scalar_ptr_iterator_tag iteratorTag)
    {
    }

    /// <summary>
    /// The base pointer lives 4 bytes into the iterator; GetIteratorBasePointer reads the same
    /// slot.
    /// </summary>
    internal static unsafe void SetIteratorBase(std.DoubleIteratorRef* iterator, double* _Base)
    {
        *(double**)((byte*)iterator + 4) = _Base;
    }

    internal static unsafe double* GetIteratorBasePointer(std.DoubleIteratorRef* iterator)
    {
        return *(double**)((byte*)iterator + 4);
    }

    internal static unsafe double* GetDoubleIteratorBase(std.DoubleIteratorRef* _It, std._Different_checked_iterator_base_type_tag baseTag)
    {
        return GetIteratorBasePointer(_It);
    }

    internal static unsafe double* GetDoubleIterator(std.DoubleIteratorRef* _It)
    {
        return GetDoubleIteratorBase(_It, default(std._Different_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// In both orders the net effect maps the centre to the origin, rotates by angle degrees, and
    /// maps it back. For prepend the calls are issued as translate(+c), rotate, translate(-c), and
    /// for append in the reverse sequence. Each step's status goes through SetMatrixStatus, so an
    /// early failure stays recorded even if the final step returns Ok.
    /// </summary>
    internal static unsafe Gdiplus.Status RotateMatrixAroundPoint(Gdiplus.Matrix* matrix, float angle, Gdiplus.PointF* center, Gdiplus.MatrixOrder order)
    {
        Gdiplus.GpMatrix* nativeMatrix = *(Gdiplus.GpMatrix**)matrix;
        float* centerPoint = (float*)center;
        if (order == Gdiplus.MatrixOrder.MatrixOrderPrepend)
        {
            SetMatrixStatus(matrix, GdipTranslateMatrix(nativeMatrix, centerPoint[0], centerPoint[1], order));
            SetMatrixStatus(matrix, GdipRotateMatrix(nativeMatrix, angle, order));
            return SetMatrixStatus(matrix, GdipTranslateMatrix(nativeMatrix, -centerPoint[0], -centerPoint[1], order));
        }
        SetMatrixStatus(matrix, GdipTranslateMatrix(nativeMatrix, -centerPoint[0], -centerPoint[1], order));
        SetMatrixStatus(matrix, GdipRotateMatrix(nativeMatrix, angle, order));
        return SetMatrixStatus(matrix, GdipTranslateMatrix(nativeMatrix, centerPoint[0], centerPoint[1], order));
    }

    /// <summary>
    /// Computed via the double fabs and narrowed back. The absolute value of any float is exactly
    /// representable, so nothing is lost.
    /// </summary>
    internal static float fabsf(float _X)
    {
        return (float)fabs((double)_X);
    }

    internal static float Absolute(float _X)
    {
        return fabsf(_X);
    }

    /// <summary>
    /// Divides pt in place, so the input is changed, and then copies it into result. With scl 0 the
    /// components become infinity or NaN under IEEE rules.
    /// </summary>
    internal static unsafe Gdiplus.PointF* DividePointF(Gdiplus.PointF* result, Gdiplus.PointF* pt, float scl)
    {
        float* point = (float*)pt;
        point[0] = point[0] / scl;
        point[1] = point[1] / scl;
        CopyPointF(result, pt);
        return result;
    }

    internal static unsafe int OnMouseWheel(CWnd* window, uint nFlags, short zDelta, CPoint pt)
    {
        return CallDefaultWindowProc(window);
    }

    internal static unsafe void NotifyWindowMouseMove(CWnd* window, uint nFlags, CPoint point)
    {
        CallDefaultWindowProc(window);
    }

    internal static unsafe void NotifyWindowMouseDown(CWnd* window, uint nFlags, CPoint point)
    {
        CallDefaultWindowProc(window);
    }

    internal static unsafe void NotifyWindowMouseUp(CWnd* window, uint nFlags, CPoint point)
    {
        CallDefaultWindowProc(window);
    }

    /// <summary>
    /// Writes left + point into result and leaves both inputs unchanged. Note the parameter order:
    /// the output is the middle argument.
    /// </summary>
    internal static unsafe Gdiplus.PointF* AddPointFToResult(Gdiplus.PointF* left, Gdiplus.PointF* result, Gdiplus.PointF* point)
    {
        float* first = (float*)left;
        float* second = (float*)point;
        SetPointF(result, first[0] + second[0], first[1] + second[1]);
        return result;
    }

    internal static unsafe Gdiplus.SizeF* SetSizeF(Gdiplus.SizeF* size, float width, float height)
    {
        float* fields = (float*)size;
        fields[0] = width;
        fields[1] = height;
        return size;
    }

    /// <summary>
    /// Builds the rectangle from location X, Y and size Width, Height.
    /// </summary>
    internal static unsafe Gdiplus.RectF* SetRectFFromLocationSize(Gdiplus.RectF* rect, Gdiplus.PointF* location, Gdiplus.SizeF* size)
    {
        float* fields = (float*)rect;
        fields[0] = ((float*)location)[0];
        fields[1] = ((float*)location)[1];
        fields[2] = ((float*)size)[0];
        fields[3] = ((float*)size)[1];
        return rect;
    }

    /// <summary>
    /// A negative input gives NaN from the C runtime sqrt.
    /// </summary>
    internal static float SquareRootSingle(float _X)
    {
        return (float)sqrt((double)_X);
    }

    internal static float SquareRoot(float _X)
    {
        return SquareRootSingle(_X);
    }

    /// <summary>
    /// Treats points as equal when their distance is under 1e-8. The squares are summed in double
    /// before narrowing to float. For (0,0) and (3e-9, 4e-9) the distance is 5e-9, so it returns
    /// true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ArePointsNearlyEqual(Gdiplus.PointF* vec1, Gdiplus.PointF* vec2)
    {
        float* first = (float*)vec1;
        float* second = (float*)vec2;
        float dx = first[0] - second[0];
        float dy = first[1] - second[1];
        float lengthSquared = (float)((double)dx * dx + (double)dy * dy);
        return SquareRoot(lengthSquared) < 1e-08;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ArePointsDifferent(Gdiplus.PointF* vec1, Gdiplus.PointF* vec2)
    {
        return !ArePointsNearlyEqual(vec1, vec2);
    }

    internal static unsafe void NotifyWindowMouseDoubleClick(CWnd* window, uint nFlags, CPoint point)
    {
        CallDefaultWindowProc(window);
    }

    /// <summary>
    /// Captures the mouse for the window whose HWND sits 32 bytes in. It returns the previous
    /// capture holder wrapped as a CWnd.
    /// </summary>
    internal static unsafe CWnd* SetCaptureWindow(CWnd* window)
    {
        return WindowFromHandle(SetCapture(*(HWND__**)((byte*)window + 32)));
    }

    internal static unsafe HICON__* LoadCursorResource(CWinApp* application, uint nIDResource)
    {
        // Same integer-id handling as LoadMenuResource, but searched as a cursor group.
        char* resourceName = (char*)(ushort)nIDResource;
        return LoadCursorW(AfxFindResourceHandle(resourceName, (char*)RT_GROUP_CURSOR), resourceName);
    }

    /// <summary>
    /// Half-open test: left and top edges are inside, right and bottom are outside. For rect (0, 0,
    /// 10, 5), x = 0 gives 1 and x = 10 gives 0.
    /// </summary>
    internal static unsafe int ContainsPointCoords(Gdiplus.RectF* rect, float x, float y)
    {
        float* fields = (float*)rect;
        float right = fields[0] + fields[2];
        float bottom = fields[1] + fields[3];
        return x >= fields[0] && x < right && y >= fields[1] && y < bottom ? 1 : 0;
    }

    internal static unsafe int ContainsPointF(Gdiplus.RectF* rect, Gdiplus.PointF* pt)
    {
        float* point = (float*)pt;
        return ContainsPointCoords(rect, point[0], point[1]);
    }

    internal static unsafe int GetDcFlags(CDC* dc)
    {
        return *(int*)((byte*)dc + 12);
    }

    internal static unsafe int CDCGetDeviceCaps(CDC* dc, int nIndex)
    {
        // Queries the device capability on the DC handle stored 8 bytes into the CDC.
        return GetDeviceCaps(*(HDC__**)((byte*)dc + 8), nIndex);
    }

    /// <summary>
    /// Combines matrix into target in the given order and records any failure on target.
    /// </summary>
    internal static unsafe Gdiplus.Status MultiplyMatrix(Gdiplus.Matrix* target, Gdiplus.Matrix* matrix, Gdiplus.MatrixOrder order)
    {
        return SetMatrixStatus(target, GdipMultiplyMatrix(*(Gdiplus.GpMatrix**)target, *(Gdiplus.GpMatrix**)matrix, order));
    }

    /// <summary>
    /// Hands the matrix to PrepareMatrix with flag 1 and clears the slot. A null slot is skipped,
    /// so repeated calls do nothing.
    /// </summary>
    internal static unsafe void DisposeMatrixPointer(Gdiplus.Matrix** ptr)
    {
        if (*ptr != null)
        {
            Gdiplus.Matrix* matrix = *ptr;
            if (matrix != null)
            {
                PrepareMatrix(matrix, 1u);
            }
            *ptr = null;
        }
    }

    /// <summary>
    /// Deletes the settings and nulls the slot, so a second call or an empty slot does nothing.
    /// DeleteTruckSettings follows the same rule.
    /// </summary>
    internal static unsafe void DeleteRubberbandSettings(DevSdk.File.Element2dSetting.stRubberbandSettings** ptr)
    {
        if (*ptr != null)
        {
            delete(*ptr);
            *ptr = null;
        }
    }

    internal static unsafe void DeleteTruckSettings(DevSdk.File.Element2dSetting.stTruckSettings** ptr)
    {
        if (*ptr != null)
        {
            delete(*ptr);
            *ptr = null;
        }
    }

    internal static unsafe void OnDrawEmpty(DevSdk.Mfc.MFCViewCommon* view, CDC* pDC)
    {
    }

    /// <summary>
    /// Returns IteratorDistance between the two iterators rather than a sign-only comparison.
    /// </summary>
    internal static unsafe int CompareIterators(std.DoubleIteratorRef* iterator, std.DoubleIterator* _Right)
    {
        return IteratorDistance((std.DoubleIterator*)iterator, _Right);
    }

    /// <summary>
    /// Writes left - point into result and leaves the inputs unchanged.
    /// </summary>
    internal static unsafe Gdiplus.PointF* SubtractPointF(Gdiplus.PointF* left, Gdiplus.PointF* result, Gdiplus.PointF* point)
    {
        float* first = (float*)left;
        float* second = (float*)point;
        SetPointF(result, first[0] - second[0], first[1] - second[1]);
        return result;
    }

    internal static unsafe std.AuxContAllocator* RebindDoubleAllocator(std.AuxContAllocator* value, std.DoubleAllocator* allocator)
    {
        return value;
    }

    internal static unsafe std.DoubleAllocator* InitDoubleAllocator(std.DoubleAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Always starts by nulling begin, last and end. A capacity of 0 returns false with no buffer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ReserveCapacity(std.DoubleVector* vector, uint _Capacity)
    {
        double** fields = (double**)((byte*)vector + 12);
        fields[0] = null;
        fields[1] = null;
        fields[2] = null;
        if (_Capacity == 0u)
        {
            return false;
        }
        // A capacity above the container maximum calls ThrowVectorTooLong instead of allocating.
        if (GetMaxSizeFromContainer(vector) < _Capacity)
        {
            ThrowVectorTooLong();
        }
        else
        {
            // Allocates the buffer with the allocator 8 bytes in. It starts empty (last == begin)
            // with end at begin + _Capacity.
            fields[0] = AllocateDoubles((std.DoubleAllocator*)((byte*)vector + 8), _Capacity);
            fields[1] = fields[0];
            fields[2] = fields[0] + _Capacity;
        }
        return true;
    }

    /// <summary>
    /// Transforms count points in place and records any failure on the matrix.
    /// </summary>
    internal static unsafe Gdiplus.Status TransformPoints(Gdiplus.Matrix* matrix, Gdiplus.PointF* pts, int count)
    {
        return SetMatrixStatus(matrix, GdipTransformMatrixPoints(*(Gdiplus.GpMatrix**)matrix, pts, count));
    }

    internal static unsafe Gdiplus.Status InvertMatrix(Gdiplus.Matrix* matrix)
    {
        return SetMatrixStatus(matrix, GdipInvertMatrix(*(Gdiplus.GpMatrix**)matrix));
    }

    internal static unsafe CPoint* GetPointReference(CPoint* point)
    {
        return point;
    }

    internal static unsafe Gdiplus.Status SetClipRect(Gdiplus.Graphics* graphics, Gdiplus.RectF* rect, Gdiplus.CombineMode combineMode)
    {
        float* fields = (float*)rect;
        // The rectangle's X, Y, Width and Height go to GDI+. The status is recorded on the
        // graphics wrapper by SetGraphicsStatus.
        return SetGraphicsStatus(graphics, GdipSetClipRect(*(Gdiplus.GpGraphics**)graphics, fields[0], fields[1], fields[2], fields[3], combineMode));
    }

    internal static unsafe Gdiplus.Status DrawRectangle(Gdiplus.Graphics* graphics, Gdiplus.Pen* pen, float x, float y, float width, float height)
    {
        return SetGraphicsStatus(graphics, GdipDrawRectangle(*(Gdiplus.GpGraphics**)graphics, *(Gdiplus.GpPen**)pen, x, y, width, height));
    }

    internal static unsafe Gdiplus.Status DrawRectangleF(Gdiplus.Graphics* graphics, Gdiplus.Pen* pen, Gdiplus.RectF* rect)
    {
        float* fields = (float*)rect;
        return DrawRectangle(graphics, pen, fields[0], fields[1], fields[2], fields[3]);
    }

    internal static unsafe Gdiplus.Color* SetColorArgbBytes(Gdiplus.Color* color, byte a, byte r, byte g, byte b)
    {
        *(uint*)color = MakeArgb(a, r, g, b);
        return color;
    }

    internal static unsafe Gdiplus.Status FillRectangle(Gdiplus.Graphics* graphics, Gdiplus.Brush* brush, float x, float y, float width, float height)
    {
        // The brush's native handle is read 4 bytes into the brush wrapper, while pens and
        // graphics keep theirs at offset 0.
        return SetGraphicsStatus(graphics, GdipFillRectangle(*(Gdiplus.GpGraphics**)graphics, *(Gdiplus.GpBrush**)((byte*)brush + 4), x, y, width, height));
    }

    internal static unsafe Gdiplus.Status FillRectangleF(Gdiplus.Graphics* graphics, Gdiplus.Brush* brush, Gdiplus.RectF* rect)
    {
        float* fields = (float*)rect;
        return FillRectangle(graphics, brush, fields[0], fields[1], fields[2], fields[3]);
    }
}
