// Stand-in for ImageSelect.exe, the image selection tool frmImage.RunHelperProcess starts beside
// the program (no arguments) and waits for. It does nothing; its exit code is the number in the
// environment variable PSBS_IMAGESELECT_EXIT (0 when unset), so a failing run can be staged.
using System;

static class ImageSelect
{
    static int Main()
    {
        return int.Parse(Environment.GetEnvironmentVariable("PSBS_IMAGESELECT_EXIT") ?? "0");
    }
}
