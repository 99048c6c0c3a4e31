/*
 * Reads a JSON instruction file named by the single command-line argument and puts math into the
 * active document of a running Word instance, starting Word and adding a document when none is
 * open. If the current selection already holds an equation, or the instruction asks for a Word
 * equation, the clipboard is pasted at the selection. Otherwise the file path, alt text and LaTeX
 * are passed to AddOrReplaceImageAtCursor. Word is then shown and brought to the foreground, and
 * the instruction file and the file it names are deleted.
 */
using Microsoft.Office.Interop.Word;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace InsertMathToWord
{
    /// <summary>
    /// JSON shape of the instruction file. Json.NET matches the keys to these properties by name,
    /// and any key that is missing leaves its property null.
    /// </summary>
    public class insertInfo
    {
        public string filePath { get; set; } = null!;
        public string altText { get; set; } = null!;
        public string latex { get; set; } = null!;
        /// <summary>
        /// Only consulted when the selection has no equation; true means paste instead of calling
        /// AddOrReplaceImageAtCursor.
        /// </summary>
        public bool insertAsWordEquation { get; set; }
    }
    partial class Program
    {
        /// <summary>
        /// Win32 ShowWindow command that shows the window at its current size and position.
        /// </summary>
        private const int SW_SHOW = 5;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        static void Main(string[] args)
        {
            // Any other argument count makes the program exit without doing anything.
            if (args != null && args.Count() == 1)
            {
                insert(args[0]);
            }
        }
        /// <summary>
        /// Each file is handled on its own, so an IOException on one is printed and the rest are
        /// still attempted. A missing file is only reported.
        /// </summary>
        private static void deleteFiles(string[] files)
        {
            foreach (string file in files)
            {
                try
                {
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                    else
                    {
                        Console.WriteLine("File not found: {0}", file);
                    }
                }
                catch (IOException ioExp)
                {
                    Console.WriteLine(ioExp.Message);
                }
            }
        }
        private static Boolean IsLegacy(InlineShape selectedImage)
        {
            // Plain substring match, so any of the five markers anywhere in the alt text makes
            // this true.
            return selectedImage.AlternativeText.Contains("~equation") ||
                    selectedImage.AlternativeText.Contains("~undefined") ||
                    selectedImage.AlternativeText.Contains("~graph") ||
                    selectedImage.AlternativeText.Contains("~handwriting") ||
                    selectedImage.AlternativeText.Contains("~whiteboard");
        }
        private static void EnsureWordAppHasFocus(Microsoft.Office.Interop.Word.Application wordApp)
        {
            try
            {
                wordApp.Visible = true;
                wordApp.Activate();

                // Polls at most 10 times, 100 ms apart, so it waits about one second for Word to
                // report an open document.
                int maxRetries = 10;
                int delay = 100;
                bool active = false;

                for (; maxRetries > 0; maxRetries--)
                {
                    if (wordApp.Documents.Count > 0)
                    {
                        active = true;
                        break;
                    }
                    Thread.Sleep(delay);
                }

                if (active)
                {
                    wordApp.ActiveDocument.Activate();

                    // Restores a minimized window first so that the foreground calls below act on
                    // a visible window.
                    if (wordApp.WindowState == WdWindowState.wdWindowStateMinimize)
                    {
                        wordApp.WindowState = WdWindowState.wdWindowStateNormal;
                    }

                    IntPtr hWnd = new IntPtr(wordApp.ActiveWindow.Hwnd);
                    if (hWnd != IntPtr.Zero)
                    {
                        SetForegroundWindow(hWnd);
                        ShowWindow(hWnd, SW_SHOW);
                    }
                }
                else
                {
                    Console.WriteLine("No active documents found after retries.");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error ensuring Word app has focus: " + ex.Message);
            }
        }
        private static void insert(string infoFilePath)
        {
            try
            {
                insertInfo? info;
                using (StreamReader r = new StreamReader(infoFilePath))
                {
                    string json = r.ReadToEnd();
                    // JSON whose content is null gives a null result, and then nothing is inserted
                    // and neither file is deleted.
                    info = JsonConvert.DeserializeObject<insertInfo>(json);
                }

                if (info != null)
                {
                    string filePath = info.filePath;
                    string altText = info.altText;
                    string latex = info.latex;
                    bool isEquation = info.insertAsWordEquation;
                    Microsoft.Office.Interop.Word.Document? wordDoc = null;
                    Microsoft.Office.Interop.Word.Application? wordApp;
                    try
                    {
                        // Attaches to an already running Word. If that fails, a new instance is
                        // created from the fixed class ID below.
                        wordApp = (Microsoft.Office.Interop.Word.Application)
                        Marshal.GetActiveObject("Word.Application");
                    }
                    catch
                    {
                        // If Word isn't running, create a new instance
                        wordApp = (Microsoft.Office.Interop.Word.Application)
                        Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046")));
                    }
                    try 
                    {
                        // Reuses the document the user is working in, and only creates one when
                        // Word has none open.
                        if (wordApp.Documents.Count > 0)
                        {
                            wordDoc = wordApp.ActiveDocument;
                        }
                        else
                        {
                            wordDoc = wordApp.Documents.Add();
                        }

                        if (wordApp.Selection.OMaths.Count > 0)
                        {
                            // The break stops the loop after one pass, so the paste happens once
                            // however many equations are selected.
                            foreach (OMath selectedEquation in wordApp.Selection.OMaths)
                            {
                                wordApp.Selection.Paste();
                                break;
                            }
                        }
                        else if (isEquation)
                        {
                            wordApp.Selection.Paste();
                        }
                        else
                        {
                            AddOrReplaceImageAtCursor(wordDoc, wordApp, filePath, altText, latex);
                        }
                        EnsureWordAppHasFocus(wordApp);
                        Console.WriteLine("success: math image inserted");
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine($"Error: {ex.Message}");
                    }
                    // Runs after the inner try/catch, so the files are removed even when the
                    // insertion failed.
                    deleteFiles(new[]{ infoFilePath, filePath });
                }
            }
            catch (Exception)
            {
                // Rethrowing keeps the original stack trace. A failure to read the file or to
                // start Word ends the program with an unhandled exception.
                throw;
            }
            
        }
    }
}
