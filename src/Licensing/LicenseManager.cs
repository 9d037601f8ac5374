/*
 * Validates the license at startup and chooses which window runs. CheckLicense reads a license
 * file from the common application data folder, copying a bundled file from the startup folder
 * when it cannot be read, then Base64-decodes it, TripleDES-decrypts it and splits it into fields.
 * It builds a hash from the registration date and a volume serial number, decrypts the license
 * code field several times, and compares the two with ComputeRollingSimilarity. One exact score
 * runs frmImage on a timer; any other score goes to ShowLicenseDialog, which shows frmPurchase.
 * SaveLicense writes the file in the layout both readers expect.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using IxveZo.PhotoSideBySide;

namespace Licensing
{
    class LicenseManager
    {
        /// <summary>
        /// Win32 call that fills in the serial number, name and file system of the volume whose
        /// root is rootPathName; only the serial is read below.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
        private static extern long GetVolumeInformation(string rootPathName,
         System.Text.StringBuilder volumeNameBuffer, uint volumeNameSize, ref uint volumeSerialNumber,
          ref uint maximumComponentLength, ref uint fileSystemFlags, System.Text.StringBuilder fileSystemNameBuffer,
           uint fileSystemNameSize);

         public static string LicenseKey = "";
        public static string ActivationCode = "";
         public static bool IsActivated = false;

        /// <summary>
        /// Every failure in here, including the specific messages thrown by the inner catch blocks
        /// and exceptions from the windows it runs, reaches the outer catch. It leaves as one
        /// exception built from pooled strings 672 and 687, so callers cannot tell the steps apart.
        /// </summary>
        public static void CheckLicense()
        {
            try
            {
                string licenseText = "";
                 string licenseFilePath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + LocalizedStrings.LocalizeText(StringPool.ReadString(98)).Substring(1);
                 string existingText = null;
                try
                {
                    existingText = System.IO.File.ReadAllText(licenseFilePath);
                }
                 catch (System.Exception)
                {
                }
                 // ReadAllText returns text, not null, for a readable file, so null here means the
                 // read threw; in that case the bundled copy is put in place.
                 if (existingText == null)
                {
                    File.Copy(Application.StartupPath + StringPool.ReadString(129), licenseFilePath);
                }
                 try
                {
                    // If this read fails, the method stops with an exception instead of showing
                    // the purchase dialog.
                    using (StreamReader sr = new StreamReader(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + LocalizedStrings.LocalizeText(StringPool.ReadString(98))))
                    {
                        licenseText = sr.ReadToEnd();
                    }
                }
                 catch (Exception)
                {
                    throw new Exception(LocalizedStrings.LocalizeText(StringPool.ReadString(146)) + StringPool.ReadString(171));
                }
                 string rootPath = LocalizedStrings.LocalizeText(StringPool.ReadString(196));
                 uint volumeSerial, maxComponentLength, fileSystemFlags;
                 volumeSerial = maxComponentLength = fileSystemFlags = 0;
                 var volumeName = new System.Text.StringBuilder(256);
                 System.Text.StringBuilder fileSystemName = new System.Text.StringBuilder(256);
                try
                {
                    // Only volumeSerial is used later; the two StringBuilders are passed because
                    // the call needs buffers with their capacities.
                    long x = GetVolumeInformation(rootPath, volumeName, (uint)volumeName.Capacity, ref volumeSerial, ref maxComponentLength, ref fileSystemFlags, fileSystemName, (uint)fileSystemName.Capacity);
                }
                catch
                {
                    throw new Exception(LocalizedStrings.LocalizeText(StringPool.ReadString(146)) + StringPool.ReadString(231));
                }
                 try
                {
                    // The file holds Base64 of the ciphertext. It is decrypted with the same key
                    // and IV (pooled strings 254 and 283) that SaveLicense encrypts with, so those
                    // must change together.
                    byte[] encodedBytes = Convert.FromBase64String(licenseText);
                    licenseText = System.Text.Encoding.ASCII.GetString(encodedBytes);
                     byte[] key = System.Text.Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(254)));
                     byte[] iv = System.Text.Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(283)));
                     byte[] cipherText = encodedBytes;
                     byte[] plainText = new byte[0];
                     TripleDES licenseCipher = TripleDES.Create();
                    licenseCipher.IV = iv;
                    licenseCipher.Key = key;
                    licenseCipher.Mode = CipherMode.CBC;
                    // With PaddingMode.Zeros, the decrypted text keeps the NUL bytes that filled
                    // its last 8-byte block; they end up in the final split field.
                    licenseCipher.Padding = PaddingMode.Zeros;
                     ICryptoTransform decryptor = licenseCipher.CreateDecryptor();
                    plainText = decryptor.TransformFinalBlock(cipherText, 0, cipherText.Length);
                    licenseText = System.Text.Encoding.ASCII.GetString(plainText);
                }
                catch (Exception)
                {
                    throw new Exception(LocalizedStrings.LocalizeText(StringPool.ReadString(146)) + StringPool.ReadString(328));
                }
                 // Fields are separated by the localized pooled string 351. Index 0 is taken as
                 // the registration date and index 1 as the encrypted license code.
                 string[] licenseParts = licenseText.Split(new string[] { LocalizedStrings.LocalizeText(StringPool.ReadString(351)) }, StringSplitOptions.None);
                 string registrationDate = "";
                registrationDate = frmAbout.LDT = licenseParts[0];
                string licenseCode = licenseParts[1];
                // This discarded read makes the method fail unless the file has at least five
                // fields.
                _ = licenseParts[4];
                 string volumeSerialText = Convert.ToString(volumeSerial);
                 int lowerValue = -230;
                 int upperValue = 42;
                 // Joins the registration date, the volume serial and pooled string 415, with
                 // separator 390 between and around them. The resulting hash therefore changes
                 // with the volume or with the date field.
                 string machineText = LocalizedStrings.LocalizeText(StringPool.ReadString(390)) + registrationDate + LocalizedStrings.LocalizeText(StringPool.ReadString(390)) + volumeSerialText + LocalizedStrings.LocalizeText(StringPool.ReadString(390)) + LocalizedStrings.LocalizeText(StringPool.ReadString(415)) + LocalizedStrings.LocalizeText(StringPool.ReadString(390));
                 string machineHash = "";
                try
                {
                    string toBeEncrypted = machineText;
                     // A fixed key and IV make this CBC encryption deterministic: the same date
                     // and serial always give the same machineHash, which is what lets it be
                     // compared with the stored code.
                     byte[] encryptKey = System.Text.Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(446)));
                     byte[] encryptIv = System.Text.Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(483)));
                     byte[] machineBytes = System.Text.Encoding.ASCII.GetBytes(toBeEncrypted);
                     byte[] encryptedBytes = new byte[0];
                     TripleDES machineCipher = TripleDES.Create();
                    machineCipher.IV = encryptIv;
                    machineCipher.Key = encryptKey;
                    machineCipher.Mode = CipherMode.CBC;
                    machineCipher.Padding = PaddingMode.Zeros;
                     ICryptoTransform encryptor = machineCipher.CreateEncryptor();
                    encryptedBytes = encryptor.TransformFinalBlock(machineBytes, 0, machineBytes.Length);
                    machineHash = Convert.ToBase64String(encryptedBytes);
                }
                catch (Exception)
                {
                    throw new Exception(LocalizedStrings.LocalizeText(StringPool.ReadString(516)));
                }
                 // Size is -(-230 + 42) / 2 + 6 = 94 + 6 = 100, so bounds.GetUpperBound(0) is 99;
                 // the array only supplies that number.
                 string[] bounds = new string[-(lowerValue + upperValue) / 2 + 6];
                 int intTemp10, intTemp11, intTemp12;
                 // Base64 of one 8-byte block is already 12 characters, which all three indexes
                 // need. Each picked character is used by its character code.
                 intTemp10 = char.Parse(machineHash.Substring(3, 1));
                 intTemp11 = char.Parse(machineHash.Substring(machineHash.Length - 3, 1));
                 intTemp12 = char.Parse(machineHash.Substring(machineHash.Length - 12, 1));
                 // The result always lies in the range 3 to 14. Example: codes 65, 66 and 67 give
                 // (66 ^ 0) % 24 = 18 and 67 % 12 = 7, so (18 + 7) % 12 + 3 = 4.
                 int intSelector1 = (((intTemp11 ^ (intTemp10 % 5)) % 24 + (intTemp12 % 12)) % 12 + 3);
                 byte[] DecTxt1 = new byte[0];
                // Runs intSelector1 times, since each pass subtracts Math.Min(115600, 1) = 1 and
                // the loop stops once the counter is no longer above Math.Sin(0) = 0. Each pass
                // Base64-decodes and decrypts the previous pass's text, so every intermediate
                // result must itself be Base64.
                do
                {
                    try
                    {
                         byte[] cipherText = null;
                        cipherText = Convert.FromBase64String(licenseCode);
                        byte[] key = System.Text.Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(555)));
                        byte[] iv = System.Text.Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(594)));
                         TripleDES decryptor1 = TripleDES.Create();
                        decryptor1.IV = iv;
                        decryptor1.Key = key;
                        decryptor1.Mode = CipherMode.CBC;
                        decryptor1.Padding = PaddingMode.Zeros;
                        DecTxt1 = decryptor1.CreateDecryptor().TransformFinalBlock(cipherText, 0, cipherText.Length);
                        licenseCode = Encoding.ASCII.GetString(DecTxt1);
                        // Trim(new char[1]) strips the '\0' characters left by zero padding, so
                        // the next pass and the comparison see only the text.
                        licenseCode = licenseCode.Trim(new char[1]);
                        DecTxt1 = System.Text.Encoding.ASCII.GetBytes(licenseCode);
                    }
                    catch (Exception)
                    {
                        // A Base64 or decryption failure here ends the check by showing the
                        // license dialog instead of throwing.
                        ShowLicenseDialog();
                        return;
                    }
                    intSelector1 -= Math.Min(115600, 1);
                } while (intSelector1 > Math.Sin(0));
                 Levenshtein ldcalc = new Levenshtein();
                 // Output12 is 100 minus the similarity of machineHash plus pooled string 627
                 // against the decrypted code.
                 int Output12 = 100 - ldcalc.ComputeRollingSimilarity(machineHash + LocalizedStrings.LocalizeText(StringPool.ReadString(627)), licenseCode);
                // Both bounds are 99, so this is an equality test: it holds only when Output12 is
                // 100, that is when ComputeRollingSimilarity returns 0.
                if (Output12 - 1 >= bounds.GetUpperBound(0) && Output12 - 1 <= bounds.GetUpperBound(0))
                {
                    if (frmImage.Instance == null)
                    {
                        var fd = new frmImage();
                        // Only reached with Output12 = 100, so the interval is -(200 - 350 + 50) *
                        // 10 = 1000 milliseconds.
                        fd.timer1.Interval = -(2 * Output12 - 350 + 50) * 10;
                        fd.timer1.Enabled = true;
                        // Runs frmImage.Instance rather than fd, so this relies on the new
                        // frmImage being what Instance returns.
                        Application.Run(frmImage.Instance);
                    }
                    else if (!frmImage.Instance.IsDisposed)
                    {
                        // An existing, undisposed form gets its timer set to 1 millisecond, and a
                        // message loop is started for it.
                        frmImage.Instance.timer1.Interval = 1;
                        frmImage.Instance.timer1.Enabled = true;
                        Application.Run(frmImage.Instance);
                    }
                }
                else
                {
                    if (frmImage.Instance == null)
                    {
                        ShowLicenseDialog();
                    }
                    else
                    {
                        // No Application.Run here; only the existing form's timer is restarted.
                        frmImage.Instance.timer1.Interval = 1;
                        frmImage.Instance.timer1.Enabled = true;
                    }
                }
            }
            catch
            {
                throw new System.Exception(LocalizedStrings.LocalizeText(StringPool.ReadString(672)) + StringPool.ReadString(687));
            }
        }

        /// <summary>
        /// Reads and decrypts the same file as CheckLicense and takes fields 2, 3 and 4 as customer
        /// name, email and code. It then shows frmPurchase either as expired or as days remaining;
        /// any failure becomes one exception from pooled strings 672 and 777.
        /// </summary>
        public static void ShowLicenseDialog()
        {
            try
            {
                int boundsOffset = -400;
                string boundsText = StringPool.ReadString(712);
                string licenseText = "";
                 try
                {
                    using (StreamReader sr = new StreamReader(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + LocalizedStrings.LocalizeText(StringPool.ReadString(98))))
                    {
                         licenseText = sr.ReadToEnd();
                    }
                }
                 catch
                {
                    throw new Exception(LocalizedStrings.LocalizeText(StringPool.ReadString(672)) + StringPool.ReadString(171));
                }

                try
                {
                    byte[] encodedBytes = Convert.FromBase64String(licenseText);
                    licenseText = System.Text.Encoding.ASCII.GetString(encodedBytes);

                     byte[] key = System.Text.Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(254)));
                     byte[] iv = System.Text.Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(283)));
                     byte[] cipherText = encodedBytes;
                     byte[] plainText = new byte[0];
                     TripleDES des = TripleDES.Create();
                    des.IV = iv;
                    des.Key = key;
                    des.Mode = CipherMode.CBC;
                    des.Padding = PaddingMode.Zeros;
                     ICryptoTransform decryptor = des.CreateDecryptor();
                    plainText = decryptor.TransformFinalBlock(cipherText, 0, cipherText.Length);
                    licenseText = System.Text.Encoding.ASCII.GetString(plainText);
                }
                catch (Exception)
                {
                    throw new Exception(LocalizedStrings.LocalizeText(StringPool.ReadString(672)) + StringPool.ReadString(328));
                }

                 // Size is 800 minus 100 per character of pooled string 712, minus 101. The test
                 // below holds only when Output12 equals this size, and a negative size throws
                 // into the outer catch.
                 string[] bounds = new string[-boundsOffset * 2 - boundsText.Length * 100 - 101];
                 string[] licenseParts = licenseText.Split(new string[] { LocalizedStrings.LocalizeText(StringPool.ReadString(351)) }, StringSplitOptions.None);
                string customerName = licenseParts[2];
                 string customerEmail = licenseParts[3];
                 string licenseCode = licenseParts[4];

                 Levenshtein ldcalc = new Levenshtein();
                 // This comparison is against the fixed pooled string 725, not against a value
                 // derived from the machine.
                 int Output12 = 100 - ldcalc.ComputeRollingSimilarity(licenseCode, LocalizedStrings.LocalizeText(StringPool.ReadString(725)));
                if (Output12 - 1 >= bounds.GetUpperBound(0) && Output12 - 1 <= bounds.GetUpperBound(0))
                {
                    frmPurchase expiredForm = new frmPurchase(DisplayMessageType1.License_Expired, customerName, customerEmail);
                     DialogResult res = expiredForm.ShowDialog();
                }
                 else
                {
                    frmPurchase remainingForm = new frmPurchase(DisplayMessageType1.License_N_Days_Remaining, customerName, customerEmail);
                    // If remainingForm is already disposed after construction, the process exits
                    // with code 0 instead of showing anything.
                    if (!remainingForm.IsDisposed)
                    {
                        DialogResult res = remainingForm.ShowDialog();
                        if (frmImage.Instance == null)
                        {
                            if (Notifier.CommandLineFiles != null && Notifier.CommandLineFiles.Length > 0)
                            {
                                // The first command-line file, lower-cased, selects the
                                // frmImage(true) constructor when it equals pooled string 766.
                                if (Notifier.CommandLineFiles[0].ToLower() == StringPool.ReadString(766))
                                    Application.Run(new frmImage(true));
                                else
                                    Application.Run(new frmImage());
                            }
                            else
                                Application.Run(new frmImage());
                        }
                        else if (!frmImage.Instance.IsDisposed)
                        {
                            Application.Run(frmImage.Instance);
                        }
                    }
                    else
                        Environment.Exit(0);
                }
            }
            catch
            {
                throw new Exception(LocalizedStrings.LocalizeText(StringPool.ReadString(672)) + StringPool.ReadString(777));
            }
        }

        /// <summary>
        /// Overwrites the license file with pooled strings 802, 823, 848 and 867, encrypted with
        /// the same key, IV, mode and padding the readers use.
        /// </summary>
        public static void SaveLicense()
        {
            string licenseText;
            // Starting and ending with the separator makes Split return an empty first and last
            // field, so the four values sit at indices 1 to 4.
            licenseText = LocalizedStrings.LocalizeText(StringPool.ReadString(351)) + StringPool.ReadString(802) + LocalizedStrings.LocalizeText(StringPool.ReadString(351)) + StringPool.ReadString(823) + LocalizedStrings.LocalizeText(StringPool.ReadString(351)) + StringPool.ReadString(848) + LocalizedStrings.LocalizeText(StringPool.ReadString(351)) + StringPool.ReadString(867) + LocalizedStrings.LocalizeText(StringPool.ReadString(351));

            try
            {
                string plainText = licenseText;
                byte[] key = System.Text.Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(254)));
                byte[] iv = System.Text.Encoding.ASCII.GetBytes(LocalizedStrings.LocalizeText(StringPool.ReadString(283)));
                byte[] plaintext = System.Text.Encoding.ASCII.GetBytes(plainText);
                byte[] ciphertext = new byte[0];
                TripleDES des = TripleDES.Create();
                des.IV = iv;
                des.Key = key;
                des.Mode = CipherMode.CBC;
                des.Padding = PaddingMode.Zeros;
                ICryptoTransform encryptor = des.CreateEncryptor();
                ciphertext = encryptor.TransformFinalBlock(plaintext, 0, plaintext.Length);
                licenseText = Convert.ToBase64String(ciphertext);
            }
            catch (Exception)
            {
                throw new Exception(LocalizedStrings.LocalizeText(StringPool.ReadString(896)) + StringPool.ReadString(911));
            }
            // Writes to the same full path both readers open; StreamWriter replaces any existing
            // contents.
            using (StreamWriter sw = new StreamWriter(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + LocalizedStrings.LocalizeText(StringPool.ReadString(98))))
            {
                sw.Write(licenseText);
            }
        }
        /// <summary>
        /// Reads fixed positions of a yyyyMMddHHmmss string: the year at 0 to 3, then month, day,
        /// hour, minute and second at two digits each. A string under 14 characters throws
        /// ArgumentOutOfRangeException, non-digits throw FormatException, and invalid parts throw
        /// from the DateTime constructor.
        /// </summary>
        public static DateTime ParseTimestamp(string timestamp)
        {
            return new DateTime(int.Parse(timestamp.Substring(0, 4)),
           int.Parse(timestamp.Substring(4, 2)),
           int.Parse(timestamp.Substring(6, 2)),
           int.Parse(timestamp.Substring(8, 2)),
           int.Parse(timestamp.Substring(10, 2)),
           int.Parse(timestamp.Substring(12, 2)));
        }
    }
}
