// Stand-in for downlang.exe, the language downloader frmLanguage.DownloadLanguage starts beside
// the program with: URL, target file, registry key, language code, version, reset flag. It
// downloads the URL to the file (creating its folder), then records the language ("code;"
// appended to LanguagesDow, which the flag "True" empties first) and the version (LastVersion)
// under the registry key, a full name (HKEY_LOCAL_MACHINE\...), where frmLanguage.SetLanguage
// reads them. Exit code 0 on success, 1 on any failure.
using System;
using System.IO;
using System.Net;
using Microsoft.Win32;

static class Downlang
{
    static int Main(string[] args)
    {
        try
        {
            string file = args[1].Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (WebClient client = new WebClient())
                client.DownloadFile(args[0], file);
            string languages = args[5] == "True" ? "" : (Registry.GetValue(args[2], "LanguagesDow", null) ?? "").ToString();
            Registry.SetValue(args[2], "LanguagesDow", languages + args[3] + ";");
            Registry.SetValue(args[2], "LastVersion", args[4]);
            return 0;
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine(ex.Message);
            return 1;
        }
    }
}
