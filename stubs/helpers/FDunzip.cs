// Stand-in for FDunzip.exe, which frmDownloadUpdate's retry (btnOK) starts beside the program with
// the program's path, to unblock its files before an update (non-zero: it could not). Nothing is
// blocked here: it exits with 0.
static class FDunzip
{
    static int Main()
    {
        return 0;
    }
}
