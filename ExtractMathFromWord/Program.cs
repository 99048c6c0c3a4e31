/*
 * Reads the current selection in a running Word instance through COM interop and writes what it
 * finds as JSON to the file path given as the single argument. If the selection holds an inline
 * image, a descriptive string is taken from a content control that spans the image exactly, or
 * else from the image's alternative text or title. Otherwise each selected equation is turned from
 * Office Math markup into MathML by the XSLT shipped with Office. Both results go into an
 * extractInfo object, and a field that was not filled stays null in the JSON.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Xsl;
using Microsoft.Office.Interop.Word;
using Newtonsoft.Json;

namespace ExtractMathFromWord
{
    /// <summary>
    /// Shape of the JSON output; Newtonsoft uses the property names as they stand, so the keys are
    /// "info" and "officeML".
    /// </summary>
    internal class extractInfo
    {
        public string info { get; set; }
        public string officeML { get; set; }
    }

    class Program
    {
        /// <summary>
        /// Any argument count other than exactly one exits without output or a file.
        /// </summary>
        static void Main(string[] args)
        {
            if (args != null && args.Length == 1)
                extract(args[0]);
        }

        static void extract(string infoFilePath)
        {
            Document activeDocument = null;
            Application wordApplication;
            bool startedWord = false;
            try
            {
                // Attaches to a running Word instance; if none is registered, a new one is started
                // by its COM class ID, and quit again when it has no document.
                wordApplication = (Application)Marshal.GetActiveObject("Word.Application");
            }
            catch
            {
                wordApplication = (Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046")));
                // Lets the no-document branch quit Word only when this program launched it,
                // leaving a user's own instance open.
                startedWord = true;
            }

            extractInfo info = new extractInfo();

            string wordInfo = null;
            string officeML = null;

            try
            {
                // This early return skips the JSON write below, so no output file is created or
                // changed when no document is open.
                if (wordApplication.Documents.Count > 0)
                {
                    activeDocument = wordApplication.ActiveDocument;
                }
                else
                {
                    Console.WriteLine("No document is active.");
                    if (startedWord)
                        wordApplication.Quit();
                    return;
                }

                Selection selection = wordApplication.Selection;
                if (selection.InlineShapes.Count > 0)
                {
                    // Word collections are 1-based; only the first inline shape of the selection
                    // is examined.
                    InlineShape inlineShape = selection.InlineShapes[1];
                    Range inlineShapeRange = inlineShape.Range;

                    // The loop does not break, so if several content controls cover exactly the
                    // image's range, the last one with a non-empty tag wins.
                    foreach (ContentControl cc in activeDocument.ContentControls)
                    {
                        if (cc.Range.Start == inlineShapeRange.Start && cc.Range.End == inlineShapeRange.End)
                        {
                            string tag = cc.Tag;
                            if (tag != "")
                                wordInfo = tag.Replace("~handwriting", "~equation");
                        }
                    }

                    // Recorded before the fallbacks below set wordInfo, so the message further
                    // down depends only on the content-control match.
                    bool taggedByContentControl = wordInfo != null;

                    // Fallback order is alternative text carrying one of the five markers, then
                    // the title, so a non-empty title is used only when no marker is present.
                    if (inlineShape != null && wordInfo == null)
                    {
                        if (inlineShape.AlternativeText != "" &&
                            (inlineShape.AlternativeText.Contains("~equation") ||
                             inlineShape.AlternativeText.Contains("~undefined") ||
                             inlineShape.AlternativeText.Contains("~graph") ||
                             inlineShape.AlternativeText.Contains("~handwriting") ||
                             inlineShape.AlternativeText.Contains("~whiteboard")))
                        {
                            // Only "~undefined" and "~handwriting" are folded into "~equation",
                            // while "~graph" and "~whiteboard" pass through; for example
                            // "abc~handwriting" becomes "abc~equation".
                            wordInfo = inlineShape.AlternativeText.Replace("~undefined", "~equation").Replace("~handwriting", "~equation");
                        }
                        else if (inlineShape.Title != "")
                        {
                            wordInfo = inlineShape.Title;
                        }
                    }

                    // Printed only when no content control gave a tag for the selected image.
                    if (!taggedByContentControl)
                        Console.WriteLine("No ContentControl is associated with the selected image.");
                }
                else
                {
                    // Runs when the selection contains no inline image, so at most one of the two
                    // JSON fields is filled per run.
                    officeML = GetWordEquationML(activeDocument, wordApplication);
                }
            }
            catch (Exception ex)
            {
                // The error is only printed, and execution goes on to write whatever was gathered
                // before the failure.
                Console.WriteLine("Error: " + ex.Message);
            }

            try
            {
                info.info = wordInfo;
                info.officeML = officeML;

                string json = JsonConvert.SerializeObject(info);

                // Replaces any existing file at the path with the new JSON.
                File.WriteAllText(infoFilePath, json);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
        }

        static string GetWordEquationML(Document doc, Application wordApp)
        {
            // Stays empty when the selection contains no equation.
            string ret = string.Empty;

            string officeVersion = "16";
            try
            {
                // Keeps only digits, dots and commas, then cuts at the first separator; for
                // example "16.0" becomes "16". If reading Version throws, the default "16" is
                // kept.
                officeVersion = Regex.Replace(wordApp.Version, @"[^.,0-9]", "");
                int separatorIndex = officeVersion.IndexOfAny(new[] { '.', ',' });
                if (separatorIndex >= 0)
                    officeVersion = officeVersion.Substring(0, separatorIndex);
            }
            catch (Exception) { }
            string xslPath = getOmml2mmlXslPath(Convert.ToDouble(officeVersion));


            // ret is overwritten on each pass, so with several selected equations only the MathML
            // of the last one is returned.
            foreach (OMath math in wordApp.Selection.OMaths)
            {
                // WordOpenXML gives the range as a flat Office XML package; the stylesheet picks
                // the math markup out of it.
                string wordOpenXml = getCurrentEquationRange(math).WordOpenXML;

                XslCompiledTransform transform = new XslCompiledTransform();
                transform.Load(xslPath);

                using (TextReader textReader = new StringReader(wordOpenXml))
                {
                    using (XmlReader xmlReader = XmlReader.Create(textReader))
                    {
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            XmlWriterSettings settings = transform.OutputSettings.Clone();
                            // Fragment conformance lets the writer accept output that is not a
                            // single well-formed document.
                            settings.ConformanceLevel = ConformanceLevel.Fragment;
                            settings.OmitXmlDeclaration = true;
                            transform.Transform(xmlReader, XmlWriter.Create(memoryStream, settings));
                            // The transform leaves the stream positioned at its end, so it must be
                            // rewound before reading.
                            memoryStream.Seek(0L, SeekOrigin.Begin);
                            using (StreamReader streamReader = new StreamReader(memoryStream, System.Text.Encoding.UTF8))
                            {
                                ret = streamReader.ReadToEnd();
                                // The XSLT output carries an "mml:" prefix; stripping it, turning
                                // the MathML declaration into the default one and dropping the
                                // unused OMML "m" declaration yields unprefixed MathML elements in
                                // the default namespace.
                                ret = ret.Replace("mml:", "");
                                ret = ret.Replace("xmlns:mml", "xmlns");
                                ret = Regex.Replace(ret, @"\s+xmlns:m=""[^""]*""", "");
                                // Removes identifier elements whose only content is a non-breaking
                                // space.
                                ret = ret.Replace("<mi>\u00A0</mi>", "");
                            }
                        }
                    }
                }
            }

            return ret;
        }
        
        /// <summary>
        /// Returns the "equatio" root element of the first custom XML part whose text contains
        /// "&lt;equatio&gt;", or null when no part matches or any step throws; the string check
        /// avoids parsing parts that cannot match.
        /// </summary>
        static XmlNode GetEquatioXml(Document doc)
        {
            try
            {
                foreach (Microsoft.Office.Core.CustomXMLPart item in doc.CustomXMLParts)
                {
                    if (item.XML.Contains("<equatio>"))
                    {
                        XmlDocument customXmlPartDoc = new XmlDocument();
                        customXmlPartDoc.LoadXml(item.XML);
                        var node = customXmlPartDoc.SelectSingleNode("/equatio");
                        if (node != null)
                        {
                            return node;
                        }
                    }
                }
                System.Console.WriteLine("No <root> element found in the Custom XML parts.");
                return null;
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("An error occurred: " + e.Message);
                return null;
            }
        }

        static Range getCurrentEquationRange(OMath math)
        {
            OMath currentMath = math;
            // An equation whose own text is blank after trimming is replaced by its parent
            // equation, so the converted range carries content.
            if (currentMath.Range.Text.Trim() == "")
                currentMath = currentMath.ParentOMath;
            return currentMath.Range;
        }

        static string getOmml2mmlXslPath(double officeVersion)
        {
            string xslName = "OMML2MML.XSL";
            // For 16 this yields "16", matching the OfficeNN folder names built below.
            string officeVersionStr = officeVersion.ToString();

            string possiblePath1 = System.Environment.ExpandEnvironmentVariables("%ProgramW6432%") + @"\Microsoft Office\root\Office" + officeVersionStr + @"\" + xslName;
            string possiblePath2 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86) + @"\Microsoft Office\root\Office" + officeVersionStr + @"\" + xslName;
            string possiblePath3 = System.Environment.ExpandEnvironmentVariables("%ProgramW6432%") + @"\Microsoft Office\Office" + officeVersionStr + @"\" + xslName;
            string possiblePath4 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86) + @"\Microsoft Office\Office" + officeVersionStr + @"\" + xslName;
            // Probed in order: 64-bit then 32-bit Program Files, each first under "root\OfficeNN"
            // and then under "OfficeNN".
            string[] possiblePaths = { possiblePath1, possiblePath2, possiblePath3, possiblePath4 };

            foreach (string path in possiblePaths)
            {
                if (System.IO.File.Exists(path))
                    return path;
            }

            // When no candidate exists, a copy beside the executable is assumed without checking
            // it, so Load fails later if that file is absent.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + xslName;
        }
    }
}
