/* Native stand-in for Windows' uxtheme.dll, which does not exist under Mono. TopicFrm's
   constructor calls SetWindowTheme to give its card list the Explorer look; here there is no
   theme engine, so the call does nothing and answers S_OK (0). Mapped by a <dllmap> in Gkk.exe.config. */
int SetWindowTheme(void *hwnd, const void *subAppName, const void *subIdList)
{
    (void)hwnd; (void)subAppName; (void)subIdList;
    return 0;
}
