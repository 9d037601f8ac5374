/*
 * Checks a trial period against an encrypted record in the common application data folder, and
 * ends the process when the period is not valid. ValidateTrial reads and decrypts that record and
 * splits it into fields. It builds a second value from the first field and a volume serial number,
 * encrypted and Base64-encoded. Another field is decrypted over several passes, with the pass
 * count taken from that value, and compared with it by Levenshtein similarity. Unless the result
 * hits one fixed value, two record timestamps parsed by Int2DateTime must bound the current time,
 * or AppSettings.Locked is set before exit.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.Runtime.InteropServices; // für DLL-Import
using IxveZo.PhotoSideBySide;
using System.IO;
using System.Security.Cryptography;

namespace Licensing
{
    class TrialChecker
    {
        /// <summary>
        /// Win32 volume query; only the serial number written into psn1 is used below, the other
        /// buffers just receive output.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
        static extern long GetVolumeInformation(string
         volume, System.Text.StringBuilder volumeName, uint volumeNameSize, ref uint serialNumber, ref uint maxComponentLength,
        ref uint fileSystemFlags, System.Text.StringBuilder fileSystemName, uint fileSystemNameSize);

        public static string LicenseKey = "";
        public static string LicenseOwner = "";
        /// <summary>
        /// Every failure inside, including the exceptions thrown by the inner handlers, reaches the
        /// outer catch and is rethrown as a new Exception with a pooled message and no inner
        /// exception attached.
        /// </summary>
        public static void ValidateTrial()
        {
            try
            {
                string te = "";
                try
                {
                    using (StreamReader stf = new StreamReader(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + LocalizedStrings.LocalizeText(StringPool.ReadString(98))))
                    {
                        te = stf.ReadToEnd();
                    }
                }
                catch (Exception)
                {
                    throw (new Exception(LocalizedStrings.LocalizeText(StringPool.ReadString(146)) + StringPool.ReadString(171)));
                }

                string ddvol = LocalizedStrings.LocalizeText(StringPool.ReadString(196));
                uint psn1 = 0;
                uint psn2 = 0;

                StringBuilder sbuff1 = new StringBuilder(256);
                uint sbuff2 = 0;
                StringBuilder sbuff3 = new StringBuilder(256);
                try
                {
                    // The return value is not checked; if the call fails without throwing, psn1
                    // stays 0 and the serial text built below is "0".
                    long hr = GetVolumeInformation(ddvol, sbuff1, (uint)sbuff1.Capacity, ref psn1, ref psn2, ref sbuff2, sbuff3, (uint)sbuff3.Capacity);
                }
                catch
                {
                    throw (new Exception(LocalizedStrings.LocalizeText(StringPool.ReadString(146)) + StringPool.ReadString(231)));
                }
                byte[] key;
                byte[] ins;
                byte[] encrypted;
                byte[] decrypted;
                TripleDES cloudAlgorithm;
                ICryptoTransform cloudDecryptor;
                try
                {
                    // The decoded bytes are TripleDES ciphertext in CBC mode with zero padding;
                    // key and IV are ASCII bytes of pooled strings, so they need lengths TripleDES
                    // accepts (16 or 24 key bytes, 8 IV bytes) or the setters throw.
                    key = Convert.FromBase64String(te);
                    te = Encoding.ASCII.GetString(key);
                    ins = Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(254)));
                    encrypted = Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(283)));
                    decrypted = key;
                    cloudAlgorithm = TripleDES.Create();
                    cloudAlgorithm.IV = encrypted;
                    cloudAlgorithm.Key = ins;
                    cloudAlgorithm.Mode = CipherMode.CBC;
                    cloudAlgorithm.Padding = PaddingMode.Zeros;
                    cloudDecryptor = cloudAlgorithm.CreateDecryptor();
                    byte[] decryptedText = cloudDecryptor.TransformFinalBlock(decrypted, 0, decrypted.Length);
                    // Zero padding can leave trailing NUL characters that are not trimmed, so the
                    // last field may carry them; Int2DateTime reads only the first 14 characters
                    // and is unaffected.
                    te = Encoding.ASCII.GetString(decryptedText);
                }
                catch (Exception)
                {
                    throw (new Exception(LocalizedStrings.LocalizeText(StringPool.ReadString(146)) + StringPool.ReadString(328)));
                }

                string sg = te;
                // The record must split into at least five fields; fewer raises
                // IndexOutOfRangeException, which the outer catch turns into the generic error.
                string[] g = sg.Split(new string[] { LocalizedStrings.LocalizeText(StringPool.ReadString(351)) }, StringSplitOptions.None);
                string sf = g[0];
                frmAbout.LDT = sf;
                string fd = g[1];
                string sr = Convert.ToString(psn1);
                string fs = g[2];
                string ts = g[3];
                string vvs = g[4];
                // Binds the first field to the volume serial and a pooled value, each part
                // bracketed by the same pooled separator.
                string s = LocalizedStrings.LocalizeText(StringPool.ReadString(390)) + sf + LocalizedStrings.LocalizeText(StringPool.ReadString(390)) + sr + LocalizedStrings.LocalizeText(StringPool.ReadString(390)) + LocalizedStrings.LocalizeText(StringPool.ReadString(415)) + LocalizedStrings.LocalizeText(StringPool.ReadString(390));
                string to = "";
                try
                {
                    string text = s;
                    byte[] ins1 = Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(446)));
                    byte[] encrypted1 = Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(483)));
                    byte[] decrypted1 = Encoding.ASCII.GetBytes(text);
                    byte[] encryptedText = new byte[0];
                    TripleDES algorithm = TripleDES.Create();
                    algorithm.IV = encrypted1;
                    algorithm.Key = ins1;
                    algorithm.Mode = CipherMode.CBC;
                    algorithm.Padding = PaddingMode.Zeros;
                    ICryptoTransform encryptor = algorithm.CreateEncryptor();
                    // Uses a second key and IV; the Base64 result must have at least 13 characters
                    // for the substrings taken below.
                    encryptedText = encryptor.TransformFinalBlock(decrypted1, 0, decrypted1.Length);
                    to = Convert.ToBase64String(encryptedText);
                }
                catch (Exception)
                {
                    throw (new Exception(LocalizedStrings.LocalizeText(StringPool.ReadString(31351))));
                }
                // The size evaluates to -(-188)/2 + 6 = 100, so GetUpperBound(0) is 99.
                string[] vvv = new string[-(-230 + 42) / 2 + 6];
                int x1 = Char.Parse(to.Substring(3, 1));
                char x2 = Char.Parse(to.Substring(12, 1));
                int x3 = Char.Parse(to.Substring(to.Length - 3, 1));
                int x4 = Char.Parse(to.Substring(to.Length - 12, 1));
                // Example: x1 'A' (65) % 5 = 0, x3 'B' (66) ^ 0 = 66, % 24 = 18, x4 'C' (67) % 12
                // = 7, (18 + 7) % 12 = 1, plus 3 gives 4 passes; the result is always 3 to 14.
                int x5 = ((x3 ^ (x1 % 5)) % 24 + (x4 % 12)) % 12 + 3;
                byte[] decryptedText2 = new byte[0];
                // Each pass Base64-decodes and decrypts fd, trims the NULs left by zero padding,
                // and hands the text to the next pass, so fd must hold as many nested layers as x5
                // asks for.
                for (; ; )
                {
                    try
                    {

                        byte[] key1 = null;
                        key1 = Convert.FromBase64String(fd);
                        byte[] ins2 = Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(555)));
                        byte[] encrypted2 = Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(594)));
                        byte[] decrypted2 = key1;
                        TripleDES algorithm = TripleDES.Create();
                        algorithm.IV = encrypted2;
                        algorithm.Key = ins2;
                        algorithm.Mode = CipherMode.CBC;
                        algorithm.Padding = PaddingMode.Zeros;
                        ICryptoTransform decryptor = algorithm.CreateDecryptor();
                        decryptedText2 = decryptor.TransformFinalBlock(decrypted2, 0, decrypted2.Length);
                        fd = Encoding.ASCII.GetString(decryptedText2).Trim('\0');
                        decryptedText2 = Encoding.ASCII.GetBytes(fd);
                    }
                    catch (Exception)
                    {
                        // When a layer cannot be decoded or decrypted, fd becomes a pooled string
                        // and the loop stops early.
                        fd = StringPool.ReadString(31400);
                        break;
                    }
                    // Math.Min(115600, 1) is 1 and (int)Math.Sin(0) is 0, so this counts x5 down
                    // and leaves after x5 passes.
                    x5 -= Math.Min(115600, 1);
                    if (x5 <= (int)Math.Sin(0)) break;

                }
                Levenshtein myLd = new Levenshtein();
                int l = 100 - myLd.ComputeRollingSimilarity(to + LocalizedStrings.LocalizeText(StringPool.ReadString(627)), fd);
                // With an upper bound of 99 the test is true for every l except 100, so the date
                // checks are skipped only when ComputeRollingSimilarity returns 0.
                if (l - 1 < vvv.GetUpperBound(0) || (l - 1) > vvv.GetUpperBound(0))
                {
                    DateTime et = DateTime.Now;
                    try
                    {
                        // If the start timestamp cannot be parsed, the process exits when the
                        // pooled registry key exists under HKEY_CURRENT_USER; otherwise et stays
                        // at the current time.
                        et = Int2DateTime(ts);
                    }
                    catch
                    {
                        Microsoft.Win32.RegistryKey key1 = Microsoft.Win32.Registry.CurrentUser;
                        key1 = key1.OpenSubKey(LocalizedStrings.LocalizeText(StringPool.ReadString(25319)));
                        if (key1 != null)
                        {
                            System.Environment.Exit(0);
                        }
                    }
                    DateTime dt = DateTime.Now;
                    try
                    {
                        // Same fallback as above: a bad second timestamp exits if the registry key
                        // exists, else dt stays at the current time.
                        dt = Int2DateTime(vvs);
                    }
                    catch
                    {
                        Microsoft.Win32.RegistryKey key2 = Microsoft.Win32.Registry.CurrentUser;
                        key2 = key2.OpenSubKey(LocalizedStrings.LocalizeText(StringPool.ReadString(25319)));
                        if (key2 != null)
                        {
                            System.Environment.Exit(0);
                        }
                    }
                    DateTime dtm = DateTime.Now;
                    // A start time later than now, or a second timestamp later than now, locks the
                    // application and ends the process.
                    if (dtm.CompareTo(et) < 0)
                    {
                        AppSettings.Locked = true;
                        System.Environment.Exit(0);
                    }
                    else if (DateTime.Now.CompareTo(dt) < 0)
                    {
                        AppSettings.Locked = true;
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        // The period length in days comes from a pooled string; with 30 days, the
                        // check fails once now is past start plus 30 days.
                        DateTime dt1 = et.AddDays(int.Parse(LocalizedStrings.LocalizeText(StringPool.ReadString(25340))));
                        if (dt1.CompareTo(DateTime.Now) < 0)
                        {
                            AppSettings.Locked = true;
                            System.Environment.Exit(0);
                        }
                    }
                }
            }
            catch
            {
                throw (new Exception(LocalizedStrings.LocalizeText(StringPool.ReadString(146)) + StringPool.ReadString(687)));
            }
        }

        /// <summary>
        /// Expects yyyyMMddHHmmss digits: fewer than 14 characters, non-digits, or out-of-range
        /// parts throw, and any characters after the 14th are ignored.
        /// </summary>
        private static System.DateTime Int2DateTime(string dt)
        {
            DateTime aa = System.DateTime.Now;
            aa = new DateTime(int.Parse(dt.Substring(0, 4)), int.Parse(dt.Substring(4, 2)), int.Parse(dt.Substring(6, 2)), int.Parse(dt.Substring(8, 2)), int.Parse(dt.Substring(10, 2)), int.Parse(dt.Substring(12, 2)));
            return aa;
        }
    }
}
