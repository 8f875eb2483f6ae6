/*
 * Gives typed, offset-based access to native containers and MFC objects, reading every address as
 * a 4-byte int, so each layout assumes 32-bit pointers. Vector-like structures keep begin at
 * offset 12, end at 16 and capacity end at 20, and the undo-unit iterators check against those
 * same fields. Range copy and destroy helpers are chosen by empty tag values from the category
 * helpers: scalar element types get memmove copies and empty destroys, while point and vector
 * types are destroyed one element at a time. A node list, chunked archive serialization,
 * child-frame hooks, combo-box messages and the config dialog setup complete the set.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Returns 1073741823 every time, because the check 0 &lt; 1073741823 always holds and the
	/// fallback of 1 is never reached. Multiplied by 4 bytes per element, 1073741823 gives
	/// 4294967292, which still fits in a uint.
	/// </summary>
	internal unsafe static uint GetDsObjectAllocatorMaxSize(std.DsObjectAllocator* allocator)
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
		return result2;
	}

	/// <summary>
	/// Destroys the owner by forwarding it to DestroyCList and does no other cleanup.
	/// </summary>
	internal unsafe static void DestroyListOwner(ListOwner* owner)
	{
		Module1.DestroyCList(owner);
	}

	/// <summary>
	/// Empties the node list in place. The head read from offset 4 is the same field that
	/// CListGetHeadPosition returns.
	/// </summary>
	internal unsafe static void CListRemoveAll(NodeList* list)
	{
		// Follows each node's first 4 bytes as the next link until it reaches null, then zeroes
		// the fields at offsets 12, 16, 8 and 4. After that, a head read through
		// CListGetHeadPosition gives null.
		NodeList.CNode* ptr = (NodeList.CNode*)(*(int*)((byte*)list + 4));
		while (ptr != null)
		{
			ptr = (NodeList.CNode*)(*(int*)ptr);
		}
		*(int*)((byte*)list + 12) = 0;
		*(int*)((byte*)list + 16) = 0;
		*(int*)((byte*)list + 8) = 0;
		*(int*)((byte*)list + 4) = 0;
		// Hands the block at offset 20 to CPlexFreeDataChain and then clears the field, so a later call never
		// passes the same block again.
		Module1.CPlexFreeDataChain(*(int*)((byte*)list + 20));
		*(int*)((byte*)list + 20) = 0;
	}

	/// <summary>
	/// Like the other *VectorUcopy helpers, this passes the allocator embedded at offset 8 of the
	/// vector to the typed uninitialized copy. It returns whatever that copy returns for the
	/// destination range starting at _Ptr.
	/// </summary>
	internal unsafe static DevSdk.Ge.Point3d* Point3dVectorUcopy(std.Point3dVector* vector, std.Point3dConstIterator _First, std.Point3dConstIterator _Last, DevSdk.Ge.Point3d* _Ptr)
	{
		return Module1.UninitializedCopyPoint3dRange(_First, _Last, _Ptr, (std.Point3dAllocator*)((byte*)vector + 8));
	}

	internal unsafe static DevSdk.Ge.Point2d* Point2dVectorUcopy(std.Point2dVector* vector, std.Point2dConstIterator _First, std.Point2dConstIterator _Last, DevSdk.Ge.Point2d* _Ptr)
	{
		return Module1.UninitializedCopyPoint2dRange(_First, _Last, _Ptr, (std.Point2dAllocator*)((byte*)vector + 8));
	}

	internal unsafe static DevSdk.Ge.Vector3d* Vector3dVectorUcopy(std.Vector3dVector* vector, std.Vector3dConstIterator _First, std.Vector3dConstIterator _Last, DevSdk.Ge.Vector3d* _Ptr)
	{
		return Module1.UninitializedCopyVector3dRange(_First, _Last, _Ptr, (std.Vector3dAllocator*)((byte*)vector + 8));
	}

	internal unsafe static DevSdk.Ge.Vector2d* Vector2dVectorUcopy(std.Vector2dVector* vector, std.Vector2dConstIterator _First, std.Vector2dConstIterator _Last, DevSdk.Ge.Vector2d* _Ptr)
	{
		return Module1.UninitializedCopyVector2dRange(_First, _Last, _Ptr, (std.Vector2dAllocator*)((byte*)vector + 8));
	}

	internal unsafe static DevSdk.Tp.TpFace** TpFaceVectorUcopy(std.TpFaceVector* vector, std.TpFaceConstIterator _First, std.TpFaceConstIterator _Last, DevSdk.Tp.TpFace** _Ptr)
	{
		return Module1.UninitializedCopyTpFaceRange(_First, _Last, _Ptr, (std.TpFaceAllocator*)((byte*)vector + 8));
	}

	internal unsafe static int* IntVectorUcopy(std.IntVector* vector, std.IntConstIterator _First, std.IntConstIterator _Last, int* _Ptr)
	{
		return Module1.UninitializedCopyIntRange(_First, _Last, _Ptr, (std.IntAllocator*)((byte*)vector + 8));
	}

	internal unsafe static DevSdk.Ds.DsObjectA** DsObjectVectorUcopy(std.DsObjectVector* vector, std.DsObjectConstIterator _First, std.DsObjectConstIterator _Last, DevSdk.Ds.DsObjectA** _Ptr)
	{
		return Module1.UninitializedCopyDsObjectRange(_First, _Last, _Ptr, (std.DsObjectAllocator*)((byte*)vector + 8));
	}

	/// <summary>
	/// Each Rebind*Allocator returns result unchanged and ignores other. The allocators carry no
	/// state that needs copying across.
	/// </summary>
	internal unsafe static std.AuxContAllocator* RebindPoint3dAllocator(std.AuxContAllocator* result, std.Point3dAllocator* other)
	{
		return result;
	}

	internal unsafe static std.AuxContAllocator* RebindPoint2dAllocator(std.AuxContAllocator* result, std.Point2dAllocator* other)
	{
		return result;
	}

	internal unsafe static std.AuxContAllocator* RebindVector3dAllocator(std.AuxContAllocator* result, std.Vector3dAllocator* other)
	{
		return result;
	}

	internal unsafe static std.AuxContAllocator* RebindVector2dAllocator(std.AuxContAllocator* result, std.Vector2dAllocator* other)
	{
		return result;
	}

	internal unsafe static std.AuxContAllocator* RebindTpFaceAllocator(std.AuxContAllocator* result, std.TpFaceAllocator* other)
	{
		return result;
	}

	internal unsafe static std.AuxContAllocator* RebindIntAllocator(std.AuxContAllocator* result, std.IntAllocator* other)
	{
		return result;
	}

	internal unsafe static std.AuxContAllocator* RebindDsObjectAllocator(std.AuxContAllocator* result, std.DsObjectAllocator* other)
	{
		return result;
	}

	/// <summary>
	/// Destroys the CString at offset 0 of the tab info and nothing else in the structure.
	/// </summary>
	internal unsafe static void DestroyRestoredTabInfo(CMFCRestoredTabInfo* _Val)
	{
		Module1.DestroyCString((ATL.CStringRef*)_Val);
	}

	/// <summary>
	/// Assignment on a pair, where src is the target and receives the copy. The int at offset 0 is
	/// copied directly, and the CString at offset 4 is built with the copy constructor from
	/// source's string.
	/// </summary>
	[SpecialName]
	internal unsafe static std.IntStringPair* AssignIntStringPair(std.IntStringPair* src, std.IntStringPair* source)
	{
		*(int*)src = *(int*)source;
		// Returning src lets calls chain the way assignment results are used.
		Module1.CStringCopyConstruct((ATL.CStringRef*)((byte*)src + 4), (ATL.CStringRef*)((byte*)source + 4));
		return src;
	}

	/// <summary>
	/// Writes or reads num 4-byte values in chunks, and which one depends on CArchiveIsStoring. A
	/// null buffer is rejected only when num is nonzero, so (null, 0) passes and moves nothing.
	/// </summary>
	internal unsafe static void SerializeElements(CArchive* _this, uint* value, int num)
	{
		if (num != 0 && value == null)
		{
			// AfxThrowInvalidArgException throws in MFC, so no transfer happens with a null buffer
			// and a nonzero count.
			Module1.AfxThrowInvalidArgException();
		}
		// A nonzero result selects the write path. Zero selects the read path, which fills the
		// buffer from the archive.
		if (Module1.CArchiveIsStoring(_this) != 0)
		{
			uint remaining = (uint)num;
			uint* cursor = value;
			while (remaining > 0U)
			{
				uint chunkCount;
				// A chunk is capped at 536870911 values so that chunkCount * 4 (2147483644 bytes) still
				// fits in the uint size argument. For example, 600000000 values go as 536870911
				// and then 63129089.
				if (remaining < 536870911U)
				{
					chunkCount = remaining;
				}
				else
				{
					chunkCount = 536870911U;
				}
				Module1.CArchiveWrite(_this, cursor, chunkCount * 4U);
				remaining -= chunkCount;
				// cursor is a uint*, so adding chunkCount moves chunkCount * 4 bytes, the same
				// length just written.
				cursor += (ulong)chunkCount;
			}
		}
		else
		{
			uint remaining = (uint)num;
			uint* cursor = value;
			while (remaining > 0U)
			{
				uint chunkCount;
				if (remaining < 536870911U)
				{
					chunkCount = remaining;
				}
				else
				{
					chunkCount = 536870911U;
				}
				Module1.CArchiveRead(_this, cursor, chunkCount * 4U);
				remaining -= chunkCount;
				// Advances by the same byte count just passed to CArchiveRead, which is chunkCount
				// elements of 4 bytes.
				cursor = (uint*)((byte*)cursor + (ulong)(chunkCount * 4U));
			}
		}
	}

	/// <summary>
	/// Returns the head pointer stored at offset 4 as a position. An empty list gives null, and
	/// that null ends iteration through CListGetNext.
	/// </summary>
	internal unsafe static __POSITION* CListGetHeadPosition(NodeList* source)
	{
		return (__POSITION*)(*(int*)((byte*)source + 4));
	}

	/// <summary>
	/// Reads the node that *_Position points to, moves *_Position to that node's next link (its
	/// first 4 bytes) and returns the address of the payload at node offset 8. The caller must not
	/// pass a null position; iteration stops once the position becomes null.
	/// </summary>
	internal unsafe static uint* CListGetNext(NodeList* _this, __POSITION** _Position)
	{
		NodeList.CNode* ptr = (NodeList.CNode*)(*(int*)_Position);
		*(int*)_Position = *(int*)ptr;
		return (uint*)((byte*)ptr + 8);
	}

	/// <summary>
	/// These category helpers return an empty tag whose type alone chooses the overload. Point and
	/// vector types get the nonscalar tag, so their Destroy*Range loops element by element, while
	/// pointer and int ranges get the scalar tag.
	/// </summary>
	internal unsafe static std._Nonscalar_ptr_iterator_tag Point3dRawPointerCategory(DevSdk.Ge.Point3d** _First, DevSdk.Ge.Point3d** _Last)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag Point2dRawPointerCategory(DevSdk.Ge.Point2d** _First, DevSdk.Ge.Point2d** _Last)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag Vector3dRawPointerCategory(DevSdk.Ge.Vector3d** _First, DevSdk.Ge.Vector3d** _Last)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag Vector2dRawPointerCategory(DevSdk.Ge.Vector2d** _First, DevSdk.Ge.Vector2d** _Last)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static std._Scalar_ptr_iterator_tag TpFaceRawPointerCategory(DevSdk.Tp.TpFace*** _First, DevSdk.Tp.TpFace*** _Last)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	internal unsafe static std._Scalar_ptr_iterator_tag DsObjectRawPointerCategory(DevSdk.Ds.DsObjectA*** _First, DevSdk.Ds.DsObjectA*** _Last)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Steps through the range with a 24-byte stride, the size of one Point3d, and destroys each
	/// element through the allocator. Point2d and Vector2d use a 16-byte stride and Vector3d uses
	/// 24. _Last must be reachable from _First in whole strides, or the != test never ends.
	/// </summary>
	internal unsafe static void DestroyPoint3dRange(DevSdk.Ge.Point3d* _First, DevSdk.Ge.Point3d* _Last, std.Point3dAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag)
	{
		while (_First != _Last)
		{
			Module1.Point3dAllocatorDestroy(_Al, _First);
			_First = (DevSdk.Ge.Point3d*)((byte*)_First + 24);
		}
	}

	internal unsafe static void DestroyPoint2dRange(DevSdk.Ge.Point2d* _First, DevSdk.Ge.Point2d* _Last, std.Point2dAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag)
	{
		while (_First != _Last)
		{
			Module1.Point2dAllocatorDestroy(_Al, _First);
			_First = (DevSdk.Ge.Point2d*)((byte*)_First + 16);
		}
	}

	internal unsafe static void DestroyVector3dRange(DevSdk.Ge.Vector3d* _First, DevSdk.Ge.Vector3d* _Last, std.Vector3dAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag)
	{
		while (_First != _Last)
		{
			Module1.Vector3dAllocatorDestroy(_Al, _First);
			_First = (DevSdk.Ge.Vector3d*)((byte*)_First + 24);
		}
	}

	internal unsafe static void DestroyVector2dRange(DevSdk.Ge.Vector2d* _First, DevSdk.Ge.Vector2d* _Last, std.Vector2dAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag)
	{
		while (_First != _Last)
		{
			Module1.Vector2dAllocatorDestroy(_Al, _First);
			_First = (DevSdk.Ge.Vector2d*)((byte*)_First + 16);
		}
	}

	/// <summary>
	/// The scalar-tag destroy overloads for TpFace pointers, ints and DsObjectA pointers have empty
	/// bodies. Destroying these ranges does no per-element work.
	/// </summary>
	internal unsafe static void DestroyTpFaceRange(DevSdk.Tp.TpFace** _First, DevSdk.Tp.TpFace** _Last, std.TpFaceAllocator* _Al, std._Scalar_ptr_iterator_tag tag)
	{
	}

	internal unsafe static std._Scalar_ptr_iterator_tag IntRawPointerCategory(int** _First, int** _Last)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	internal unsafe static void DestroyIntRange(int* _First, int* _Last, std.IntAllocator* _Al, std._Scalar_ptr_iterator_tag tag)
	{
	}

	internal unsafe static void DestroyDsObjectRange(DevSdk.Ds.DsObjectA** _First, DevSdk.Ds.DsObjectA** _Last, std.DsObjectAllocator* _Al, std._Scalar_ptr_iterator_tag tag)
	{
	}

	/// <summary>
	/// Each allocator Construct or Destroy ignores _this and forwards to the free function for the
	/// element type. Destroy reaches DestroyPoint3d and its siblings, which have empty bodies.
	/// </summary>
	internal unsafe static void Point3dAllocatorConstruct(std.Point3dAllocator* _this, DevSdk.Ge.Point3d* _Ptr, DevSdk.Ge.Point3d* _Val)
	{
		Module1.ConstructPoint3d(_Ptr, _Val);
	}

	internal unsafe static void Point3dAllocatorDestroy(std.Point3dAllocator* _this, DevSdk.Ge.Point3d* _Ptr)
	{
		Module1.DestroyPoint3d(_Ptr);
	}

	internal unsafe static void Point2dAllocatorConstruct(std.Point2dAllocator* _this, DevSdk.Ge.Point2d* _Ptr, DevSdk.Ge.Point2d* _Val)
	{
		Module1.ConstructPoint2d(_Ptr, _Val);
	}

	internal unsafe static void Point2dAllocatorDestroy(std.Point2dAllocator* _this, DevSdk.Ge.Point2d* _Ptr)
	{
		Module1.DestroyPoint2d(_Ptr);
	}

	internal unsafe static void Vector3dAllocatorConstruct(std.Vector3dAllocator* _this, DevSdk.Ge.Vector3d* _Ptr, DevSdk.Ge.Vector3d* _Val)
	{
		Module1.ConstructVector3d(_Ptr, _Val);
	}

	internal unsafe static void Vector3dAllocatorDestroy(std.Vector3dAllocator* _this, DevSdk.Ge.Vector3d* _Ptr)
	{
		Module1.DestroyVector3d(_Ptr);
	}

	internal unsafe static void Vector2dAllocatorConstruct(std.Vector2dAllocator* _this, DevSdk.Ge.Vector2d* _Ptr, DevSdk.Ge.Vector2d* _Val)
	{
		Module1.ConstructVector2d(_Ptr, _Val);
	}

	internal unsafe static void Vector2dAllocatorDestroy(std.Vector2dAllocator* _this, DevSdk.Ge.Vector2d* _Ptr)
	{
		Module1.DestroyVector2d(_Ptr);
	}

	/// <summary>
	/// Unwrapping goes through a tagged overload and ends at the Read*IteratorPointer helper, which
	/// returns the raw element pointer held in the iterator.
	/// </summary>
	internal unsafe static DevSdk.Ge.Point3d* UnwrapPoint3dIterator(std.Point3dConstIterator* _It)
	{
		return Module1.UnwrapPoint3dIteratorTagged(_It, default(std._Different_checked_iterator_base_type_tag));
	}

	/// <summary>
	/// Like the other *PointerCategory helpers, this returns an empty tag that chooses the
	/// overload. The iterator and the pointer arguments are not read.
	/// </summary>
	internal unsafe static std._Nonscalar_ptr_iterator_tag Point3dPointerCategory(std.Point3dConstIterator* _this, DevSdk.Ge.Point3d** _Unchecked_next)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static DevSdk.Ge.Point2d* UnwrapPoint2dIterator(std.Point2dConstIterator* _It)
	{
		return Module1.UnwrapPoint2dIteratorTagged(_It, default(std._Different_checked_iterator_base_type_tag));
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag Point2dPointerCategory(std.Point2dConstIterator* _this, DevSdk.Ge.Point2d** _Unchecked_next)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static DevSdk.Ge.Vector3d* UnwrapVector3dIterator(std.Vector3dConstIterator* _It)
	{
		return Module1.UnwrapVector3dIteratorTagged(_It, default(std._Different_checked_iterator_base_type_tag));
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag Vector3dPointerCategory(std.Vector3dConstIterator* _this, DevSdk.Ge.Vector3d** _Unchecked_next)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static DevSdk.Ge.Vector2d* UnwrapVector2dIterator(std.Vector2dConstIterator* _It)
	{
		return Module1.UnwrapVector2dIteratorTagged(_It, default(std._Different_checked_iterator_base_type_tag));
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag Vector2dPointerCategory(std.Vector2dConstIterator* _this, DevSdk.Ge.Vector2d** _Unchecked_next)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static DevSdk.Tp.TpFace** UnwrapTpFaceIterator(std.TpFaceConstIterator* _It)
	{
		return Module1.UnwrapTpFaceIteratorTagged(_It, default(std._Different_checked_iterator_base_type_tag));
	}

	internal unsafe static std._Scalar_ptr_iterator_tag TpFacePointerCategory(std.TpFaceConstIterator* _this, DevSdk.Tp.TpFace*** _Unchecked_next)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Copies a contiguous range of 4-byte pointers with memmove_s, so source and destination may
	/// overlap. _Al and the two tags only choose this overload and are not used here.
	/// </summary>
	internal unsafe static DevSdk.Tp.TpFace** CopyTpFaceRange(DevSdk.Tp.TpFace** _First, DevSdk.Tp.TpFace** _Last, DevSdk.Tp.TpFace** _Dest, std.TpFaceAllocator* _Al, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
	{
		// The byte distance shifted right by 2 gives the element count. For example, 12 bytes
		// gives 3 elements, so 12 bytes are moved and _Dest + 3 is returned.
		uint num = (uint)((int)((byte*)_Last - (byte*)_First) >> 2);
		DevSdk.Tp.TpFace** result = _Dest + num;
		// An empty range skips memmove_s and returns _Dest unchanged. CopyIntRange and
		// CopyDsObjectRange follow the same steps.
		if (num > 0U)
		{
			Module1.memmove_s(_Dest, num * 4U, _First, num * 4U);
		}
		return result;
	}

	internal unsafe static int* UnwrapIntIterator(std.IntConstIterator* _It)
	{
		return Module1.UnwrapIntIteratorTagged(_It, default(std._Different_checked_iterator_base_type_tag));
	}

	internal unsafe static std._Scalar_ptr_iterator_tag IntPointerCategory(std.IntConstIterator* _this, int** _Unchecked_next)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	internal unsafe static int* CopyIntRange(int* _First, int* _Last, int* _Dest, std.IntAllocator* _Al, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
	{
		uint num = (uint)((int)((byte*)_Last - (byte*)_First) >> 2);
		int* result = _Dest + num;
		if (num > 0U)
		{
			Module1.memmove_s(_Dest, num * 4U, _First, num * 4U);
		}
		return result;
	}

	internal unsafe static DevSdk.Ds.DsObjectA** UnwrapDsObjectIterator(std.DsObjectConstIterator* _It)
	{
		return Module1.UnwrapDsObjectIteratorTagged(_It, default(std._Different_checked_iterator_base_type_tag));
	}

	internal unsafe static std._Scalar_ptr_iterator_tag DsObjectPointerCategory(std.DsObjectConstIterator* _this, DevSdk.Ds.DsObjectA*** _Unchecked_next)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	internal unsafe static DevSdk.Ds.DsObjectA** CopyDsObjectRange(DevSdk.Ds.DsObjectA** _First, DevSdk.Ds.DsObjectA** _Last, DevSdk.Ds.DsObjectA** _Dest, std.DsObjectAllocator* _Al, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
	{
		uint num = (uint)((int)((byte*)_Last - (byte*)_First) >> 2);
		DevSdk.Ds.DsObjectA** result = _Dest + num;
		if (num > 0U)
		{
			Module1.memmove_s(_Dest, num * 4U, _First, num * 4U);
		}
		return result;
	}

	/// <summary>
	/// Point and vector elements need no cleanup, so these destroy bodies are empty.
	/// </summary>
	internal unsafe static void DestroyPoint3d(DevSdk.Ge.Point3d* _Ptr)
	{
	}

	internal unsafe static void DestroyPoint2d(DevSdk.Ge.Point2d* _Ptr)
	{
	}

	internal unsafe static void DestroyVector3d(DevSdk.Ge.Vector3d* _Ptr)
	{
	}

	internal unsafe static void DestroyVector2d(DevSdk.Ge.Vector2d* _Ptr)
	{
	}

	internal unsafe static DevSdk.Ge.Point3d* UnwrapPoint3dIteratorTagged(std.Point3dConstIterator* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		return Module1.ReadPoint3dIteratorPointer(_It);
	}

	internal unsafe static DevSdk.Ge.Point2d* UnwrapPoint2dIteratorTagged(std.Point2dConstIterator* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		return Module1.ReadPoint2dIteratorPointer(_It);
	}

	internal unsafe static DevSdk.Ge.Vector3d* UnwrapVector3dIteratorTagged(std.Vector3dConstIterator* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		return Module1.ReadVector3dIteratorPointer(_It);
	}

	internal unsafe static DevSdk.Ge.Vector2d* UnwrapVector2dIteratorTagged(std.Vector2dConstIterator* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		return Module1.ReadVector2dIteratorPointer(_It);
	}

	internal unsafe static DevSdk.Tp.TpFace** UnwrapTpFaceIteratorTagged(std.TpFaceConstIterator* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		return Module1.ReadTpFaceIteratorPointer(_It);
	}

	internal unsafe static int* UnwrapIntIteratorTagged(std.IntConstIterator* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		return Module1.ReadIntIteratorPointer(_It);
	}

	internal unsafe static DevSdk.Ds.DsObjectA** UnwrapDsObjectIteratorTagged(std.DsObjectConstIterator* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		return Module1.ReadDsObjectIteratorPointer(_It);
	}

	/// <summary>
	/// The raw element pointer sits at offset 4 of the iterator. The same holds for
	/// ReadPoint2dIteratorPointer to ReadDsObjectIteratorPointer.
	/// </summary>
	internal unsafe static DevSdk.Ge.Point3d* ReadPoint3dIteratorPointer(std.Point3dConstIterator* src)
	{
		return (DevSdk.Ge.Point3d*)(*(int*)((byte*)src + 4));
	}

	internal unsafe static DevSdk.Ge.Point2d* ReadPoint2dIteratorPointer(std.Point2dConstIterator* src)
	{
		return (DevSdk.Ge.Point2d*)(*(int*)((byte*)src + 4));
	}

	internal unsafe static DevSdk.Ge.Vector3d* ReadVector3dIteratorPointer(std.Vector3dConstIterator* src)
	{
		return (DevSdk.Ge.Vector3d*)(*(int*)((byte*)src + 4));
	}

	internal unsafe static DevSdk.Ge.Vector2d* ReadVector2dIteratorPointer(std.Vector2dConstIterator* src)
	{
		return (DevSdk.Ge.Vector2d*)(*(int*)((byte*)src + 4));
	}

	internal unsafe static DevSdk.Tp.TpFace** ReadTpFaceIteratorPointer(std.TpFaceConstIterator* src)
	{
		return (DevSdk.Tp.TpFace**)(*(int*)((byte*)src + 4));
	}

	internal unsafe static int* ReadIntIteratorPointer(std.IntConstIterator* src)
	{
		return (int*)(*(int*)((byte*)src + 4));
	}

	internal unsafe static DevSdk.Ds.DsObjectA** ReadDsObjectIteratorPointer(std.DsObjectConstIterator* src)
	{
		return (DevSdk.Ds.DsObjectA**)(*(int*)((byte*)src + 4));
	}

	/// <summary>
	/// Returns the runtime-class record that GetChildFrameBaseRuntimeClass supplies.
	/// </summary>
	internal unsafe static CRuntimeClass* GetChildFrameBaseClass()
	{
		return Module1.GetChildFrameBaseRuntimeClass();
	}

	/// <summary>
	/// The message map is the same for every frame, so _this is not read.
	/// </summary>
	internal unsafe static AFX_MSGMAP* GetChildFrameMessageMap(CChildFrame* _this)
	{
		return Module1.GetChildFrameThisMessageMap();
	}

	/// <summary>
	/// Folds any nonzero result from SdkChildFramePreCreateWindow to exactly 1.
	/// </summary>
	internal unsafe static int ChildFramePreCreateWindow(CChildFrame* frame, tagCREATESTRUCTW* cs)
	{
		return (Module1.SdkChildFramePreCreateWindow((DevSdk.Mfc.ChildFrame*)frame, cs) == 0) ? 0 : 1;
	}

	/// <summary>
	/// Fixed answers for the child frame hooks: 0 here and in GetToolbarButtonToolTipText, 1 in
	/// MdiChildCanShowOnMdiTabs and CanShowOnWindowsMenu.
	/// </summary>
	internal unsafe static int MdiChildIsReadOnly(CMDIChildWndEx* param_0)
	{
		return 0;
	}

	internal unsafe static int MdiChildCanShowOnMdiTabs(CMDIChildWndEx* param_0)
	{
		return 1;
	}

	internal unsafe static int CanShowOnWindowsMenu(CMDIChildWndEx* param_0)
	{
		return 1;
	}

	internal unsafe static int GetToolbarButtonToolTipText(CMDIChildWndEx* param_0, CMFCToolBarButton* param_2, ATL.CStringRef* param_1)
	{
		return 0;
	}

	/// <summary>
	/// Allocates nSize bytes through the global new and does nothing more.
	/// </summary>
	internal unsafe static void* CObjectOperatorNew(uint nSize)
	{
		return @new(nSize);
	}

	/// <summary>
	/// Element count is (end at offset 16 minus begin at offset 12) / 4. For example, begin 0x1000
	/// and end 0x1010 give 4.
	/// </summary>
	internal unsafe static uint GetElementCount(std.Element2dVector* vector)
	{
		return (uint)(*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12) >> 2);
	}

	/// <summary>
	/// Valid indices run from 0 to count - 1. An index equal to or past the count goes to
	/// _invalid_parameter_noinfo.
	/// </summary>
	internal unsafe static DevSdk.File.Element2dA** GetElementAt(std.Element2dVector* _this, uint _Pos)
	{
		if (_Pos >= Module1.GetElementCount(_this))
		{
			_invalid_parameter_noinfo();
		}
		// The slot address is begin + _Pos * 4, which is the address of the element, not its
		// value.
		return (DevSdk.File.Element2dA**)(*(int*)((byte*)_this + 12) + (int)(_Pos * 4U));
	}

	/// <summary>
	/// The three combo-box helpers send their message to the window handle read from offset 32 of
	/// the CComboBox. They return the SendMessageW result as an int.
	/// </summary>
	internal unsafe static int CComboBoxSetCurSel(CComboBox* comboBox, int nSelect)
	{
		return Module1.SendMessage((HWND__*)(*(int*)((byte*)comboBox + 32)), 334U, (uint)nSelect, 0);
	}

	internal unsafe static int CComboBoxGetCount(CComboBox* comboBox)
	{
		return Module1.SendMessage((HWND__*)(*(int*)((byte*)comboBox + 32)), 326U, 0U, 0);
	}

	/// <summary>
	/// Forwards the four arguments unchanged to the Win32 SendMessageW.
	/// </summary>
	internal unsafe static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		return SendMessageW(hWnd, Msg, wParam, lParam);
	}

	internal unsafe static int CComboBoxGetCurSel(CComboBox* comboBox)
	{
		return Module1.SendMessage((HWND__*)(*(int*)((byte*)comboBox + 32)), 327U, 0U, 0);
	}

	/// <summary>
	/// Returns the active document as a KReportDoc pointer, reinterpreting whatever
	/// GetActiveCDocument returns.
	/// </summary>
	internal unsafe static KReportDoc* GetCurrentReportDoc()
	{
		return (KReportDoc*)Module1.GetActiveCDocument();
	}

	/// <summary>
	/// Runs the CDialog destructor on the common dialog in place.
	/// </summary>
	internal unsafe static void DestroyDlgCommon(DevSdk.Dlg.DlgCommon* _this)
	{
		Module1.DestroyCDialog((CDialog*)_this);
	}

	/// <summary>
	/// The base exchange runs first. Control 1041 is then bound to the tab control at offset 1088,
	/// which OnInitConfigDialog fills.
	/// </summary>
	internal unsafe static void DoConfigDataExchange(CDlgConfig* dialog, CDataExchange* pDX)
	{
		Module1.CWndDoDataExchange((CWnd*)dialog, pDX);
		DDX_Control(pDX, 1041, (CWnd*)((byte*)dialog + 1088));
	}

	internal unsafe static AFX_MSGMAP* GetConfigMessageMap(CDlgConfig* _this)
	{
		return Module1.GetConfigThisMessageMap();
	}

	/// <summary>
	/// Passes the int at offset 32 of the dialog, the same offset the combo-box helpers read as a
	/// window handle.
	/// </summary>
	internal unsafe static void OnConfigHelp(CDlgConfig* dialog)
	{
		ShowHtmlHelp(*(int*)((byte*)dialog + 32));
	}

	/// <summary>
	/// Base dialog setup must run first. The two pages are then added in order, so tab 0 holds the
	/// page at offset 128 and tab 1 the page at offset 832.
	/// </summary>
	internal unsafe static int OnInitConfigDialog(CDlgConfig* dialog)
	{
		Module1.DlgCommonOnInitDialog((DevSdk.Dlg.DlgCommon*)dialog);
		Module1.AddTabPage((DevSdk.Ct.AutoTabCtrl*)((byte*)dialog + 1088), 61463U, Resource.IDD_CONFIG_SNAP, (CDialog*)((byte*)dialog + 128));
		Module1.AddTabPage((DevSdk.Ct.AutoTabCtrl*)((byte*)dialog + 1088), 33022U, Resource.IDD_CONFIG_DISP, (CDialog*)((byte*)dialog + 832));
		// A nonzero int at offset 124 opens the dialog on tab 1; zero opens it on tab 0.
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
		Module1.SetTabCurSel((DevSdk.Ct.AutoTabCtrl*)((byte*)dialog + 1088), num);
		// Returning 1 from dialog initialization lets Windows place the initial focus.
		return 1;
	}

	/// <summary>
	/// begin() wraps the pointer at +12 and end() (GetUndoUnitVectorEnd) wraps the one at +16. Both
	/// are tied to this vector for checking.
	/// </summary>
	internal unsafe static std.UndoUnitIterator* GetUndoUnitVectorBegin(std.UndoUnitVector* vector, std.UndoUnitIterator* result)
	{
		Module1.InitUndoUnitIterator(result, (DevSdk.Ut.UndoUnit**)(*(int*)((byte*)vector + 12)), (std._Container_base_aux*)vector);
		return result;
	}

	internal unsafe static std.UndoUnitIterator* GetUndoUnitVectorEnd(std.UndoUnitVector* vector, std.UndoUnitIterator* result)
	{
		Module1.InitUndoUnitIterator(result, (DevSdk.Ut.UndoUnit**)(*(int*)((byte*)vector + 16)), (std._Container_base_aux*)vector);
		return result;
	}

	/// <summary>
	/// Element count is (end at offset 16 minus begin at offset 12) / 4, the same formula
	/// GetElementCount uses.
	/// </summary>
	internal unsafe static uint GetUndoUnitCount(std.UndoUnitVector* _this)
	{
		return (uint)(*(int*)((byte*)_this + 16) - *(int*)((byte*)_this + 12) >> 2);
	}

	internal unsafe static DevSdk.Ut.UndoUnit** DereferenceUndoUnitIterator(std.UndoUnitIterator* _this)
	{
		return Module1.DereferenceUndoUnitConstIterator((std.UndoUnitConstIterator*)_this);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UndoUnitIteratorsNotEqual(std.UndoUnitConstIterator* _this, std.UndoUnitConstIterator* _Right)
	{
		return !Module1.UndoUnitIteratorsEqual(_this, _Right);
	}

	/// <summary>
	/// A null begin means no storage has been allocated, so the capacity is 0. Otherwise the
	/// capacity is (offset 20 minus offset 12) / 4.
	/// </summary>
	internal unsafe static uint GetUndoUnitCapacity(std.UndoUnitVector* _this)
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

	/// <summary>
	/// Uses the allocator at offset 8 and a default tag, which picks DestroyUndoUnitPointers, whose
	/// body is empty.
	/// </summary>
	internal unsafe static void DestroyUndoUnitRange(std.UndoUnitVector* _this, DevSdk.Ut.UndoUnit** _First, DevSdk.Ut.UndoUnit** _Last)
	{
		Module1.DestroyUndoUnitPointers(_First, _Last, (std.AllocatorRef*)((byte*)_this + 8), default);
	}

	/// <summary>
	/// Fills _Count slots starting at _Ptr with *_Val and returns one past the last filled slot.
	/// For example, _Count 3 returns _Ptr + 3.
	/// </summary>
	internal unsafe static DevSdk.Ut.UndoUnit** FillUndoUnitsAndAdvance(std.UndoUnitVector* _this, DevSdk.Ut.UndoUnit** _Ptr, uint _Count, DevSdk.Ut.UndoUnit** _Val)
	{
		Module1.UninitializedFillNUndoUnit(_Ptr, _Count, _Val, (std.AllocatorRef*)((byte*)_this + 8));
		return _Ptr + _Count;
	}

	/// <summary>
	/// True when the int at offset 28 is 0 or more. A value of -1 or below means there is nothing
	/// to undo.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanUndo(DevSdk.Ut.UndoHandle* handle)
	{
		return *(int*)((byte*)handle + 28) > -1;
	}

	/// <summary>
	/// The mutable iterator shares its layout with the const one, so setup is delegated and _this
	/// is returned.
	/// </summary>
	internal unsafe static std.UndoUnitIterator* InitUndoUnitIterator(std.UndoUnitIterator* _this, DevSdk.Ut.UndoUnit** _Ptr, std._Container_base_aux* _Pvector)
	{
		Module1.InitUndoUnitConstIterator((std.UndoUnitConstIterator*)_this, _Ptr, _Pvector);
		return _this;
	}

	internal unsafe static std.UndoUnitIterator* AdvanceUndoUnitIterator(std.UndoUnitIterator* _this, int _Off)
	{
		Module1.AdvanceUndoUnitConstIterator((std.UndoUnitConstIterator*)_this, _Off);
		return _this;
	}

	/// <summary>
	/// Requires an attached container and a pointer below that container's end at offset 16. The
	/// comparison is unsigned, so the end position itself is rejected.
	/// </summary>
	internal unsafe static DevSdk.Ut.UndoUnit** DereferenceUndoUnitConstIterator(std.UndoUnitConstIterator* _this)
	{
		if (!Module1.HasContainer((std._Iterator_base_aux*)_this))
		{
			_invalid_parameter_noinfo();
		}
		// GetMyContainer gives the vector the iterator is tied to, and offset 16 of that vector is
		// its end.
		if ((uint)(*(int*)((byte*)_this + 4)) >= (uint)(*(int*)((byte*)Module1.GetMyContainer((std._Iterator_base_aux*)_this) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		return (DevSdk.Ut.UndoUnit**)(*(int*)((byte*)_this + 4));
	}

	/// <summary>
	/// Both iterators must pass HasContainer and IteratorsEqual before their element pointers at
	/// offset 4 are compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UndoUnitIteratorsEqual(std.UndoUnitConstIterator* _this, std.UndoUnitConstIterator* _Right)
	{
		if (!Module1.HasContainer((std._Iterator_base_aux*)_this) || !Module1.IteratorsEqual((std._Iterator_base_aux*)_this, (std._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)_this + 4) == *(int*)((byte*)_Right + 4);
	}

	/// <summary>
	/// Frees the block with delete. The count and the allocator are not used.
	/// </summary>
	internal unsafe static void DeallocateUndoUnits(std.AllocatorRef* allocator, DevSdk.Ut.UndoUnit** _Ptr, uint param_1)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Clears the base first so that no stale container link survives a failed check.
	/// </summary>
	internal unsafe static std.UndoUnitConstIterator* InitUndoUnitConstIterator(std.UndoUnitConstIterator* _this, DevSdk.Ut.UndoUnit** _Ptr, std._Container_base_aux* _Pvector)
	{
		Module1.ResetUndoUnitIteratorBase((std.UndoUnitIteratorBase*)_this);
		// The pointer must lie in [begin, end], with begin at offset 12 and end at offset 16. The
		// end is included, so an end iterator can be built.
		if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((byte*)_Pvector + 16)))
		{
			_invalid_parameter_noinfo();
		}
		Module1.SetIteratorContainer((std._Iterator_base_aux*)_this, _Pvector);
		*(int*)((byte*)_this + 4) = (int)_Ptr;
		return _this;
	}

	/// <summary>
	/// Moves the iterator by _Off elements, where _Off may be negative. The new address must stay
	/// within [begin, end] of the tied container.
	/// </summary>
	internal unsafe static std.UndoUnitConstIterator* AdvanceUndoUnitConstIterator(std.UndoUnitConstIterator* _this, int _Off)
	{
		if (!Module1.HasContainer((std._Iterator_base_aux*)_this))
		{
			_invalid_parameter_noinfo();
		}
		// For example, with begin 0x100, end 0x110 and the pointer at 0x108, an _Off of 2 gives
		// 0x110 and is accepted, while an _Off of 3 gives 0x114 and is rejected.
		uint num = (uint)(*(int*)((byte*)_this + 4) + _Off * 4);
		if (num > (uint)(*(int*)((byte*)Module1.GetMyContainer((std._Iterator_base_aux*)_this) + 16)) || num < (uint)(*(int*)((byte*)Module1.GetMyContainer((std._Iterator_base_aux*)_this) + 12)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)_this + 4) += _Off * 4;
		return _this;
	}

	/// <summary>
	/// Returns the signed element distance from _Right to _this after the same container checks as
	/// equality.
	/// </summary>
	internal unsafe static int GetUndoUnitIteratorDistance(std.UndoUnitConstIterator* _this, std.UndoUnitConstIterator* _Right)
	{
		if (!Module1.HasContainer((std._Iterator_base_aux*)_this) || !Module1.IteratorsEqual((std._Iterator_base_aux*)_this, (std._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		// For example, 0x110 minus 0x104 is 12 bytes, and shifting right by 2 gives 3 elements.
		return *(int*)((byte*)_this + 4) - *(int*)((byte*)_Right + 4) >> 2;
	}

	/// <summary>
	/// Resets the base by delegating down to ConstructIteratorBaseAux, which clears the core
	/// iterator state.
	/// </summary>
	internal unsafe static std.UndoUnitIteratorBase* ResetUndoUnitIteratorBase(std.UndoUnitIteratorBase* _this)
	{
		Module1.ResetUndoUnitIteratorCore((std.UndoUnitIteratorCore*)_this);
		return _this;
	}

	internal unsafe static std.UndoUnitIteratorCore* ResetUndoUnitIteratorCore(std.UndoUnitIteratorCore* _this)
	{
		Module1.ConstructIteratorBaseAux((std._Iterator_base_aux*)_this);
		return _this;
	}

	/// <summary>
	/// Asks the allocator at offset 8 for the limit, which GetUndoUnitAllocatorMaxSize gives as
	/// 1073741823.
	/// </summary>
	internal unsafe static uint GetUndoUnitMaxSize(std.UndoUnitVector* _this)
	{
		return Module1.GetUndoUnitAllocatorMaxSize((std.AllocatorRef*)((byte*)_this + 8));
	}

	/// <summary>
	/// Asks AllocateUndoUnitPointers for _Count pointer slots. The allocator argument is not used.
	/// </summary>
	internal unsafe static DevSdk.Ut.UndoUnit** AllocateUndoUnits(std.AllocatorRef* allocator, uint _Count)
	{
		return Module1.AllocateUndoUnitPointers(_Count, 0);
	}

	/// <summary>
	/// Same result as GetDsObjectAllocatorMaxSize: the check always holds, so 1073741823 is
	/// returned.
	/// </summary>
	internal unsafe static uint GetUndoUnitAllocatorMaxSize(std.AllocatorRef* allocator)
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

	/// <summary>
	/// Copies into raw storage at _Ptr using the allocator embedded at offset 8 of the vector.
	/// </summary>
	internal unsafe static DevSdk.Ut.UndoUnit** UninitializedCopyUndoUnits(std.UndoUnitVector* _this, DevSdk.Ut.UndoUnit** _First, DevSdk.Ut.UndoUnit** _Last, DevSdk.Ut.UndoUnit** _Ptr)
	{
		return Module1.UninitializedCopyUndoUnitRange(_First, _Last, _Ptr, (std.AllocatorRef*)((byte*)_this + 8));
	}

	/// <summary>
	/// The unchanged-base tag makes ReadIterator return the plain pointer as it is.
	/// </summary>
	internal unsafe static DevSdk.Ut.UndoUnit** UnwrapUndoUnitIterator(DevSdk.Ut.UndoUnit*** _It)
	{
		return Module1.ReadIterator(_It, default(std._Unchanged_checked_iterator_base_type_tag));
	}

	/// <summary>
	/// Returns the caller-supplied tag storage as it is. The range arguments are not read.
	/// </summary>
	internal unsafe static std.random_access_iterator_tag* GetUndoUnitRandomAccessTag(std.random_access_iterator_tag* result, DevSdk.Ut.UndoUnit*** _First, DevSdk.Ut.UndoUnit*** _Last)
	{
		return result;
	}

	internal unsafe static std._Scalar_ptr_iterator_tag GetUndoUnitScalarTag(DevSdk.Ut.UndoUnit*** _First, DevSdk.Ut.UndoUnit*** _Last)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Only the element count matters here. The three tags just choose this memmove_s overload.
	/// </summary>
	internal unsafe static DevSdk.Ut.UndoUnit** CopyUndoUnitsForward(DevSdk.Ut.UndoUnit** _First, DevSdk.Ut.UndoUnit** _Last, DevSdk.Ut.UndoUnit** _Dest, std.random_access_iterator_tag categoryTag, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
	{
		// The count is signed. An equal _First and _Last give 0, which skips the copy and returns
		// _Dest.
		int num = (int)((byte*)_Last - (byte*)_First) >> 2;
		DevSdk.Ut.UndoUnit** result = _Dest + num;
		if (num > 0)
		{
			Module1.memmove_s(_Dest, (uint)(num * 4), _First, (uint)(num * 4));
		}
		return result;
	}

	/// <summary>
	/// Undo-unit pointers need no per-element cleanup, so this scalar-tag overload has an empty
	/// body.
	/// </summary>
	internal unsafe static void DestroyUndoUnitPointers(DevSdk.Ut.UndoUnit** _First, DevSdk.Ut.UndoUnit** _Last, std.AllocatorRef* _Al, std._Scalar_ptr_iterator_tag tag)
	{
	}
}
