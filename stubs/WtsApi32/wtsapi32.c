/* Stand-in for Windows' WtsApi32.dll (session notifications), which this host does not have.
   frmMain registers its window for session lock/unlock messages; here the calls succeed and
   no session message ever arrives. Built by SportsDriveRecorder.csproj with gcc, mapped by
   copying it beside the exe as libWtsApi32.so, where Mono looks for WtsApi32.dll. */
int WTSRegisterSessionNotification(void *hWnd, unsigned int dwFlags)
{
    (void)hWnd;
    (void)dwFlags;
    return 1;
}

int WTSUnRegisterSessionNotification(void *hWnd)
{
    (void)hWnd;
    return 1;
}
