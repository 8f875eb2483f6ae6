using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// 1073741823 is 4294967295 / 4, the most 4-byte elements a 32-bit byte count can address. The
	/// fallback to 1 is never taken, because the constant is always above zero.
	/// </summary>
	internal unsafe static uint exk(std.th* allocator)
	{
		uint result = 1073741823U;
		uint result2;
		if (0U < result)
		{
			result2 = result;
		}
		else
		{
			result2 = 1U;
		}
		uint result3 = result2;
		return result3;
	}

	internal unsafe static void exo(ListOwner* owner)
	{
		Module1.eun(owner);
	}

	/// <summary>
	/// Follows the node chain through each node's first word until it reaches null. It then zeroes
	/// the fields at offsets 4, 8, 12 and 16.
	/// </summary>
	internal unsafe static void exr(NodeList* list)
	{
		NodeList.CNode* ptr = (NodeList.CNode*)(*(int*)((byte*)list + 4));
		while (ptr != null)
		{
			ptr = (NodeList.CNode*)(*(int*)ptr);
		}
		*(int*)((byte*)list + 12) = 0;
		*(int*)((byte*)list + 16) = 0;
		*(int*)((byte*)list + 8) = 0;
		*(int*)((byte*)list + 4) = 0;
		// Hands the block at offset 20 to itb and then clears the field, so a later call never
		// passes the same block again.
		Module1.itb(*(int*)((byte*)list + 20));
		*(int*)((byte*)list + 20) = 0;
	}

	/// <summary>
	/// The allocator lives 8 bytes into the vector and is passed on with the range.
	/// </summary>
	internal unsafe static DevSdk.Ge.Point3d* exu(std.jh* vector, std.ee _First, std.ee _Last, DevSdk.Ge.Point3d* _Ptr)
	{
		DevSdk.Ge.Point3d* result = Module1.ezd(_First, _Last, _Ptr, (std.od*)((byte*)vector + 8));
		return result;
	}

	internal unsafe static DevSdk.Ge.Point2d* exv(std.ji* vector, std.ef _First, std.ef _Last, DevSdk.Ge.Point2d* _Ptr)
	{
		DevSdk.Ge.Point2d* result = Module1.eze(_First, _Last, _Ptr, (std.oh*)((byte*)vector + 8));
		return result;
	}

	internal unsafe static DevSdk.Ge.Vector3d* exw(std.mj* vector, std.eg _First, std.eg _Last, DevSdk.Ge.Vector3d* _Ptr)
	{
		DevSdk.Ge.Vector3d* result = Module1.ezf(_First, _Last, _Ptr, (std.ol*)((byte*)vector + 8));
		return result;
	}

	internal unsafe static DevSdk.Ge.Vector2d* exx(std.mk* vector, std.eh _First, std.eh _Last, DevSdk.Ge.Vector2d* _Ptr)
	{
		DevSdk.Ge.Vector2d* result = Module1.ezg(_First, _Last, _Ptr, (std.oq*)((byte*)vector + 8));
		return result;
	}

	internal unsafe static DevSdk.Tp.TpFace** exy(std.mx* vector, std.ej _First, std.ej _Last, DevSdk.Tp.TpFace** _Ptr)
	{
		DevSdk.Tp.TpFace** result = Module1.ezh(_First, _Last, _Ptr, (std.qa*)((byte*)vector + 8));
		return result;
	}

	internal unsafe static int* exz(std.jv* vector, std.ek _First, std.ek _Last, int* _Ptr)
	{
		int* result = Module1.ezi(_First, _Last, _Ptr, (std.rg*)((byte*)vector + 8));
		return result;
	}

	internal unsafe static DevSdk.Ds.DsObjectA** eya(std.jt* vector, std.em _First, std.em _Last, DevSdk.Ds.DsObjectA** _Ptr)
	{
		DevSdk.Ds.DsObjectA** result = Module1.ezj(_First, _Last, _Ptr, (std.th*)((byte*)vector + 8));
		return result;
	}

	/// <summary>
	/// These allocator conversions carry no state, so the result is returned untouched.
	/// </summary>
	internal unsafe static std.EmptyBase* eyc(std.EmptyBase* result, std.od* other)
	{
		return result;
	}

	internal unsafe static std.EmptyBase* eyf(std.EmptyBase* result, std.oh* other)
	{
		return result;
	}

	internal unsafe static std.EmptyBase* eyi(std.EmptyBase* result, std.ol* other)
	{
		return result;
	}

	internal unsafe static std.EmptyBase* eyl(std.EmptyBase* result, std.oq* other)
	{
		return result;
	}

	internal unsafe static std.EmptyBase* eyp(std.EmptyBase* result, std.qa* other)
	{
		return result;
	}

	internal unsafe static std.EmptyBase* eys(std.EmptyBase* result, std.rg* other)
	{
		return result;
	}

	internal unsafe static std.EmptyBase* eyu(std.EmptyBase* result, std.th* other)
	{
		return result;
	}

	internal unsafe static void eyw(CMFCRestoredTabInfo* _Val)
	{
		Module1.ion((ATL.CStringRef*)_Val);
	}

	/// <summary>
	/// Copies the int at offset 0 and the string at offset 4. It returns the destination so
	/// assignments can be chained.
	/// </summary>
	[SpecialName]
	internal unsafe static std.abi* eyz(std.abi* src, std.abi* source)
	{
		*(int*)src = *(int*)source;
		Module1.iok((ATL.CStringRef*)((byte*)src + 4), (ATL.CStringRef*)((byte*)source + 4));
		return src;
	}

	/// <summary>
	/// Writes or reads num 4-byte values in chunks, and which one depends on eoa. A null buffer is
	/// rejected only when num is nonzero, so (null, 0) passes and moves nothing.
	/// </summary>
	internal unsafe static void eza(CArchive* _this, uint* value, int num)
	{
		bool flag = num != 0 && value == null;
		if (flag)
		{
			Module1.AfxThrowInvalidArgException();
		}
		bool flag2 = Module1.eoa(_this) != 0;
		if (flag2)
		{
			uint num2 = (uint)num;
			uint* ptr = value;
			while (num2 > 0U)
			{
				uint num3;
				// A chunk is capped at 536870911 values so that num4 * 4 (2147483644 bytes) still
				// fits in the uint size argument. For example, 600000000 values go as 536870911
				// and then 63129089.
				if (num2 < 536870911U)
				{
					num3 = num2;
				}
				else
				{
					num3 = 536870911U;
				}
				uint num4 = num3;
				Module1.isa(_this, (void*)ptr, num4 * 4U);
				num2 -= num4;
				ptr += (ulong)num4;
			}
		}
		else
		{
			uint num5 = (uint)num;
			uint* ptr2 = value;
			while (num5 > 0U)
			{
				uint num6;
				if (num5 < 536870911U)
				{
					num6 = num5;
				}
				else
				{
					num6 = 536870911U;
				}
				uint num7 = num6;
				Module1.eoc(_this, (void*)ptr2, num7 * 4U);
				num5 -= num7;
				// Advances by the same byte count just passed to eoc, which is num7 elements of 4
				// bytes.
				ptr2 = (uint*)((byte*)ptr2 + (ulong)(num7 * 4U));
			}
		}
	}

	internal unsafe static __POSITION* ezb(NodeList* source)
	{
		return (__POSITION*)(*(int*)((byte*)source + 4));
	}

	/// <summary>
	/// Moves the position to the next node, taken from the node's first word, before returning. The
	/// caller therefore sees null after the last node. The returned value points 8 bytes into the
	/// node.
	/// </summary>
	internal unsafe static uint* ezc(NodeList* _this, __POSITION** _Position)
	{
		NodeList.CNode* ptr = (NodeList.CNode*)(*(int*)_Position);
		*(int*)_Position = *(int*)ptr;
		return (uint*)((byte*)ptr + 8);
	}

	/// <summary>
	/// The non-scalar tag sends point and vector ranges through the per-element loops. The scalar
	/// tag sends pointer and int ranges to a flat memmove.
	/// </summary>
	internal unsafe static std._Nonscalar_ptr_iterator_tag ezk(DevSdk.Ge.Point3d** _First, DevSdk.Ge.Point3d** _Last)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag ezl(DevSdk.Ge.Point2d** _First, DevSdk.Ge.Point2d** _Last)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag ezm(DevSdk.Ge.Vector3d** _First, DevSdk.Ge.Vector3d** _Last)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag ezn(DevSdk.Ge.Vector2d** _First, DevSdk.Ge.Vector2d** _Last)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static std._Scalar_ptr_iterator_tag ezo(DevSdk.Tp.TpFace*** _First, DevSdk.Tp.TpFace*** _Last)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	internal unsafe static std._Scalar_ptr_iterator_tag ezp(DevSdk.Ds.DsObjectA*** _First, DevSdk.Ds.DsObjectA*** _Last)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Runs the per-element destroy step over the range. Point3d is stepped by 24 bytes, which is
	/// three doubles.
	/// </summary>
	internal unsafe static void eyb(DevSdk.Ge.Point3d* _First, DevSdk.Ge.Point3d* _Last, std.od* _Al, std._Nonscalar_ptr_iterator_tag tag)
	{
		while (_First != _Last)
		{
			Module1.ezs(_Al, _First);
			_First = (DevSdk.Ge.Point3d*)((byte*)_First + 24);
		}
	}

	/// <summary>
	/// Point2d elements are 16 bytes apart, which is two doubles.
	/// </summary>
	internal unsafe static void eye(DevSdk.Ge.Point2d* _First, DevSdk.Ge.Point2d* _Last, std.oh* _Al, std._Nonscalar_ptr_iterator_tag tag)
	{
		while (_First != _Last)
		{
			Module1.ezu(_Al, _First);
			_First = (DevSdk.Ge.Point2d*)((byte*)_First + 16);
		}
	}

	internal unsafe static void eyh(DevSdk.Ge.Vector3d* _First, DevSdk.Ge.Vector3d* _Last, std.ol* _Al, std._Nonscalar_ptr_iterator_tag tag)
	{
		while (_First != _Last)
		{
			Module1.ezw(_Al, _First);
			_First = (DevSdk.Ge.Vector3d*)((byte*)_First + 24);
		}
	}

	internal unsafe static void eyk(DevSdk.Ge.Vector2d* _First, DevSdk.Ge.Vector2d* _Last, std.oq* _Al, std._Nonscalar_ptr_iterator_tag tag)
	{
		while (_First != _Last)
		{
			Module1.ezy(_Al, _First);
			_First = (DevSdk.Ge.Vector2d*)((byte*)_First + 16);
		}
	}

	/// <summary>
	/// Pointer and int elements need no per-element teardown, so this scalar-tag overload and its
	/// siblings do nothing.
	/// </summary>
	internal unsafe static void eyo(DevSdk.Tp.TpFace** _First, DevSdk.Tp.TpFace** _Last, std.qa* _Al, std._Scalar_ptr_iterator_tag tag)
	{
	}

	internal unsafe static std._Scalar_ptr_iterator_tag ezq(int** _First, int** _Last)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	internal unsafe static void eyr(int* _First, int* _Last, std.rg* _Al, std._Scalar_ptr_iterator_tag tag)
	{
	}

	internal unsafe static void eyt(DevSdk.Ds.DsObjectA** _First, DevSdk.Ds.DsObjectA** _Last, std.th* _Al, std._Scalar_ptr_iterator_tag tag)
	{
	}

	internal unsafe static void ezr(std.od* _this, DevSdk.Ge.Point3d* _Ptr, DevSdk.Ge.Point3d* _Val)
	{
		Module1.fav((DevSdk.Ge.Point3d*)_Ptr, (DevSdk.Ge.Point3d*)_Val);
	}

	internal unsafe static void ezs(std.od* _this, DevSdk.Ge.Point3d* _Ptr)
	{
		Module1.faw(_Ptr);
	}

	internal unsafe static void ezt(std.oh* _this, DevSdk.Ge.Point2d* _Ptr, DevSdk.Ge.Point2d* _Val)
	{
		Module1.fax(_Ptr, _Val);
	}

	internal unsafe static void ezu(std.oh* _this, DevSdk.Ge.Point2d* _Ptr)
	{
		Module1.fay(_Ptr);
	}

	internal unsafe static void ezv(std.ol* _this, DevSdk.Ge.Vector3d* _Ptr, DevSdk.Ge.Vector3d* _Val)
	{
		Module1.faz(_Ptr, _Val);
	}

	internal unsafe static void ezw(std.ol* _this, DevSdk.Ge.Vector3d* _Ptr)
	{
		Module1.fba(_Ptr);
	}

	internal unsafe static void ezx(std.oq* _this, DevSdk.Ge.Vector2d* _Ptr, DevSdk.Ge.Vector2d* _Val)
	{
		Module1.fbb(_Ptr, _Val);
	}

	internal unsafe static void ezy(std.oq* _this, DevSdk.Ge.Vector2d* _Ptr)
	{
		Module1.fbc(_Ptr);
	}

	internal unsafe static DevSdk.Ge.Point3d* faa(std.ee* _It)
	{
		DevSdk.Ge.Point3d* ptr = Module1.fbd(_It, default(std._Different_checked_iterator_base_type_tag));
		return ptr;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag fab(std.ee* _this, DevSdk.Ge.Point3d** _Unchecked_next)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static DevSdk.Ge.Point2d* fad(std.ef* _It)
	{
		DevSdk.Ge.Point2d* ptr = Module1.fbe(_It, default(std._Different_checked_iterator_base_type_tag));
		return ptr;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag fae(std.ef* _this, DevSdk.Ge.Point2d** _Unchecked_next)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static DevSdk.Ge.Vector3d* fag(std.eg* _It)
	{
		DevSdk.Ge.Vector3d* ptr = Module1.fbf(_It, default(std._Different_checked_iterator_base_type_tag));
		return ptr;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag fah(std.eg* _this, DevSdk.Ge.Vector3d** _Unchecked_next)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static DevSdk.Ge.Vector2d* faj(std.eh* _It)
	{
		DevSdk.Ge.Vector2d* ptr = Module1.fbg(_It, default(std._Different_checked_iterator_base_type_tag));
		return ptr;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag fak(std.eh* _this, DevSdk.Ge.Vector2d** _Unchecked_next)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static DevSdk.Tp.TpFace** fam(std.ej* _It)
	{
		DevSdk.Tp.TpFace** ptr = Module1.fbh(_It, default(std._Different_checked_iterator_base_type_tag));
		return ptr;
	}

	internal unsafe static std._Scalar_ptr_iterator_tag fan(std.ej* _this, DevSdk.Tp.TpFace*** _Unchecked_next)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// The byte distance shifted right by 2 gives the count of 4-byte pointers. For example, a
	/// 12-byte span copies 3 elements. memmove_s tolerates overlapping ranges, and an empty range
	/// returns _Dest unchanged.
	/// </summary>
	internal unsafe static DevSdk.Tp.TpFace** fao(DevSdk.Tp.TpFace** _First, DevSdk.Tp.TpFace** _Last, DevSdk.Tp.TpFace** _Dest, std.qa* _Al, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
	{
		uint num = (uint)((int)((byte*)_Last - (byte*)_First) >> 2);
		DevSdk.Tp.TpFace** result = _Dest + num;
		if (num > 0U)
		{
			Module1.memmove_s((void*)_Dest, num * 4U, (void*)_First, num * 4U);
		}
		return result;
	}

	internal unsafe static int* fap(std.ek* _It)
	{
		int* ptr = Module1.fbi(_It, default(std._Different_checked_iterator_base_type_tag));
		return ptr;
	}

	internal unsafe static std._Scalar_ptr_iterator_tag faq(std.ek* _this, int** _Unchecked_next)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	internal unsafe static int* far(int* _First, int* _Last, int* _Dest, std.rg* _Al, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
	{
		uint num = (uint)((int)((byte*)_Last - (byte*)_First) >> 2);
		int* result = _Dest + num;
		if (num > 0U)
		{
			Module1.memmove_s((void*)_Dest, num * 4U, (void*)_First, num * 4U);
		}
		return result;
	}

	internal unsafe static DevSdk.Ds.DsObjectA** fas(std.em* _It)
	{
		DevSdk.Ds.DsObjectA** ptr = Module1.fbj(_It, default(std._Different_checked_iterator_base_type_tag));
		return ptr;
	}

	internal unsafe static std._Scalar_ptr_iterator_tag fat(std.em* _this, DevSdk.Ds.DsObjectA*** _Unchecked_next)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	internal unsafe static DevSdk.Ds.DsObjectA** fau(DevSdk.Ds.DsObjectA** _First, DevSdk.Ds.DsObjectA** _Last, DevSdk.Ds.DsObjectA** _Dest, std.th* _Al, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
	{
		uint num = (uint)((int)((byte*)_Last - (byte*)_First) >> 2);
		DevSdk.Ds.DsObjectA** result = _Dest + num;
		if (num > 0U)
		{
			Module1.memmove_s((void*)_Dest, num * 4U, (void*)_First, num * 4U);
		}
		return result;
	}

	internal unsafe static void faw(DevSdk.Ge.Point3d* _Ptr)
	{
	}

	internal unsafe static void fay(DevSdk.Ge.Point2d* _Ptr)
	{
	}

	internal unsafe static void fba(DevSdk.Ge.Vector3d* _Ptr)
	{
	}

	internal unsafe static void fbc(DevSdk.Ge.Vector2d* _Ptr)
	{
	}

	internal unsafe static DevSdk.Ge.Point3d* fbd(std.ee* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		DevSdk.Ge.Point3d* result = Module1.fbk(_It);
		return result;
	}

	internal unsafe static DevSdk.Ge.Point2d* fbe(std.ef* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		DevSdk.Ge.Point2d* result = Module1.fbl(_It);
		return result;
	}

	internal unsafe static DevSdk.Ge.Vector3d* fbf(std.eg* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		DevSdk.Ge.Vector3d* result = Module1.fbm(_It);
		return result;
	}

	internal unsafe static DevSdk.Ge.Vector2d* fbg(std.eh* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		DevSdk.Ge.Vector2d* result = Module1.fbn(_It);
		return result;
	}

	internal unsafe static DevSdk.Tp.TpFace** fbh(std.ej* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		DevSdk.Tp.TpFace** result = Module1.fbo(_It);
		return result;
	}

	internal unsafe static int* fbi(std.ek* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		int* result = Module1.fbp(_It);
		return result;
	}

	internal unsafe static DevSdk.Ds.DsObjectA** fbj(std.em* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		DevSdk.Ds.DsObjectA** result = Module1.fbq(_It);
		return result;
	}

	/// <summary>
	/// The raw element pointer sits at offset 4 of the iterator. The same holds for fbl to fbq.
	/// </summary>
	internal unsafe static DevSdk.Ge.Point3d* fbk(std.ee* src)
	{
		return (DevSdk.Ge.Point3d*)(*(int*)((byte*)src + 4));
	}

	internal unsafe static DevSdk.Ge.Point2d* fbl(std.ef* src)
	{
		return (DevSdk.Ge.Point2d*)(*(int*)((byte*)src + 4));
	}

	internal unsafe static DevSdk.Ge.Vector3d* fbm(std.eg* src)
	{
		return (DevSdk.Ge.Vector3d*)(*(int*)((byte*)src + 4));
	}

	internal unsafe static DevSdk.Ge.Vector2d* fbn(std.eh* src)
	{
		return (DevSdk.Ge.Vector2d*)(*(int*)((byte*)src + 4));
	}

	internal unsafe static DevSdk.Tp.TpFace** fbo(std.ej* src)
	{
		return (DevSdk.Tp.TpFace**)(*(int*)((byte*)src + 4));
	}

	internal unsafe static int* fbp(std.ek* src)
	{
		return (int*)(*(int*)((byte*)src + 4));
	}

	internal unsafe static DevSdk.Ds.DsObjectA** fbq(std.em* src)
	{
		return (DevSdk.Ds.DsObjectA**)(*(int*)((byte*)src + 4));
	}

	internal unsafe static CRuntimeClass* fbs()
	{
		CRuntimeClass* result = Module1.iuy();
		return result;
	}

	internal unsafe static AFX_MSGMAP* fbv(CChildFrame* _this)
	{
		AFX_MSGMAP* result = Module1.fbw();
		return result;
	}

	/// <summary>
	/// Folds any nonzero result from iuu to exactly 1.
	/// </summary>
	internal unsafe static int fca(CChildFrame* frame, tagCREATESTRUCTW* cs)
	{
		return (Module1.iuu((DevSdk.Mfc.ChildFrame*)frame, cs) == 0) ? 0 : 1;
	}

	/// <summary>
	/// Fixed answers for the child frame hooks: 0 here and in fce, 1 in fcc and fcd.
	/// </summary>
	internal unsafe static int fcb(CMDIChildWndEx* param_0)
	{
		int num = 0;
		return num;
	}

	internal unsafe static int fcc(CMDIChildWndEx* param_0)
	{
		int num = 1;
		return num;
	}

	internal unsafe static int fcd(CMDIChildWndEx* param_0)
	{
		int num = 1;
		return num;
	}

	internal unsafe static int fce(CMDIChildWndEx* param_0, CMFCToolBarButton* param_2, ATL.CStringRef* param_1)
	{
		int num = 0;
		return num;
	}

	internal unsafe static void* fcf(uint nSize)
	{
		void* result = @new(nSize);
		return result;
	}

	/// <summary>
	/// Gives the element count as (end at +16 - begin at +12) / 4.
	/// </summary>
	internal unsafe static uint fck(std.alf* vector)
	{
		return (uint)(*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12) >> 2);
	}

	/// <summary>
	/// Only positions 0 to size - 1 are valid. With 3 elements, _Pos 3 already triggers the
	/// invalid-parameter handler.
	/// </summary>
	internal unsafe static DevSdk.File.Element2dA** fcl(std.alf* _this, uint _Pos)
	{
		bool flag = _Pos >= Module1.fck(_this);
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		DevSdk.File.Element2dA** result = (DevSdk.File.Element2dA**)(*(int*)((byte*)_this + 12) + (int)(_Pos * 4U));
		return result;
	}

	/// <summary>
	/// 334 is CB_SETCURSEL. It is sent to the window handle stored at offset 32 of the combo box.
	/// </summary>
	internal unsafe static int fcm(CComboBox* comboBox, int nSelect)
	{
		int result = Module1.SendMessage((HWND__*)(*(int*)((byte*)comboBox + 32)), 334U, (uint)nSelect, 0);
		return result;
	}

	/// <summary>
	/// 326 is CB_GETCOUNT.
	/// </summary>
	internal unsafe static int fcn(CComboBox* comboBox)
	{
		int result = Module1.SendMessage((HWND__*)(*(int*)((byte*)comboBox + 32)), 326U, 0U, 0);
		return result;
	}

	internal unsafe static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		return SendMessageW(hWnd, Msg, wParam, lParam);
	}

	/// <summary>
	/// 327 is CB_GETCURSEL.
	/// </summary>
	internal unsafe static int fco(CComboBox* comboBox)
	{
		int result = Module1.SendMessage((HWND__*)(*(int*)((byte*)comboBox + 32)), 327U, 0U, 0);
		return result;
	}

	internal unsafe static KReportDoc* fcp()
	{
		KReportDoc* result = (KReportDoc*)Module1.ivb();
		return result;
	}

	internal unsafe static void fcs(DevSdk.Dlg.DlgCommon* _this)
	{
		Module1.iru((CDialog*)_this);
	}

	/// <summary>
	/// The base exchange runs first. Control 1041 is then bound to the tab control at offset 1088,
	/// which fdb fills.
	/// </summary>
	internal unsafe static void fcw(CDlgConfig* dialog, CDataExchange* pDX)
	{
		Module1.els((CWnd*)dialog, pDX);
		DDX_Control(pDX, 1041, (CWnd*)((byte*)dialog + 1088));
	}

	internal unsafe static AFX_MSGMAP* fcx(CDlgConfig* _this)
	{
		AFX_MSGMAP* result = Module1.fcy();
		return result;
	}

	/// <summary>
	/// Opens help with the value at offset 32 of the dialog.
	/// </summary>
	internal unsafe static void fda(CDlgConfig* dialog)
	{
		ShowHtmlHelp(*(int*)((byte*)dialog + 32));
	}

	/// <summary>
	/// Both pages (at offsets 128 and 832) are added to the tab control before the selection. Index
	/// 1, the second page, therefore exists when the flag at offset 124 picks it.
	/// </summary>
	internal unsafe static int fdb(CDlgConfig* dialog)
	{
		Module1.ivg((DevSdk.Dlg.DlgCommon*)dialog);
		Module1.ivf((DevSdk.Ct.AutoTabCtrl*)((byte*)dialog + 1088), 61463U, 231U, (CDialog*)((byte*)dialog + 128));
		Module1.ivf((DevSdk.Ct.AutoTabCtrl*)((byte*)dialog + 1088), 33022U, 235U, (CDialog*)((byte*)dialog + 832));
		bool flag = *(int*)((byte*)dialog + 124) != 0;
		int num;
		if (flag)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		Module1.ive((DevSdk.Ct.AutoTabCtrl*)((byte*)dialog + 1088), num);
		// Returning 1 lets the framework place the initial focus.
		return 1;
	}

	/// <summary>
	/// begin() wraps the pointer at +12 and end() (fdo) wraps the one at +16. Both are tied to this
	/// vector for checking.
	/// </summary>
	internal unsafe static std.all* fdn(std.alk* vector, std.all* result)
	{
		Module1.fec(result, (DevSdk.Ut.UndoUnit**)(*(int*)((byte*)vector + 12)), (std._Container_base_aux*)vector);
		return result;
	}

	internal unsafe static std.all* fdo(std.alk* vector, std.all* result)
	{
		Module1.fec(result, (DevSdk.Ut.UndoUnit**)(*(int*)((byte*)vector + 16)), (std._Container_base_aux*)vector);
		return result;
	}

	internal unsafe static uint fdp(std.alk* _this)
	{
		return (uint)(*(int*)((byte*)_this + 16) - *(int*)((byte*)_this + 12) >> 2);
	}

	internal unsafe static DevSdk.Ut.UndoUnit** fdt(std.all* _this)
	{
		DevSdk.Ut.UndoUnit** result = Module1.fee((std.alg*)_this);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool fdv(std.alg* _this, std.alg* _Right)
	{
		return !Module1.fef(_this, _Right);
	}

	/// <summary>
	/// Gives capacity from the storage limit at +20. It returns 0 when no storage has been
	/// allocated (begin at +12 is null).
	/// </summary>
	internal unsafe static uint fdw(std.alk* _this)
	{
		uint result;
		if (*(int*)((byte*)_this + 12) == 0)
		{
			result = 0U;
		}
		else
		{
			result = (uint)(*(int*)((byte*)_this + 20) - *(int*)((byte*)_this + 12) >> 2);
		}
		return result;
	}

	internal unsafe static void fdz(std.alk* _this, DevSdk.Ut.UndoUnit** _First, DevSdk.Ut.UndoUnit** _Last)
	{
		Module1.fes(_First, _Last, (std.AllocatorRef*)((byte*)_this + 8), default);
	}

	internal unsafe static DevSdk.Ut.UndoUnit** fea(std.alk* _this, DevSdk.Ut.UndoUnit** _Ptr, uint _Count, DevSdk.Ut.UndoUnit** _Val)
	{
		Module1.fet(_Ptr, _Count, _Val, (std.AllocatorRef*)((byte*)_this + 8));
		// Returns one past the last filled slot, so a caller can keep appending there.
		return _Ptr + _Count;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool feb(DevSdk.Ut.UndoHandle* handle)
	{
		// An index of -1 or lower at offset 28 means the handle holds nothing.
		return *(int*)((byte*)handle + 28) > -1;
	}

	internal unsafe static std.all* fec(std.all* _this, DevSdk.Ut.UndoUnit** _Ptr, std._Container_base_aux* _Pvector)
	{
		Module1.fei((std.alg*)_this, _Ptr, _Pvector);
		return _this;
	}

	internal unsafe static std.all* fed(std.all* _this, int _Off)
	{
		Module1.fej((std.alg*)_this, _Off);
		return _this;
	}

	/// <summary>
	/// Dereferencing requires an attached container and a position below its end. The end position
	/// itself is rejected.
	/// </summary>
	internal unsafe static DevSdk.Ut.UndoUnit** fee(std.alg* _this)
	{
		bool flag = !Module1.HasContainer((std._Iterator_base_aux*)_this);
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		bool flag2 = (uint)(*(int*)((byte*)_this + 4)) >= (uint)(*(int*)((byte*)Module1.ffq((std._Iterator_base_aux*)_this) + 16));
		if (flag2)
		{
			_invalid_parameter_noinfo();
		}
		return (DevSdk.Ut.UndoUnit**)(*(int*)((byte*)_this + 4));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool fef(std.alg* _this, std.alg* _Right)
	{
		bool flag = !Module1.HasContainer((std._Iterator_base_aux*)_this) || !Module1.IteratorsEqual((std._Iterator_base_aux*)_this, (std._Iterator_base_aux*)_Right);
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)_this + 4) == *(int*)((byte*)_Right + 4);
	}

	/// <summary>
	/// Frees the block whatever the element count passed in.
	/// </summary>
	internal unsafe static void feh(std.AllocatorRef* allocator, DevSdk.Ut.UndoUnit** _Ptr, uint param_1)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Detaches from any earlier container before attaching to the new one. _Ptr may equal end but
	/// must not fall outside [begin, end], and a null container is rejected.
	/// </summary>
	internal unsafe static std.alg* fei(std.alg* _this, DevSdk.Ut.UndoUnit** _Ptr, std._Container_base_aux* _Pvector)
	{
		Module1.fel((std.alr*)_this);
		bool flag = _Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((byte*)_Pvector + 16));
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		Module1.epq((std._Iterator_base_aux*)_this, _Pvector);
		*(int*)((byte*)_this + 4) = (int)_Ptr;
		return _this;
	}

	/// <summary>
	/// _Off counts elements, so -2 moves 8 bytes back. The result may land anywhere from begin to
	/// end inclusive, and the check happens before the stored position changes.
	/// </summary>
	internal unsafe static std.alg* fej(std.alg* _this, int _Off)
	{
		bool flag = !Module1.HasContainer((std._Iterator_base_aux*)_this);
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		uint num = (uint)(*(int*)((byte*)_this + 4) + _Off * 4);
		bool flag2 = num > (uint)(*(int*)((byte*)Module1.ffq((std._Iterator_base_aux*)_this) + 16)) || num < (uint)(*(int*)((byte*)Module1.ffq((std._Iterator_base_aux*)_this) + 12));
		if (flag2)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)_this + 4) += _Off * 4;
		return _this;
	}

	internal unsafe static int fek(std.alg* _this, std.alg* _Right)
	{
		bool flag = !Module1.HasContainer((std._Iterator_base_aux*)_this) || !Module1.IteratorsEqual((std._Iterator_base_aux*)_this, (std._Iterator_base_aux*)_Right);
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		// The byte difference divided by 4 gives the signed element distance.
		return *(int*)((byte*)_this + 4) - *(int*)((byte*)_Right + 4) >> 2;
	}

	internal unsafe static std.alr* fel(std.alr* _this)
	{
		Module1.fem((std.als*)_this);
		return _this;
	}

	internal unsafe static std.als* fem(std.als* _this)
	{
		Module1.epp((std._Iterator_base_aux*)_this);
		return _this;
	}

	internal unsafe static uint fen(std.alk* _this)
	{
		return Module1.feq((std.AllocatorRef*)((byte*)_this + 8));
	}

	/// <summary>
	/// Allocates room for _Count pointers.
	/// </summary>
	internal unsafe static DevSdk.Ut.UndoUnit** fep(std.AllocatorRef* allocator, uint _Count)
	{
		return Module1.fex(_Count, 0);
	}

	internal unsafe static uint feq(std.AllocatorRef* allocator)
	{
		uint num = 1073741823U;
		uint result;
		if (0U < num)
		{
			result = num;
		}
		else
		{
			result = 1U;
		}
		return result;
	}

	internal unsafe static DevSdk.Ut.UndoUnit** feu(std.alk* _this, DevSdk.Ut.UndoUnit** _First, DevSdk.Ut.UndoUnit** _Last, DevSdk.Ut.UndoUnit** _Ptr)
	{
		return Module1.ffd(_First, _Last, _Ptr, (std.AllocatorRef*)((byte*)_this + 8));
	}

	internal unsafe static DevSdk.Ut.UndoUnit** fey(DevSdk.Ut.UndoUnit*** _It)
	{
		return Module1.ReadIterator(_It, default(std._Unchanged_checked_iterator_base_type_tag));
	}

	internal unsafe static std.random_access_iterator_tag* fez(std.random_access_iterator_tag* result, DevSdk.Ut.UndoUnit*** _First, DevSdk.Ut.UndoUnit*** _Last)
	{
		return result;
	}

	internal unsafe static std._Scalar_ptr_iterator_tag ffa(DevSdk.Ut.UndoUnit*** _First, DevSdk.Ut.UndoUnit*** _Last)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Same 4-byte element copy as above. Here the count is signed, so a reversed range (num &lt;=
	/// 0) copies nothing and returns a point before _Dest.
	/// </summary>
	internal unsafe static DevSdk.Ut.UndoUnit** ffb(DevSdk.Ut.UndoUnit** _First, DevSdk.Ut.UndoUnit** _Last, DevSdk.Ut.UndoUnit** _Dest, std.random_access_iterator_tag categoryTag, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
	{
		int num = (int)((byte*)_Last - (byte*)_First) >> 2;
		DevSdk.Ut.UndoUnit** result = _Dest + num;
		if (num > 0)
		{
			Module1.memmove_s((void*)_Dest, (uint)(num * 4), (void*)_First, (uint)(num * 4));
		}
		return result;
	}

	internal unsafe static void fes(DevSdk.Ut.UndoUnit** _First, DevSdk.Ut.UndoUnit** _Last, std.AllocatorRef* _Al, std._Scalar_ptr_iterator_tag tag)
	{
	}
}
