/*
 * Collects thin helpers for an MFC report editor. Window helpers send messages or fall back to MFC
 * defaults, and dialog anchor helpers record child windows with flags and rectangles. GDI+
 * wrappers keep the last failing status, and a string-keyed red-black tree supplies the map
 * internals. Every tree owns a head node whose parent slot is the root and whose left and right
 * slots hold the smallest and largest nodes; a node is nil when the flag byte at offset 21 is set.
 * The document methods at the end clear drag units whenever the edit mode changes and let an open
 * succeed only when data was loaded.
 */
using System;
using System.Runtime.InteropServices;
using std;
using ATL;

// ReSharper disable once CheckNamespace
// ReSharper disable once InconsistentNaming
internal unsafe partial class Module1
{
    /// <summary>
    /// Strict comparison: with left 1.0, right 1.05 and tol 0.1 the difference 0.05 passes, but a
    /// difference exactly equal to tol returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool _Equal(double* left, double* right, double* tol) => fabs(*left - *right) < *tol;

    /// <summary>
    /// Returns null for a null wrapper rather than dereferencing it, so callers can pass an
    /// unloaded bitmap pointer.
    /// </summary>
    internal static HBITMAP__* GetBitmapHandle(CBitmap* a) => a != null ? (HBITMAP__*)a->m_hObject : null;

    /// <summary>
    /// The bitmap handle travels in the message's last parameter, and the reply is cast back to the
    /// previous handle.
    /// </summary>
    internal static HBITMAP__* SetBitmap(CStatic* a, HBITMAP__* hBitmap) => (HBITMAP__*)SendMessage(a->m_hWnd, 370u, 0u, (int)hBitmap);

    internal static void OnShowWindowDefault(CWnd* a, int bShow, uint nStatus) => CWndDefault(a);

    internal static int InsertString(CComboBox* a, int nIndex, char* lpszString) => SendMessage(a->m_hWnd, 330u, (uint)nIndex, (int)lpszString);

    /// <summary>
    /// The numeric id is cast to a pointer and used both to find the module holding the resource
    /// and to load it; the returned handle is then attached to the CBitmap wrapper.
    /// </summary>
    internal static int LoadBitmap(CBitmap* a, uint nIDResource) => CGdiObjectAttach((CGdiObject*)(a), LoadBitmapW(AfxFindResourceHandle((ushort*)(nIDResource), 2u), (ushort*)(nIDResource)));

    /// <summary>
    /// Runs the base exchange first, then binds control 1001 as the edit control before exchanging
    /// its text, so the member control is attached when the text is read or written.
    /// </summary>
    internal static void TextBoxDataExchange(CDlgTextBox* a, CDataExchange* pDX)
    {
        CWndDoDataExchange((CWnd*)a, pDX);
        DDX_Control(pDX, 1001, (CWnd*)&a->m_editText);
        DDX_Text(pDX, 1001, &a->m_strText);
    }

    internal static AFX_MSGMAP* GetTextBoxMessageMap(CDlgTextBox* a) => GetTextBoxThisMessageMap();

    internal static void OnTextBoxKeyUp(CDlgTextBox* a, uint nChar, uint nRepCnt, uint nFlags) => OnKeyUp((CWnd*)a, nChar, nRepCnt, nFlags);

    /// <summary>
    /// The rectangle is treated as two consecutive points, top-left then bottom-right, and each is
    /// converted from screen to dialog client coordinates. The result is 1 only if all three calls
    /// succeed; evaluation stops at the first failure, which can leave lpRect partly converted.
    /// </summary>
    internal static int GetItemRect(Anchor.CDlgMan* a, HWND__* hWnd, tagRECT* lpRect) => GetWindowRect(hWnd, lpRect) != 0 && ScreenToClient(a->m_hDlgWindow, (tagPOINT*)(lpRect)) != 0 && ScreenToClient(a->m_hDlgWindow, (tagPOINT*)(lpRect) + 1) != 0 ? 1 : 0;

    internal static int ShowMessageBox(CWnd* a, char* lpszText, char* lpszCaption, uint nType) => CWndMessageBox(a, lpszText, lpszCaption, nType);

    /// <summary>
    /// Converts the edge rectangle to the position and size MoveWindow expects: for left 10, top
    /// 20, right 110, bottom 70 the window moves to (10,20) with width 100 and height 50.
    /// </summary>
    internal static int MoveItem(Anchor.CDlgMan* a, HWND__* hWnd, tagRECT* lpRect, int bRedraw) => MoveWindow(hWnd, lpRect->left, lpRect->top, lpRect->right - lpRect->left, lpRect->bottom - lpRect->top, bRedraw);

    /// <summary>
    /// Fills an anchor item for one child window; the new item is unlinked, with a null next
    /// pointer.
    /// </summary>
    internal static Anchor._CDlgAncItem* InitAnchorItem(Anchor._CDlgAncItem* a, HWND__* hWnd, uint uFlag, tagRECT* lpRect)
    {
        a->hWnd = hWnd;
        a->pItemNext = default;
        a->uFlag = uFlag;
        // Copies the 16-byte rectangle (four ints) into the item at byte offset 8, just after the
        // window handle and next pointer.
        memcpy((byte*)a + 8, lpRect, 16u);
        return a;
    }

    /// <summary>
    /// Looks up the child by control id in the stored dialog window, so AnchorInit must have set
    /// that window first.
    /// </summary>
    internal static int AnchorAdd(Anchor.CDlgAnchor* a, uint uID, uint uFlag) => AnchorAddWindow(a, GetDlgItem(a->m_pDlgWindow, (int)uID), uFlag);

    /// <summary>
    /// Records the dialog and its client rectangle, the reference size the anchor list is measured
    /// from.
    /// </summary>
    internal static int AnchorInit(Anchor.CDlgAnchor* a, HWND__* hDlgWindow)
    {
        if (IsWindow(hDlgWindow) != 0)
        {
            // The window is stored before the rectangle is read, so if GetClientRect fails the
            // handle stays set while the result is still 0.
            a->m_pDlgWindow = hDlgWindow;
            if (GetClientRect(a->m_pDlgWindow, &a->m_rcWindow) != 0)
            {
                return 1;
            }
        }

        // An invalid handle leaves the previous dialog window unchanged.
        return 0;
    }

    /// <summary>
    /// The icon-size flag goes in the first message parameter and the icon in the second; the reply
    /// is the previously set icon.
    /// </summary>
    internal static HICON__* SetIcon(CWnd* a, HICON__* hIcon, int bBigIcon) => (HICON__*)SendMessage(a->m_hWnd, 128u, (uint)bBigIcon, (int)hIcon);

    internal static HICON__* GetIcon(CWnd* a, int bBigIcon) => (HICON__*)SendMessage(a->m_hWnd, 127u, (uint)bBigIcon, 0);

    internal static void OnSizeDefault(CWnd* a, uint nType, int cx, int cy) => CWndDefault(a);

    internal static void DestroyDlgMan(Anchor.CDlgMan* a)
    {
    }

    /// <summary>
    /// Clears the dialog handle and stored point so that a new manager refers to no window.
    /// </summary>
    internal static Anchor.CDlgMan* InitDlgMan(Anchor.CDlgMan* a)
    {
        a->m_hDlgWindow = default;
        a->m_pt = default;
        return a;
    }

    /// <summary>
    /// Frees the list from the tail back: each call recurses into the next item before deleting the
    /// current one, so recursion depth equals list length.
    /// </summary>
    internal static void FreeItems(Anchor.CDlgAnchor* a, Anchor._CDlgAncItem* item)
    {
        if (item != null)
        {
            FreeItems(a, item->pItemNext);
            delete(item);
        }
    }

    internal static void RemoveAllItems(Anchor.CDlgAnchor* a)
    {
        // The head pointer is nulled after freeing so that later traversals see an empty list
        // rather than freed items.
        FreeItems(a, a->m_pAncList);
        a->m_pAncList = null;
    }

    internal static void DestroyAnchor(Anchor.CDlgAnchor* a) => RemoveAllItems(a);

    /// <summary>
    /// Resets an item to empty: null handle and next link, flag 0 and a zeroed 16-byte rectangle at
    /// offset 8.
    /// </summary>
    internal static Anchor._CDlgAncItem* InitAnchorItem(Anchor._CDlgAncItem* a)
    {
        a->hWnd = default;
        a->pItemNext = default;
        a->uFlag = 0;
        memset((byte*)a + 8, 0, 16u);
        return a;
    }

    internal static Anchor.CDlgAnchor* InitAnchor(Anchor.CDlgAnchor* a)
    {
        // The anchor embeds an item at byte offset 20 and clears it the same way as a standalone
        // item.
        InitAnchorItem((Anchor._CDlgAncItem*)((byte*)a + 20));
        a->m_pDlgWindow = default;
        memset(&a->m_rcWindow, 0, 16u);
        return a;
    }

    internal static AFX_MSGMAP* GetFilletRectSampleMessageMap(CFilletRectSample* a) => GetFilletRectSampleThisMessageMap();

    /// <summary>
    /// Bounds-checked element access: a position equal to or above the count goes to the
    /// invalid-parameter handler before the address is computed.
    /// </summary>
    internal static stDrag** DragAt(DragVector* a, uint _Pos)
    {
        if (_Pos >= DragCount(a))
        {
            _invalid_parameter_noinfo();
        }

        return a->_Myfirst + _Pos;
    }

    /// <summary>
    /// Count is the pointer distance between the first and last elements, so an empty vector gives
    /// 0.
    /// </summary>
    internal static uint DragCount(DragVector* a) => (uint)(a->_Mylast - a->_Myfirst);

    /// <summary>
    /// Always releases the native graphics object; the underlying memory is freed only when bit 1
    /// of b is set, and the same pointer is returned either way.
    /// </summary>
    internal static void* DeleteGraphics(Gdiplus.Graphics* a, uint b)
    {
        ReleaseGraphics(a);
        if ((b & 1) != 0)
        {
            FreeGraphicsMemory(a);
        }

        return a;
    }

    /// <summary>
    /// A null image is passed on as a null native image, so the call's failure status is recorded
    /// on the Graphics object instead of being checked here.
    /// </summary>
    internal static Gdiplus.Status DrawImage(Gdiplus.Graphics* a, Gdiplus.Image* image, int x, int y)
    {
        Gdiplus.GpImage* intPtr;
        if (image != null)
        {
            intPtr = image->nativeImage;
        }
        else
        {
            intPtr = default;
        }

        return SetGraphicsStatus(a, GdipDrawImageI(a->nativeGraphics, intPtr, x, y));
    }

    /// <summary>
    /// Scales pt in place before copying it to a, so the caller's pt changes too: (2,3) with scl
    /// 1.5 becomes (3,4.5) in both.
    /// </summary>
    internal static Gdiplus.PointF* ScalePoint(Gdiplus.PointF* a, Gdiplus.PointF* pt, float scl)
    {
        pt->X *= scl;
        pt->Y *= scl;
        AssignPointF(a, pt);
        return a;
    }

    internal static Gdiplus.PointF* InitPoint(Gdiplus.PointF* a, float x, float y)
    {
        a->X = x;
        a->Y = y;
        return a;
    }

    internal static Gdiplus.Color* SetColorArgb(Gdiplus.Color* a, uint argb)
    {
        a->Argb = argb;
        return a;
    }

    internal static void DestroySolidBrush(Gdiplus.SolidBrush* a) => DestroyBrush((Gdiplus.Brush*)a);

    /// <summary>
    /// Only a failing status is stored in lastResult, so an earlier error stays recorded after
    /// later successful calls; the status is returned unchanged either way.
    /// </summary>
    internal static Gdiplus.Status SetBrushStatus(Gdiplus.Brush* a, Gdiplus.Status status)
    {
        Gdiplus.Status result;
        if (status != Gdiplus.Status.Ok)
        {
            a->lastResult = status;
            result = status;
        }
        else
        {
            result = status;
        }

        return result;
    }

    internal static uint GetColorValue(Gdiplus.Color* a) => a->Argb;

    internal static void SetNativeBrush(Gdiplus.Brush* a, Gdiplus.GpBrush* nativeBrush) => a->nativeBrush = nativeBrush;

    /// <summary>
    /// Same rule as the brush version: non-Ok results overwrite lastResult, and Ok leaves it as it
    /// was.
    /// </summary>
    internal static Gdiplus.Status SetGraphicsStatus(Gdiplus.Graphics* a, Gdiplus.Status status)
    {
        Gdiplus.Status result;
        if (status != Gdiplus.Status.Ok)
        {
            a->lastResult = status;
            result = status;
        }
        else
        {
            result = status;
        }

        return result;
    }

    /// <summary>
    /// The brush must be non-null because its native handle is read directly; the GDI+ result goes
    /// through the status recorder.
    /// </summary>
    internal static Gdiplus.Status FillRectangleI(Gdiplus.Graphics* a, Gdiplus.Brush* brush, int x, int y, int width, int height) => SetGraphicsStatus(a, GdipFillRectangleI(a->nativeGraphics, brush->nativeBrush, x, y, width, height));

    internal static void DestroyBitmap(Gdiplus.Bitmap* a) => DestroyImage((Gdiplus.Image*)a);

    /// <summary>
    /// Keeps the last non-Ok status on the image, matching the brush and graphics recorders.
    /// </summary>
    internal static Gdiplus.Status SetImageStatus(Gdiplus.Image* a, Gdiplus.Status status)
    {
        Gdiplus.Status result;
        if (status != Gdiplus.Status.Ok)
        {
            a->lastResult = status;
            result = status;
        }
        else
        {
            result = status;
        }

        return result;
    }

    internal static void* AllocGdiplusMemory(uint in_size) => GdipAlloc(in_size);

    internal static void FreeGdiplusMemory(void* in_pVoid) => GdipFree(in_pVoid);

    internal static void FreeGraphicsMemory(void* in_pVoid) => GdipFree(in_pVoid);

    internal static void SetNativeImage(Gdiplus.Image* a, Gdiplus.GpImage* nativeImage) => a->nativeImage = nativeImage;

    internal static int RectHeight(CRect* a) => a->bottom - a->top;

    internal static int RectWidth(CRect* a) => a->right - a->left;

    /// <summary>
    /// Reinterprets the CRect in place with no copy, so writes through the result change the CRect.
    /// </summary>
    internal static tagRECT* ToRect(CRect* a) => (tagRECT*)a;

    internal static void GetWindowClientRect(CWnd* a, tagRECT* lpRect) => GetClientRect(a->m_hWnd, lpRect);

    internal static void ReleaseGraphics(Gdiplus.Graphics* a) => GdipDeleteGraphics(a->nativeGraphics);

    internal static void SetNativeGraphics(Gdiplus.Graphics* a, Gdiplus.GpGraphics* graphics) => a->nativeGraphics = graphics;

    /// <summary>
    /// Binds the link button, info text and version text controls after the base exchange.
    /// </summary>
    internal static void AboutDataExchange(CAboutDlg* a, CDataExchange* pDX)
    {
        CWndDoDataExchange((CWnd*)a, pDX);
        DDX_Control(pDX, 1069, &a->m_btnLink);
        DDX_Control(pDX, 1068, (CWnd*)&a->m_staticInfo);
        DDX_Control(pDX, 1079, (CWnd*)&a->m_staticVersion);
    }

    internal static AFX_MSGMAP* GetAboutMessageMap(CAboutDlg* a) => GetAboutThisMessageMap();

    internal static void DestroyAboutDlg(CAboutDlg* a)
    {
    }

    internal static AFX_MSGMAP* GetAppMessageMap(KReportApp* a) => GetAppThisMessageMap();

    internal static void DestroyWinApp(DevSdk.Mfc.WinApp* a) => DestroyCWinAppEx((CWinAppEx*)a);

    internal static void DestroyMap(StringMap* a) => DestroyMapTree((StringMapTree*)a);

    /// <summary>
    /// Assignment delegates to the tree, and a is returned so calls can be chained.
    /// </summary>
    internal static StringMap* AssignMap(StringMap* a, StringMap* b)
    {
        TreeAssign((StringMapTree*)a, (StringMapTree*)b);
        return a;
    }

    /// <summary>
    /// Teardown passes down the tree base layers by pointer casts, ending in the container base.
    /// </summary>
    internal static void DestroyTree(TreeVal* a) => DestroyTreeVal((TreePtr*)a);

    internal static void DestroyTreeVal(TreePtr* a) => DestroyTreeNod((TreeNod*)a);

    internal static void DestroyTreeNod(TreeNod* a) => DestroyTreePtr((MapTraits*)a);

    internal static void DestroyTreePtr(MapTraits* a) => DestroyTreeContainerAux((TreeContainerBase*)a);

    internal static StringMapPairAllocator* GetAllocator(StringMapTree* a, StringMapPairAllocator* b)
    {
        // The tree's pair allocator sits at byte offset 20; b is initialized from it and returned.
        InitAllocator(b, (StringMapPairAllocator*)((byte*)a + 20));
        return b;
    }

    internal static StringLess* GetKeyComparer(StringMapTree* a, StringLess* b) => b;

    /// <summary>
    /// Copies the source's nodes under this tree's head, then takes its size. A non-empty result
    /// gets its extreme nodes by walking down the new root; an empty one has both slots pointing
    /// back at the head.
    /// </summary>
    internal static void CopyTree(StringMapTree* a, StringMapTree* _Right)
    {
        *Root(a) = TreeCopySubtree(a, *Root(_Right), a->_Myhead);
        a->_Mysize = TreeSize(_Right);
        if (*IsNil(*Root(a)) == 0)
        {
            *LeftMost(a) = MinNode(*Root(a));
            *RightMost(a) = MaxNode(*Root(a));
        }
        else
        {
            *LeftMost(a) = a->_Myhead;
            *RightMost(a) = a->_Myhead;
        }
    }

    /// <summary>
    /// Builds an empty tree: the head is marked nil and its root, leftmost and rightmost slots all
    /// point at itself, which the other tree methods treat as empty.
    /// </summary>
    internal static void InitTree(StringMapTree* a)
    {
        a->_Myhead = TreeBuyHeadNode(a);
        *IsNil(a->_Myhead) = 1;
        *Root(a) = a->_Myhead;
        *LeftMost(a) = a->_Myhead;
        *RightMost(a) = a->_Myhead;
        a->_Mysize = 0;
    }

    internal static StringMapPairAllocator* InitAllocator(StringMapPairAllocator* a) => a;

    internal static StringMapPairAllocator* InitAllocator(StringMapPairAllocator* a, StringMapPairAllocator* b) => a;

    /// <summary>
    /// Node layout used by these accessors: left at 0, parent at 4, right at 8, value at 12, color
    /// byte at 20, nil flag at 21.
    /// </summary>
    internal static sbyte* IsNil(TreeNod._Node* _Pnode) => (sbyte*)((byte*)_Pnode + 21);

    internal static TreeNod._Node** LeftOf(TreeNod._Node* _Pnode) => (TreeNod._Node**)_Pnode;

    internal static TreeNod._Node** ParentOf(TreeNod._Node* _Pnode) => (TreeNod._Node**)((byte*)_Pnode + 4);

    internal static TreeNod._Node** RightOf(TreeNod._Node* _Pnode) => (TreeNod._Node**)((byte*)_Pnode + 8);

    /// <summary>
    /// Begin is the leftmost node; for an empty tree that is the head, so begin equals end.
    /// </summary>
    internal static StringMapTree.iterator* TreeBegin(StringMapTree* a, StringMapTree.iterator* b)
    {
        InitIterator(b, *LeftMost(a), a);
        return b;
    }

    internal static StringMapTree.iterator* TreeEnd(StringMapTree* a, StringMapTree.iterator* b)
    {
        InitIterator(b, a->_Myhead, a);
        return b;
    }

    internal static uint TreeSize(StringMapTree* a) => a->_Mysize;

    internal static TreeNod._Node** LeftMost(StringMapTree* a)
    {
        return LeftOf(a->_Myhead);
    }

    /// <summary>
    /// Follows right links until the right child is nil; _Pnode itself must not be nil or the head
    /// would be walked as a real node.
    /// </summary>
    internal static TreeNod._Node* MaxNode(TreeNod._Node* _Pnode)
    {
        while (*IsNil(*RightOf(_Pnode)) == 0)
        {
            _Pnode = *RightOf(_Pnode);
        }

        return _Pnode;
    }

    /// <summary>
    /// Mirror of MaxNode along left links, giving the smallest node of the subtree.
    /// </summary>
    internal static TreeNod._Node* MinNode(TreeNod._Node* _Pnode)
    {
        while (*IsNil(*LeftOf(_Pnode)) == 0)
        {
            _Pnode = *LeftOf(_Pnode);
        }

        return _Pnode;
    }

    internal static TreeNod._Node** RightMost(StringMapTree* a)
    {
        return RightOf(a->_Myhead);
    }

    internal static TreeNod._Node** Root(StringMapTree* a)
    {
        return ParentOf(a->_Myhead);
    }

    internal static void DeallocateNode(TreeNodeAllocator* a, TreeNod._Node* _Ptr, uint count) => delete(_Ptr);

    internal static void DestroyNodePointer(TreeNodePtrAllocator* a, TreeNod._Node** _Ptr) => DestroyPointer(_Ptr);

    internal static sbyte* ColorOf(TreeNod._Node* _Pnode) => (sbyte*)((byte*)_Pnode + 20);

    internal static StringMapPair* ValueOf(TreeNod._Node* _Pnode) => (StringMapPair*)((byte*)_Pnode + 12);

    /// <summary>
    /// Frees every node from the root down, then points root, leftmost and rightmost back at the
    /// head and sets size 0; the head node itself is kept.
    /// </summary>
    internal static void ClearTree(StringMapTree* a)
    {
        EraseSubtree(a, *Root(a));
        *Root(a) = a->_Myhead;
        a->_Mysize = 0;
        *LeftMost(a) = a->_Myhead;
        *RightMost(a) = a->_Myhead;
    }

    /// <summary>
    /// Erases recursively on the right and iteratively on the left: each pass frees the right
    /// subtree, saves the left child, destroys and frees the current node, then moves left. Node
    /// teardown uses the allocator at byte offset 12 of the tree.
    /// </summary>
    internal static void EraseSubtree(StringMapTree* a, TreeNod._Node* _Rootnode)
    {
        var node = _Rootnode;
        // A nil start node returns at once, which ends the recursion at leaves.
        while (*IsNil(node) == 0)
        {
            EraseSubtree(a, *RightOf(node));
            node = *LeftOf(node);
            DestroyNode((TreeNodeAllocator*)((byte*)a + 12), _Rootnode);
            DeallocateNode((TreeNodeAllocator*)((byte*)a + 12), _Rootnode, 1);
            _Rootnode = node;
        }
    }

    internal static TreeNod._Node* AllocateNode(TreeNodeAllocator* a, uint _Count) => AllocateTreeNodes(_Count, default);

    internal static void ConstructNodePointer(TreeNodePtrAllocator* a, TreeNod._Node** _Ptr, TreeNod._Node** _Val) => ConstructPointer(_Ptr, _Val);

    /// <summary>
    /// Builds a mutable iterator through the const constructor; the layouts are shared.
    /// </summary>
    internal static StringMapTree.iterator* InitIterator(StringMapTree.iterator* a, TreeNod._Node* _Pnode, StringMapTree* _Plist)
    {
        InitConstIterator((StringMapTree.const_iterator*)a, _Pnode, _Plist);
        return a;
    }

    /// <summary>
    /// Both iterators must belong to a container and to the same one, or the invalid-parameter
    /// handler runs; equality is then the node pointer alone.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IteratorEquals(StringMapTree.const_iterator* a, StringMapTree.const_iterator* _Right)
    {
        if (!HasContainer((_Iterator_base_aux*)a) || !IteratorsEqual((_Iterator_base_aux*)a, (_Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        return a->_Ptr == _Right->_Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IteratorNotEquals(StringMapTree.const_iterator* a, StringMapTree.const_iterator* _Right)
    {
        return !IteratorEquals(a, _Right);
    }

    /// <summary>
    /// Moves the right child up into _Wherenode's place. For node X with right child P and P's left
    /// child B, B becomes X's right child, P takes X's slot under X's old parent or as root, and X
    /// becomes P's left child.
    /// </summary>
    internal static void RotateLeft(StringMapTree* a, TreeNod._Node* _Wherenode)
    {
        var pivot = *RightOf(_Wherenode);
        *RightOf(_Wherenode) = *LeftOf(pivot);
        // B's parent link is updated only for a real node, so the shared nil node is not rewired.
        if (*IsNil(*LeftOf(pivot)) == 0)
        {
            *ParentOf(*LeftOf(pivot)) = _Wherenode;
        }

        *ParentOf(pivot) = *ParentOf(_Wherenode);
        if (_Wherenode == *Root(a))
        {
            *Root(a) = pivot;
        }
        else if (_Wherenode == *LeftOf(*ParentOf(_Wherenode)))
        {
            *LeftOf(*ParentOf(_Wherenode)) = pivot;
        }
        else
        {
            *RightOf(*ParentOf(_Wherenode)) = pivot;
        }

        *LeftOf(pivot) = _Wherenode;
        *ParentOf(_Wherenode) = pivot;
    }

    /// <summary>
    /// Mirror of RotateLeft: the left child rises, and its right subtree moves over to become
    /// _Wherenode's left subtree.
    /// </summary>
    internal static void RotateRight(StringMapTree* a, TreeNod._Node* _Wherenode)
    {
        var pivot = *LeftOf(_Wherenode);
        *LeftOf(_Wherenode) = *RightOf(pivot);
        if (*IsNil(*RightOf(pivot)) == 0)
        {
            *ParentOf(*RightOf(pivot)) = _Wherenode;
        }

        *ParentOf(pivot) = *ParentOf(_Wherenode);
        if (_Wherenode == *Root(a))
        {
            *Root(a) = pivot;
        }
        else if (_Wherenode == *RightOf(*ParentOf(_Wherenode)))
        {
            *RightOf(*ParentOf(_Wherenode)) = pivot;
        }
        else
        {
            *LeftOf(*ParentOf(_Wherenode)) = pivot;
        }

        *RightOf(pivot) = _Wherenode;
        *ParentOf(_Wherenode) = pivot;
    }

    internal static void DestroyNode(TreeNodeAllocator* a, TreeNod._Node* _Ptr) => DestroyObject(_Ptr);

    /// <summary>
    /// The container pointer must be non-null; a null one goes to the invalid-parameter handler
    /// before the iterator is linked to its container.
    /// </summary>
    internal static StringMapTree.const_iterator* InitConstIterator(StringMapTree.const_iterator* a, TreeNod._Node* _Pnode, StringMapTree* _Plist)
    {
        InitBidIterator((TreeIteratorBase*)a);
        a->_Ptr = _Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }

        SetIteratorContainer((_Iterator_base_aux*)a, (_Container_base_aux*)_Plist);
        return a;
    }

    internal static StringMapTree.const_iterator* Increment(StringMapTree.const_iterator* a)
    {
        IncrementIterator(a);
        return a;
    }

    internal static TreeNod._Node* NodeOf(StringMapTree.const_iterator* a) => a->_Ptr;

    internal static TreeIteratorBase* InitBidIterator(TreeIteratorBase* a)
    {
        InitIteratorBase((TreeIteratorCore*)a);
        return a;
    }

    internal static void DestroyPair(StringMapPair* a) => DestroyCString((CStringRef*)a);

    internal static TreeIteratorCore* InitIteratorBase(TreeIteratorCore* a)
    {
        ConstructIteratorBaseAux((_Iterator_base_aux*)a);
        return a;
    }

    /// <summary>
    /// Moves to the in-order successor. With a right subtree the successor is that subtree's
    /// minimum; otherwise it climbs while the current node is a right child, stopping at the first
    /// ancestor reached from its left or at the head.
    /// </summary>
    internal static void IncrementIterator(StringMapTree.const_iterator* a)
    {
        if (!HasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }

        // Incrementing the end iterator (the head) is rejected through the invalid-parameter
        // handler.
        if (*IsNil(a->_Ptr) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*IsNil(*RightOf(a->_Ptr)) == 0)
        {
            a->_Ptr = MinNode(*RightOf(a->_Ptr));
        }
        else
        {
            TreeNod._Node* pNode;
            while (true)
            {
                pNode = *ParentOf(a->_Ptr);
                if (*IsNil(pNode) != 0 || a->_Ptr != *RightOf(pNode))
                {
                    break;
                }

                a->_Ptr = pNode;
            }

            a->_Ptr = pNode;
        }
    }

    internal static TreeNodePtrAllocator* InitNodePointerAllocator(TreeNodePtrAllocator* a, StringMapPairAllocator* b) => a;

    internal static void DestroyPointer(TreeNod._Node** _Ptr)
    {
    }

    internal static TreeNodeAllocator* InitNodeAllocator(TreeNodeAllocator* a, StringMapPairAllocator* b) => a;

    /// <summary>
    /// Places a copy of the node pointer into the 4-byte slot at _Ptr via placement new; nothing is
    /// allocated.
    /// </summary>
    internal static void ConstructPointer(TreeNod._Node** _Ptr, TreeNod._Node** _Val)
    {
        TreeNod._Node** newPtr;
        var pointer = _Ptr;
        pointer = (TreeNod._Node**)@new(4u, pointer);
        if (pointer != null)
        {
            *pointer = *_Val;
            newPtr = pointer;
        }
        else
        {
            newPtr = default;
        }
    }

    internal static void DestroyObject(TreeNod._Node* _Ptr) => DestructNode(_Ptr, 0);

    internal static AuxContAllocator* InitEmptyBase(AuxContAllocator* a, StringMapPairAllocator* b) => a;

    /// <summary>
    /// Destroys the stored pair first; the node memory is deleted only when bit 1 of b is set, and
    /// DestroyObject passes 0, so it only destroys the value.
    /// </summary>
    internal static void* DestructNode(TreeNod._Node* a, uint b)
    {
        DestroyNodeMembers(a);
        if ((b & 1) != 0)
        {
            delete(a);
        }

        return a;
    }

    /// <summary>
    /// The pair lives at byte offset 12 of the node, the same offset ValueOf uses.
    /// </summary>
    internal static void DestroyNodeMembers(TreeNod._Node* a) => DestroyPair((StringMapPair*)((byte*)a + 12));

    internal static void PreLoadState(CWinAppEx* a)
    {
    }

    internal static void PreSaveState(CWinAppEx* a)
    {
    }

    internal static void LoadCustomState(CWinAppEx* a)
    {
    }

    internal static void SaveCustomState(CWinAppEx* a)
    {
    }

    internal static int OnWorkspaceIdle(CWinAppEx* a, CWnd* b)
    {
        return 0;
    }

    /// <summary>
    /// The same-address check keeps a byte swap with itself a no-op.
    /// </summary>
    internal static void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        if ((IntPtr)_Left != (IntPtr)_Right)
        {
            var num = *_Left;
            *_Left = *_Right;
            *_Right = num;
        }
    }

    internal static void UpdateWnd(CWnd* a) => UpdateWindow(a->m_hWnd);

    internal static void AcceptDroppedFiles(CWnd* a, int bAccept) => DragAcceptFiles(a->m_hWnd, bAccept);

    /// <summary>
    /// Sets the tooltip defaults: bold label and rounded corners off, description, icon, separator
    /// and theme on, maximum description width 200, and -1 in each colour field except the fill.
    /// </summary>
    internal static CMFCToolTipInfo* InitToolTipInfo(CMFCToolTipInfo* a)
    {
        a->m_bBoldLabel = 0;
        a->m_bDrawDescription = 1;
        a->m_bDrawIcon = 1;
        a->m_bRoundedCorners = 0;
        a->m_bDrawSeparator = 1;
        a->m_bVislManagerTheme = 1;
        a->m_clrFill = 0;
        a->m_nMaxDescrWidth = 200;
        a->m_clrFillGradient = -1;
        a->m_clrText = -1;
        a->m_clrBorder = -1;
        a->m_clrFillDefault = -1;
        a->m_clrTextDefault = -1;
        return a;
    }

    internal static HICON__* SetStaticIcon(CStatic* a, HICON__* hIcon) => (HICON__*)SendMessage(a->m_hWnd, 368u, (uint)hIcon, 0);

    /// <summary>
    /// The element pointer stored at byte offset 4 of the drag record is released.
    /// </summary>
    internal static void DestroyDrag(stDrag* a) => DeleteRubberElement((DevSdk.File.Element2dA**)((byte*)a + 4));

    internal static void CopyPaper(KReportDoc.CPaper* a, KReportDoc.CPaper* from) => AssignPaper(a, from);

    internal static void CopySnap(KReportDoc.CSnap* a, KReportDoc.CSnap* from) => AssignSnap(a, from);

    internal static void CopyDisp(KReportDoc.CDisp* a, KReportDoc.CDisp* from) => AssignDisp(a, from);

    /// <summary>
    /// Adds the element of every data unit to vecSelect; the count is re-read on each pass and each
    /// access is bounds-checked.
    /// </summary>
    internal static void SelectAllUnits(KReportDoc* a, Element2dVector* vecSelect)
    {
        for (var i = 0; (uint)i < DragCount(&a->vecDataExUnit); i++)
        {
            SelectDragElement(vecSelect, *DragAt(&a->vecDataExUnit, (uint)i));
        }
    }

    internal static void ClearDataUnits(KReportDoc* a) => ReleaseDragVector(&a->vecDataExUnit);

    internal static CRuntimeClass* GetDocRuntimeClass()
    {
        return GetDocumentBaseRuntimeClass();
    }

    internal static AFX_MSGMAP* GetDocMessageMap(KReportDoc* a)
    {
        return GetDocThisMessageMap();
    }

    internal static void DestroyUimg(DevSdk.File.Element2dUimg* a) => DestroyElement2dImage((DevSdk.File.Element2dImage*)a);

    /// <summary>
    /// Turns the common handler's result into 0 or 1.
    /// </summary>
    internal static int NewDocument(KReportDoc* a)
    {
        int result;
        if (OnNewDocumentCommon((DevSdk.Mfc.MFCDocumentCommon*)a) == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotInitialized(DevSdk.File.Element2dA* ptr)
    {
        // True only when the element's bInitialized field is zero.
        var result = (uint)ptr->bInitialized == 0U ? 1 : 0;
        return result != 0;
    }

    /// <summary>
    /// The loaded flag is cleared before opening, so the later check reflects only this load. The
    /// open returns 0 if the common open fails or no data was loaded; otherwise all views are
    /// updated and the main frame, if present, is notified.
    /// </summary>
    internal static int OpenDocument(KReportDoc* a, char* lpszPathName)
    {
        ClearDataLoaded(a);
        int result;
        if (OnOpenDocumentCommon((DevSdk.Mfc.MFCDocumentCommon*)a, lpszPathName) == 0)
        {
            result = 0;
        }
        else if (a->dataLoaded == 0)
        {
            result = 0;
        }
        else
        {
            CDocumentUpdateAllViews((CDocument*)a, 0, 0, 0);
            if (GetMainFrame() != null)
            {
                DoNothing(GetMainFrame());
            }

            result = 1;
        }

        return result;
    }

    internal static void DestroyDoc(KReportDoc* a)
    {
    }

    /// <summary>
    /// Each edit-mode setter stores its mode number, then empties the data units before flushing
    /// the view and resetting the properties window, so those two run after the list is emptied.
    /// </summary>
    internal static void SetEditFunc2(KReportDoc* a)
    {
        a->curEditFunc = 2;
        ClearDataUnits(a);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal static void SetEditFunc3(KReportDoc* a)
    {
        a->curEditFunc = 3;
        ClearDataUnits(a);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal static void SetEditFunc4(KReportDoc* a)
    {
        a->curEditFunc = 4;
        ClearDataUnits(a);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal static void SetEditFunc5(KReportDoc* a)
    {
        a->curEditFunc = 5;
        ClearDataUnits(a);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal static void SetEditFunc6(KReportDoc* a)
    {
        a->curEditFunc = 6;
        ClearDataUnits(a);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal static void SetEditFunc18(KReportDoc* a)
    {
        a->curEditFunc = 18;
        ClearDataUnits(a);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal static void SetEditFunc7(KReportDoc* a)
    {
        a->curEditFunc = 7;
        ClearDataUnits(a);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal static void SetEditFunc8(KReportDoc* a)
    {
        a->curEditFunc = 8;
        ClearDataUnits(a);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal static void SetEditFunc9(KReportDoc* a)
    {
        a->curEditFunc = 9;
        ClearDataUnits(a);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal static void SetEditFunc10(KReportDoc* a)
    {
        a->curEditFunc = 10;
        ClearDataUnits(a);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal static void SetEditFunc11(KReportDoc* a)
    {
        a->curEditFunc = 11;
        ClearDataUnits(a);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal static void SetEditFunc12(KReportDoc* a)
    {
        a->curEditFunc = 12;
        ClearDataUnits(a);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal static void SetEditFunc13(KReportDoc* a)
    {
        a->curEditFunc = 13;
        ClearDataUnits(a);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }

    internal static void SetEditFunc14(KReportDoc* a)
    {
        a->curEditFunc = 14;
        ClearDataUnits(a);
        FlushMfcView();
        ResetPropertiesWnd(GetMainFrame());
    }
}
