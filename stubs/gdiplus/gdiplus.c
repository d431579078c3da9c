/* Native stand-in for the one gdiplus.dll entry the client calls itself, GdipEmfToWmfBits
   (RTB_InsertImg, when a question's text holds a picture). Mono's libgdiplus has no EMF to WMF
   conversion, so this answers as the Windows function does when it cannot convert: 0 bytes; the
   picture is then left out of the text. Mapped by a <dllmap> in Gkk.exe.config, which applies to
   the client's own calls only (System.Drawing keeps libgdiplus). */
unsigned int GdipEmfToWmfBits(void *hemf, unsigned int bufferSize, unsigned char *buffer, int mapMode, int flags)
{
    (void)hemf; (void)bufferSize; (void)buffer; (void)mapMode; (void)flags;
    return 0;
}
