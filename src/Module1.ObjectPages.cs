/*
 * Implements the storage and checked-iterator helpers for two pointer vectors, one holding
 * DlgConfigTab pointers and one holding CWnd pointers, plus the MFC glue for several object- and
 * page-configuration dialog pages. Both vectors use the same 32-bit layout: an allocator at offset
 * 8, then first, last and end pointers at offsets 12, 16 and 20, with 4-byte slots. Iterators keep
 * a container link and a raw pointer at offset 4, and every bounds check in the file calls
 * _invalid_parameter_noinfo on failure. ReserveCWnd sets up storage, the fill, copy and move
 * helpers write into it, and ClearCWndVector releases it. The dialog methods bind control IDs to
 * members at fixed offsets and refresh enabled state after user input.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using std;
using ATL;
using DevSdk.Ct;
using DevSdk.File;


internal unsafe partial class Module1
{
    /// <summary>
    /// Fills _Count slots from _Ptr with the pointer held in *_Val, using the allocator at offset 8
    /// of the vector. It returns one past the last filled slot, so _Count 3 starting at 0x1000
    /// returns 0x100C.
    /// </summary>
    internal static unsafe DlgConfigTab** UninitializedCopyCount(ConfigTabVector* a, DlgConfigTab** _Ptr, uint _Count, DlgConfigTab** _Val)
    {
      UninitializedFillNConfigTab(_Ptr, _Count, _Val, (ElementAllocator*)((nint)a + 8));
      return (DlgConfigTab**)((nint)_Ptr + (int)(_Count * 4u));
    }

    /// <summary>
    /// Returns its argument unchanged; the two-argument overload below also returns a and ignores
    /// b.
    /// </summary>
    internal static unsafe ElementAllocator* Identity(ElementAllocator* a)
    {

      return a;
    }

    [SpecialName]
    internal static unsafe ElementAllocator* Identity(ElementAllocator* a, ElementAllocator* b)
    {

      return a;
    }

    /// <summary>
    /// Builds a checked iterator in the caller's storage b, positioned at the vector's first
    /// element (offset 12) and linked to the vector, then returns b. InitIterator rejects a pointer
    /// that lies outside first..last.
    /// </summary>
    internal static unsafe ConfigTabIteratorWrapper* BeginFromContainer(ConfigTabVector* a, ConfigTabIteratorWrapper* b)
    {
      InitIterator(b, (DlgConfigTab**)*(int*)((nint)a + 12), (_Container_base_aux*)a);
      var c = b;

      return c;
    }

    /// <summary>
    /// Reports the allocator's limit rather than anything read from the vector, so the result is
    /// 1073741823 whatever the vector holds.
    /// </summary>
    internal static unsafe uint GetContainerMaxSize(ConfigTabVector* a)
    {
      uint b = GetAllocatorMaxSize((ElementAllocator*)((nint)a + 8));

      return b;
    }

    /// <summary>
    /// Forwards to DestroyConfigTabRange with the allocator at offset 8. Freeing the storage is a
    /// separate step, done by Deallocate.
    /// </summary>
    internal static unsafe void DestroyRange(ConfigTabVector* a, DlgConfigTab** _First, DlgConfigTab** _Last)
    {

      DestroyConfigTabRange(_First, _Last, (ElementAllocator*)((nint)a + 8));
    }

    /// <summary>
    /// Frees the block with delete and ignores both the allocator and the count argument.
    /// </summary>
    internal static unsafe void Deallocate(ElementAllocator* a, DlgConfigTab** _Ptr, uint __unnamed001)
    {

      delete(_Ptr);
    }

    /// <summary>
    /// Gets _Count slots from AllocateConfigTabPointers, passing 0 as the second argument. The
    /// block stays uninitialized until something fills it or copies into it.
    /// </summary>
    internal static unsafe DlgConfigTab** Allocate(ElementAllocator* a, uint _Count)
    {
      DlgConfigTab** b = AllocateConfigTabPointers(_Count, 0);

      return b;
    }

    internal static unsafe ConfigTabIteratorWrapper* InitIterator(ConfigTabIteratorWrapper* a, DlgConfigTab** _Ptr, _Container_base_aux* _Pvector)
    {
      ResetIterator((ConfigTabIterator*)a, _Ptr, _Pvector);

      return a;
    }

    /// <summary>
    /// Returns how many 4-byte slots separate a from _Right by subtracting the byte pointers at
    /// offset 4 and shifting right by 2. For example, 0x1010 minus 0x1000 gives 4, and the reversed
    /// pair gives -4. Before that, _invalid_parameter_noinfo is called unless a is attached to a
    /// container and IteratorsEqual holds for the pair.
    /// </summary>
    internal static unsafe int DifferenceOf(ConfigTabIterator* a, ConfigTabIterator* _Right)
    {
      if (!HasContainer((_Iterator_base_aux*)a) || !IteratorsEqual((_Iterator_base_aux*)a, (_Iterator_base_aux*)_Right))
      {

        _invalid_parameter_noinfo();
      }

      int b = *(int*)((nint)a + 4) - *(int*)((nint)_Right + 4) >> 2;

      return b;
    }

    /// <summary>
    /// b starts at 2^30 - 1 and is positive, so the first branch is taken and the result is
    /// 1073741823. At that bound count * 4 still fits in 32 bits.
    /// </summary>
    internal static unsafe uint GetAllocatorMaxSize(ElementAllocator* a)
    {
      uint b = 1073741823u;
      uint d;
      if (0u < b)
      {

        d = b;
      }
      else
      {

        d = 1u;
      }

      uint c = d;

      return c;
    }

    /// <summary>
    /// Moves the wrapped iterator in place by _Off elements through AdvanceIterator, which does the
    /// range check, and returns the same wrapper.
    /// </summary>
    internal static unsafe ConfigTabIteratorWrapper* OffsetIteratorWrapper(ConfigTabIteratorWrapper* a, int _Off)
    {
      AdvanceIterator((ConfigTabIterator*)a, _Off);
      var b = a;

      return b;
    }

    /// <summary>
    /// Clears the iterator's base state first. It then requires a non-null container whose first
    /// pointer (offset 12) is at or below _Ptr and whose last pointer (offset 16) is at or above
    /// it, so the end position is allowed. Only after that are the container link and the pointer
    /// at offset 4 stored.
    /// </summary>
    internal static unsafe ConfigTabIterator* ResetIterator(ConfigTabIterator* a, DlgConfigTab** _Ptr, _Container_base_aux* _Pvector)
    {
      ResetIteratorBase((ConfigTabIteratorBase*)a);
      if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)_Ptr || !((nuint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 16))))
      {

        _invalid_parameter_noinfo();
      }

      SetIteratorContainer((_Iterator_base_aux*)a, _Pvector);
      *(int*)((nint)a + 4) = (int)(nint)_Ptr;

      return a;
    }

    /// <summary>
    /// ResetIteratorBase and ResetIteratorCore form a chain that ends in ConstructIteratorBaseAux,
    /// and each returns its own argument.
    /// </summary>
    internal static unsafe ConfigTabIteratorBase* ResetIteratorBase(ConfigTabIteratorBase* a)
    {

      ResetIteratorCore((ConfigTabIteratorCore*)a);
      return a;
    }

    internal static unsafe ConfigTabIteratorCore* ResetIteratorCore(ConfigTabIteratorCore* a)
    {

      ConstructIteratorBaseAux((_Iterator_base_aux*)a);
      return a;
    }

    /// <summary>
    /// Steps the stored pointer by _Off * 4 bytes, but only when the iterator has a container and
    /// the new address lies within that container's first..last range, compared unsigned. With
    /// first 0x1000, last 0x1010 and the iterator at 0x1008, an _Off of 2 lands on 0x1010 and is
    /// accepted. An _Off of 3 gives 0x1014 and calls _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe ConfigTabIterator* AdvanceIterator(ConfigTabIterator* a, int _Off)
    {
      if (!HasContainer((_Iterator_base_aux*)a))
      {

        _invalid_parameter_noinfo();
      }

      if ((uint)(*(int*)((nint)a + 4) + _Off * 4) > (uint)(*(int*)((nint)GetMyContainer((_Iterator_base_aux*)a) + 16)) || (uint)(*(int*)((nint)a + 4) + _Off * 4) < (uint)(*(int*)((nint)GetMyContainer((_Iterator_base_aux*)a) + 12)))
      {

        _invalid_parameter_noinfo();
      }

      *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + _Off * 4;
      var b = a;

      return b;
    }

    /// <summary>
    /// Copies [_First, _Last) into raw storage at _Ptr through UninitializedCopyConfigTabRange,
    /// using the allocator at offset 8, and returns that call's result.
    /// </summary>
    internal static unsafe DlgConfigTab** CopyRangeInto(ConfigTabVector* a, DlgConfigTab** _First, DlgConfigTab** _Last, DlgConfigTab** _Ptr)
    {
      DlgConfigTab** b = UninitializedCopyConfigTabRange(_First, _Last, _Ptr, (ElementAllocator*)((nint)a + 8));

      return b;
    }

    internal static unsafe AuxContAllocator* GetEmptyBase(AuxContAllocator* a, ElementAllocator* b)
    {

      return a;
    }

    /// <summary>
    /// The tag values returned by helpers like this carry no data. Their types match the tag
    /// parameters of overloads such as FillConfigRange and DestroyConfigElements.
    /// </summary>
    internal static unsafe _Scalar_ptr_iterator_tag GetScalarTagForConfig(DlgConfigTab*** a, DlgConfigTab*** b)
    {
      _Scalar_ptr_iterator_tag c, d;
      c = d;

      return c;
    }

    /// <summary>
    /// Ignores the allocator and both tags, and fills _Count slots from _First with *_Val through
    /// FillNConfigTab.
    /// </summary>
    internal static unsafe void FillConfigRange(DlgConfigTab** _First, uint _Count, DlgConfigTab** _Val, ElementAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {

      FillNConfigTab(_First, _Count, _Val);
    }

    /// <summary>
    /// The body is empty, so destroying a range of DlgConfigTab pointers leaves both the slots and
    /// the objects they point to untouched.
    /// </summary>
    internal static unsafe void DestroyConfigElements(DlgConfigTab** _First, DlgConfigTab** _Last, ElementAllocator* _Al, _Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Returns the raw pointer stored at _It by way of the overload that takes the unchanged-base
    /// tag.
    /// </summary>
    internal static unsafe DlgConfigTab** UnwrapIterator(DlgConfigTab*** _It)
    {
      DlgConfigTab** a;
      _Unchanged_checked_iterator_base_type_tag b;
      a = UnwrapIterator(_It, b);

      return a;
    }

    /// <summary>
    /// Writes the 4-byte value at *_Val into every slot from _First up to, but not including,
    /// _Last. Equal pointers mean an empty range, and nothing is written.
    /// </summary>
    internal static unsafe void CopyConfigElements(DlgConfigTab** _First, DlgConfigTab** _Last, DlgConfigTab** _Val)
    {
      for (; (nint)_First != (nint)_Last; _First = (DlgConfigTab**)((nint)_First + 4))
      {
        *(int*)_First = *(int*)_Val;
      }
    }

    internal static unsafe random_access_iterator_tag* GetRandomAccessTag(random_access_iterator_tag* a, DlgConfigTab*** b, DlgConfigTab*** c)
    {
      random_access_iterator_tag* d = a;

      return d;
    }

    internal static unsafe _Undefined_move_tag GetUndefinedMoveTag(DlgConfigTab*** a)
    {
      _Undefined_move_tag b, c;
      b = c;

      return b;
    }

    /// <summary>
    /// Delegates to UncheckedUninitializedCopyConfigTab, so an undefined-move tag means each
    /// pointer is copied into _Dest. Returns that call's result.
    /// </summary>
    internal static unsafe DlgConfigTab** MoveConfigUndefined(DlgConfigTab** _First, DlgConfigTab** _Last, DlgConfigTab** _Dest, ElementAllocator* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
      DlgConfigTab** a = UncheckedUninitializedCopyConfigTab(_First, _Last, _Dest, _Al);

      return a;
    }

    internal static unsafe DlgConfigTab** UnwrapIterator(DlgConfigTab*** _It, _Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
      var a = (DlgConfigTab**)*(int*)_It;

      return a;
    }

    /// <summary>
    /// Copies [_First, _Last) so that the copy ends just before _Dest, and returns where the copy
    /// starts. Three elements with _Dest at 0x2020 give b = 0x2014 and move 12 bytes. memmove_s
    /// allows the ranges to overlap, so a range can shift upward within one buffer. An empty range
    /// skips the copy and returns _Dest.
    /// </summary>
    internal static unsafe DlgConfigTab** MoveConfigBackward(DlgConfigTab** _First, DlgConfigTab** _Last, DlgConfigTab** _Dest, random_access_iterator_tag __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
      int a = (int)((nint)_Last - (nint)_First >> 2);
      DlgConfigTab** b = (DlgConfigTab**)((nint)_Dest - a * 4);
      if (a > 0)
      {

        memmove_s(b, (uint)(a * 4), _First, (uint)(a * 4));
      }

      DlgConfigTab** c = b;

      return c;
    }

    internal static unsafe random_access_iterator_tag* GetRandomAccessTagCopy(random_access_iterator_tag* a, DlgConfigTab*** b)
    {
      random_access_iterator_tag* c = a;

      return c;
    }

    /// <summary>
    /// Counts _Count down to zero, writing *_Val into each successive 4-byte slot. A _Count of 0
    /// writes nothing.
    /// </summary>
    internal static unsafe void FillConfigElements(DlgConfigTab** _First, uint _Count, DlgConfigTab** _Val, _Range_checked_iterator_tag __unnamed003)
    {
      while (0u < _Count)
      {
        *(int*)_First = *(int*)_Val;
        _Count = _Count - 1u;
        _First = (DlgConfigTab**)((nint)_First + 4);
      }
    }

    /// <summary>
    /// The forward counterpart places the copy at _Dest and returns _Dest plus the byte length, so
    /// 3 elements copied to 0x2000 return 0x200C. memmove_s tolerates overlapping source and
    /// destination.
    /// </summary>
    internal static unsafe DlgConfigTab** MoveConfigForward(DlgConfigTab** _First, DlgConfigTab** _Last, DlgConfigTab** _Dest, ElementAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
      uint a = (uint)(int)((nint)_Last - (nint)_First >> 2);
      DlgConfigTab** b;
      DlgConfigTab** c = (DlgConfigTab**)((nint)_Dest + (int)(a * 4u));
      if (a > 0u)
      {

        memmove_s(_Dest, a * 4u, _First, a * 4u);
      }

      b = c;

      return b;
    }

    /// <summary>
    /// Each Sync* method casts its combo box to the ComboBoxColor or ComboBoxSize base and runs
    /// that base's destroy routine.
    /// </summary>
    internal static unsafe void SyncFontColor(ComboBoxFontColor* a)
    {

      DestroyComboBoxColor((ComboBoxColor*)a);
    }

    internal static unsafe void SyncFontSize(ComboBoxFontSize* a)
    {

      DestroyComboBoxSize((ComboBoxSize*)a);
    }

    internal static unsafe void SyncHatchBackColor(ComboBoxHatchBackColor* a)
    {

      DestroyComboBoxColor((ComboBoxColor*)a);
    }

    internal static unsafe void SyncHatchFrontColor(ComboBoxHatchFrontColor* a)
    {

      DestroyComboBoxColor((ComboBoxColor*)a);
    }

    internal static unsafe void SyncLineColor(ComboBoxLineColor* a)
    {

      DestroyComboBoxColor((ComboBoxColor*)a);
    }

    /// <summary>
    /// Runs the CWnd base exchange first, then subclasses each control ID onto the member object at
    /// the given offset. The offsets must match the dialog object's layout, so moving a member
    /// means changing its offset here.
    /// </summary>
    internal static unsafe void DoBarcodeDataExchange(CDlgObjectConfBarcode* a, CDataExchange* pDX)
    {

      CWndDoDataExchange((CWnd*)a, pDX);
      DDX_Control(pDX, 1048, (CWnd*)((nint)a + 128));
      DDX_Control(pDX, 1047, (CWnd*)((nint)a + 264));
      DDX_Control(pDX, 1077, (CWnd*)((nint)a + 352));
      DDX_Control(pDX, 1076, (CWnd*)((nint)a + 488));
      DDX_Control(pDX, 1071, (CWnd*)((nint)a + 576));
      DDX_Control(pDX, 1070, (CWnd*)((nint)a + 712));
      DDX_Control(pDX, 1075, (CWnd*)((nint)a + 828));
      DDX_Control(pDX, 1074, (CWnd*)((nint)a + 912));
      DDX_Control(pDX, 1073, (CWnd*)((nint)a + 996));
      DDX_Control(pDX, 1072, (CWnd*)((nint)a + 1080));
    }

    /// <summary>
    /// Returns the static map from GetObjectConfBarcodeThisMessageMap, which MFC uses to route
    /// window messages to this class's handlers.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetBarcodeMessageMap(CDlgObjectConfBarcode* a)
    {
      AFX_MSGMAP* b = GetObjectConfBarcodeThisMessageMap();

      return b;
    }

    /// <summary>
    /// Returns 0 when the first pointer (offset 12) is null. Otherwise it returns (end - first) /
    /// 4, using the end pointer at offset 20, which counts allocated slots rather than used ones.
    /// For example, first 0x1000 and end 0x1014 give 5.
    /// </summary>
    internal static unsafe uint GetCWndCount(CWndVector* a)
    {
      int c;
      if (*(int*)((nint)a + 12) == 0)
      {

        c = 0;
      }
      else
      {
        c = *(int*)((nint)a + 20) - *(int*)((nint)a + 12) >> 2;
      }

      uint b = (uint)c;

      return b;
    }

    /// <summary>
    /// The CWnd counterpart of UninitializedCopyCount: it fills _Count slots with *_Val and returns
    /// _Ptr plus _Count * 4.
    /// </summary>
    internal static unsafe CWnd** UninitializedFillCWnd(CWndVector* a, CWnd** _Ptr, uint _Count, CWnd** _Val)
    {
      UninitializedFillNCWnd(_Ptr, _Count, _Val, (CWndAllocator*)((nint)a + 8));
      CWnd** b = (CWnd**)((nint)_Ptr + (int)(_Count * 4u));

      return b;
    }

    /// <summary>
    /// Uses the same container checks and byte-to-slot shift as DifferenceOf, applied to CWnd
    /// iterators.
    /// </summary>
    internal static unsafe int DifferenceOfCWnd(CWndIterator* a, CWndIterator* _Right)
    {
      if (!HasContainer((_Iterator_base_aux*)a) || !IteratorsEqual((_Iterator_base_aux*)a, (_Iterator_base_aux*)_Right))
      {

        _invalid_parameter_noinfo();
      }

      int b = *(int*)((nint)a + 4) - *(int*)((nint)_Right + 4) >> 2;

      return b;
    }

    internal static unsafe CWndIteratorWrapper* OffsetCWndIteratorWrapper(CWndIteratorWrapper* a, int _Off)
    {
      AdvanceCWndIterator((CWndIterator*)a, _Off);
      var b = a;

      return b;
    }

    /// <summary>
    /// Follows the same rule as AdvanceIterator: the target _Off * 4 bytes away must stay within
    /// first..last (offsets 12 and 16 of the container) or _invalid_parameter_noinfo is called.
    /// </summary>
    internal static unsafe CWndIterator* AdvanceCWndIterator(CWndIterator* a, int _Off)
    {
      if (!HasContainer((_Iterator_base_aux*)a))
      {

        _invalid_parameter_noinfo();
      }

      if ((uint)(*(int*)((nint)a + 4) + _Off * 4) > (uint)(*(int*)((nint)GetMyContainer((_Iterator_base_aux*)a) + 16)) || (uint)(*(int*)((nint)a + 4) + _Off * 4) < (uint)(*(int*)((nint)GetMyContainer((_Iterator_base_aux*)a) + 12)))
      {

        _invalid_parameter_noinfo();
      }

      *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + _Off * 4;
      var b = a;

      return b;
    }

    internal static unsafe CWnd** CopyCWndRange(CWndVector* a, CWnd** _First, CWnd** _Last, CWnd** _Ptr)
    {
      var b = UninitializedCopyCWndRange(_First, _Last, _Ptr, (CWndAllocator*)((nint)a + 8));

      return b;
    }

    internal static unsafe void FillCWndRange(CWnd** _First, uint _Count, CWnd** _Val, CWndAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {

      FillNCWnd(_First, _Count, _Val);
    }

    /// <summary>
    /// Writes *_Val into every slot of [_First, _Last), and writes nothing when the two pointers
    /// are equal.
    /// </summary>
    internal static unsafe void CopyCWndElements(CWnd** _First, CWnd** _Last, CWnd** _Val)
    {
      for (; (nint)_First != (nint)_Last; _First = (CWnd**)((nint)_First + 4))
      {
        *(int*)_First = *(int*)_Val;
      }
    }

    internal static unsafe _Undefined_move_tag GetCWndUndefinedMoveTag(CWnd*** a)
    {
      _Undefined_move_tag b, c;
      b = c;

      return b;
    }

    internal static unsafe CWnd** MoveCWndUndefined(CWnd** _First, CWnd** _Last, CWnd** _Dest, CWndAllocator* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
      CWnd** a = UncheckedUninitializedCopyCWnd(_First, _Last, _Dest, _Al);

      return a;
    }

    /// <summary>
    /// Copies so the range ends just before _Dest and returns the start. Two elements with _Dest at
    /// 0x3010 return 0x3008.
    /// </summary>
    internal static unsafe CWnd** MoveCWndBackward(CWnd** _First, CWnd** _Last, CWnd** _Dest, random_access_iterator_tag __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
      int a = (int)((nint)_Last - (nint)_First >> 2);
      CWnd** b = (CWnd**)((nint)_Dest - a * 4);
      if (a > 0)
      {

        memmove_s(b, (uint)(a * 4), _First, (uint)(a * 4));
      }

      CWnd** c = b;

      return c;
    }

    internal static unsafe random_access_iterator_tag* GetCWndRandomAccessTag(random_access_iterator_tag* a, CWnd*** b)
    {
      random_access_iterator_tag* c = a;

      return c;
    }

    internal static unsafe void FillCWndElements(CWnd** _First, uint _Count, CWnd** _Val, _Range_checked_iterator_tag __unnamed003)
    {
      while (0u < _Count)
      {
        *(int*)_First = *(int*)_Val;
        _Count = _Count - 1u;
        _First = (CWnd**)((nint)_First + 4);
      }
    }

    /// <summary>
    /// Copies to _Dest through memmove_s and returns _Dest plus the copied byte length.
    /// </summary>
    internal static unsafe CWnd** MoveCWndForward(CWnd** _First, CWnd** _Last, CWnd** _Dest, CWndAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
      uint a = (uint)(int)((nint)_Last - (nint)_First >> 2);
      CWnd** b;
      CWnd** c = (CWnd**)((nint)_Dest + (int)(a * 4u));
      if (a > 0u)
      {

        memmove_s(_Dest, a * 4u, _First, a * 4u);
      }

      b = c;

      return b;
    }

    internal static unsafe random_access_iterator_tag* GetCWndRandomAccessTagCopy(random_access_iterator_tag* a, CWnd*** b, CWnd*** c)
    {
      random_access_iterator_tag* d = a;

      return d;
    }

    /// <summary>
    /// Dereferences _It once and returns the CWnd** stored there, read as a 32-bit value.
    /// </summary>
    internal static unsafe CWnd** UnwrapCWndIterator(CWnd*** _It, _Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
      var a = (CWnd**)*(int*)_It;

      return a;
    }

    internal static unsafe CWnd** UnwrapCWndIteratorChecked(CWnd*** _It)
    {
      CWnd** a;
      _Unchanged_checked_iterator_base_type_tag b;
      a = UnwrapCWndIterator(_It, b);

      return a;
    }

    /// <summary>
    /// Begin positions the iterator at first (offset 12); EndCWndVector uses last (offset 16) with
    /// the same container link.
    /// </summary>
    internal static unsafe CWndIteratorWrapper* BeginCWndVector(CWndVector* a, CWndIteratorWrapper* b)
    {
      InitCWndIteratorWrapper(b, (CWnd**)*(int*)((nint)a + 12), (_Container_base_aux*)a);
      var c = b;

      return c;
    }

    internal static unsafe CWndIteratorCore* ResetCheckedIteratorBase(CWndIteratorCore* a)
    {

      ConstructIteratorBaseAux((_Iterator_base_aux*)a);
      return a;
    }

    internal static unsafe CWndIteratorBase* ResetCheckedIterator(CWndIteratorBase* a)
    {

      ResetCheckedIteratorBase((CWndIteratorCore*)a);
      return a;
    }

    /// <summary>
    /// Requires a non-null container and first &lt;= _Ptr &lt;= last before linking the iterator
    /// and storing _Ptr at offset 4.
    /// </summary>
    internal static unsafe CWndIterator* InitCWndIterator(CWndIterator* a, CWnd** _Ptr, _Container_base_aux* _Pvector)
    {
      ResetCheckedIterator((CWndIteratorBase*)a);
      if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)_Ptr || !((nuint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 16))))
      {

        _invalid_parameter_noinfo();
      }

      SetIteratorContainer((_Iterator_base_aux*)a, _Pvector);
      *(int*)((nint)a + 4) = (int)(nint)_Ptr;

      return a;
    }

    internal static unsafe CWndIteratorWrapper* InitCWndIteratorWrapper(CWndIteratorWrapper* a, CWnd** _Ptr, _Container_base_aux* _Pvector)
    {
      InitCWndIterator((CWndIterator*)a, _Ptr, _Pvector);

      return a;
    }

    /// <summary>
    /// The end iterator points at last, which passes InitCWndIterator's check because the upper
    /// bound is inclusive.
    /// </summary>
    internal static unsafe CWndIteratorWrapper* EndCWndVector(CWndVector* a, CWndIteratorWrapper* b)
    {
      InitCWndIteratorWrapper(b, (CWnd**)*(int*)((nint)a + 16), (_Container_base_aux*)a);
      var c = b;

      return c;
    }

    /// <summary>
    /// Rejects any _Pos at or beyond the size (last - first), including a _Pos equal to the size,
    /// by calling _invalid_parameter_noinfo. It then returns the slot address first + _Pos * 4, so
    /// first 0x1000 with _Pos 2 gives 0x1008.
    /// </summary>
    internal static unsafe CWnd** GetCWndAt(CWndVector* a, uint _Pos)
    {
      if (_Pos >= GetCWndSize(a))
      {

        _invalid_parameter_noinfo();
      }

      CWnd** b = (CWnd**)(*(int*)((nint)a + 12) + (int)(_Pos * 4u));

      return b;
    }

    /// <summary>
    /// Subtracts first (offset 12) from last (offset 16) in bytes and shifts right by 2, so 0x1000
    /// and 0x100C give 3.
    /// </summary>
    internal static unsafe uint GetCWndSize(CWndVector* a)
    {
      uint b = (uint)(*(int*)((nint)a + 16) - *(int*)((nint)a + 12) >> 2);

      return b;
    }

    /// <summary>
    /// The body is empty, as in DestroyConfigElements, so the CWnd objects themselves are left
    /// alone.
    /// </summary>
    internal static unsafe void DestroyCWndElements(CWnd** _First, CWnd** _Last, CWndAllocator* _Al, _Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    internal static unsafe _Scalar_ptr_iterator_tag GetScalarTagForCWnd(CWnd*** a, CWnd*** b)
    {
      _Scalar_ptr_iterator_tag c, d;
      c = d;

      return c;
    }

    internal static unsafe void DestroyCWndRange(CWndVector* a, CWnd** _First, CWnd** _Last)
    {

      DestroyCWndPointerRange(_First, _Last, (CWndAllocator*)((nint)a + 8));
    }

    internal static unsafe void DeallocateCWnd(CWndAllocator* a, CWnd** _Ptr, uint __unnamed001)
    {

      delete(_Ptr);
    }

    /// <summary>
    /// When storage exists, destroys the used range [first, last) and frees the block, passing the
    /// slot capacity (end - first) / 4 as the count. All three pointers are then zeroed in either
    /// case, which leaves an empty vector.
    /// </summary>
    internal static unsafe void ClearCWndVector(CWndVector* a)
    {
      if (*(int*)((nint)a + 12) != 0)
      {

        DestroyCWndRange(a, (CWnd**)*(int*)((nint)a + 12), (CWnd**)*(int*)((nint)a + 16));
        DeallocateCWnd((CWndAllocator*)((nint)a + 8), (CWnd**)*(int*)((nint)a + 12), (uint)(*(int*)((nint)a + 20) - *(int*)((nint)a + 12) >> 2));
      }

      *(int*)((nint)a + 12) = 0;
      *(int*)((nint)a + 16) = 0;
      *(int*)((nint)a + 20) = 0;
    }

    internal static unsafe AuxContAllocator* GetCWndEmptyBase(AuxContAllocator* a, CWndAllocator* b)
    {

      return a;
    }

    internal static unsafe CWndAllocator* GetCWndAllocator(CWndAllocator* a)
    {

      return a;
    }

    /// <summary>
    /// Hands the vector's container base to DestroyCWndVectorAux.
    /// </summary>
    internal static unsafe void ResetVectorBase(CWndVectorVal* a)
    {

      DestroyCWndVectorAux((CWndContainerBase*)a);
    }

    internal static unsafe uint GetCWndAllocatorMaxSize(CWndAllocator* a)
    {
      uint b = 1073741823u;
      uint d;
      if (0u < b)
      {

        d = b;
      }
      else
      {

        d = 1u;
      }

      uint c = d;

      return c;
    }

    /// <summary>
    /// Returns the allocator maximum, 1073741823, rather than the vector's allocated slot count.
    /// ReserveCWnd compares requests against this value.
    /// </summary>
    internal static unsafe uint GetCWndCapacity(CWndVector* a)
    {
      uint b = GetCWndAllocatorMaxSize((CWndAllocator*)((nint)a + 8));

      return b;
    }

    internal static unsafe CWnd** AllocateCWnd(CWndAllocator* a, uint _Count)
    {
      CWnd** b = AllocateCWndPointers(_Count, 0);

      return b;
    }

    /// <summary>
    /// Sets all three pointers to null before any check, so any storage the vector already holds is
    /// not released here. A zero _Capacity returns false and leaves the vector empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveCWnd(CWndVector* a, uint _Capacity)
    {

      *(int*)((nint)a + 12) = 0;
      *(int*)((nint)a + 16) = 0;
      *(int*)((nint)a + 20) = 0;
      bool b;
      if (_Capacity == 0u)
      {
        b = false;
      }
      else
      {
        // GetCWndCapacity returns the allocator maximum, so requests above 2^30 - 1 slots go to
        // ThrowCWndVectorTooLong instead of allocating. Otherwise the new vector starts empty: last
        // equals first, and end is first plus _Capacity * 4 bytes (5 slots give 20).
        if (GetCWndCapacity(a) < _Capacity)
        {

          ThrowCWndVectorTooLong();
        }
        else
        {

          *(int*)((nint)a + 12) = (int)(nint)AllocateCWnd((CWndAllocator*)((nint)a + 8), _Capacity);
          *(int*)((nint)a + 16) = *(int*)((nint)a + 12);
          *(int*)((nint)a + 20) = *(int*)((nint)a + 12) + (int)_Capacity * 4;
        }

        b = true;
      }

      return b;
    }

    internal static unsafe int ActivateDrawPage(CDlgObjectConfDraw* a, Element2dA* ptr, AutoTabCtrl* tab)
    {

      // Every Activate*Page method calls CWndUpdateData with 1 and always returns 1.
      CWndUpdateData((CWnd*)a, 1);
      int b = 1;

      return b;
    }

    /// <summary>
    /// Binds controls 1040, 1032, 1022 and 1041 to members after the base exchange. The draw, font,
    /// image and line pages follow this same pattern.
    /// </summary>
    internal static unsafe void DoDrawDataExchange(CDlgObjectConfDraw* a, CDataExchange* pDX)
    {

      CWndDoDataExchange((CWnd*)a, pDX);
      DDX_Control(pDX, 1040, (CWnd*)((nint)a + 124));
      DDX_Control(pDX, 1032, (CWnd*)((nint)a + 268));
      DDX_Control(pDX, 1022, (CWnd*)((nint)a + 396));
      DDX_Control(pDX, 1041, (CWnd*)((nint)a + 528));
    }

    internal static unsafe AFX_MSGMAP* GetDrawMessageMap(CDlgObjectConfDraw* a)
    {
      AFX_MSGMAP* b = GetObjectConfDrawThisMessageMap();

      return b;
    }

    /// <summary>
    /// Runs the base CDialog initialization and returns 1, which for WM_INITDIALOG lets Windows
    /// give focus to the first tab-stop control.
    /// </summary>
    internal static unsafe int OnInitDrawDialog(CDlgObjectConfDraw* a)
    {

      CDialogOnInitDialog((CDialog*)a);
      int b = 1;

      return b;
    }

    internal static unsafe int ActivateFilletPage(CDlgObjectConfFillet* a, Element2dA* ptr, AutoTabCtrl* tab)
    {

      CWndUpdateData((CWnd*)a, 1);
      int b = 1;

      return b;
    }

    /// <summary>
    /// UpdateData(1) runs first so that offset 792 holds the current index of radio group 1007. Any
    /// positive index sets c to 1 and enables controls 1052 and 1054; index 0, or a negative index
    /// when no button is selected, disables them. The control at offset 688, bound to ID 1028, is
    /// then redrawn.
    /// </summary>
    internal static unsafe void UpdateFilletControls(CDlgObjectConfFillet* a)
    {

      CWndUpdateData((CWnd*)a, 1);
      CWnd* b;
      int c = 0;
      if (*(int*)((nint)a + 792) > 0)
      {

        c = 1;
      }

      b = CWndGetDlgItem((CWnd*)a, 1052);
      CWndEnableWindow(b, c);
      b = CWndGetDlgItem((CWnd*)a, 1054);
      CWndEnableWindow(b, c);
      InvalidateWindow((CWnd*)((nint)a + 688), 1);
      return;
    }

    /// <summary>
    /// IDs 1022 to 1025 are bound twice: once as control members and once as check flags at offsets
    /// 776 to 788. The radio index DDX_Radio stores at 792 is what UpdateFilletControls reads.
    /// </summary>
    internal static unsafe void DoFilletDataExchange(CDlgObjectConfFillet* a, CDataExchange* pDX)
    {

      CWndDoDataExchange((CWnd*)a, pDX);
      DDX_Control(pDX, 1024, (CWnd*)((nint)a + 124));
      DDX_Control(pDX, 1022, (CWnd*)((nint)a + 208));
      DDX_Control(pDX, 1023, (CWnd*)((nint)a + 292));
      DDX_Control(pDX, 1025, (CWnd*)((nint)a + 376));
      DDX_Control(pDX, 1027, (CWnd*)((nint)a + 464));
      DDX_Control(pDX, 1026, (CWnd*)((nint)a + 600));
      DDX_Control(pDX, 1028, (CWnd*)((nint)a + 688));
      DDX_Check(pDX, 1025, (int*)((nint)a + 776));
      DDX_Check(pDX, 1023, (int*)((nint)a + 780));
      DDX_Check(pDX, 1024, (int*)((nint)a + 784));
      DDX_Check(pDX, 1022, (int*)((nint)a + 788));
      DDX_Radio(pDX, 1007, (int*)((nint)a + 792));
    }

    internal static unsafe AFX_MSGMAP* GetFilletMessageMap(CDlgObjectConfFillet* a)
    {
      AFX_MSGMAP* b = GetObjectConfFilletThisMessageMap();

      return b;
    }

    internal static unsafe int OnInitFilletDialog(CDlgObjectConfFillet* a)
    {

      CDialogOnInitDialog((CDialog*)a);
      int b = 1;

      return b;
    }

    /// <summary>
    /// Every mode, corner and radius handler for the fillet page calls UpdateFilletControls, so
    /// each change re-reads the dialog and refreshes which controls are enabled.
    /// </summary>
    internal static unsafe void OnFilletModeNone(CDlgObjectConfFillet* a)
    {

      UpdateFilletControls(a);
    }

    internal static unsafe void OnFilletModeRound(CDlgObjectConfFillet* a)
    {

      UpdateFilletControls(a);
    }

    internal static unsafe void OnFilletModeCut(CDlgObjectConfFillet* a)
    {

      UpdateFilletControls(a);
    }

    internal static unsafe void OnFilletCorner4(CDlgObjectConfFillet* a)
    {

      UpdateFilletControls(a);
    }

    internal static unsafe void OnFilletCorner2(CDlgObjectConfFillet* a)
    {

      UpdateFilletControls(a);
    }

    internal static unsafe void OnFilletCorner3(CDlgObjectConfFillet* a)
    {

      UpdateFilletControls(a);
    }

    internal static unsafe void OnFilletCorner1(CDlgObjectConfFillet* a)
    {

      UpdateFilletControls(a);
    }

    internal static unsafe void OnFilletRadiusChange(CDlgObjectConfFillet* a)
    {

      UpdateFilletControls(a);
    }

    /// <summary>
    /// Reads the window handle at offset 32 of the CWnd and passes it to InvalidateRect with a null
    /// rectangle, which marks the whole client area. bErase controls whether the background is
    /// erased.
    /// </summary>
    internal static unsafe void InvalidateWindow(CWnd* a, int bErase)
    {

      InvalidateRect(*(int*)((nint)a + 32), null, bErase);
    }

    internal static unsafe int ActivateFontPage(CDlgObjectConfFont* a, Element2dA* ptr, AutoTabCtrl* tab)
    {

      CWndUpdateData((CWnd*)a, 1);
      int b = 1;

      return b;
    }

    internal static unsafe void DoFontDataExchange(CDlgObjectConfFont* a, CDataExchange* pDX)
    {

      CWndDoDataExchange((CWnd*)a, pDX);
      DDX_Control(pDX, 1060, (CWnd*)((nint)a + 472));
      DDX_Control(pDX, 1037, (CWnd*)((nint)a + 128));
      DDX_Control(pDX, 1036, (CWnd*)((nint)a + 264));
      DDX_Control(pDX, 1038, (CWnd*)((nint)a + 380));
    }

    internal static unsafe AFX_MSGMAP* GetFontMessageMap(CDlgObjectConfFont* a)
    {
      AFX_MSGMAP* b = GetObjectConfFontThisMessageMap();

      return b;
    }

    internal static unsafe int OnInitFontDialog(CDlgObjectConfFont* a)
    {

      CDialogOnInitDialog((CDialog*)a);
      int b = 1;

      return b;
    }

    internal static unsafe int ActivateImagePage(CDlgObjectConfImage* a, Element2dA* ptr, AutoTabCtrl* tab)
    {

      CWndUpdateData((CWnd*)a, 1);
      int b = 1;

      return b;
    }

    /// <summary>
    /// Binds one control (1055) and reads check box 1047 into the int at offset 264.
    /// </summary>
    internal static unsafe void DoImageDataExchange(CDlgObjectConfImage* a, CDataExchange* pDX)
    {

      CWndDoDataExchange((CWnd*)a, pDX);
      DDX_Control(pDX, 1055, (CWnd*)((nint)a + 128));
      DDX_Check(pDX, 1047, (int*)((nint)a + 264));
    }

    internal static unsafe AFX_MSGMAP* GetImageMessageMap(CDlgObjectConfImage* a)
    {
      AFX_MSGMAP* b = GetObjectConfImageThisMessageMap();

      return b;
    }

    internal static unsafe int OnInitImageDialog(CDlgObjectConfImage* a)
    {

      CDialogOnInitDialog((CDialog*)a);
      int b = 1;

      return b;
    }

    /// <summary>
    /// Returns 1 without examining the element; ValidateNamePage below behaves the same way.
    /// </summary>
    internal static unsafe int ValidateLinePage(CDlgObjectConfLine* a, Element2dA* ptr)
    {
      int b = 1;

      return b;
    }

    internal static unsafe int ActivateLinePage(CDlgObjectConfLine* a, Element2dA* ptr, AutoTabCtrl* tab)
    {

      CWndUpdateData((CWnd*)a, 1);
      int b = 1;

      return b;
    }

    internal static unsafe void DoLineDataExchange(CDlgObjectConfLine* a, CDataExchange* pDX)
    {

      CWndDoDataExchange((CWnd*)a, pDX);
      DDX_Control(pDX, 1050, (CWnd*)((nint)a + 128));
      DDX_Control(pDX, 1022, (CWnd*)((nint)a + 264));
      DDX_Control(pDX, 1023, (CWnd*)((nint)a + 408));
      DDX_Control(pDX, 1021, (CWnd*)((nint)a + 544));
    }

    internal static unsafe AFX_MSGMAP* GetLineMessageMap(CDlgObjectConfLine* a)
    {
      AFX_MSGMAP* b = GetObjectConfLineThisMessageMap();

      return b;
    }

    /// <summary>
    /// Passes the scroll code, position and scroll bar unchanged to the base CWnd handler.
    /// </summary>
    internal static unsafe void OnLineVScroll(CDlgObjectConfLine* a, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
    {

      CWndOnVScroll((CWnd*)a, nSBCode, nPos, pScrollBar);
    }

    internal static unsafe int OnInitLineDialog(CDlgObjectConfLine* a)
    {

      CDialogOnInitDialog((CDialog*)a);
      int b = 1;

      return b;
    }

    internal static unsafe int ValidateNamePage(CDlgObjectConfName* a, Element2dA* ptr)
    {
      int b = 1;

      return b;
    }

    internal static unsafe void SaveNameToElement(CDlgObjectConfName* a, Element2dA* ptr)
    {

      CWndUpdateData((CWnd*)a, 1);
      // Save calls CWndUpdateData with 1 before copying the dialog's name into the element, while
      // LoadNameFromElement copies the element's name in before calling CWndUpdateData with 0.
      CStringAssign((CStringRef*)((nint)ptr + 40), (CStringRef*)((nint)a + 208));
      return;
    }

    internal static unsafe void LoadNameFromElement(CDlgObjectConfName* a, Element2dA* ptr)
    {

      // This is the same string pair as SaveNameToElement with the arguments swapped. The
      // element's name lives at offset 40 and the dialog copy at 208.
      CStringAssign((CStringRef*)((nint)a + 208), (CStringRef*)((nint)ptr + 40));
      CWndUpdateData((CWnd*)a, 0);
    }

    /// <summary>
    /// DDX_Text exchanges the text of edit control 1029 with the string at offset 208, the same
    /// string the save and load methods copy. DDV_MaxChars caps it at 50 characters, a check MFC
    /// applies when the dialog saves its data.
    /// </summary>
    internal static unsafe void DoNameDataExchange(CDlgObjectConfName* a, CDataExchange* pDX)
    {

      CWndDoDataExchange((CWnd*)a, pDX);
      DDX_Control(pDX, 1029, (CWnd*)((nint)a + 124));
      DDX_Text(pDX, 1029, (CStringRef*)((nint)a + 208));
      DDV_MaxChars(pDX, (CStringRef*)((nint)a + 208), 50);
    }

    internal static unsafe AFX_MSGMAP* GetNameMessageMap(CDlgObjectConfName* a)
    {
      AFX_MSGMAP* b = GetObjectConfNameThisMessageMap();

      return b;
    }

    internal static unsafe int OnInitNameDialog(CDlgObjectConfName* a)
    {

      CDialogOnInitDialog((CDialog*)a);
      int b = 1;

      return b;
    }

    /// <summary>
    /// Forwards the character message to OnKeyDown with the same arguments.
    /// </summary>
    internal static unsafe void OnNameChar(CDlgObjectConfName* a, uint nChar, uint nRepCnt, uint nFlags)
    {

      OnKeyDown((CWnd*)a, nChar, nRepCnt, nFlags);
    }

    /// <summary>
    /// Binds fifteen controls, radio group 1005 to offset 1740, and checks 1034 and 1035 to offsets
    /// 1744 and 1748. The members at 960 and 1044, bound to IDs 1015 and 1016, are the static
    /// controls whose bitmaps the SetPageBitmap methods change.
    /// </summary>
    internal static unsafe void DoPageDataExchange(CDlgPageConf* a, CDataExchange* pDX)
    {

      CWndDoDataExchange((CWnd*)a, pDX);
      DDX_Control(pDX, 1003, (CWnd*)((nint)a + 144));
      DDX_Control(pDX, 1004, (CWnd*)((nint)a + 280));
      DDX_Control(pDX, 1008, (CWnd*)((nint)a + 416));
      DDX_Control(pDX, 1014, (CWnd*)((nint)a + 552));
      DDX_Control(pDX, 1010, (CWnd*)((nint)a + 688));
      DDX_Control(pDX, 1012, (CWnd*)((nint)a + 824));
      DDX_Control(pDX, 1015, (CWnd*)((nint)a + 960));
      DDX_Control(pDX, 1016, (CWnd*)((nint)a + 1044));
      DDX_Control(pDX, 1001, (CWnd*)((nint)a + 1128));
      DDX_Control(pDX, 1002, (CWnd*)((nint)a + 1216));
      DDX_Control(pDX, 1007, (CWnd*)((nint)a + 1304));
      DDX_Control(pDX, 1013, (CWnd*)((nint)a + 1392));
      DDX_Control(pDX, 1009, (CWnd*)((nint)a + 1480));
      DDX_Control(pDX, 1011, (CWnd*)((nint)a + 1568));
      DDX_Control(pDX, 1000, (CWnd*)((nint)a + 1656));
      DDX_Radio(pDX, 1005, (int*)((nint)a + 1740));
      DDX_Check(pDX, 1034, (int*)((nint)a + 1744));
      DDX_Check(pDX, 1035, (int*)((nint)a + 1748));
    }

    internal static unsafe AFX_MSGMAP* GetPageMessageMap(CDlgPageConf* a)
    {
      AFX_MSGMAP* b = GetPageConfThisMessageMap();

      return b;
    }

    /// <summary>
    /// Passes the int at offset 32, the same window-handle slot that InvalidateWindow reads, to
    /// ShowHtmlHelp.
    /// </summary>
    internal static unsafe void ShowPageHelp(CDlgPageConf* a)
    {

      ShowHtmlHelp(*(int*)((nint)a + 32));
      return;
    }

    internal static unsafe void OnPageShowWindow(CDlgPageConf* a, int bShow, uint nStatus)
    {

      CWndOnShowWindow((CWnd*)a, bShow, nStatus);

      return;
    }

    /// <summary>
    /// Puts the bitmap at offset 124 into both statics, so the two images stay matched.
    /// SetPageBitmapAlternate does the same with the bitmap at offset 132.
    /// </summary>
    internal static unsafe void SetPageBitmapNormal(CDlgPageConf* a)
    {
      CStatic* pStatic;

      pStatic = (CStatic*)((nint)a + 960);
      CStaticSetBitmap(pStatic, CBitmapGetHandle((CBitmap*)((nint)a + 124)));

      pStatic = (CStatic*)((nint)a + 1044);
      CStaticSetBitmap(pStatic, CBitmapGetHandle((CBitmap*)((nint)a + 124)));
    }

    internal static unsafe void SetPageBitmapAlternate(CDlgPageConf* a)
    {
      CStatic* pStatic;

      pStatic = (CStatic*)((nint)a + 960);
      CStaticSetBitmap(pStatic, CBitmapGetHandle((CBitmap*)((nint)a + 132)));

      pStatic = (CStatic*)((nint)a + 1044);
      CStaticSetBitmap(pStatic, CBitmapGetHandle((CBitmap*)((nint)a + 132)));
    }

    /// <summary>
    /// All the work is done by UpdatePageOrientationBitmaps.
    /// </summary>
    internal static unsafe void RefreshPageBitmaps(CDlgPageConf* a)
    {

      UpdatePageOrientationBitmaps(a);
    }
}
