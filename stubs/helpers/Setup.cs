// Stand-in for the update's setup program, the file frmDownloadUpdate downloads from the update
// server and starts (tests serve this one). It installs nothing: it writes "started" into the
// file the environment variable PSBS_SETUP_STARTED names.
using System;
using System.IO;

static class Setup
{
    static void Main()
    {
        File.WriteAllText(Environment.GetEnvironmentVariable("PSBS_SETUP_STARTED"), "started");
    }
}
