using System;

// The application's own functions that the first commit calls but does not hold: message-map
// getters and the document, view, frame, dialog and find-text logic. Declared here with the
// signatures their callers need; each issue named in its exception fills it.
internal unsafe partial class Module1
{
    // Application, frames, view, status bar, output pane: message maps.

    internal static AFX_MSGMAP* GetMainFrameMessageMap() => throw new NotImplementedException("issue 3: start");

    internal static AFX_MSGMAP* fbw() => throw new NotImplementedException("issue 3: start");

    internal static AFX_MSGMAP* GetViewThisMessageMap() => throw new NotImplementedException("issue 3: start");

    internal static AFX_MSGMAP* GetStatusBarThisMessageMap() => throw new NotImplementedException("issue 3: start");

    internal static AFX_MSGMAP* hia() => throw new NotImplementedException("issue 3: start");

    internal static AFX_MSGMAP* him() => throw new NotImplementedException("issue 3: start");

    internal static AFX_MSGMAP* gfr() => throw new NotImplementedException("issue 3: start");

    // Active document and view, the view's drag and printing, pane icons.

    internal static CDocument* ivb() => throw new NotImplementedException("issue 3: start");

    internal static KReportDoc* GetActiveReportDoc() => throw new NotImplementedException("issue 3: start");

    internal static KReportView* gnr() => throw new NotImplementedException("issue 3: start");

    internal static void RefreshReportDoc(KReportDoc* doc) => throw new NotImplementedException("issue 3: start");

    internal static void ResetReportDocState(KReportDoc* doc) => throw new NotImplementedException("issue 3: start");

    internal static void EndViewDrag(KReportView* view) => throw new NotImplementedException("issue 3: start");

    internal static void PrintReportPage(KReportView* view, CDC* pDC, _devicemodeW* devMode) => throw new NotImplementedException("issue 3: start");

    internal static HICON__* fxp(CWnd* wnd, int bBigIcon) => throw new NotImplementedException("issue 3: start");

    internal static Gdiplus.PointF* epc(Gdiplus.PointF* a, Gdiplus.PointF* pt) => throw new NotImplementedException("issue 3: start");

    // Document logic.

    internal static void gev(KReportDoc* doc) => throw new NotImplementedException("issue 3: start");

    internal static void gfb(KReportDoc* doc) => throw new NotImplementedException("issue 3: start");

    internal static void gfc(KReportDoc* doc) => throw new NotImplementedException("issue 3: start");

    internal static void gfd(KReportDoc* doc) => throw new NotImplementedException("issue 3: start");

    internal static void gff(KReportDoc* doc) => throw new NotImplementedException("issue 3: start");

    internal static void gfk(KReportDoc* doc) => throw new NotImplementedException("issue 3: start");

    internal static void gll(std.alf* vecSelect, stDrag* drag) => throw new NotImplementedException("issue 3: start");

    internal static void gls(DevSdk.Ut.UndoHandle* handle) => throw new NotImplementedException("issue 3: start");

    internal static void glt(DevSdk.Ut.UndoHandle* handle) => throw new NotImplementedException("issue 3: start");

    internal static void gdr(stDrag* drag) => throw new NotImplementedException("issue 3: start");

    // Dialogs.

    internal static AFX_MSGMAP* fcy() => throw new NotImplementedException("issue 5: dialogs");

    internal static AFX_MSGMAP* fgb() => throw new NotImplementedException("issue 5: dialogs");

    internal static AFX_MSGMAP* fgk() => throw new NotImplementedException("issue 5: dialogs");

    internal static AFX_MSGMAP* fhb() => throw new NotImplementedException("issue 5: dialogs");

    internal static AFX_MSGMAP* fpz() => throw new NotImplementedException("issue 5: dialogs");

    internal static AFX_MSGMAP* fvn() => throw new NotImplementedException("issue 5: dialogs");

    internal static AFX_MSGMAP* fnd() => throw new NotImplementedException("issue 5: dialogs");

    internal static void fvh(CDlgPageConf* dialog) => throw new NotImplementedException("issue 5: dialogs");

    // Find text dialog and its COM pointers.

    internal static AFX_MSGMAP* fjq() => throw new NotImplementedException("issue 6: find text");

    internal static void fjv(DlgFindTxt* dialog) => throw new NotImplementedException("issue 6: find text");

    internal static void fjy(DlgFindTxt* dialog) => throw new NotImplementedException("issue 6: find text");

    internal static void fkg(DlgFindTxt* dialog) => throw new NotImplementedException("issue 6: find text");

    internal static void fkt(ComPointerA* ptr) => throw new NotImplementedException("issue 6: find text");

    internal static void fku(ComPointerB* ptr) => throw new NotImplementedException("issue 6: find text");

    internal static void fkw(ComPointerC* ptr) => throw new NotImplementedException("issue 6: find text");

    internal static _GUID* fkx() => throw new NotImplementedException("issue 6: find text");

    internal static _GUID* fln() => throw new NotImplementedException("issue 6: find text");

    internal static _GUID* flp() => throw new NotImplementedException("issue 6: find text");

    internal static void flt(DispatchPointer* ptr) => throw new NotImplementedException("issue 6: find text");

    internal static void flu(DispatchPointer* ptr) => throw new NotImplementedException("issue 6: find text");

    // Object settings dialog pages.

    internal static AFX_MSGMAP* fsn() => throw new NotImplementedException("issue 7: object settings dialog");

    internal static AFX_MSGMAP* ftc() => throw new NotImplementedException("issue 7: object settings dialog");

    internal static AFX_MSGMAP* ftv() => throw new NotImplementedException("issue 7: object settings dialog");

    internal static AFX_MSGMAP* fuh() => throw new NotImplementedException("issue 7: object settings dialog");

    internal static AFX_MSGMAP* fur() => throw new NotImplementedException("issue 7: object settings dialog");

    internal static AFX_MSGMAP* fve() => throw new NotImplementedException("issue 7: object settings dialog");

    // Undo.

    /// <summary>
    /// Called when an undo-unit vector is asked for more than its maximum size.
    /// </summary>
    internal static void feo() => throw new NotImplementedException("issue 8: undo and archive");

    internal static AFX_MSGMAP* gad() => throw new NotImplementedException("issue 3: start");

    internal static void gdt(KReportDoc.CPaper* paper, KReportDoc.CPaper* from) => throw new NotImplementedException("issue 5: dialogs");

    internal static void gec(KReportDoc.CSnap* snap, KReportDoc.CSnap* from) => throw new NotImplementedException("issue 5: dialogs");

    internal static void gel(KReportDoc.CDisp* disp, KReportDoc.CDisp* from) => throw new NotImplementedException("issue 5: dialogs");

    internal static AFX_MSGMAP* fww() => throw new NotImplementedException("issue 5: dialogs");

    internal static AFX_MSGMAP* fzy() => throw new NotImplementedException("issue 5: dialogs");

    internal static int fxm(Anchor.CDlgAnchor* anchor, HWND__* hWnd, uint uFlag) => throw new NotImplementedException("issue 5: dialogs");

    internal static AFX_MSGMAP* fyc() => throw new NotImplementedException("issue 7: object settings dialog");

    internal static int Main(string[] args) => throw new NotImplementedException("issue 3: start");
}
