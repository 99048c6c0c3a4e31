/*
 * Checks HKEY_CLASSES_ROOT for the Word and PowerPoint ProgIDs and prints both results to the
 * console as one JSON object.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using System;

namespace CheckForMSOfficeApps
{
    class Program
    {
        static void Main(string[] args)
        {
            appsInfo ai = new appsInfo()
            {
                Word = checkRegistry("Word.Application"),
                PowerPoint = checkRegistry("PowerPoint.Application")
            };

            // For example, with Word present and PowerPoint absent this prints
            // {"Word":true,"PowerPoint":false}.
            string json = JsonConvert.SerializeObject(ai);
            Console.WriteLine(json);
        }

        static bool checkRegistry(string subKey)
        {
            try
            {
                // Only the key's existence matters: a null result or any exception, such as denied
                // access, gives false.
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(subKey))
                {
                    if (key != null)
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
            return false;
        }
    }
}
