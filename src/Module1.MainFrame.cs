/*
 * Provides helpers for an MFC main frame, its panes, GDI+ drawing, a vector of combo-box pointers
 * and ribbon elements, working on raw struct layouts through fixed byte offsets. GDI+ wrappers
 * read the native handle from offset 0 of a Graphics, Matrix or Pen and pass the flat-API status
 * through SetGraphicsStatus or SetMatrixStatus. The vector code keeps first, last and capacity-end
 * pointers at offsets 12, 16 and 20 with the allocator at 8, and checks every position or iterator
 * move against those pointers before touching memory. Many ribbon and docking overrides return a
 * fixed value without reading their arguments. None of the helpers keeps static state; each reads
 * or writes only the objects passed to it.
 */
using Microsoft.VisualC;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	internal static Gdiplus.Status SetWorldTransform(Gdiplus.Graphics *graphics, Gdiplus.Matrix *matrix)
	{
		// The native Graphics and Matrix handles are the 4-byte values at offset 0 of each
		// wrapper; SetGraphicsStatus receives the flat-API result and its return is what callers
		// see.
		return Module1.SetGraphicsStatus(graphics, Module1.GdipSetWorldTransform(*(int*)graphics, *(int*)matrix));
	}

	internal static Gdiplus.Status SetPageUnit(Gdiplus.Graphics *graphics, Gdiplus.Unit unit)
	{
		return Module1.SetGraphicsStatus(graphics, Module1.GdipSetPageUnit(*(int*)graphics, unit));
	}

	/// <summary>
	/// Fills the four ints in order left, top, right, bottom at offsets 0, 4, 8 and 12, and returns
	/// the same pointer so the call can be chained.
	/// </summary>
	internal static CRect *SetRect(CRect *rect, int l, int t, int r, int b)
	{
		*(int*)rect = l;
		*(int*)((IntPtr)rect + 4) = t;
		*(int*)((IntPtr)rect + 8) = r;
		*(int*)((IntPtr)rect + 12) = b;
		return rect;
	}

	internal static int ReleaseWindowDC(CWnd *wnd, CDC *pDC)
	{
		// The window handle is read from offset 32 of the CWnd and the DC handle from offset 4 of
		// the CDC; ResetDeviceContext uses offset 8 of the CDC instead, so the two CDC fields are
		// not interchangeable here.
		return Module1.ReleaseDC(*(int*)((IntPtr)wnd + 32), *(int*)((IntPtr)pDC + 4));
	}

	internal static CDC *GetWindowDC(CWnd *wnd)
	{
		// The DC obtained here must later go back through ReleaseWindowDC with the same window.
		CDC *result = Module1.CDCFromHandle(Module1.GetDC(*(int*)((IntPtr)wnd + 32)));
		return result;
	}

	internal static Gdiplus.Status TranslateMatrix(Gdiplus.Matrix *matrix, float offsetX, float offsetY, Gdiplus.MatrixOrder order)
	{
		return Module1.SetMatrixStatus(matrix, Module1.GdipTranslateMatrix(*(int*)matrix, offsetX, offsetY, order));
	}

	internal static Gdiplus.Status ScaleMatrix(Gdiplus.Matrix *matrix, float scaleX, float scaleY, Gdiplus.MatrixOrder order)
	{
		return Module1.SetMatrixStatus(matrix, Module1.GdipScaleMatrix(*(int*)matrix, scaleX, scaleY, order));
	}

	internal static Gdiplus.Status ResetMatrix(Gdiplus.Matrix *matrix)
	{
		// Elements 1, 0, 0, 1, 0, 0 form the identity transform, so this discards any translation
		// or scaling set earlier by TranslateMatrix or ScaleMatrix.
		return Module1.SetMatrixStatus(matrix, Module1.GdipSetMatrixElements(*(int*)matrix, 1f, 0f, 0f, 1f, 0f, 0f));
	}

	internal static void SwapDoubles(double *_Left, double *_Right)
	{
		// When both pointers are the same address the swap is skipped; swapping through temp would
		// give the same result, so the check only avoids the writes.
		if (_Left != _Right)
		{
			double temp = *_Left;
			*_Left = *_Right;
			*_Right = temp;
		}
	}

	internal static int ResetDeviceContext(CDC *dc, _devicemodeW *lpDevMode)
	{
		int result;
		// The result is reduced to 1 for any non-null return from ResetDCW and 0 otherwise.
		if (Module1.ResetDCW(*(int*)((IntPtr)dc + 8), lpDevMode) != null)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal static Gdiplus.Status DrawLine(Gdiplus.Graphics *graphics, Gdiplus.Pen *pen, float x1, float y1, float x2, float y2)
	{
		return Module1.SetGraphicsStatus(graphics, Module1.GdipDrawLine(*(int*)graphics, *(int*)pen, x1, y1, x2, y2));
	}

	internal static Gdiplus.Status DrawLine(Gdiplus.Graphics *graphics, Gdiplus.Pen *pen, Gdiplus.PointF *pt1, Gdiplus.PointF *pt2)
	{
		// Each PointF holds X at offset 0 and Y at offset 4; the two points are unpacked and
		// forwarded to the float overload.
		return Module1.DrawLine(graphics, pen, *(float*)pt1, *(float*)((IntPtr)pt1 + 4), *(float*)pt2, *(float*)((IntPtr)pt2 + 4));
	}

	internal static Gdiplus.PointF *ZeroPoint(Gdiplus.PointF *point)
	{
		*(float*)((IntPtr)point + 4) = 0;
		*(float*)point = 0;
		return point;
	}

	internal static void DeletePen(Gdiplus.Pen *pen)
	{
		Module1.GdipDeletePen(*(int*)pen);
	}

	internal static Gdiplus.Pen *CreatePen(Gdiplus.Pen *pen, Gdiplus.Color *color, float width)
	{
		// The pen width is measured in world units, so it scales with the world transform set by
		// SetWorldTransform.
		Gdiplus.Unit unit = Gdiplus.Unit.UnitWorld;
		*(int*)pen = 0;
		*(int*)((IntPtr)pen + 4) = (int)Module1.GdipCreatePen1(Module1.GetColorArgb(color), width, unit, (Gdiplus.GpPen**)pen);
		return pen;
	}

	internal static KReportDoc *GetReportDoc(KReportView *view)
	{
		// The document pointer is stored as a 4-byte value at offset 84 of the view.
		KReportDoc *result = (KReportDoc*)(*(int*)((IntPtr)view + 84));
		return result;
	}

	internal static void *PrepareMatrix(Gdiplus.Matrix *matrix, uint flags)
	{
		// The native matrix is always destroyed; only bit 0 of flags decides whether the matrix
		// storage itself is also freed, and other bits are ignored. The same address is returned
		// either way.
		Module1.DestroyMatrix(matrix);
		if ((flags & 1U) != 0U)
		{
			Module1.FreeObject(matrix);
		}
		return matrix;
	}

	internal static Gdiplus.Status SetMatrixElements(Gdiplus.Matrix *matrix, float m11, float m12, float m21, float m22, float dx, float dy)
	{
		return Module1.SetMatrixStatus(matrix, Module1.GdipSetMatrixElements(*(int*)matrix, m11, m12, m21, m22, dx, dy));
	}

	internal static Gdiplus.Matrix *InitFromNativeMatrix(Gdiplus.Matrix *matrix, Gdiplus.Matrix *nativeMatrix)
	{
		*(int*)((IntPtr)matrix + 4) = 0;
		Module1.SetNativeMatrix(matrix, nativeMatrix);
		return matrix;
	}

	internal static void ResetPropertiesWnd(CMainFrame *frame)
	{
		// Offset 45988 of the frame holds the properties pane; LoadFrameIcons, ShowPropertiesPane
		// and HidePropertiesPane reach it through the same offset.
		Module1.ResetPropertyList((CPropertiesWnd*)((IntPtr)frame + 45988));
	}

	internal static void DoNothing(CMainFrame *frame)
	{
	}

	internal static CRuntimeClass *GetRuntimeClass()
	{
		CRuntimeClass *result = Module1.GetBaseRuntimeClass();
		return result;
	}

	internal static AFX_MSGMAP *GetMessageMap(CMainFrame *frame)
	{
		AFX_MSGMAP *result = Module1.GetMainFrameMessageMap();
		return result;
	}

	internal static void SetFrameMenu(CMainFrame *frame, CMenu *pMenu)
	{
		Module1.SetBaseFrameMenu((CFrameWnd*)frame, pMenu);
	}

	internal static void InitializeFrame(CMainFrame *frame)
	{
		Module1.InitializeFrameCore(frame);
	}

	internal static void LoadFrameIcons(CMainFrame *frame, int bHiColorIcons)
	{
		ushort iconId;
		// A non-zero flag picks resource 256 and zero picks 255.
		if (bHiColorIcons != 0)
		{
			iconId = 256;
		}
		else
		{
			iconId = 255;
		}
		// The icon size comes from two system metrics, so the loaded image follows the display
		// settings rather than the resource's own size.
		HICON__* icon = (HICON__*)Module1.LoadImageW(Module1.AfxGetResourceHandle(), iconId, 1U, Module1.GetSystemMetrics(49), Module1.GetSystemMetrics(50), 0U);
		Module1.SetWindowIcon((CWnd*)((IntPtr)frame + 45988), icon, 0);
		// Tab icons are refreshed after the pane icon is set so the frame's tabs pick up the new
		// icon.
		Module1.RefreshTabIcons((CMDIFrameWndEx*)frame);
	}

	internal static void ShowPropertiesPane(CMainFrame *frame)
	{
		Module1.ShowWnd((CWnd*)((IntPtr)frame + 45988), 5);
		// The layout update follows the visibility change in both Show and HidePropertiesPane; the
		// two differ only in the command passed to ShowWnd.
		Module1.UpdatePaneLayout((CMDIFrameWndEx*)frame, (CBasePane*)((IntPtr)frame + 45988), 0U, 0);
	}

	internal static void HidePropertiesPane(CMainFrame *frame)
	{
		Module1.ShowWnd((CWnd*)((IntPtr)frame + 45988), 0);
		Module1.UpdatePaneLayout((CMDIFrameWndEx*)frame, (CBasePane*)((IntPtr)frame + 45988), 0U, 0);
	}

	internal static void RecalcDockLayout(CMainFrame *frame)
	{
		Module1.RecalcFrameLayout((CMDIFrameWndEx*)frame);
	}

	internal static int OnCreateClient(CMainFrame *frame, tagCREATESTRUCTW *cs)
	{
		int result;
		// Returns 0 when BasePreCreateWindow returns 0, and 1 for any non-zero result.
		if (Module1.BasePreCreateWindow((CMDIFrameWndEx*)frame, cs) == 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	internal static void ToggleDockBar1(CMainFrame *frame)
	{
		// The eight ToggleDockBar methods are identical except for the bar offset, which starts at
		// 31508 and grows by 188 per bar (31508, 31696, … 32824). A visible bar is hidden with 0
		// and a hidden one shown with 1.
		if (Module1.IsBarShown((CWnd*)((IntPtr)frame + 31508)) != 0)
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 31508), 0, 0);
		}
		else
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 31508), 1, 0);
		}
	}

	internal static void ToggleDockBar2(CMainFrame *frame)
	{
		if (Module1.IsBarShown((CWnd*)((IntPtr)frame + 31696)) != 0)
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 31696), 0, 0);
		}
		else
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 31696), 1, 0);
		}
	}

	internal static void ToggleDockBar3(CMainFrame *frame)
	{
		if (Module1.IsBarShown((CWnd*)((IntPtr)frame + 31884)) != 0)
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 31884), 0, 0);
		}
		else
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 31884), 1, 0);
		}
	}

	internal static void ToggleDockBar4(CMainFrame *frame)
	{
		if (Module1.IsBarShown((CWnd*)((IntPtr)frame + 32072)) != 0)
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 32072), 0, 0);
		}
		else
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 32072), 1, 0);
		}
	}

	internal static void ToggleDockBar5(CMainFrame *frame)
	{
		if (Module1.IsBarShown((CWnd*)((IntPtr)frame + 32260)) != 0)
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 32260), 0, 0);
		}
		else
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 32260), 1, 0);
		}
	}

	internal static void ToggleDockBar6(CMainFrame *frame)
	{
		if (Module1.IsBarShown((CWnd*)((IntPtr)frame + 32448)) != 0)
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 32448), 0, 0);
		}
		else
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 32448), 1, 0);
		}
	}

	internal static void ToggleDockBar7(CMainFrame *frame)
	{
		if (Module1.IsBarShown((CWnd*)((IntPtr)frame + 32636)) != 0)
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 32636), 0, 0);
		}
		else
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 32636), 1, 0);
		}
	}

	internal static void ToggleDockBar8(CMainFrame *frame)
	{
		if (Module1.IsBarShown((CWnd*)((IntPtr)frame + 32824)) != 0)
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 32824), 0, 0);
		}
		else
		{
			Module1.ShowControlBar((CFrameWnd*)frame, (CControlBar*)((IntPtr)frame + 32824), 1, 0);
		}
	}

	internal static void OnWindowStateChanged(CMainFrame *frame, uint nState, CWnd *pWndOther, int bMinimized)
	{
		// The base activation handler runs first; the active report document is refreshed
		// afterwards, and only when one exists.
		Module1.BaseOnActivate((CMDIFrameWndEx*)frame, nState, pWndOther, bMinimized);
		KReportDoc *kReportDoc = Module1.GetActiveReportDoc();
		if (kReportDoc != null)
		{
			Module1.RefreshReportDoc(kReportDoc);
		}
	}

	internal static void ForwardMouseInput(CMainFrame *frame, uint nFlags, CPoint point)
	{
		Module1.OnWindowMouseEvent((CWnd*)frame, nFlags, point);
	}

	/// <summary>
	/// Elements are 8-byte doubles, so position 3 is 24 bytes past the first pointer at offset 12.
	/// The bound compared against comes from GetDoubleCount.
	/// </summary>
	internal static double *ElementAtChecked(std.DoubleVector *vector, uint _Pos)
	{
		// Any position at or past the count, including every position on an empty vector, goes to
		// _invalid_parameter_noinfo before the address is formed.
		if (_Pos >= Module1.GetDoubleCount(vector))
		{
			Module1._invalid_parameter_noinfo();
		}
		return (double*)(*(int*)((IntPtr)vector + 12) + (int)(_Pos * 8U));
	}

	internal static uint GetSize(std.ComboBoxVector *vector)
	{
		// Size is the used span in bytes shifted right by 2, since each element is a 4-byte
		// pointer; first 0x1000 and last 0x100C give 3.
		return (uint)(*(int*)((IntPtr)vector + 16) - *(int*)((IntPtr)vector + 12) >> 2);
	}

	internal static DevSdk.Ct.ComboBoxExEx **GetComboBoxAt(std.ComboBoxVector *vector, uint _Pos)
	{
		if (_Pos >= Module1.GetSize(vector))
		{
			Module1._invalid_parameter_noinfo();
		}
		// Slots are 4 bytes wide, so position 2 is first + 8. The pointer to the slot is returned,
		// not the combo box it holds.
		return (DevSdk.Ct.ComboBoxExEx**)(*(int*)((IntPtr)vector + 12) + (int)(_Pos * 4U));
	}

	internal static void ClearContainer(std.ComboBoxContainer *container)
	{
		Module1.TidyContainer((std.ComboBoxContainerBase*)container);
	}

	internal static uint GetLength(std.ComboBoxVector *vector)
	{
		uint result;
		// This returns capacity, not size: the span to the capacity end at offset 20. A null first
		// pointer yields 0 without subtracting.
		if (*(int*)((IntPtr)vector + 12) == 0)
		{
			result = 0U;
		}
		else
		{
			result = (uint)(*(int*)((IntPtr)vector + 20) - *(int*)((IntPtr)vector + 12) >> 2);
		}
		return result;
	}

	internal static std.ComboBoxIterator *GetEndIterator(std.ComboBoxVector *vector, std.ComboBoxIterator *iterator)
	{
		// The end iterator is built from the last-used pointer at offset 16; SetIteratorPointer
		// accepts that address because its upper bound is inclusive.
		Module1.InitIterator(iterator, (DevSdk.Ct.ComboBoxExEx**)(*(int*)((IntPtr)vector + 16)), (std._Container_base_aux*)vector);
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AllocateCapacity(std.ComboBoxVector *vector, uint _Capacity)
	{
		*(int*)((IntPtr)vector + 12) = 0;
		*(int*)((IntPtr)vector + 16) = 0;
		*(int*)((IntPtr)vector + 20) = 0;
		bool result;
		if (_Capacity == 0U)
		{
			result = false;
		}
		else
		{
			// Requests above MaxAllocationCount go to ThrowLengthError before any allocation.
			if (Module1.GetMaxSize(vector) < _Capacity)
			{
				Module1.ThrowLengthError();
			}
			else
			{
				*(int*)((IntPtr)vector + 12) = (int)Module1.AllocateBuffer((std.ComboBoxAllocator*)((IntPtr)vector + 8), _Capacity);
				*(int*)((IntPtr)vector + 16) = *(int*)((IntPtr)vector + 12);
				*(int*)((IntPtr)vector + 20) = *(int*)((IntPtr)vector + 12) + (int)_Capacity * 4;
			}
			result = true;
		}
		return result;
	}

	internal static void ReleaseBuffer(std.ComboBoxVector *vector)
	{
		// A vector with a null buffer skips destruction and deallocation, but the three pointers
		// are still cleared, so a second call is harmless.
		if (*(int*)((IntPtr)vector + 12) != 0)
		{
			Module1.DestroyRange(vector, (DevSdk.Ct.ComboBoxExEx**)(*(int*)((IntPtr)vector + 12)), (DevSdk.Ct.ComboBoxExEx**)(*(int*)((IntPtr)vector + 16)));
			// The element count handed to DeallocateBuffer is the capacity, from offset 20, not
			// the size; DeallocateBuffer ignores it and deletes the block.
			Module1.DeallocateBuffer((std.ComboBoxAllocator*)((IntPtr)vector + 8), (DevSdk.Ct.ComboBoxExEx**)(*(int*)((IntPtr)vector + 12)), (uint)(*(int*)((IntPtr)vector + 20) - *(int*)((IntPtr)vector + 12) >> 2));
		}
		*(int*)((IntPtr)vector + 12) = 0;
		*(int*)((IntPtr)vector + 16) = 0;
		*(int*)((IntPtr)vector + 20) = 0;
	}

	internal unsafe static DevSdk.Ct.ComboBoxExEx **UninitializedFillN(std.ComboBoxVector *vector, DevSdk.Ct.ComboBoxExEx **_Ptr, uint _Count, DevSdk.Ct.ComboBoxExEx **_Val)
	{
		Module1.UninitializedFill(_Ptr, _Count, _Val, (std.ComboBoxAllocator*)((IntPtr)vector + 8));
		// Returns the address just past the filled run: _Count 3 from 0x2000 gives 0x200C.
		return (DevSdk.Ct.ComboBoxExEx**)((IntPtr)_Ptr + (int)(_Count * 4U));
	}

	internal static std.ComboBoxAllocator *GetAllocator(std.ComboBoxAllocator *allocator)
	{
		return allocator;
	}

	[SpecialName]
	internal static std.ComboBoxAllocator *CopyAllocator(std.ComboBoxAllocator *allocator, std.ComboBoxAllocator *other)
	{
		return allocator;
	}

	internal static std.ComboBoxIterator *GetBeginIterator(std.ComboBoxVector *vector, std.ComboBoxIterator *iterator)
	{
		Module1.InitIterator(iterator, (DevSdk.Ct.ComboBoxExEx**)(*(int*)((IntPtr)vector + 12)), (std._Container_base_aux*)vector);
		return iterator;
	}

	internal static uint GetMaxSize(std.ComboBoxVector *vector)
	{
		return Module1.MaxAllocationCount((std.ComboBoxAllocator*)((IntPtr)vector + 8));
	}

	internal unsafe static void DestroyRange(std.ComboBoxVector *vector, DevSdk.Ct.ComboBoxExEx **_First, DevSdk.Ct.ComboBoxExEx **_Last)
	{
		// DestroyTrivialRange has an empty body, so destroying stored pointers does nothing to the
		// combo boxes they point to.
		Module1.DestroyTrivialRange(_First, _Last, (std.ComboBoxAllocator*)((IntPtr)vector + 8), default);
	}

	internal static void DeallocateBuffer(std.ComboBoxAllocator *allocator, DevSdk.Ct.ComboBoxExEx **_Ptr, uint count)
	{
		Module1.@delete(_Ptr);
	}

	internal static DevSdk.Ct.ComboBoxExEx **AllocateBuffer(std.ComboBoxAllocator *allocator, uint _Count)
	{
		// The allocator argument is not read; every buffer comes from AllocateComboBoxPointers.
		return Module1.AllocateComboBoxPointers(_Count, 0);
	}

	internal static std.ComboBoxIterator *InitIterator(std.ComboBoxIterator *iterator, DevSdk.Ct.ComboBoxExEx **_Ptr, std._Container_base_aux *_Pvector)
	{
		Module1.SetIteratorPointer((std.ComboBoxConstIterator*)iterator, _Ptr, _Pvector);
		return iterator;
	}

	internal static int IteratorDifference(std.ComboBoxConstIterator *iterator, std.ComboBoxConstIterator *_Right)
	{
		// Both checks must pass: the left iterator needs a container, and IteratorsEqual must hold
		// for the pair, otherwise _invalid_parameter_noinfo is called.
		if (!Module1.HasContainer((std._Iterator_base_aux*)iterator) || !Module1.IteratorsEqual((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
		{
			Module1._invalid_parameter_noinfo();
		}
		// The stored pointers at offset 4 are subtracted and shifted right by 2, so iterators 12
		// bytes apart differ by 3.
		return *(int*)((IntPtr)iterator + 4) - *(int*)((IntPtr)_Right + 4) >> 2;
	}

	internal static uint MaxAllocationCount(std.ComboBoxAllocator *allocator)
	{
		// The limit is a constant, so the lower clamp to 1 never changes it; 4 × 1073741823 =
		// 4294967292 still fits in a uint byte count.
		uint result = 1073741823U;
		if (result < 1U)
		{
			result = 1U;
		}
		return result;
	}

	internal unsafe static std.ComboBoxIterator *OffsetIterator(std.ComboBoxIterator *iterator, int _Off)
	{
		Module1.AdvanceIterator((std.ComboBoxConstIterator*)iterator, _Off);
		return iterator;
	}

	internal static std.ComboBoxConstIterator *SetIteratorPointer(std.ComboBoxConstIterator *iterator, DevSdk.Ct.ComboBoxExEx **_Ptr, std._Container_base_aux *_Pvector)
	{
		Module1.ResetIterator((std.ComboBoxRandomIterator*)iterator);
		// The pointer must lie in the closed range from first (offset 12) to last (offset 16) of a
		// non-null container; one past the last element is allowed so end iterators work.
		if (_Pvector == null || (uint)(*(int*)((IntPtr)_Pvector + 12)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((IntPtr)_Pvector + 16)))
		{
			Module1._invalid_parameter_noinfo();
		}
		// The iterator is reset and attached to its container before its pointer field at offset 4
		// is written.
		Module1.AttachToContainer((std._Iterator_base_aux*)iterator, _Pvector);
		*(int*)((IntPtr)iterator + 4) = (int)_Ptr;
		return iterator;
	}

	internal static std.ComboBoxRandomIterator *ResetIterator(std.ComboBoxRandomIterator *iterator)
	{
		Module1.ResetIteratorBase((std.ComboBoxIteratorBase*)iterator);
		return iterator;
	}

	internal static std.ComboBoxIteratorBase *ResetIteratorBase(std.ComboBoxIteratorBase *iterator)
	{
		Module1.InitIteratorBaseAux((std._Iterator_base_aux*)iterator);
		return iterator;
	}

	internal static std.ComboBoxConstIterator *AdvanceIterator(std.ComboBoxConstIterator *iterator, int _Off)
	{
		if (!Module1.HasContainer((std._Iterator_base_aux*)iterator))
		{
			Module1._invalid_parameter_noinfo();
		}
		// The moved address is compared against the container's first and last in unsigned
		// arithmetic, so stepping to exactly last is allowed but one step past it, or before
		// first, is rejected.
		if ((uint)(*(int*)((IntPtr)iterator + 4) + _Off * 4) > (uint)(*(int*)((IntPtr)Module1.GetIteratorContainer((std._Iterator_base_aux*)iterator) + 16)) || (uint)(*(int*)((IntPtr)iterator + 4) + _Off * 4) < (uint)(*(int*)((IntPtr)Module1.GetIteratorContainer((std._Iterator_base_aux*)iterator) + 12)))
		{
			Module1._invalid_parameter_noinfo();
		}
		*(int*)((IntPtr)iterator + 4) += _Off * 4;
		return iterator;
	}

	internal unsafe static DevSdk.Ct.ComboBoxExEx **CopyRangeInto(std.ComboBoxVector *vector, DevSdk.Ct.ComboBoxExEx **_First, DevSdk.Ct.ComboBoxExEx **_Last, DevSdk.Ct.ComboBoxExEx **_Ptr)
	{
		return Module1.UninitializedCopy(_First, _Last, _Ptr, (std.ComboBoxAllocator*)((IntPtr)vector + 8));
	}

	internal unsafe static std.AuxContAllocator *GetSelf(std.AuxContAllocator *self, std.ComboBoxAllocator *allocator)
	{
		return self;
	}

	internal static std._Scalar_ptr_iterator_tag GetScalarIteratorTag(DevSdk.Ct.ComboBoxExEx ***first, DevSdk.Ct.ComboBoxExEx ***last)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	internal static void FillRangeChecked(DevSdk.Ct.ComboBoxExEx **_First, uint _Count, DevSdk.Ct.ComboBoxExEx **_Val, std.ComboBoxAllocator *allocator, std._Scalar_ptr_iterator_tag iteratorTag, std._Range_checked_iterator_tag checkedTag)
	{
		Module1.FillN(_First, _Count, _Val);
	}

	internal unsafe static void DestroyTrivialRange(DevSdk.Ct.ComboBoxExEx **_First, DevSdk.Ct.ComboBoxExEx **_Last, std.ComboBoxAllocator *_Al, std._Scalar_ptr_iterator_tag iteratorTag)
	{
	}

	internal static DevSdk.Ct.ComboBoxExEx **UnwrapIterator(DevSdk.Ct.ComboBoxExEx ***_It)
	{
		return Module1.DerefIterator(_It, default(std._Unchanged_checked_iterator_base_type_tag));
	}

	internal static void FillRange(DevSdk.Ct.ComboBoxExEx **_First, DevSdk.Ct.ComboBoxExEx **_Last, DevSdk.Ct.ComboBoxExEx **_Val)
	{
		// Copies the 4-byte pointer value, not the pointed-to object, into every slot from _First
		// up to but not including _Last; equal bounds write nothing.
		while (_First != _Last)
		{
			*(int*)_First = *(int*)_Val;
			_First = (DevSdk.Ct.ComboBoxExEx**)((IntPtr)_First + 4);
		}
	}

	internal static std.random_access_iterator_tag *GetRandomAccessTag(std.random_access_iterator_tag *tag, DevSdk.Ct.ComboBoxExEx ***first, DevSdk.Ct.ComboBoxExEx ***last)
	{
		return tag;
	}

	internal static std._Undefined_move_tag GetUndefinedMoveTag(DevSdk.Ct.ComboBoxExEx ***iterator)
	{
		return default(std._Undefined_move_tag);
	}

	internal static DevSdk.Ct.ComboBoxExEx **MoveRangeChecked(DevSdk.Ct.ComboBoxExEx **_First, DevSdk.Ct.ComboBoxExEx **_Last, DevSdk.Ct.ComboBoxExEx **_Dest, std.ComboBoxAllocator *_Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
	{
		return Module1.UninitializedMove(_First, _Last, _Dest, _Al);
	}

	internal static DevSdk.Ct.ComboBoxExEx **DerefIterator(DevSdk.Ct.ComboBoxExEx ***_It, std._Unchanged_checked_iterator_base_type_tag baseTypeTag)
	{
		// Reads the raw pointer stored in the iterator slot without any range check.
		return (DevSdk.Ct.ComboBoxExEx**)(*(int*)_It);
	}

	internal static DevSdk.Ct.ComboBoxExEx **MoveBackwardRange(DevSdk.Ct.ComboBoxExEx **_First, DevSdk.Ct.ComboBoxExEx **_Last, DevSdk.Ct.ComboBoxExEx **_Dest, std.random_access_iterator_tag categoryTag, std._Scalar_ptr_iterator_tag iteratorTag, std._Range_checked_iterator_tag checkedTag)
	{
		// count is the number of 4-byte elements in the source; _Dest marks the end of the
		// destination, so the copy starts count * 4 bytes before it.
		int count = (int)_Last - (int)_First >> 2;
		DevSdk.Ct.ComboBoxExEx** ptr = (DevSdk.Ct.ComboBoxExEx**)((IntPtr)_Dest - count * 4);
		if (count > 0)
		{
			// memmove_s handles overlapping ranges, which is what lets a range shift right within
			// one buffer. Empty or reversed ranges skip the call and return _Dest minus the count
			// (for an empty range, _Dest itself).
			Module1.memmove_s(ptr, (uint)(count * 4), _First, (uint)(count * 4));
		}
		return ptr;
	}

	internal static std.random_access_iterator_tag *GetRandomAccessTagRef(std.random_access_iterator_tag *tag, DevSdk.Ct.ComboBoxExEx ***iterator)
	{
		return tag;
	}

	internal static void FillCount(DevSdk.Ct.ComboBoxExEx **_First, uint _Count, DevSdk.Ct.ComboBoxExEx **_Val, std._Range_checked_iterator_tag checkedTag)
	{
		// Writes exactly _Count slots, so the caller must provide room for all of them; zero
		// writes nothing.
		while (_Count != 0U)
		{
			*(int*)_First = *(int*)_Val;
			_Count -= 1U;
			_First = (DevSdk.Ct.ComboBoxExEx**)((IntPtr)_First + 4);
		}
	}

	internal static DevSdk.Ct.ComboBoxExEx **MoveForwardRange(DevSdk.Ct.ComboBoxExEx **_First, DevSdk.Ct.ComboBoxExEx **_Last, DevSdk.Ct.ComboBoxExEx **_Dest, std.ComboBoxAllocator *allocator, std._Scalar_ptr_iterator_tag iteratorTag, std._Range_checked_iterator_tag checkedTag)
	{
		// The byte difference is shifted to an element count; the return is the address just past
		// the last element written, e.g. 2 elements to 0x3000 returns 0x3008.
		uint count = (uint)((int)_Last - (int)_First >> 2);
		if (count > 0U)
		{
			Module1.memmove_s(_Dest, count * 4U, _First, count * 4U);
		}
		return (DevSdk.Ct.ComboBoxExEx**)((IntPtr)_Dest + (int)(count * 4U));
	}

	internal static int CanDockPane(CMDIFrameWndEx *frame, CDockablePane *pane)
	{
		// Returns 1 regardless of its arguments; the checked block has no effect on a constant.
		checked
		{
			return 1;
		}
	}

	internal static int CanDockFrame(CMDIFrameWndEx *frame, CPaneFrameWnd *paneFrame)
	{
		checked
		{
			return 1;
		}
	}

	internal static int AllowPopupDocking(CMDIFrameWndEx *frame, CMFCPopupMenu *menu, CPane *pane)
	{
		checked
		{
			return 1;
		}
	}

	internal static void DrawPopupBorder(CMDIFrameWndEx *frame, CDC *dc, CMFCPopupMenu *menu, CRect *rect)
	{
	}

	internal static void AdjustClientRect(CMDIFrameWndEx *frame, CRect *rectClient, CRect *rectBounds)
	{
	}

	/// <summary>
	/// Returns 0 for every frame and DC.
	/// </summary>
	internal static int IsBackdropEnabled(CMDIFrameWndEx *frame, CDC *dc)
	{
		checked
		{
			return 0;
		}
	}

	internal static int CanShowButtonTip(CMDIFrameWndEx *frame, CMFCToolBarButton *button, ATL.CStringRef *tipText)
	{
		checked
		{
			return 0;
		}
	}

	internal static int CanUpdateTooltipInfo(CMDIFrameWndEx *frame, CMFCToolBarButton *button, tagTOOLINFOW *toolInfo)
	{
		checked
		{
			return 0;
		}
	}

	internal static int ShowToolbarMenu(CMDIFrameWndEx *frame, CMFCPopupMenu *pMenuPane, uint uiToolbarID)
	{
		// The frame implementation object sits at offset 788 of the frame; the menu is shown there
		// and the method reports 1 whether or not anything was added.
		Module1.ShowToolbarCustomizeMenu((CFrameImpl*)((IntPtr)frame + 788), pMenuPane, uiToolbarID);
		checked
		{
			return 1;
		}
	}

	internal static int GetFrameFlags(CMDIFrameWndEx *frame)
	{
		// Returns the raw int at offset 268 without interpreting any bits.
		return *(int*)((IntPtr)frame + 268);
	}

	internal static int IsBarShown(CWnd *wnd)
	{
		// Uses the window handle at offset 32, the same field the DC helpers read.
		return Module1.IsWindowVisible(*(int*)((IntPtr)wnd + 32));
	}

	internal static void GetWindowBounds(CWnd *wnd, tagRECT *lpRect)
	{
		Module1.GetWindowRect(*(int*)((IntPtr)wnd + 32), lpRect);
	}

	internal static HINSTANCE__ *AfxGetResourceHandle()
	{
		// The resource handle is the 4-byte field at offset 12 of the module state.
		return (HINSTANCE__*)(*(int*)((IntPtr)Module1.AfxGetModuleState() + 12));
	}

	internal static uint SetPaletteColors(CPalette *palette, uint nStartIndex, uint nNumEntries, tagPALETTEENTRY *lpPaletteColors)
	{
		// The palette handle sits at offset 4 of the CPalette wrapper; ResizePaletteEntries reads
		// the same slot.
		return Module1.SetPaletteEntries(*(int*)((IntPtr)palette + 4), nStartIndex, nNumEntries, lpPaletteColors);
	}

	internal static int ResizePaletteEntries(CPalette *palette, uint nNumEntries)
	{
		return Module1.ResizePalette(*(int*)((IntPtr)palette + 4), nNumEntries);
	}

	internal static int CreatePaletteFromLog(CPalette *palette, tagLOGPALETTE *lpLogPalette)
	{
		// The new palette handle is attached to the wrapper through AttachGdiObject, which decides
		// the method's return value.
		return Module1.AttachGdiObject((CGdiObject*)palette, Module1.CreatePalette(lpLogPalette));
	}

	internal static void ResetRibbonButton(DevSdk.Mfc.RibbonButton *button)
	{
		Module1.ResetRibbonButtonBase((CMFCRibbonButton*)button);
	}

	internal static int GetRibbonLeft(CMFCRibbonBaseElement *element)
	{
		// The four geometry getters read consecutive ints at offsets 112, 116, 120 and 124.
		return *(int*)((IntPtr)element + 112);
	}

	internal static int GetRibbonTop(CMFCRibbonBaseElement *element)
	{
		return *(int*)((IntPtr)element + 116);
	}

	internal static int GetRibbonWidth(CMFCRibbonBaseElement *element)
	{
		return *(int*)((IntPtr)element + 120);
	}

	internal static int GetRibbonHeight(CMFCRibbonBaseElement *element)
	{
		return *(int*)((IntPtr)element + 124);
	}

	internal static int GetRibbonKind(CMFCRibbonBaseElement *element)
	{
		return *(int*)((IntPtr)element + 132);
	}

	internal static int IsRibbonButtonEnabled(CMFCRibbonButton *button)
	{
		int result;
		// Reports disabled (0) only when the field at 148 is zero and either the field at 224 is
		// negative or the field at 220 is non-negative; with 148 = 0, 224 = 5 and 220 = −1 both
		// inner tests fail, so the result is 1.
		if (*(int*)((IntPtr)button + 148) == 0 && (*(int*)((IntPtr)button + 224) < 0 || *(int*)((IntPtr)button + 220) >= 0))
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	internal static int IsRibbonButtonDetached(CMFCRibbonButton *button)
	{
		int result;
		// Returns 1 when the string at offset 4 is non-empty.
		if (!Module1.IsStringEmpty((ATL.CStringText*)((IntPtr)button + 4)))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal static int IsElementHighlighted(CMFCRibbonBaseElement *element)
	{
		checked
		{
			return 0;
		}
	}

	internal static int IsElementVisible(CMFCRibbonBaseElement *element)
	{
		checked
		{
			return 1;
		}
	}

	internal static void SetElementState(CMFCRibbonBaseElement *element, int state)
	{
	}

	internal static int GetSlotCount(RibbonElementArray *array)
	{
		return *(int*)((IntPtr)array + 8);
	}

	internal static int HasMenuItems(CMFCRibbonButton *button)
	{
		int result;
		// Reports no items only when the field at 240 is zero and the element array at offset 328
		// holds no slots; the slot count is read from offset 8 of that array.
		if (*(int*)((IntPtr)button + 240) == 0 && Module1.GetSlotCount((RibbonElementArray*)((IntPtr)button + 328)) <= 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	internal static int IsElementCollapsed(CMFCRibbonBaseElement *element)
	{
		checked
		{
			return 0;
		}
	}

	internal static uint GetElementId(CMFCRibbonBaseElement *element)
	{
		// GetElementOrdinal reads the same offset 72, so the two methods always return the same
		// value.
		return (uint)(*(int*)((IntPtr)element + 72));
	}

	internal static int TryGetElementKey(CMFCRibbonBaseElement *element, int *key)
	{
		checked
		{
			return 0;
		}
	}

	internal static int IsElementDefault(CMFCRibbonBaseElement *element)
	{
		checked
		{
			return 0;
		}
	}

	internal static int IsElementLocked(CMFCRibbonBaseElement *element)
	{
		checked
		{
			return 0;
		}
	}

	internal static void ClearElementHover(CMFCRibbonBaseElement *element)
	{
	}

	internal static int CanElementExpand(CMFCRibbonBaseElement *element)
	{
		checked
		{
			return 1;
		}
	}

	internal static uint GetElementOrdinal(CMFCRibbonBaseElement *element)
	{
		return (uint)(*(int*)((IntPtr)element + 72));
	}

	internal static void ResetElementLayout(CMFCRibbonBaseElement *element)
	{
	}

	internal static int ProcessElementCommand(CMFCRibbonBaseElement *element, uint command)
	{
		checked
		{
			return 0;
		}
	}

	internal static void SetElementAlignment(CMFCRibbonBaseElement *element, int alignment)
	{
	}

	internal static int IsElementAtRoot(CMFCRibbonBaseElement *element)
	{
		int result;
		// An element counts as at the root only when the pointer-sized field at offset 40 is zero.
		if (*(int*)((IntPtr)element + 40) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal static void AddElementToPanelMenu(CMFCRibbonBaseElement *element, CMFCRibbonPanelMenuBar *menuBar, CMFCRibbonBaseElement *other)
	{
	}

	internal static int IsElementRemovable(CMFCRibbonBaseElement *element)
	{
		checked
		{
			return 0;
		}
	}

	internal static void SetElementOrigin(CMFCRibbonBaseElement *element, CPoint origin)
	{
	}

	internal static void SetElementWidthValue(CMFCRibbonBaseElement *element, int width)
	{
	}

	internal static void SetElementHeightValue(CMFCRibbonBaseElement *element, int height)
	{
	}

	internal static void SetElementTextMargin(CMFCRibbonBaseElement *element, int margin)
	{
	}

	internal static void SetElementIconMargin(CMFCRibbonBaseElement *element, int margin)
	{
	}

	internal static int HandleElementKey(CMFCRibbonBaseElement *element, uint key)
	{
		checked
		{
			return 0;
		}
	}

	internal static int IsButtonChecked(CMFCRibbonButton *button)
	{
		checked
		{
			return 0;
		}
	}

	internal static int IsButtonPressed(CMFCRibbonButton *button)
	{
		checked
		{
			return 0;
		}
	}

	internal static int GetElementGroupId(CMFCRibbonBaseElement *element)
	{
		// Reads the int at offset 108, just before the geometry fields starting at 112.
		return *(int*)((IntPtr)element + 108);
	}

	internal static int GetButtonIconIndex(CMFCRibbonButton *button)
	{
		return *(int*)((IntPtr)button + 284);
	}

	internal static int CanButtonDrag(CMFCRibbonButton *button)
	{
		checked
		{
			return 1;
		}
	}

	internal static int CanButtonExecute(CMFCRibbonButton *button)
	{
		checked
		{
			return 1;
		}
	}

	internal static int GetButtonCommandId(CMFCRibbonButton *button)
	{
		// The command id is the int at offset 180 of the button, separate from the element id at
		// offset 72.
		return *(int*)((IntPtr)button + 180);
	}

	internal static HICON__ *LoadAppIcon(CWinApp *app, uint nIDResource)
	{
		// The resource id is cut to 16 bits for both the resource-handle search and the load, so
		// ids above 65535 wrap.
		return Module1.LoadIconW(Module1.AfxFindResourceHandle((ushort)nIDResource, 14), (ushort)nIDResource);
	}

	internal static uint CommandToIndex(CToolBarCtrl *toolBar, uint nID)
	{
		// The message goes to the toolbar handle at offset 32; the index comes back as the message
		// result, cast to uint.
		return (uint)Module1.SendMessage(*(HWND__**)((IntPtr)toolBar + 32), 1049U, nID, 0);
	}

	internal static int DeleteToolBarButton(CToolBarCtrl *toolBar, int nIndex)
	{
		return Module1.SendMessage(*(HWND__**)((IntPtr)toolBar + 32), 1046U, (uint)nIndex, 0);
	}

	internal static CToolBarCtrl *AsToolBarCtrl(CToolBar *toolBar)
	{
		// Only the pointer type changes; the same address is used for both views of the toolbar.
		return (CToolBarCtrl*)toolBar;
	}

	internal static Gdiplus.Color *SetOpaqueBlack(Gdiplus.Color *color)
	{
		*(int*)color = -16777216;
		return color;
	}
}
