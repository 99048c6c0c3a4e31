/*
 * Reads the math description attached to the shapes selected in a running PowerPoint instance, and
 * writes it as JSON to the file named by the command-line argument. Main passes that path to
 * extract. extract attaches to PowerPoint and takes one source from the selection: the
 * equatio-data tag first, then alt text that carries a marker, then the title. It rewrites some
 * markers, wraps the text in an extractInfo and serialises that to the file.
 */
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace ExtractMathFromPowerpoint
{
    class Program
    {
        static void Main(string[] args)
        {
            // Any argument count other than one ends the program without writing anything.
            if (args != null && args.Count() == 1)
            {
                extract(args[0]);
            }
        }

        static void extract(string infoFilePath)
        {
            try
            {
                extractInfo info = new extractInfo();
                // Attaches to a PowerPoint instance that is already running; if none is running,
                // GetActiveObject throws and the exception propagates out of the program.
                Application application = (Application)Marshal.GetActiveObject("PowerPoint.Application");
                application.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                string mathInfo = null;
                if (mathInfo == null)
                {
                    ShapeRange shapeRange = application.ActiveWindow.Selection.ShapeRange;
                    // The data tag wins when it is non-empty; otherwise the branches below take
                    // the labelled alt text or the title.
                    string inlineData = string.IsNullOrEmpty(shapeRange.Tags["equatio-data"])
                        ? null
                        : shapeRange.Tags["equatio-data"];
                    if (inlineData != null)
                    {
                        // Handwriting and undefined kinds are rewritten as equations, so
                        // "abc~handwriting" becomes "abc~equation"; graph and whiteboard markers
                        // are kept as they are.
                        mathInfo = inlineData.Replace("~undefined", "~equation").Replace("~handwriting", "~equation");
                    }
                    else if (shapeRange.AlternativeText != "")
                    {
                        // Alt text with none of these markers is passed over in favour of the
                        // title.
                        if (shapeRange.AlternativeText.Contains("~equation") ||
                            shapeRange.AlternativeText.Contains("~undefined") ||
                            shapeRange.AlternativeText.Contains("~graph") ||
                            shapeRange.AlternativeText.Contains("~handwriting") ||
                            shapeRange.AlternativeText.Contains("~whiteboard"))
                        {
                            mathInfo = shapeRange.AlternativeText
                                .Replace("~undefined", "~equation")
                                .Replace("~handwriting", "~equation");
                        }
                        else if (shapeRange.Title != "")
                        {
                            mathInfo = shapeRange.Title;
                        }
                    }
                    else if (shapeRange.Title != "")
                    {
                        mathInfo = shapeRange.Title;
                    }
                }

                // If no source matched, info stays null and the file gets {"info":null}.
                info.info = mathInfo;
                string result = JsonConvert.SerializeObject(info);
                File.WriteAllText(infoFilePath, result);

                // Printed only after the file write has succeeded.
                Console.WriteLine("complete");
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Holds the single value that is serialised; its property name becomes the JSON key "info".
    /// </summary>
    internal class extractInfo
    {
        public string info
        {
            get;
            set;
        }
    }
}
