/*
 * Prints "true" when HKEY_CLASSES_ROOT has a Word.Application subkey, "false" when it doesn't, and
 * "true" if opening the key throws.
 */
using System;
using Microsoft.Win32;

namespace CheckForWord
{
    class Program
    {
        static void Main(string[] args)
        {
            // Check if Word is installed on the system
            string wordInstalled = "false";
            try
            {
                // OpenSubKey returns null instead of throwing when the key is absent, so a missing
                // key leaves the result "false".
                using (RegistryKey regWord = Registry.ClassesRoot.OpenSubKey("Word.Application"))
                {
                    if (regWord != null && wordInstalled == "false")
                    {
                        wordInstalled = "true";
                    }
                }
            }
            catch
            {
                wordInstalled = "true";
            }
            Console.WriteLine(wordInstalled);
        }
    }
}
