/*
 * Declares the managed entry points into the native library veerun85.dll as a single static class
 * of P/Invoke stubs. They cover startup and shutdown, window-message hooks, error reporting,
 * property access, watch windows, debugging, profiling and plotting. Most calls pass opaque IntPtr
 * handles that one stub returns and later stubs take back, so managed callers thread a handle from
 * call to call instead of holding objects. Many reads come in pairs: a length or count query
 * first, then a copy into a caller-sized StringBuilder or array, or a fetch by index. Strings
 * cross as ANSI text.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;
using Agilent.TMFramework.DataAnalysis;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.ObjectProperties;

namespace Agilent.Vee.VeerunInterop
{
	/// <summary>
	/// Skips the runtime's per-call stack walk for the unmanaged-code permission on every import in
	/// this class, so the permission is not demanded at each call into the native library.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public static class VeerunNativeMethods
	{
		/// <summary>
		/// Each import names this file with no path, so Windows resolves it through the normal DLL
		/// search when the first import is called, not when the class loads. A missing file
		/// surfaces then as DllNotFoundException, and a missing export as
		/// EntryPointNotFoundException on that one call.
		/// </summary>
		private const string VeeRunDllFileName = "veerun85.dll";

		/// <summary>
		/// No import sets EntryPoint, so each method name is the exported symbol it binds to.
		/// Renaming a method, even to change its spelling or case, breaks the lookup. With Cdecl
		/// the caller pops the arguments, which must match how the native function was built.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void veerunApplyFlavor(int flavor);

		/// <summary>
		/// The command line goes out as an ANSI copy, the default CharSet for C# imports. Both the
		/// command line and the flag are passed by value, and the bool is marshaled as a 4-byte
		/// Win32 BOOL, so the native side must take an int-sized flag.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int veerunInitialize(IntPtr dispDriverSite, String commandLine, bool defaultSizeOverridden);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int veerunShutdown();

		/// <summary>
		/// This is the only import with an explicit StdCall, the convention Win32 window procedures
		/// use. wParam and lParam are IntPtr so they stay pointer-width in both 32- and 64-bit
		/// processes, as Windows defines them.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.StdCall)]
		public static extern int dispDriverWndProc(IntPtr hwnd, int message, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Returned bools are read as a 4-byte BOOL: any nonzero int comes back true and only zero
		/// is false. This holds for every bool-returning import in the class.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool dispDriverIsHwndSet();

		/// <summary>
		/// Message is the Windows Forms message struct. Passing it by ref lets the native side read
		/// the window handle, message id and parameters, and any changes it makes are copied back
		/// into the caller's variable before the call returns.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool dispDriverPossiblyDivertEvent(ref Message message);

		/// <summary>
		/// Both coordinates are out parameters, so the caller supplies no starting values. It reads
		/// them after the call, together with the bool result.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool dispDriverScreenOrigin(out int x, out int y);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool errorReporterIsInitialized();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void errorReporterReportError();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void veerunShowWelcomeBox();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void veerunShowLogo();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int veerunPreInit();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void veeErrorReporterReportError();

		/// <summary>
		/// The CLR HRESULT goes in as a signed int, the same type as Exception.HResult, so a caught
		/// exception's code can be passed without a cast.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void clrErrorReporterReportError(int hresult);

		/// <summary>
		/// Native exception codes travel as uint because codes with the top bit set exceed
		/// int.MaxValue and would otherwise need an unchecked cast to a negative int.
		/// veerunIsSeriousVeeErrorFromUnknown takes the same type, so one code can be passed to
		/// both.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void nonVeeErrorReporterReportError(uint exceptionCode);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool veerunIsESigTermError();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool veerunIsSeriousVeeErrorFromUnknown(uint exceptionCode);

		/// <summary>
		/// No CharSet is set, so the message still crosses as ANSI, the C# default. Characters
		/// missing from the system code page are replaced during conversion.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void objectReportCaution(String message);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void objectAddCautionInfo(String message);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool httpServerEnabled();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int httpGetPortNumber();

		/// <summary>
		/// No length query sizes this buffer, so the caller chooses the capacity. The capacity
		/// argument tells the native side how many characters the builder's buffer can take, and
		/// the marshaler copies the text back after the call.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void httpGetDirectory(StringBuilder returnValue,
		                                           int stringBuilderCapacity);

		/// <summary>
		/// Timeout values cross as double seconds. They are read here and written by
		/// httpSetTimemout, which keeps that exported spelling.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern double httpGetTimeout();
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void httpSetTimemout(double seconds);

		/// <summary>
		/// The port is a plain int, the same type httpGetPortNumber returns, so a value read there
		/// can be handed back here unchanged.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void httpStartServer(int portNumber);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void httpStopServer();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void internalDispDbgMenu(int  x, int y);

#region OLE

		/// <summary>
		/// This starts the dispatch chain. The selector text goes out as ANSI and comes back as an
		/// opaque handle, which ocmsgFindCmdTargetReceiverForSelector turns into a receiver; the
		/// receiver and selector together then go to one of the ocmsgCallMethodWith... calls below.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern IntPtr ocmsgGetSelector(string selectorStr);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr ocmsgFindCmdTargetReceiverForSelector(IntPtr selector);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void ocmsgCallMethodWithParmsVoidReturningVoid(
			IntPtr receiver, IntPtr selector);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool ocmsgCallMethodWithParmsVoidReturningBool(
			IntPtr receiver, IntPtr selector);

		/// <summary>
		/// The result is copied into the caller's StringBuilder. stringBuilderCapacity must not
		/// exceed the builder's capacity, since the native side writes up to that many characters
		/// into the marshaled buffer.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void ocmsgCallMethodWithParmsVoidReturningSharedCharPtr(
			IntPtr receiver, IntPtr selector,
			StringBuilder returnValue, int stringBuilderCapacity);

		/// <summary>
		/// String arguments are converted to ANSI copies that the marshaler frees when the call
		/// returns, so the native side cannot keep those pointers past the call.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern void ocmsgCallMethodWithParmsStringReturningVoid(
			IntPtr receiver, IntPtr selector, string arg1);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern void ocmsgCallMethodWithTwoParmsStringReturningVoid(
			IntPtr receiver, IntPtr selector, string arg1, string arg2);
#endregion

#region SEARCH ORDER IMPORTANT!! DO NOT CHANGE FUNCTION ORDER!!
		/// <summary>
		/// The compat mode crosses as a 16-bit short in both directions, so a value from
		/// slnGetCompatMode can be saved and restored with slnSetCompatMode without widening or
		/// narrowing.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern short slnGetCompatMode();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void slnSetCompatMode(short newCompatMode);

		/// <summary>
		/// The flag goes out as a 4-byte BOOL, so true and false arrive as 1 and 0.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void slnSetModified(
			bool modified);

		/// <summary>
		/// With an IntPtr return the CharSet has no effect. The marshaler hands back the raw char
		/// pointer and neither copies nor frees it, so callers read the text with
		/// Marshal.PtrToStringAnsi. The same holds for the other IntPtr-returning name and title
		/// calls in the class.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern IntPtr slnGetRootCarrierFilename();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool rootCtxIsModified();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern IntPtr rootCtxGetPopupTitle();
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern IntPtr rootCtxGetLibrariesOfType(int libType);

		/// <summary>
		/// Count and index form a pair: the count from declGlobsNumDeclaredVars bounds the index
		/// given to declGlobsGetDeclaredGlobalSymbolNameAt, which returns each name as a raw ANSI
		/// pointer. With a count of 0 there is nothing to fetch.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern int declGlobsNumDeclaredVars();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern IntPtr declGlobsGetDeclaredGlobalSymbolNameAt(int index);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern IntPtr vmainUserProgFile();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool vmainIsAutoExit();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool vmainIsAutoStart();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool vmainIsSecureProgram();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool vmainIsLoadAndRunPrograms();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool vmainLoadAndRunPrograms();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool workspaceInitialized();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void workspaceOnIdle();
		/// <summary>
		/// The filename goes out as an ANSI copy and isLoadFromCommandLine as a 4-byte BOOL. The
		/// bool result comes back the same way.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern bool workspaceGetProgram(string filename, bool isLoadFromCommandLine);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool workspaceConfirmQuit();
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void workspaceSaveSettings();
		/// <summary>
		/// The geometry arrives packed into a single uint, and its layout is defined on the native
		/// side.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern uint workspaceGetGeometryForRunOnly();
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool workspaceIsVeerunContextMenuPopup();
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool workspaceOpenWindowsExist();
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern void veerunWriteErrorEventLog(string pszMessages);
		/// <summary>
		/// Unlike the IntPtr returns above, a string return type makes the marshaler copy the
		/// native ANSI text into a managed string and then release the native buffer with
		/// CoTaskMemFree. The text the native side returns must therefore be allocated with
		/// CoTaskMemAlloc.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern string workspaceWindowName(IntPtr aVeeWindow);

		/// <summary>
		/// aVeeWindow is the same kind of opaque window pointer that workspaceWindowName takes, so
		/// one handle serves both the name lookup and the open call.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void workspaceOpenWindow(IntPtr aVeeWindow);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void workspaceMoreWindows();
#endregion
		/// <summary>
		/// From here on many imports omit CallingConvention, so they bind as Winapi, which is
		/// StdCall on 32-bit Windows, while neighbouring imports use Cdecl. Each attribute must
		/// match its export, because a mismatch leaves the stack unbalanced in a 32-bit process. On
		/// 64-bit Windows there is one convention and the setting is ignored.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern void propDebugSizeofVeeProperty(int size);

		/// <summary>
		/// The color name goes out as ANSI and comes back as an int index. propNameForVeeColorIndex
		/// maps an index back to a name written into the caller's buffer, and bufferLen tells the
		/// native side how much it may write.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern int propColorIndexForName(string colorName);

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern int propNameForVeeColorIndex(int index, StringBuilder buffer, int bufferLen);

		/// <summary>
		/// These queries set up a walk of the standard colors. The count bounds the index passed to
		/// propGetStdColorInfoAt, and the maximum name length lets one StringBuilder be sized
		/// before the walk starts.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern int propNumStandardColors();

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern int propMaxNameLengthStandardColors();

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern int propTrueIndexFirstStandardColor();

		/// <summary>
		/// This call fills name with up to maxNameLen characters and returns the red, green and
		/// blue components as 16-bit shorts through out parameters, which need no initial value.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern int propGetStdColorInfoAt(int index, int maxNameLen, StringBuilder name, out short red, out short green, out short blue);

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern void propGetRgbOfColorIndex(int colorIndex, out short r, out short g, out short b);

		/// <summary>
		/// The current and default font indexes go in, and the chosen index and the resize decision
		/// come out. readOnly and allowResize, like doResize, cross as 4-byte BOOLs.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern bool propShowOldVeeFontDialog(int currFontIndex, int defFontIndex, out int newFontIndex, bool readOnly, bool allowResize, out bool doResize);

		/// <summary>
		/// Length comes first, then text. The length from propFontNameLenFromFontIndex sizes the
		/// StringBuilder and is passed as fontNameLen to propFontInfoFromFontIndex, which also
		/// returns the size and the bold and italic flags.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern int propFontNameLenFromFontIndex(int newFontIndex);

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern void propFontInfoFromFontIndex(int fontIndex, StringBuilder fontname, int fontNameLen, out short size, out bool bold, out bool italic);

		/// <summary>
		/// The arguments match the outputs of propGetPropertyValueNumberFormatValues one for one:
		/// formatView, showInt, showReal, the help link, the extra title and multiOffset. A caller
		/// can therefore read a property's number-format values and pass them straight into this
		/// dialog, adding only readOnly.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool propShowOldVeeNumberFormatDialog(IntPtr formatView,
		    bool showInt, bool showReal, string pszHelpLink, string extraTitle, int multiOffset,
		    bool readOnly);

		/// <summary>
		/// This dialog takes the recView and help link that
		/// propGetPropertyValueNumberFormatRecordValues returns, plus the readOnly flag.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool propShowOldVeeNumberFormatRecordDialog(IntPtr recView, string helpLink, bool readOnly);

		/// <summary>
		/// This dialog takes the xyDisplay and help link that propGetPropertyValueXyScalesValues
		/// returns, plus the readOnly flag.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern bool propShowOldVeeXyScalesDialog(IntPtr xyDisplay, string helpLink, bool readOnly);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool propIsFileNameInInstallPathSubDir(string str, byte subDir);

		/// <summary>
		/// The inputs fileName, mode, availModes, helpLink and bDisableFileEditing are exactly the
		/// values propGetPropertyValuePictureValues returns. The outputs newFileName and newMode
		/// have the string and byte types that propSetPropertyValuePicture takes, so reading,
		/// showing and writing back a picture property chain through these three calls.
		/// maxNewFilenameLen must not exceed the builder's capacity.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool propShowOldVeePictureDialog(string fileName, byte mode,
			short availModes, string helpLink, bool bDisableFileEditing,
			StringBuilder newFileName, int maxNewFilenameLen, out byte newMode, bool readOnly);

		/// <summary>
		/// Two parallel families walk a property list. The count call returns how many properties
		/// the owner has, plus a panel-detail filter bit through its out parameter, and the index
		/// call fills one VeeProperty per index. The carrier and property-list variants take the
		/// same argument types.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int propNumPropertiesForVeeCarrier(IntPtr realPropertyOwner, out int panelDetailFilterBit);

		/// <summary>
		/// [In, Out] asks the marshaler to pass the caller's VeeProperty in and copy the native
		/// side's writes back out. The property calls that follow pass a VeeProperty without this
		/// attribute, as input only.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propertyForVeeCarrierAtIndex(IntPtr realPropertyOwner, int index, [In, Out] VeeProperty property);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int propNumPropertiesForVeePropertyList(IntPtr realPropertyOwner, out int panelDetailFilterBit);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propertyForVeePropertyListAtIndex(IntPtr realPropertyOwner, int index, [In, Out] VeeProperty property);

		/// <summary>
		/// The pointer returned here, taken from a carrier and one of its properties, is what the
		/// get and set calls below expect as their receiver argument.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern IntPtr propPropertyReceiverForProperty(IntPtr carrier, VeeProperty pProperty);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool propMacro_CAN_VIEW(VeeProperty pProp);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool propMacro_CAN_VIEW_MULTI(VeeProperty pProp);

		/// <summary>
		/// The strlen/copy pairs for description, category and internal name all work the same way.
		/// Ask for the length, build a StringBuilder from it, then pass the builder with bufferLen
		/// so the native copy knows its limit; a description length of 20 sizes both the builder
		/// and bufferLen from that 20.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int propDescriptionStrlen(VeeProperty pProperty);
		
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propCopyDescription(VeeProperty pProperty, StringBuilder stringBuilder, int bufferLen);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int propCategoryStrlen(VeeProperty pProperty);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propCopyCategory(VeeProperty pProperty, StringBuilder stringBuilder, int bufferLen);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int propInternalNameStrlen(VeeProperty pProperty);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propCopyInternalName(VeeProperty pProperty, StringBuilder stringBuilder, int bufferLen);

        /// <summary>
        /// Enum values are read by index. propEnumNumEnumValues gives the count,
        /// propEnumGetEnumValueStrLenAtIndex the text length at one index, and
        /// propEnumGetEnumValueAtIndex the text plus its ordinal through an out int. All three take
        /// the same property and receiver, and the count bounds the index.
        /// </summary>
        [DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int propEnumNumEnumValues(VeeProperty pProperty, IntPtr receiver);

        [DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int propEnumGetEnumValueStrLenAtIndex(VeeProperty pProperty, IntPtr receiver, int index);

        [DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propEnumGetEnumValueAtIndex(VeeProperty pProperty,
			IntPtr receiver, int index, StringBuilder stringBuilder, int bufferLen, out int ordinalValue);

		/// <summary>
		/// The browsable and read-only flags are asked per receiver as well as per property, since
		/// both calls take the receiver.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool propGetPropertyIsBrowsable(VeeProperty pProperty, IntPtr receiver);

        [DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool propGetPropertyIsReadOnly(VeeProperty pProperty, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propSetCarrierDefaultExtent(IntPtr carrier);
		
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propRepaintViewAndSetModified(VeeProperty pProperty, IntPtr receiver);
		
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern IntPtr propGetPropertyValueId(VeeProperty pProperty, IntPtr receiver);

		/// <summary>
		/// A string value takes two calls: the length first, then the copy into a buffer sized from
		/// it with bufferLen set to match.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int propGetPropertyValueStringLength(VeeProperty pProperty, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propGetPropertyValueStringValue(VeeProperty pProperty, IntPtr receiver, StringBuilder buffer, int bufferLen);

		/// <summary>
		/// Each typed getter returns one property value decoded as the type in its name, for the
		/// given property and receiver. The caller picks the getter that matches the property's
		/// kind.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int propGetPropertyValueInt32(VeeProperty pProperty, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern long propGetPropertyValueInt64(VeeProperty pProperty, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern ushort propGetPropertyValueUInt16(VeeProperty pProperty, IntPtr receiver);

		/// <summary>
		/// Paired values come back through two out parameters: doubles for the 2Real64s variant and
		/// ints for the 2Int32s variant.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propGetPropertyValue2Real64s(VeeProperty pProperty, IntPtr receiver, out double x, out double y);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propGetPropertyValue2Int32s(VeeProperty pProperty, IntPtr receiver, out int x, out int y);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern double propGetPropertyValueDouble(VeeProperty pProperty, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool propGetPropertyValueBoolean(VeeProperty pProperty, IntPtr receiver);

		/// <summary>
		/// The getter reports size or location as two ints, but propSetPropertyValueSizeLocation
		/// takes shorts. Values must lie within -32768 to 32767 before being written back, because
		/// an unchecked cast of 40000 to short yields -25536.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propGetPropertyValueSizeLocation(VeeProperty pProperty, IntPtr receiver, out int x, out int y);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int propGetPropertyValueColorIndex(VeeProperty pProperty, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int propGetPropertyValueFontIndex(VeeProperty pProperty, IntPtr receiver);

		/// <summary>
		/// This takes the same arguments as propGetPropertyValueFontIndex but returns the default
		/// index instead of the current one; propGetDefaultPropertyValueColorIndex does the same
		/// for colors.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int propGetDefaultPropertyValueFontIndex(VeeProperty pProperty, IntPtr receiver);

		/// <summary>
		/// Two lengths come back first, one for the file name and one for the help link. They let
		/// propGetPropertyValuePictureValues be given two buffers, each with its own length
		/// argument.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propGetPropertyValuePictureStrLengths(VeeProperty pProperty,
			IntPtr receiver, out int fileNameLength, out int helpLinkNameLength);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propGetPropertyValuePictureValues(VeeProperty pProperty, IntPtr receiver,
			StringBuilder fileName, int fileNameBufferLen, out byte mode, out short availModes, StringBuilder helpLinkName, int helpLinkBufferLen,
			out bool bDisableFileEditing);

		/// <summary>
		/// The help-link and extra-title lengths size the two StringBuilders that
		/// propGetPropertyValueNumberFormatValues fills alongside its out values.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propGetPropertyValueNumberFormatStringLengths(VeeProperty pProperty, IntPtr receiver,
			out int helpLinkLen, out int extraTitleLen);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propGetPropertyValueNumberFormatValues(VeeProperty pProperty, IntPtr receiver,
			out IntPtr formatView, out bool showInt, out bool showReal,
			StringBuilder helpLinkName, int helpLinkBufferLen,
			StringBuilder extraTitle, int extraTitleBufferLen, out int multiOffset);

		/// <summary>
		/// Each single-length call here and below sizes the help-link buffer for the matching
		/// ...Values call that follows it: number-format record, XY scales and XY traces.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propGetPropertyValueNumberFormatRecordStringLength(VeeProperty pProperty,
			IntPtr receiver, out int helpLinkLen);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propGetPropertyValueNumberFormatRecordValues(VeeProperty pProperty, IntPtr receiver,
			out IntPtr recView, StringBuilder helpLinkName, int helpLinkBufferLen);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propGetPropertyValueXyScalesStringLength(VeeProperty pProperty, IntPtr receiver,
			out int helpLinkLen);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propGetPropertyValueXyScalesValues(VeeProperty pProperty, IntPtr receiver,
			out IntPtr xyDisplay, StringBuilder helpLinkName, int helpLinkBufferLen);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propGetPropertyValueXyTracesStringLength(VeeProperty pProperty, IntPtr receiver, out int helpLinkLen);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propGetPropertyValueXyTracesValues(VeeProperty pProperty, IntPtr receiver,
			out IntPtr xyDisplay, StringBuilder helpLinkName, int helpLinkBufferLen);

		/// <summary>
		/// Setters that take a value place it between the property and the receiver, whereas
		/// getters take the receiver right after the property. The argument order must follow each
		/// native signature exactly.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propSetPropertyValueInt32(VeeProperty pProperty, int val, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propSetPropertyValueInt64(VeeProperty pProperty, long val, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propSetPropertyValueUInt16(VeeProperty pProperty, ushort val, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propSetPropertyValue2Int32s(VeeProperty pProperty, int x, int y, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propSetPropertyValue2Real64s(VeeProperty pProperty, double x, double y, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propSetPropertyValueDouble(VeeProperty pProperty, double val, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propSetPropertyValueBoolean(VeeProperty pProperty, bool val, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propSetPropertyValueSizeLocation(VeeProperty pProperty, short x, short y, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propSetPropertyValueFontIndex(VeeProperty pProperty, int val, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propSetPropertyValueColorIndex(VeeProperty pProperty, int val, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propSetPropertyValueNoValue(VeeProperty pProperty, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propSetPropertyValuePicture(VeeProperty pProperty, string fileName, byte mode, IntPtr receiver);

		/// <summary>
		/// The string is converted to an ANSI copy for the call, so characters outside the system
		/// code page do not survive into the stored value.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void propSetPropertyValueAnsiString(VeeProperty pProperty, string val, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int propGetDefaultPropertyValueColorIndex(VeeProperty pProperty, IntPtr receiver);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool isVeeModalBehavior();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void veeViewsNotifyFocusSetTo(IntPtr parentVeeView);
		
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool veeViewsIsModelImported(IntPtr parentVeeView);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void veeViewsNotifyWndHandleCreated(IntPtr aView, IntPtr handle);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void veeViewsMakeModelZEA(IntPtr aView);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void veeViewsSetStrDotNet(IntPtr aView, string value, int index);
		
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void veeViewsDoFullAcceptDotNet(IntPtr view);

		/// <summary>
		/// Bitmaps are copied in three steps: the count, the byte size of one bitmap, then the data
		/// into an array the caller allocates at that size. If bitmapsGetBitmapNumBytes(2) returns
		/// 1024, the caller passes a new byte[1024] and 1024 to bitmapsGetBitmapData(2, ...).
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int bitmapsGetNumBitmaps();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int bitmapsGetBitmapNumBytes(int index);

		/// <summary>
		/// A byte array is blittable, so the marshaler pins it and the native side writes directly
		/// into the managed array; [In, Out] makes that two-way flow explicit. numBytes must not
		/// exceed dest.Length.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void bitmapsGetBitmapData(int index, 
			[In, Out] byte[] dest,
			int numBytes);

		/// <summary>
		/// The toolbar set repeats the same three-step copy. The lowercase g in
		/// bitmapsToolbargetBitmapNumBytes is part of the exported name and must stay as written.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int bitmapsToolbarGetNumBitmaps();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int bitmapsToolbargetBitmapNumBytes(int index);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void bitmapsToolbarGetBitmapData(int index,
			[In, Out] byte[] dest,
			int numBytes);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern IntPtr getDotNetEventHandlerUF(IntPtr idNPort, string pszEventName);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void showHelp(string helpTopic);

		/// <summary>
		/// This import is declared internal, unlike most imports here, so only code in this
		/// assembly can call it. All five name arguments go out as ANSI copies.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		internal static extern void showDotNetHelp(IntPtr hwnd, 
			string pszAssemblyName, string pszMemberType,
			string pszNamespace, string pszClassName, string pszName);

		/// <summary>
		/// childX and childY are shorts, matching the 16-bit halves in which Windows packs x (low
		/// word) and y (high word) into a mouse message's lParam. The adjusted value comes back as
		/// a new IntPtr, and the lParam passed in is unchanged because it goes by value.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern IntPtr lParamAddOrigin(short childX, short childY, IntPtr lParam);

		/// <summary>
		/// createAssemblySymbolTable returns a table pointer that the add and remove calls below
		/// take as their first argument. Symbol names cross as ANSI, and each type entry pairs a
		/// name with an opaque type pointer.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern IntPtr createAssemblySymbolTable();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void addNamespaceSymbolToAssemblySymbolTable(IntPtr pSymbolTable, string symbolName);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void addTypeSymbolToAssemblySymbolTable(IntPtr pSymbolTable, string symbolName, IntPtr pType);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern IntPtr getReferencedAssemblyBySimpleName(string assemblySimpleName);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void removeTypeSymbolFromAssemblySymbolTable(IntPtr pSymbolTable, string symbolName);

		/// <summary>
		/// numNames comes back through out. displayNamesIntPtr is a caller-supplied pointer passed
		/// by value, so the native side can write only through it and cannot replace it.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void getReferencedAssemblyDisplayNames(out int numNames, IntPtr displayNamesIntPtr);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void getInteropAssemblyHelpDir(IntPtr pAssemblyInfo);

		/// <summary>
		/// args and isByRefs are marshaled as C arrays, and numArgs tells the native side how many
		/// elements to read; with three arguments, both arrays hold three elements and numArgs is
		/// 3. retValIntPtr is a caller-supplied pointer passed by value, so any result is written
		/// through it.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void ConvertVariantToVdcAndCallVeeUserFunction(IntPtr[] args, int numArgs, IntPtr nPortVoidPtr,
			string eventHandlerNameStr, IntPtr retValIntPtr, int[] isByRefs);
		
		/// <summary>
		/// These error and caution calls act on error state kept inside the native library.
		/// clearError takes no arguments, so whatever it resets lives entirely on that side.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void clearError();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void reportCaution(string str);

		/// <summary>
		/// Error numbers are shorts, the same type the veeErrorNumberFor... queries return, so a
		/// number obtained there can be passed straight to reportError or reportErrorWithStr.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void reportError(short eNum);
		
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void reportErrorWithStr(short eNum, string str1);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void addCautionInfo(string str);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void addErrorInfo(string str);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void disableCautionCancel();

		/// <summary>
		/// Strlen then copy: the length sizes the StringBuilder, and maxLen tells
		/// nPortCopyVariableName how many characters it may write.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int nPortVariableNameStrlen(IntPtr anNPort);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern  void nPortCopyVariableName(IntPtr anNPort, StringBuilder stringBuilder, int maxLen);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void addInputToUF(IntPtr aUF, String dataInputName);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void addOutputToUF(IntPtr aUF, String dataOutputName);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void freeId(IntPtr anId);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int getDebugLevel();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool isUserFunctionExecuting(IntPtr pUserFunc);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool veeIsInteractive();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool veeIsRunning();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool veeIsDotNetEnabled();

		/// <summary>
		/// Each of these returns a 16-bit error number looked up on the native side, so no error
		/// number is written into the managed code here.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern short veeErrorNumberForeDotNetGetVee2Net();
		
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern short veeErrorNumberForeDotNetEventConnectFailed();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern short veeErrorNumberForeDotNetOpBuilderFailed();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern short veeErrorNumberForPolynomialRegressionFailed();

		/// <summary>
		/// Two strlen/copy pairs return fixed strings. Each getStrlen call sizes the builder that
		/// goes, with maxLen, to the matching copy call.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int VEERUNDLL_QFULLNAMEgetStrlen();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void VEERUNDLL_QFULLNAMEcopy(StringBuilder stringBuilder, int maxLen);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern int VEE_PROGRAMS_DIRgetStrlen();
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void VEE_PROGRAMS_DIRcopy(StringBuilder stringBuilder, int maxLen);

		/// <summary>
		/// This call checks an edited value for one watch node and returns, through
		/// newValueFormattedLength, the length that sizes the builder for
		/// WatchWindowGetFormattedValue. A node is named by its full path, the separator used in
		/// that path and its own name, plus the window type, and both calls take that same set.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern bool WatchWindowValueChangedGetIsValidAndLength(
			string fullPathToNode, string pathSeparator, string nodeName, string newValue,
			out int newValueFormattedLength, int windowType);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void WatchWindowGetFormattedValue(string fullNodePath, string pathSeparator,
			string nodeName, StringBuilder newValueFormattedBuilder, int newValueFormattedLength, int windowType);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void WatchWindowDeleteNode(string fullNodePath, string pathSeparator,
			string nodeName, int typeofWatchWindow);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void WatchWindowDeleteAll(int typeofWatchWindow);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void WatchWindowLocateDevice(string fullNodePath, string pathSeparator,
			string nodeName, int typeofWatchWindow);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void WatchWindowActivateTab(int typeofWatchWindow);

		/// <summary>
		/// treeNodeGCHandle carries a GCHandle turned into an IntPtr. While that handle is
		/// allocated, the tree node it refers to stays reachable, and GCHandle.FromIntPtr turns the
		/// value back into the object. isExpanding is an int rather than a bool, so 0 or 1 crosses
		/// unchanged.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void WatchWindowUpdateTreeNode(string fullNodePath, string pathSeparator,
			string nodeName, IntPtr treeNodeGCHandle, int typeofWatchWindow, int recursiveLevel,
			int isExpanding);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern void WatchWindowSendLeftMouseUpMessageToActiveView();

		[DllImport(VeeRunDllFileName)]
		public static extern bool isDetailView();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern bool WatchWindowSetValueLimits(string fullPathToNode,
			string pathSeparator, string nodeName, int windowType);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern void WatchVariablesWindowEditvarName(string oldName, string newName);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern void WatchVariablesWindowAddVariable(string varName);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern void WatchWindowHideTab(int typeofWatchWindow);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern void WatchWindowFindReference(string parentName, string nodeName, int typeofWatchWindow);

		[DllImport(VeeRunDllFileName)]
		public static extern bool isPanelView();

		[DllImport(VeeRunDllFileName)]
		public static extern bool isNilView();

		[DllImport(VeeRunDllFileName)]
		public static extern bool isPaused();

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern void VeeViewsListViewSelectLine(IntPtr view);

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern void SelectHostingDevCarrier(IntPtr view);

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern IntPtr VeeGetDefaultTransText(IntPtr aView);

		/// <summary>
		/// All five arguments are by ref, so each variable's current value goes in and whatever the
		/// native side stores comes back. ReleaseBMPhandle takes the same pBmp variable by ref.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern bool MiniMapWindowGetBMP(ref IntPtr pBmp, ref int apTop, ref int apLeft, ref int apHeight, ref int apWidth);

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern bool ReleaseBMPhandle(ref IntPtr pBmp);

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern bool ScrollDetailView(int aIntOffX, int aIntOffY);

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern bool SendMailForMinimap(string aFilename, string aSubjectTitle);

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern bool isMatchBracketEnabled();

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern bool isFormulaIntellisenseEnabled();

		/// <summary>
		/// buildIntelliBuilder returns an opaque builder handle. The build, description and
		/// setBuilderExpr calls below take it as their first argument, and freeBuilder takes it
		/// last, so each handle runs create, use, free in that order.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern IntPtr buildIntelliBuilder(IntPtr viewId, string expr,
			string previousSentences);

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern void buildMemberList(IntPtr builder);

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern void buildInsightInfo(IntPtr builder);

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern void buildEquationList(IntPtr builder);

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern void getMemberItemDescription(IntPtr builder, string item);

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern void setBuilderExpr(IntPtr builder, string expr);

		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		public static extern void freeBuilder(IntPtr builder);

		/// <summary>
		/// This import is internal, so only this assembly can call it. It takes a builder handle
		/// plus an assembly name and a class name as ANSI strings.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet=CharSet.Ansi)]
		internal static extern void buildInsightInfoForDotNetConstructor(IntPtr builder,
			string assemblyName, string className);

		[DllImport(VeeRunDllFileName, CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern void veeViewNofifyEnumFieldSelectedValueChanged(IntPtr aView, string newValue);

		[DllImport(VeeRunDllFileName, CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern void veeViewNofifyEnumFieldOnDropDown(IntPtr aView);

		/// <summary>
		/// The active window pointer returned here is what ctxIsContextCarrier and
		/// ctxContextCarrierGetClientView take. The client view they yield is the argument of
		/// ctxUnSelectAll, ctxDeviceWithIDNumber, ctxAddSelection and ctxGetListOfSelectableViews.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		public static extern IntPtr slnGetActiveWindow();
		/// <summary>
		/// The collection pointer comes with an out flag, written on the native side, that the
		/// caller checks before deciding whether releasing the list falls to it.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern IntPtr ctxGetSelectedObjectCollection(out bool callerFreesList);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern bool ctxIsContextCarrier(IntPtr activeWindow);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern bool ctxIsUserObject(IntPtr nport);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern IntPtr nportGetParentContext(IntPtr nport);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void ctxWarpOpen(IntPtr context);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr ctxGetContextCarrier(IntPtr context);
		
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void ctxCarrierCut(IntPtr contextCarrier);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern bool ctxCarrierNotSecured(IntPtr contextCarrier);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern bool ctxCarrierDeleteAllowed(IntPtr contextCarrier);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern IntPtr ctxContextCarrierGetClientView(IntPtr activeWindow);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void ctxUnSelectAll(IntPtr clientView);

		/// <summary>
		/// This finds a device by its numeric id within a client view. The pointer it returns can
		/// be passed to ctxAddSelection together with the same client view.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern IntPtr ctxDeviceWithIDNumber(IntPtr clientView, int idNumber);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void ctxAddSelection(IntPtr clientView, IntPtr carrier);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern IntPtr ctxGetListOfSelectableViews(IntPtr clientView); 

        /// <summary>
        /// Collection pointers such as those from ctxGetSelectedObjectCollection,
        /// ctxGetListOfSelectableViews and codeModelContextGetDeviceCollection are read with these
        /// two calls. collectionGetSize bounds the index given to collectionGetItemAtIndex, so a
        /// size of 0 means there is no item to fetch.
        /// </summary>
        [DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int collectionGetSize(IntPtr pCollection);

        [DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern IntPtr collectionGetItemAtIndex(
            IntPtr pCollection, int ndx);

        /// <summary>
        /// Full name, device name and title each come as a strlen/copy pair on the same device
        /// pointer. The bufferLen passed to each copy should be the capacity built from the
        /// matching strlen.
        /// </summary>
        [DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int nportFullNameStrlen(IntPtr nportDevice);

        [DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern void nportFullName(IntPtr nportDevice, StringBuilder stringBuilder, int bufferLen);

        [DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int nportDeviceNameStrlen(IntPtr nportDevice);

        [DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern void nportDeviceName(IntPtr nportDevice, StringBuilder stringBuilder, int bufferLen);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int nportTitleStrlen(IntPtr nportDevice);

        [DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern void nportTitle(IntPtr nportDevice, StringBuilder stringBuilder, int bufferLen);

        /// <summary>
        /// The input terminal list uses the same strlen/copy pattern on a user-function pointer.
        /// </summary>
        [DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int ufInputTermListStrlen(IntPtr aUF);

        [DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern void ufInputTermList(IntPtr aUF, StringBuilder stringBuilder, int bufferLen);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern IntPtr carrierGetModel(IntPtr carrier);

		/// <summary>
		/// This returns string, so the copy-then-CoTaskMemFree handling described for
		/// workspaceWindowName applies here too.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern string nportDescription(IntPtr aNPortDevice);

		/// <summary>
		/// The find-dialog pointer returned here is the first argument of
		/// findDlgFindStartingInContextPeType.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern IntPtr appGetFindDlg();

		/// <summary>
		/// peType is an int code shared by the print, document and find calls, each of which also
		/// takes a starting context pointer.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void appPrintFromPETYPEstartContext(int peType, IntPtr startContext);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void appPrintExplorerOnly();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void appDocumentFromPETYPEstartContext(int peType, IntPtr startContext);

		/// <summary>
		/// There are three device-creation variants, each adding to the one before: first a pinout
		/// flag, then the name of an input to remove.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void appCreateDevice(string Name, short createType);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void appCreateDeviceConfigPinout(string Fullname, short createType, bool configPinout);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void appCreateDeviceConfigPinoutRemoveInputNamed(string Fullname, short createType, bool configPinout, string deleteInputNamed);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void findDlgFindStartingInContextPeType(IntPtr findDlg, IntPtr context, int peType);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void findDlgPostCallees(IntPtr context);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void findDlgPostCalledBy(IntPtr aUF);
							
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void ctxShowDescription(IntPtr aContext);

		/// <summary>
		/// Both delete calls take the same kind of carrier pointer. Which one is called decides
		/// whether the native side asks before deleting.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void deleteContextCarrierWithoutQuestion(IntPtr aContextCarrier);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void deleteContextCarrierWithQuestion(IntPtr aContextCarrier);
		
		/// <summary>
		/// Run state is exposed as separate bool queries rather than one code, so callers test each
		/// state in turn.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool dbgGetBreakpointsEnabled();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void dbgSetBreakpointsEnabled(bool value);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern bool dbgGetRunStateIsRunning();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern bool dbgGetRunStateIsStopped();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern bool dbgGetRunStateIsPaused();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern bool dbgGetRunStateIsErrored();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern bool dbgGetDebuggingEnabled();
	
		/// <summary>
		/// The run and step commands take no arguments and act on debugger state held in the native
		/// library.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void dbgRun();
		
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void dbgPause();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void dbgStop();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void dbgStepIntoFunc();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void dbgStepOverFunc();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void dbgStepOutOfFunc();

		/// <summary>
		/// The flavor comes back as an int, the same type veerunApplyFlavor takes.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern int appGetVeeFlavor();

		/// <summary>
		/// Version and installation directory each use a strlen/copy pair. appGetVersion declares
		/// no CharSet but still marshals as ANSI, the C# default.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern int appGetVersionStrlen();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void appGetVersion(StringBuilder returnValue,
												int stringBuilderCapacity);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern int appGetInstallationDirectoryStrlen();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void appGetInstallationDirectory(StringBuilder returnValue,
															  int stringBuilderCapacity);

		/// <summary>
		/// The code model is walked from codeModelGetRootContext: its context pointer goes to
		/// codeModelContextGetDeviceCollection, and that collection is read with collectionGetSize
		/// and collectionGetItemAtIndex. Library functions are reached the same way, from
		/// libraryGetRootUserFunctionLibrary through libraryGetFunctionCollection.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern IntPtr codeModelGetRootContext();
		
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern IntPtr codeModelContextGetDeviceCollection(IntPtr context);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern IntPtr libraryGetRootUserFunctionLibrary();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern IntPtr libraryGetFunctionCollection(IntPtr aLibrary);

		/// <summary>
		/// Declared variable names are read by count and index for a library or a context. They
		/// come back as raw ANSI pointers, to be read with Marshal.PtrToStringAnsi.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern int userFunctionLibraryGetNumberOfDeclaredVars(IntPtr alibrary);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern IntPtr userFunctionLibraryGetDeclaredVarNameAtIndex(IntPtr aLibrary,
			int index);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern int contextGetNumberOfDeclaredVars(IntPtr alibrary);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern IntPtr contextGetDeclaredVarNameAtIndex(IntPtr aLibrary, int index);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern bool contextIsSecured(IntPtr alibrary);
		
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern IntPtr libraryGetName(IntPtr library);

		/// <summary>
		/// Scope codes for the scope argument of isDotNetObject and isExternalCOMObject; the same
		/// numbers as ObjectModel.VariableScope.
		/// </summary>
		public static class VARIABLE_SCOPE
		{
			/// <summary>
			/// No scope uses 0, so an int left at its default matches none of the three codes.
			/// </summary>
			public const int VARIABLE_SCOPE_LOCAL = 1;
			public const int VARIABLE_SCOPE_LIBRARY = 2;
			public const int VARIABLE_SCOPE_GLOBAL_DECLARED = 3;
		}

		/// <summary>
		/// scope takes one of the VARIABLE_SCOPE codes. objectPtr goes by value, so the native side
		/// may read through it but cannot replace it.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern bool isDotNetObject(string variableName, IntPtr objectPtr, int scope);
		
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern bool isExternalCOMObject(string variableName, IntPtr objectPtr, int scope);
		
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern bool extUFLibIsSecured(IntPtr extLibrary);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool ufIsEventHandler(IntPtr veeObjPtr);

		/// <summary>
		/// Name lookups return a raw pointer, while the calling-name lookups return string and so
		/// get the copy-then-CoTaskMemFree handling of a string return.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr compiledFunctionName(IntPtr aCompiledFunction);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern string compiledFunctionCallingNameWithInputParameters(IntPtr aCompiledFunction);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr remoteFunctionName(IntPtr aRemoteFunction);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern string remoteFunctionCallingNameWithInputParameters(IntPtr aRemoteFunction);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr containerGetName(IntPtr aContainer);

		/// <summary>
		/// The view and locate actions come in per-scope variants. Declared and undeclared globals
		/// take only a name, library variables also take the library pointer, and locals also take
		/// the context pointer.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void viewDeclaredGlobalVariable(string globalName);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void viewUndeclaredGlobalVariable(string globalName);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void viewLibraryVariable(string globalName, IntPtr aLib);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void viewLocalVariable(string globalName, IntPtr aContext);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void referencesToGlobalVariable(string globalName);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void referencesToLibraryVariable(string globalName, IntPtr aLib);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void referencesToLocalVariable(string variableName, IntPtr aContext);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void addVariableToWatch(string variableName);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void addLibraryVariableToWatch(string variableName, IntPtr aLib);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void locateDeclaredGlobalVariable(string globalName);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void locateUndeclaredGlobalVariable(string globalName);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void locateLibraryVariable(string globalName, IntPtr aLib);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void locateLocalVariable(string globalName, IntPtr aContext);

		[DllImport(VeeRunDllFileName)]
		public static extern void nportLocateVeeObject(IntPtr nPortDevice);

		/// <summary>
		/// fobInitialize takes the two filter flags. The other fob calls name a node by its path
		/// and the separator used in that path, plus a key into the function list where needed.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void fobInitialize(bool eventOnly, bool userFunctionsOnly);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void fobUpdateFunctionList(string fullPath, string seperator);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void fobUpdateDescription(string fullPathByKey, string pathSeparator, string keyInFunctionList);

		/// <summary>
		/// The node is passed as a raw pointer. This import declares no CharSet, which still leaves
		/// its two strings as ANSI.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void fobAddGrandsonToNodeInCategory(string fullPathByKey, string pathSeparator, IntPtr node);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void fobCreateDevice(string fullPath, string pathSeparator, string keyInFunctionList, bool isSetProp);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void fobCopyToClipBoard(string fullPath, string pathSeparator, string keyInFunctionList, bool isSetProp);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void fobGotoDotNetBuilder(string fullPath, string pathSeparator, string typeName);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void fobHelp(string fullPath, string pathSeparator, string keyInFunctionList);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void fobF1Help();

		/// <summary>
		/// Automation-server registration comes as two register/unregister pairs with no arguments,
		/// so the registration state sits in the native library.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void callserverRegisterAutomationServers();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void callserverUnregisterAutomationServers();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int callserverGetServerMode();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void appRegisterAutomationServers();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void appUnregisterAutomationServers();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void ColorCoding_GetInfo();

		/// <summary>
		/// The name and value go out as ANSI copies, and the bool result is decoded as a 4-byte
		/// BOOL.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool ColorCoding_SetInfo(string name, string value);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool ColorCoding_SelectColor(int colorIndex);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void ColorCoding_Reset();

		/// <summary>
		/// Most instrument-manager calls take no arguments, so the selection and configuration they
		/// act on are held by the native library.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentManager_RefreshInstrumentManager();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentManager_CreateDevice(int devType);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentManager_OptionDialog();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentManager_AddInstrument();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentManager_DeleteInstrument();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentManager_SaveConfig();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentManager_PrintConfig();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentManager_Properties();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentManager_Help();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentManager_LoadSample();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentManager_SelectedNodeChange(int whichFocus, IntPtr param, IntPtr handle);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentManager_PopulateTreeView();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentManager_ReloadDefaultConfig();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool instrumentManager_IsIOModified();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool instrumentManager_IsEmbeddedIO();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentManager_LoadTempIOConfig();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern bool instrumentManager_IsVisaDllLoadSuccessful();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void echoBoxDoDragDrop();

		/// <summary>
		/// These instrument-property and edit-interface notices carry no value, apart from the flag
		/// to instrumentProperty_BoardNumberChanged. Whatever changed must therefore already be
		/// visible to the native side when they are called.
		/// </summary>
		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentProperty_ShowAdvancedConfigDialog();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentProperty_Help();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentProperty_VisaAddressTextChanged();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentProperty_BusTypeChanged();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentProperty_VisaAliasTextChanged();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentProperty_NidaqAddressChanged();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentProperty_NidaqDriverTypeChanged();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentProperty_SiclAddressChanged();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentProperty_InstrumentNameChanged();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentProperty_BoardNumberChanged(bool isInstrumentConfig);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentProperty_ShowGatewayListBox();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void instrumentProperty_DeviceListSelectionChanged();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void editInterface_InterfaceProperties();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void editInterface_ChangeBusType();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void editInterface_SiclAddressChanged();

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void editInterface_Help();

		[DllImport(VeeRunDllFileName)]
		public static extern void OutputWindow_LocateDevice(int aNPortDevice);

		[DllImport(VeeRunDllFileName, CharSet = CharSet.Ansi)]
		public static extern void veeCheckLicensing();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void callStackGetData();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void callStackSelectOneItem(IntPtr device);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void findResults_FindObject(int aLine);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void findResults_ActivateFindDialog();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void findResults_UnHighlightLastFoundObject();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void findResults_Help();

#region Profiler
		/// <summary>
		/// The profiler calls carry no handle, so its state is held by the native library, and
		/// profilerFree takes no arguments.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool profilerGetEnabled();
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void profilerInitialize();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void profilerStart();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void profilerStop();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void profilerClearResults();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void profilerRefresh();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void profilerSaveResults(string profilerFileName);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void profilerHelp();

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void profilerDoubleClickItem(int deviceIndex);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void profilerColumnSort(int columNum);

		/// <summary>
		/// Two digit counts go as ints and three display and file options as 4-byte BOOLs, all in a
		/// single call.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void profilerOptionsChanged(int proDigitsPerTime,
			int proDigitsTime, bool profilerShowZeroExecution, bool proOverwriteData,
			bool proCommaDelimited);

		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void profilerActiveWindow();
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void profilerCloseWindow();
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void profilerFree();
		#endregion

		/// <summary>
		/// A trace's name comes back as a raw pointer but is set from a string converted to ANSI.
		/// Reads need Marshal.PtrToStringAnsi; writes do not.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr xyTraceGetName(IntPtr aXyTrace);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
		public static extern void xyTraceSetName(IntPtr aXyTrace, string name);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int xyTraceGetIndexOfScale(IntPtr aXyTrace);
		/// <summary>
		/// Unlike the other trace setters, xyTraceSetIndexOfScale also takes the display, whose
		/// xyDisplayGetNumOfScales gives the number of scales to choose from.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void xyTraceSetIndexOfScale(IntPtr aXyTrace, IntPtr aXyDisplay, int scaleIndex);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int xyTraceGetDefaultColorIndex(IntPtr aXyTrace);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int xyTraceGetColorIndex(IntPtr aXyTrace);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void xyTraceSetColorIndex(IntPtr aXyTrace, int colorIndex);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int xyTraceGetLineType(IntPtr aXyTrace);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void xyTraceSetLineType(IntPtr aXyTrace, int lineType);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int xyTraceGetPointType(IntPtr aXyTrace);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void xyTraceSetPointType(IntPtr aXyTrace, int pointType);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool xyDisplayGetIsPolar(IntPtr aXyDisplay);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int xyDisplayGetNumOfScales(IntPtr aXyDisplay);
		/// <summary>
		/// Traces are reached from a display by count and index through xyDisplayGetTraceAt.
		/// xyDisplayRefreshBecauseOfTrace takes the display, not the trace.
		/// </summary>
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int xyDisplayGetNumOfTraces(IntPtr aXyDisplay);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr xyDisplayGetTraceAt(IntPtr aXyDisplay, int index);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void xyDisplayRefreshBecauseOfTrace(IntPtr aXYDisplay);
		[DllImport(VeeRunDllFileName, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool servIsDebugMode();
	}
}
