/*
 * Stand-in for veerun85.dll, the native engine that the IDE drives through
 * 004_AgilentVee/src/VeerunInterop/VeerunNativeMethods.cs. The engine itself (program files,
 * execution, views, instruments) is not part of this build; this library exports every entry
 * point that the IDE imports, with a matching C signature, so that the IDE's own code can run.
 * It keeps only the state that its own getters read back: the flavor, whether it was initialised
 * and the display driver site, the command line's program file and flags, the loaded program's
 * path, modified flag and compatibility mode, the run state, whether breakpoints are enabled, the
 * HTTP server's settings (no socket is opened), whether the profiler is enabled, and the pending
 * caution lines, which it writes to stderr. The menu selectors that act on that state (open:, run,
 * pause, stop, notRunning) have this library as their command target.
 * Every other entry point answers 0, NULL, false, "" or an empty collection. It never parses
 * program files, formats values or calls managed code.
 * The licence check always refuses: there is no licence server here.
 *
 * Marshalling: C int for every C# bool; a StringBuilder arrives as a buffer with room for the
 * capacity passed beside it plus the terminating NUL; a C# string return is strdup'ed because the
 * marshaller frees it; an IntPtr string return points at memory that this library keeps.
 * Built by gcc into libveerun85.so beside AgilentVee.dll (stubs/native.targets).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

#define c_maxPath 4096

/* The folder under the user's documents that holds the runtime's programs and its Cache. */
static const char c_programsDir[] = "VeePrograms";
static const char c_version[] = "8.5";

enum RunState { c_stopped, c_running, c_paused, c_errored };

static int m_flavor;
static int m_initialised;
static void *m_dispDriverSite;
static char m_userProgFile[c_maxPath];
static int m_isAutoStart;
static int m_isAutoExit;
static int m_isSecureProgram;
static char m_programPath[c_maxPath];
static int m_modified;
static short m_compatMode;
static enum RunState m_runState = c_stopped;
static int m_breakpointsEnabled = 1;
static int m_httpEnabled;
static int m_httpPort;
static double m_httpTimeout;
static int m_profilerEnabled;
static char *m_pendingInfo;

/* Clears a StringBuilder buffer that this stand-in has nothing to write into. */
static void clear(char *buffer)
{
    if (buffer)
        buffer[0] = '\0';
}

/* Copies at most capacity characters of text and the terminating NUL into a StringBuilder buffer. */
static void copyOut(char *buffer, int capacity, const char *text)
{
    size_t length = strlen(text);
    if (!buffer || capacity < 0)
        return;
    if (length > (size_t)capacity)
        length = (size_t)capacity;
    memcpy(buffer, text, length);
    buffer[length] = '\0';
}

/* Full path of this library, found through the dynamic loader. */
static const char *libraryPath(void)
{
    Dl_info info;
    if (dladdr((void *)&libraryPath, &info) && info.dli_fname)
        return info.dli_fname;
    return "";
}

/* Folder that holds this library: the installation directory. */
static const char *installationDirectory(void)
{
    static char directory[c_maxPath];
    char *slash;
    snprintf(directory, sizeof directory, "%s", libraryPath());
    slash = strrchr(directory, '/');
    if (slash)
        *slash = '\0';
    return directory;
}

/* Copies the next command-line word into word, dropping the double quotes that group it. */
static const char *nextWord(const char *line, char *word, size_t size)
{
    size_t length = 0;
    int quoted = 0;
    while (*line == ' ' || *line == '\t')
        line++;
    for (; *line && (quoted || (*line != ' ' && *line != '\t')); line++)
    {
        if (*line == '"')
            quoted = !quoted;
        else if (length + 1 < size)
            word[length++] = *line;
    }
    word[length] = '\0';
    return line;
}

/* Adds a line to the information that the next caution or error report carries. */
static void addPendingInfo(const char *text)
{
    size_t used = m_pendingInfo ? strlen(m_pendingInfo) : 0;
    char *grown;
    if (!text)
        return;
    grown = realloc(m_pendingInfo, used + strlen(text) + 2);
    if (!grown)
        return;
    m_pendingInfo = grown;
    sprintf(m_pendingInfo + used, "%s\n", text);
}

/* Writes one caution or error report to stderr, followed by the pending information lines. */
static void report(const char *kind, int number, const char *text)
{
    if (number)
        fprintf(stderr, "%s %d: %s\n", kind, number, text ? text : "");
    else
        fprintf(stderr, "%s: %s\n", kind, text ? text : "");
    if (m_pendingInfo)
        fputs(m_pendingInfo, stderr);
    free(m_pendingInfo);
    m_pendingInfo = NULL;
}

/* ---- Licence ---- */

/* Stands for the licence server, which is not here: it always refuses and ends the process. */
void veeCheckLicensing(void)
{
    fputs("veerun85: no licence was found; the program cannot start without one.\n", stderr);
    fflush(stderr);
    exit(1);
}

/* ---- Start-up, shutdown and the command line ---- */

void veerunApplyFlavor(int flavor) { m_flavor = flavor; }
int appGetVeeFlavor(void) { return m_flavor; }

/*
 * Takes the arguments that the IDE did not handle itself: the first word that is not an option
 * names the program file; -r, -run and -runonly start it, -autoexit closes the IDE when it stops,
 * -secure marks it secured.
 */
int veerunInitialize(void *dispDriverSite, const char *commandLine, int defaultSizeOverridden)
{
    char word[c_maxPath];
    const char *rest = commandLine ? commandLine : "";
    m_dispDriverSite = dispDriverSite;
    m_initialised = 1;
    for (rest = nextWord(rest, word, sizeof word); word[0]; rest = nextWord(rest, word, sizeof word))
    {
        if (!strcasecmp(word, "-r") || !strcasecmp(word, "-run") || !strcasecmp(word, "-runonly"))
            m_isAutoStart = 1;
        else if (!strcasecmp(word, "-autoexit"))
            m_isAutoExit = 1;
        else if (!strcasecmp(word, "-secure"))
            m_isSecureProgram = 1;
        else if (word[0] != '-' && !m_userProgFile[0])
            snprintf(m_userProgFile, sizeof m_userProgFile, "%s", word);
    }
    return 0;
}

int veerunShutdown(void) { m_initialised = 0; return 0; }
int dispDriverIsHwndSet(void) { return m_initialised && m_dispDriverSite != NULL; }
int workspaceInitialized(void) { return m_initialised; }
void *vmainUserProgFile(void) { return m_userProgFile; }
int vmainIsAutoExit(void) { return m_isAutoExit; }
int vmainIsAutoStart(void) { return m_isAutoStart; }
int vmainIsSecureProgram(void) { return m_isSecureProgram; }

int appGetVersionStrlen(void) { return (int)strlen(c_version); }
void appGetVersion(char *returnValue, int stringBuilderCapacity)
{
    copyOut(returnValue, stringBuilderCapacity, c_version);
}
int appGetInstallationDirectoryStrlen(void) { return (int)strlen(installationDirectory()); }
void appGetInstallationDirectory(char *returnValue, int stringBuilderCapacity)
{
    copyOut(returnValue, stringBuilderCapacity, installationDirectory());
}
int VEERUNDLL_QFULLNAMEgetStrlen(void) { return (int)strlen(libraryPath()); }
void VEERUNDLL_QFULLNAMEcopy(char *stringBuilder, int maxLen)
{
    copyOut(stringBuilder, maxLen, libraryPath());
}
int VEE_PROGRAMS_DIRgetStrlen(void) { return (int)strlen(c_programsDir); }
void VEE_PROGRAMS_DIRcopy(char *stringBuilder, int maxLen) { copyOut(stringBuilder, maxLen, c_programsDir); }

/* ---- The loaded program ---- */

/* Loads the program in name only: it succeeds when the file can be read, which is not parsed. */
int workspaceGetProgram(const char *filename, int isLoadFromCommandLine)
{
    if (!filename || access(filename, R_OK) != 0)
        return 0;
    snprintf(m_programPath, sizeof m_programPath, "%s", filename);
    m_modified = 0;
    return 1;
}

void *slnGetRootCarrierFilename(void) { return m_programPath[0] ? m_programPath : NULL; }
int rootCtxIsModified(void) { return m_modified; }
void slnSetModified(int modified) { m_modified = modified != 0; }
short slnGetCompatMode(void) { return m_compatMode; }
void slnSetCompatMode(short newCompatMode) { m_compatMode = newCompatMode; }

/* Nothing here holds unsaved work, so quitting is always allowed. */
int workspaceConfirmQuit(void) { return 1; }

/* ---- Run state: exactly one of stopped, running, paused and errored is true ---- */

void dbgRun(void) { m_runState = c_running; }
void dbgPause(void) { m_runState = c_paused; }
void dbgStop(void) { m_runState = c_stopped; }
void dbgStepIntoFunc(void) { m_runState = c_paused; }
void dbgStepOverFunc(void) { m_runState = c_paused; }
void dbgStepOutOfFunc(void) { m_runState = c_paused; }
int dbgGetRunStateIsRunning(void) { return m_runState == c_running; }
int dbgGetRunStateIsStopped(void) { return m_runState == c_stopped; }
int dbgGetRunStateIsPaused(void) { return m_runState == c_paused; }
int dbgGetRunStateIsErrored(void) { return m_runState == c_errored; }
int isPaused(void) { return m_runState == c_paused; }
int veeIsRunning(void) { return m_runState == c_running; }
int dbgGetBreakpointsEnabled(void) { return m_breakpointsEnabled; }
void dbgSetBreakpointsEnabled(int value) { m_breakpointsEnabled = value != 0; }
int dbgGetDebuggingEnabled(void) { return 1; }

/* ---- HTTP server: its settings only; no socket is opened ---- */

int httpServerEnabled(void) { return m_httpEnabled; }
int httpGetPortNumber(void) { return m_httpPort; }
double httpGetTimeout(void) { return m_httpTimeout; }
void httpSetTimemout(double seconds) { m_httpTimeout = seconds; }
void httpStartServer(int portNumber) { m_httpEnabled = 1; m_httpPort = portNumber; }
void httpStopServer(void) { m_httpEnabled = 0; }

/* ---- Profiler ---- */

int profilerGetEnabled(void) { return m_profilerEnabled; }
void profilerInitialize(void) { m_profilerEnabled = 1; }
void profilerFree(void) { m_profilerEnabled = 0; }

/* ---- Cautions and errors, written to stderr ---- */

void objectAddCautionInfo(const char *message) { addPendingInfo(message); }
void addCautionInfo(const char *str) { addPendingInfo(str); }
void addErrorInfo(const char *str) { addPendingInfo(str); }
void clearError(void) { free(m_pendingInfo); m_pendingInfo = NULL; }
void objectReportCaution(const char *message) { report("Caution", 0, message); }
void reportCaution(const char *str) { report("Caution", 0, str); }
void reportError(short eNum) { report("Error", eNum, ""); }
void reportErrorWithStr(short eNum, const char *str1) { report("Error", eNum, str1); }
void veerunWriteErrorEventLog(const char *pszMessages) { report("Error", 0, pszMessages); }

/* ---- Answers that must not be zero ---- */

/* No mini map bitmap is drawn: success with no bitmap, so the caller stops waiting for one. */
int MiniMapWindowGetBMP(void **pBmp, int *apTop, int *apLeft, int *apHeight, int *apWidth)
{
    *pBmp = NULL;
    *apTop = *apLeft = *apHeight = *apWidth = 0;
    return 1;
}

/* A transaction list starts with the engine's default transaction: an empty line here (NULL would
   be no item at all). */
void *VeeGetDefaultTransText(void *aView) { return (void *)""; }

/* An XY display has at least one trace (the traces editor opens on the first), with a name (NULL
   would be no list item) and a line type (they run from 11; 12 is solid). The stand-in has that one
   trace, whatever the handles; its setters keep nothing. */
static const char c_xyTraceName[] = "";
#define c_lineSolid 12

int xyDisplayGetNumOfTraces(void *aXyDisplay) { return 1; }
void *xyDisplayGetTraceAt(void *aXyDisplay, int index) { return (void *)c_xyTraceName; }
void *xyTraceGetName(void *aXyTrace) { return (void *)c_xyTraceName; }
int xyTraceGetLineType(void *aXyTrace) { return c_lineSolid; }

/* ---- Everything else: no engine, so nothing to do and nothing to report ---- */

int dispDriverWndProc(void *hwnd, int message, void *wParam, void *lParam) { return 0; }
int dispDriverPossiblyDivertEvent(void *message) { return 0; }
int dispDriverScreenOrigin(int *x, int *y) { *x = 0; *y = 0; return 0; }
int errorReporterIsInitialized(void) { return 0; }
void errorReporterReportError(void) { }
void veerunShowWelcomeBox(void) { }
void veerunShowLogo(void) { }
int veerunPreInit(void) { return 0; }
void veeErrorReporterReportError(void) { }
void clrErrorReporterReportError(int hresult) { }
void nonVeeErrorReporterReportError(uint32_t exceptionCode) { }
int veerunIsESigTermError(void) { return 0; }
int veerunIsSeriousVeeErrorFromUnknown(uint32_t exceptionCode) { return 0; }
void httpGetDirectory(char *returnValue, int stringBuilderCapacity) { clear(returnValue); }
void internalDispDbgMenu(int x, int y) { }

/* ---- Command targets: the selectors whose work this stand-in holds (the loaded program and the
   run state); the selector is its name in this table, and this library answers them itself ---- */

static const char *const c_selectors[] = { "open:", "run", "pause", "stop", "notRunning" };

void *ocmsgGetSelector(const char *selectorStr)
{
    size_t i;
    for (i = 0; selectorStr && i < sizeof c_selectors / sizeof c_selectors[0]; i++)
        if (strcmp(selectorStr, c_selectors[i]) == 0)
            return (void *)c_selectors[i];
    return NULL;
}
void *ocmsgFindCmdTargetReceiverForSelector(void *selector) { return selector ? (void *)c_selectors : NULL; }
void ocmsgCallMethodWithParmsVoidReturningVoid(void *receiver, void *selector)
{
    if (receiver && selector == c_selectors[1])
        dbgRun();
    else if (receiver && selector == c_selectors[2])
        dbgPause();
    else if (receiver && selector == c_selectors[3])
        dbgStop();
}
int ocmsgCallMethodWithParmsVoidReturningBool(void *receiver, void *selector)
{
    return receiver && selector == c_selectors[4] && m_runState == c_stopped;
}
void ocmsgCallMethodWithParmsVoidReturningSharedCharPtr(void *receiver, void *selector, char *returnValue,
    int stringBuilderCapacity)
{
    clear(returnValue);
}
void ocmsgCallMethodWithParmsStringReturningVoid(void *receiver, void *selector, const char *arg1)
{
    if (receiver && selector == c_selectors[0])
        workspaceGetProgram(arg1, 0);
}
void ocmsgCallMethodWithTwoParmsStringReturningVoid(void *receiver, void *selector, const char *arg1,
    const char *arg2)
{
}
void *rootCtxGetPopupTitle(void) { return NULL; }
void *rootCtxGetLibrariesOfType(int libType) { return NULL; }
int declGlobsNumDeclaredVars(void) { return 0; }
void *declGlobsGetDeclaredGlobalSymbolNameAt(int index) { return NULL; }
int vmainIsLoadAndRunPrograms(void) { return 0; }
int vmainLoadAndRunPrograms(void) { return 0; }
void workspaceOnIdle(void) { }
void workspaceSaveSettings(void) { }
uint32_t workspaceGetGeometryForRunOnly(void) { return 0; }
int workspaceIsVeerunContextMenuPopup(void) { return 0; }
int workspaceOpenWindowsExist(void) { return 0; }
char *workspaceWindowName(void *aVeeWindow) { return strdup(""); }
void workspaceOpenWindow(void *aVeeWindow) { }
void workspaceMoreWindows(void) { }
int propColorIndexForName(const char *colorName) { return 0; }
int propNameForVeeColorIndex(int index, char *buffer, int bufferLen) { clear(buffer); return 0; }
int propNumStandardColors(void) { return 0; }
int propMaxNameLengthStandardColors(void) { return 0; }
int propTrueIndexFirstStandardColor(void) { return 0; }
int propGetStdColorInfoAt(int index, int maxNameLen, char *name, short *red, short *green, short *blue)
{
    clear(name); *red = 0; *green = 0; *blue = 0; return 0;
}
void propGetRgbOfColorIndex(int colorIndex, short *r, short *g, short *b) { *r = 0; *g = 0; *b = 0; }
int propShowOldVeeFontDialog(int currFontIndex, int defFontIndex, int *newFontIndex, int readOnly,
    int allowResize, int *doResize)
{
    *newFontIndex = 0; *doResize = 0; return 0;
}
int propFontNameLenFromFontIndex(int newFontIndex) { return 0; }
void propFontInfoFromFontIndex(int fontIndex, char *fontname, int fontNameLen, short *size, int *bold,
    int *italic)
{
    clear(fontname); *size = 0; *bold = 0; *italic = 0;
}
int propShowOldVeeNumberFormatDialog(void *formatView, int showInt, int showReal, const char *pszHelpLink,
    const char *extraTitle, int multiOffset, int readOnly)
{
    return 0;
}
int propShowOldVeeNumberFormatRecordDialog(void *recView, const char *helpLink, int readOnly) { return 0; }
int propShowOldVeeXyScalesDialog(void *xyDisplay, const char *helpLink, int readOnly) { return 0; }
int propIsFileNameInInstallPathSubDir(const char *str, unsigned char subDir) { return 0; }
int propShowOldVeePictureDialog(const char *fileName, unsigned char mode, short availModes,
    const char *helpLink, int bDisableFileEditing, char *newFileName, int maxNewFilenameLen,
    unsigned char *newMode, int readOnly)
{
    clear(newFileName); *newMode = 0; return 0;
}
void propDebugSizeofVeeProperty(int size) { }
int propNumPropertiesForVeeCarrier(void *realPropertyOwner, int *panelDetailFilterBit)
{
    *panelDetailFilterBit = 0; return 0;
}
void propertyForVeeCarrierAtIndex(void *realPropertyOwner, int index, void *property) { }
int propNumPropertiesForVeePropertyList(void *realPropertyOwner, int *panelDetailFilterBit)
{
    *panelDetailFilterBit = 0; return 0;
}
void propertyForVeePropertyListAtIndex(void *realPropertyOwner, int index, void *property) { }
void *propPropertyReceiverForProperty(void *carrier, void *pProperty) { return NULL; }
int propMacro_CAN_VIEW(void *pProp) { return 0; }
int propMacro_CAN_VIEW_MULTI(void *pProp) { return 0; }
int propDescriptionStrlen(void *pProperty) { return 0; }
void propCopyDescription(void *pProperty, char *stringBuilder, int bufferLen) { clear(stringBuilder); }
int propCategoryStrlen(void *pProperty) { return 0; }
void propCopyCategory(void *pProperty, char *stringBuilder, int bufferLen) { clear(stringBuilder); }
int propInternalNameStrlen(void *pProperty) { return 0; }
void propCopyInternalName(void *pProperty, char *stringBuilder, int bufferLen) { clear(stringBuilder); }
int propEnumNumEnumValues(void *pProperty, void *receiver) { return 0; }
int propEnumGetEnumValueStrLenAtIndex(void *pProperty, void *receiver, int index) { return 0; }
void propEnumGetEnumValueAtIndex(void *pProperty, void *receiver, int index, char *stringBuilder,
    int bufferLen, int *ordinalValue)
{
    clear(stringBuilder); *ordinalValue = 0;
}
int propGetPropertyIsBrowsable(void *pProperty, void *receiver) { return 0; }
int propGetPropertyIsReadOnly(void *pProperty, void *receiver) { return 0; }
void propSetCarrierDefaultExtent(void *carrier) { }
void propRepaintViewAndSetModified(void *pProperty, void *receiver) { }
void *propGetPropertyValueId(void *pProperty, void *receiver) { return NULL; }
int propGetPropertyValueStringLength(void *pProperty, void *receiver) { return 0; }
void propGetPropertyValueStringValue(void *pProperty, void *receiver, char *buffer, int bufferLen)
{
    clear(buffer);
}
int propGetPropertyValueInt32(void *pProperty, void *receiver) { return 0; }
int64_t propGetPropertyValueInt64(void *pProperty, void *receiver) { return 0; }
uint16_t propGetPropertyValueUInt16(void *pProperty, void *receiver) { return 0; }
void propGetPropertyValue2Real64s(void *pProperty, void *receiver, double *x, double *y) { *x = 0; *y = 0; }
void propGetPropertyValue2Int32s(void *pProperty, void *receiver, int *x, int *y) { *x = 0; *y = 0; }
double propGetPropertyValueDouble(void *pProperty, void *receiver) { return 0.0; }
int propGetPropertyValueBoolean(void *pProperty, void *receiver) { return 0; }
void propGetPropertyValueSizeLocation(void *pProperty, void *receiver, int *x, int *y) { *x = 0; *y = 0; }
int propGetPropertyValueColorIndex(void *pProperty, void *receiver) { return 0; }
int propGetPropertyValueFontIndex(void *pProperty, void *receiver) { return 0; }
int propGetDefaultPropertyValueFontIndex(void *pProperty, void *receiver) { return 0; }
void propGetPropertyValuePictureStrLengths(void *pProperty, void *receiver, int *fileNameLength,
    int *helpLinkNameLength)
{
    *fileNameLength = 0; *helpLinkNameLength = 0;
}
void propGetPropertyValuePictureValues(void *pProperty, void *receiver, char *fileName, int fileNameBufferLen,
    unsigned char *mode, short *availModes, char *helpLinkName, int helpLinkBufferLen,
    int *bDisableFileEditing)
{
    clear(fileName); *mode = 0; *availModes = 0; clear(helpLinkName); *bDisableFileEditing = 0;
}
void propGetPropertyValueNumberFormatStringLengths(void *pProperty, void *receiver, int *helpLinkLen,
    int *extraTitleLen)
{
    *helpLinkLen = 0; *extraTitleLen = 0;
}
void propGetPropertyValueNumberFormatValues(void *pProperty, void *receiver, void **formatView, int *showInt,
    int *showReal, char *helpLinkName, int helpLinkBufferLen, char *extraTitle, int extraTitleBufferLen,
    int *multiOffset)
{
    *formatView = 0; *showInt = 0; *showReal = 0; clear(helpLinkName); clear(extraTitle); *multiOffset = 0;
}
void propGetPropertyValueNumberFormatRecordStringLength(void *pProperty, void *receiver, int *helpLinkLen)
{
    *helpLinkLen = 0;
}
void propGetPropertyValueNumberFormatRecordValues(void *pProperty, void *receiver, void **recView,
    char *helpLinkName, int helpLinkBufferLen)
{
    *recView = 0; clear(helpLinkName);
}
void propGetPropertyValueXyScalesStringLength(void *pProperty, void *receiver, int *helpLinkLen)
{
    *helpLinkLen = 0;
}
void propGetPropertyValueXyScalesValues(void *pProperty, void *receiver, void **xyDisplay, char *helpLinkName,
    int helpLinkBufferLen)
{
    *xyDisplay = 0; clear(helpLinkName);
}
void propGetPropertyValueXyTracesStringLength(void *pProperty, void *receiver, int *helpLinkLen)
{
    *helpLinkLen = 0;
}
void propGetPropertyValueXyTracesValues(void *pProperty, void *receiver, void **xyDisplay, char *helpLinkName,
    int helpLinkBufferLen)
{
    *xyDisplay = 0; clear(helpLinkName);
}
void propSetPropertyValueInt32(void *pProperty, int val, void *receiver) { }
void propSetPropertyValueInt64(void *pProperty, int64_t val, void *receiver) { }
void propSetPropertyValueUInt16(void *pProperty, uint16_t val, void *receiver) { }
void propSetPropertyValue2Int32s(void *pProperty, int x, int y, void *receiver) { }
void propSetPropertyValue2Real64s(void *pProperty, double x, double y, void *receiver) { }
void propSetPropertyValueDouble(void *pProperty, double val, void *receiver) { }
void propSetPropertyValueBoolean(void *pProperty, int val, void *receiver) { }
void propSetPropertyValueSizeLocation(void *pProperty, short x, short y, void *receiver) { }
void propSetPropertyValueFontIndex(void *pProperty, int val, void *receiver) { }
void propSetPropertyValueColorIndex(void *pProperty, int val, void *receiver) { }
void propSetPropertyValueNoValue(void *pProperty, void *receiver) { }
void propSetPropertyValuePicture(void *pProperty, const char *fileName, unsigned char mode, void *receiver)
{
}
void propSetPropertyValueAnsiString(void *pProperty, const char *val, void *receiver) { }
int propGetDefaultPropertyValueColorIndex(void *pProperty, void *receiver) { return 0; }
int isVeeModalBehavior(void) { return 0; }
void veeViewsNotifyFocusSetTo(void *parentVeeView) { }
int veeViewsIsModelImported(void *parentVeeView) { return 0; }
void veeViewsNotifyWndHandleCreated(void *aView, void *handle) { }
void veeViewsMakeModelZEA(void *aView) { }
void veeViewsSetStrDotNet(void *aView, const char *value, int index) { }
void veeViewsDoFullAcceptDotNet(void *view) { }
int bitmapsGetNumBitmaps(void) { return 0; }
int bitmapsGetBitmapNumBytes(int index) { return 0; }
void bitmapsGetBitmapData(int index, unsigned char *dest, int numBytes) { }
int bitmapsToolbarGetNumBitmaps(void) { return 0; }
int bitmapsToolbargetBitmapNumBytes(int index) { return 0; }
void bitmapsToolbarGetBitmapData(int index, unsigned char *dest, int numBytes) { }
void *getDotNetEventHandlerUF(void *idNPort, const char *pszEventName) { return NULL; }
void showHelp(const char *helpTopic) { }
void showDotNetHelp(void *hwnd, const char *pszAssemblyName, const char *pszMemberType,
    const char *pszNamespace, const char *pszClassName, const char *pszName)
{
}
void *lParamAddOrigin(short childX, short childY, void *lParam) { return NULL; }
void *createAssemblySymbolTable(void) { return NULL; }
void addNamespaceSymbolToAssemblySymbolTable(void *pSymbolTable, const char *symbolName) { }
void addTypeSymbolToAssemblySymbolTable(void *pSymbolTable, const char *symbolName, void *pType) { }
void *getReferencedAssemblyBySimpleName(const char *assemblySimpleName) { return NULL; }
void removeTypeSymbolFromAssemblySymbolTable(void *pSymbolTable, const char *symbolName) { }
void getReferencedAssemblyDisplayNames(int *numNames, void *displayNamesIntPtr) { *numNames = 0; }
void getInteropAssemblyHelpDir(void *pAssemblyInfo) { }
void ConvertVariantToVdcAndCallVeeUserFunction(void **args, int numArgs, void *nPortVoidPtr,
    const char *eventHandlerNameStr, void *retValIntPtr, int *isByRefs)
{
}
void disableCautionCancel(void) { }
int nPortVariableNameStrlen(void *anNPort) { return 0; }
void nPortCopyVariableName(void *anNPort, char *stringBuilder, int maxLen) { clear(stringBuilder); }
void addInputToUF(void *aUF, const char *dataInputName) { }
void addOutputToUF(void *aUF, const char *dataOutputName) { }
void freeId(void *anId) { }
int getDebugLevel(void) { return 0; }
int isUserFunctionExecuting(void *pUserFunc) { return 0; }
int veeIsInteractive(void) { return 0; }
int veeIsDotNetEnabled(void) { return 0; }
short veeErrorNumberForeDotNetGetVee2Net(void) { return 0; }
short veeErrorNumberForeDotNetEventConnectFailed(void) { return 0; }
short veeErrorNumberForeDotNetOpBuilderFailed(void) { return 0; }
short veeErrorNumberForPolynomialRegressionFailed(void) { return 0; }
int WatchWindowValueChangedGetIsValidAndLength(const char *fullPathToNode, const char *pathSeparator,
    const char *nodeName, const char *newValue, int *newValueFormattedLength, int windowType)
{
    *newValueFormattedLength = 0; return 0;
}
void WatchWindowGetFormattedValue(const char *fullNodePath, const char *pathSeparator, const char *nodeName,
    char *newValueFormattedBuilder, int newValueFormattedLength, int windowType)
{
    clear(newValueFormattedBuilder);
}
void WatchWindowDeleteNode(const char *fullNodePath, const char *pathSeparator, const char *nodeName,
    int typeofWatchWindow)
{
}
void WatchWindowDeleteAll(int typeofWatchWindow) { }
void WatchWindowLocateDevice(const char *fullNodePath, const char *pathSeparator, const char *nodeName,
    int typeofWatchWindow)
{
}
void WatchWindowActivateTab(int typeofWatchWindow) { }
void WatchWindowUpdateTreeNode(const char *fullNodePath, const char *pathSeparator, const char *nodeName,
    void *treeNodeGCHandle, int typeofWatchWindow, int recursiveLevel, int isExpanding)
{
}
void WatchWindowSendLeftMouseUpMessageToActiveView(void) { }
int isDetailView(void) { return 0; }
int WatchWindowSetValueLimits(const char *fullPathToNode, const char *pathSeparator, const char *nodeName,
    int windowType)
{
    return 0;
}
void WatchVariablesWindowEditvarName(const char *oldName, const char *newName) { }
void WatchVariablesWindowAddVariable(const char *varName) { }
void WatchWindowHideTab(int typeofWatchWindow) { }
void WatchWindowFindReference(const char *parentName, const char *nodeName, int typeofWatchWindow) { }
int isPanelView(void) { return 0; }
int isNilView(void) { return 0; }
void VeeViewsListViewSelectLine(void *view) { }
void SelectHostingDevCarrier(void *view) { }
int ReleaseBMPhandle(void **pBmp) { return 0; }
int ScrollDetailView(int aIntOffX, int aIntOffY) { return 0; }
int SendMailForMinimap(const char *aFilename, const char *aSubjectTitle) { return 0; }
int isMatchBracketEnabled(void) { return 0; }
int isFormulaIntellisenseEnabled(void) { return 0; }
void *buildIntelliBuilder(void *viewId, const char *expr, const char *previousSentences) { return NULL; }
void buildMemberList(void *builder) { }
void buildInsightInfo(void *builder) { }
void buildEquationList(void *builder) { }
void getMemberItemDescription(void *builder, const char *item) { }
void setBuilderExpr(void *builder, const char *expr) { }
void freeBuilder(void *builder) { }
void buildInsightInfoForDotNetConstructor(void *builder, const char *assemblyName, const char *className) { }
void veeViewNofifyEnumFieldSelectedValueChanged(void *aView, const char *newValue) { }
void veeViewNofifyEnumFieldOnDropDown(void *aView) { }
void *slnGetActiveWindow(void) { return NULL; }
void *ctxGetSelectedObjectCollection(int *callerFreesList) { *callerFreesList = 0; return NULL; }
int ctxIsContextCarrier(void *activeWindow) { return 0; }
int ctxIsUserObject(void *nport) { return 0; }
void *nportGetParentContext(void *nport) { return NULL; }
void ctxWarpOpen(void *context) { }
void *ctxGetContextCarrier(void *context) { return NULL; }
void ctxCarrierCut(void *contextCarrier) { }
int ctxCarrierNotSecured(void *contextCarrier) { return 0; }
int ctxCarrierDeleteAllowed(void *contextCarrier) { return 0; }
void *ctxContextCarrierGetClientView(void *activeWindow) { return NULL; }
void ctxUnSelectAll(void *clientView) { }
void *ctxDeviceWithIDNumber(void *clientView, int idNumber) { return NULL; }
void ctxAddSelection(void *clientView, void *carrier) { }
void *ctxGetListOfSelectableViews(void *clientView) { return NULL; }
int collectionGetSize(void *pCollection) { return 0; }
void *collectionGetItemAtIndex(void *pCollection, int ndx) { return NULL; }
int nportFullNameStrlen(void *nportDevice) { return 0; }
void nportFullName(void *nportDevice, char *stringBuilder, int bufferLen) { clear(stringBuilder); }
int nportDeviceNameStrlen(void *nportDevice) { return 0; }
void nportDeviceName(void *nportDevice, char *stringBuilder, int bufferLen) { clear(stringBuilder); }
int nportTitleStrlen(void *nportDevice) { return 0; }
void nportTitle(void *nportDevice, char *stringBuilder, int bufferLen) { clear(stringBuilder); }
int ufInputTermListStrlen(void *aUF) { return 0; }
void ufInputTermList(void *aUF, char *stringBuilder, int bufferLen) { clear(stringBuilder); }
void *carrierGetModel(void *carrier) { return NULL; }
char *nportDescription(void *aNPortDevice) { return strdup(""); }
void *appGetFindDlg(void) { return NULL; }
void appPrintFromPETYPEstartContext(int peType, void *startContext) { }
void appPrintExplorerOnly(void) { }
void appDocumentFromPETYPEstartContext(int peType, void *startContext) { }
void appCreateDevice(const char *Name, short createType) { }
void appCreateDeviceConfigPinout(const char *Fullname, short createType, int configPinout) { }
void appCreateDeviceConfigPinoutRemoveInputNamed(const char *Fullname, short createType, int configPinout,
    const char *deleteInputNamed)
{
}
void findDlgFindStartingInContextPeType(void *findDlg, void *context, int peType) { }
void findDlgPostCallees(void *context) { }
void findDlgPostCalledBy(void *aUF) { }
void ctxShowDescription(void *aContext) { }
void deleteContextCarrierWithoutQuestion(void *aContextCarrier) { }
void deleteContextCarrierWithQuestion(void *aContextCarrier) { }
void *codeModelGetRootContext(void) { return NULL; }
void *codeModelContextGetDeviceCollection(void *context) { return NULL; }
void *libraryGetRootUserFunctionLibrary(void) { return NULL; }
void *libraryGetFunctionCollection(void *aLibrary) { return NULL; }
int userFunctionLibraryGetNumberOfDeclaredVars(void *alibrary) { return 0; }
void *userFunctionLibraryGetDeclaredVarNameAtIndex(void *aLibrary, int index) { return NULL; }
int contextGetNumberOfDeclaredVars(void *alibrary) { return 0; }
void *contextGetDeclaredVarNameAtIndex(void *aLibrary, int index) { return NULL; }
int contextIsSecured(void *alibrary) { return 0; }
/* Every library has a name; the code model reads it as a string (NULL would be no string). */
void *libraryGetName(void *library) { return (void *)""; }
int isDotNetObject(const char *variableName, void *objectPtr, int scope) { return 0; }
int isExternalCOMObject(const char *variableName, void *objectPtr, int scope) { return 0; }
int extUFLibIsSecured(void *extLibrary) { return 0; }
int ufIsEventHandler(void *veeObjPtr) { return 0; }
void *compiledFunctionName(void *aCompiledFunction) { return NULL; }
char *compiledFunctionCallingNameWithInputParameters(void *aCompiledFunction) { return strdup(""); }
void *remoteFunctionName(void *aRemoteFunction) { return NULL; }
char *remoteFunctionCallingNameWithInputParameters(void *aRemoteFunction) { return strdup(""); }
void *containerGetName(void *aContainer) { return NULL; }
void viewDeclaredGlobalVariable(const char *globalName) { }
void viewUndeclaredGlobalVariable(const char *globalName) { }
void viewLibraryVariable(const char *globalName, void *aLib) { }
void viewLocalVariable(const char *globalName, void *aContext) { }
void referencesToGlobalVariable(const char *globalName) { }
void referencesToLibraryVariable(const char *globalName, void *aLib) { }
void referencesToLocalVariable(const char *variableName, void *aContext) { }
void addVariableToWatch(const char *variableName) { }
void addLibraryVariableToWatch(const char *variableName, void *aLib) { }
void locateDeclaredGlobalVariable(const char *globalName) { }
void locateUndeclaredGlobalVariable(const char *globalName) { }
void locateLibraryVariable(const char *globalName, void *aLib) { }
void locateLocalVariable(const char *globalName, void *aContext) { }
void nportLocateVeeObject(void *nPortDevice) { }
void fobInitialize(int eventOnly, int userFunctionsOnly) { }
void fobUpdateFunctionList(const char *fullPath, const char *seperator) { }
void fobUpdateDescription(const char *fullPathByKey, const char *pathSeparator, const char *keyInFunctionList)
{
}
void fobAddGrandsonToNodeInCategory(const char *fullPathByKey, const char *pathSeparator, void *node) { }
void fobCreateDevice(const char *fullPath, const char *pathSeparator, const char *keyInFunctionList,
    int isSetProp)
{
}
void fobCopyToClipBoard(const char *fullPath, const char *pathSeparator, const char *keyInFunctionList,
    int isSetProp)
{
}
void fobGotoDotNetBuilder(const char *fullPath, const char *pathSeparator, const char *typeName) { }
void fobHelp(const char *fullPath, const char *pathSeparator, const char *keyInFunctionList) { }
void fobF1Help(void) { }
void callserverRegisterAutomationServers(void) { }
void callserverUnregisterAutomationServers(void) { }
int callserverGetServerMode(void) { return 0; }
void appRegisterAutomationServers(void) { }
void appUnregisterAutomationServers(void) { }
void ColorCoding_GetInfo(void) { }
int ColorCoding_SetInfo(const char *name, const char *value) { return 0; }
int ColorCoding_SelectColor(int colorIndex) { return 0; }
void ColorCoding_Reset(void) { }
void instrumentManager_RefreshInstrumentManager(void) { }
void instrumentManager_CreateDevice(int devType) { }
void instrumentManager_OptionDialog(void) { }
void instrumentManager_AddInstrument(void) { }
void instrumentManager_DeleteInstrument(void) { }
void instrumentManager_SaveConfig(void) { }
void instrumentManager_PrintConfig(void) { }
void instrumentManager_Properties(void) { }
void instrumentManager_Help(void) { }
void instrumentManager_LoadSample(void) { }
void instrumentManager_SelectedNodeChange(int whichFocus, void *param, void *handle) { }
void instrumentManager_PopulateTreeView(void) { }
void instrumentManager_ReloadDefaultConfig(void) { }
int instrumentManager_IsIOModified(void) { return 0; }
int instrumentManager_IsEmbeddedIO(void) { return 0; }
void instrumentManager_LoadTempIOConfig(void) { }
int instrumentManager_IsVisaDllLoadSuccessful(void) { return 0; }
void echoBoxDoDragDrop(void) { }
void instrumentProperty_ShowAdvancedConfigDialog(void) { }
void instrumentProperty_Help(void) { }
void instrumentProperty_VisaAddressTextChanged(void) { }
void instrumentProperty_BusTypeChanged(void) { }
void instrumentProperty_VisaAliasTextChanged(void) { }
void instrumentProperty_NidaqAddressChanged(void) { }
void instrumentProperty_NidaqDriverTypeChanged(void) { }
void instrumentProperty_SiclAddressChanged(void) { }
void instrumentProperty_InstrumentNameChanged(void) { }
void instrumentProperty_BoardNumberChanged(int isInstrumentConfig) { }
void instrumentProperty_ShowGatewayListBox(void) { }
void instrumentProperty_DeviceListSelectionChanged(void) { }
void editInterface_InterfaceProperties(void) { }
void editInterface_ChangeBusType(void) { }
void editInterface_SiclAddressChanged(void) { }
void editInterface_Help(void) { }
void OutputWindow_LocateDevice(int aNPortDevice) { }
void callStackGetData(void) { }
void callStackSelectOneItem(void *device) { }
void findResults_FindObject(int aLine) { }
void findResults_ActivateFindDialog(void) { }
void findResults_UnHighlightLastFoundObject(void) { }
void findResults_Help(void) { }
void profilerStart(void) { }
void profilerStop(void) { }
void profilerClearResults(void) { }
void profilerRefresh(void) { }
void profilerSaveResults(const char *profilerFileName) { }
void profilerHelp(void) { }
void profilerDoubleClickItem(int deviceIndex) { }
void profilerColumnSort(int columNum) { }
void profilerOptionsChanged(int proDigitsPerTime, int proDigitsTime, int profilerShowZeroExecution,
    int proOverwriteData, int proCommaDelimited)
{
}
void profilerActiveWindow(void) { }
void profilerCloseWindow(void) { }
void xyTraceSetName(void *aXyTrace, const char *name) { }
int xyTraceGetIndexOfScale(void *aXyTrace) { return 0; }
void xyTraceSetIndexOfScale(void *aXyTrace, void *aXyDisplay, int scaleIndex) { }
int xyTraceGetColorIndex(void *aXyTrace) { return 0; }
void xyTraceSetColorIndex(void *aXyTrace, int colorIndex) { }
void xyTraceSetLineType(void *aXyTrace, int lineType) { }
int xyTraceGetPointType(void *aXyTrace) { return 0; }
void xyTraceSetPointType(void *aXyTrace, int pointType) { }
int xyTraceGetDefaultColorIndex(void *aXyTrace) { return 0; }
int xyDisplayGetIsPolar(void *aXyDisplay) { return 0; }
int xyDisplayGetNumOfScales(void *aXyDisplay) { return 0; }
void xyDisplayRefreshBecauseOfTrace(void *aXYDisplay) { }
int servIsDebugMode(void) { return 0; }
