// Stand-in for downlang.exe, the language downloader frmLanguage.DownloadLanguage starts beside
// the program with: URL, target file, registry key, language code, version, reset flag. It
// downloads the URL to the file (creating its folder), then records the language ("code;"
// appended to LanguagesDow, which the flag "True" empties first) and the version (LastVersion)
// under Software\Brightleaf Apps\<registry key> of the local machine, where
// frmLanguage.SetLanguage reads them. Exit code 0 on success, 1 on any failure.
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
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Brightleaf Apps\" + args[2]))
            {
                string languages = args[5] == "True" ? "" : key.GetValue("LanguagesDow", "").ToString();
                key.SetValue("LanguagesDow", languages + args[3] + ";");
                key.SetValue("LastVersion", args[4]);
            }
            return 0;
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine(ex.Message);
            return 1;
        }
    }
}
