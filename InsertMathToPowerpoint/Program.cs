/*
 * Reads a JSON description from the path given as the only argument, inserts the image it names
 * into the active PowerPoint slide with alt text and a LaTeX tag, brings PowerPoint to the front,
 * then deletes both the JSON file and the image. insert drives the flow: it attaches to or starts
 * PowerPoint, makes sure a window with a slide exists, adds the picture, calls
 * EnsurePowerPointAppHasFocus and only then calls deleteFiles. An exception from reading,
 * deserializing or the COM calls in insert leaves Main, and the files are not deleted.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using System.Windows.Media.Imaging;
using System.Threading;

namespace InsertMathToPowerpoint
{
    /// <summary>
    /// Filled from the JSON file by Newtonsoft property-name matching; filePath is the image to
    /// insert and latex is stored on the shape as a tag.
    /// </summary>
    public class insertInfo
    {
        public string filePath { get; set; }
        public string altText { get; set; }
        public string latex { get; set; }
        public bool insertAsWordEquation { get; set; }
    }
    class Program
    {
        #region Import native functions
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        const int SW_SHOW = 5; // Activates and displays the window

        #endregion

        static void Main(string[] args)
        {
            // With no arguments or more than one, the program exits without doing anything.
            if(args?.Count() == 1)
            {
                insert(args[0]);
            }
        }

        /// <summary>
        /// A missing file is only reported, and an IOException on one file is logged so the loop
        /// still tries the next one.
        /// </summary>
        private static void deleteFiles(string[] files)
        {
            foreach(var filePath in files)
            {
                try
                {
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                    else
                    {
                        Console.WriteLine("File not found: {0}", filePath);
                    }
                }
                catch (IOException e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        static void insert(string infoFilePath)
        {
            try
            {
                insertInfo info;
                using (StreamReader r = new StreamReader(infoFilePath))
                {
                    var json = r.ReadToEnd();
                    info = JsonConvert.DeserializeObject<insertInfo>(json);
                }
                
                // JSON that deserializes to null skips all work and deletes nothing.
                if(info != null)
                {
                    var imageFilePath = info.filePath;
                    var altText = info.altText;
                    var latex = info.latex;

                    Application pptApp;
                    try
                    {
                        // GetActiveObject throws when no PowerPoint instance is registered as
                        // running, and the catch then starts a new instance from its class ID.
                        pptApp = (Application)Marshal.GetActiveObject("PowerPoint.Application");
                    }
                    catch
                    {
                        Type pptType = Type.GetTypeFromCLSID(new Guid("91493441-5A91-11CF-8700-00AA0060263B"));
                        pptApp = (Application)Activator.CreateInstance(pptType);
                    }
                    
                    try
                    {
                        // ActiveWindow throws when PowerPoint has no open window, so the catch
                        // creates a visible presentation with one text-layout slide for the
                        // picture to go on.
                        pptApp.ActiveWindow.Activate();
                    }
                    catch
                    {
                        // No open app, create a new empty deck and active window instead
                        Presentation newPresentation = pptApp.Presentations.Add(MsoTriState.msoTrue);
                        CustomLayout slideLayout = newPresentation.SlideMaster.CustomLayouts[PpSlideLayout.ppLayoutText];
                        newPresentation.Slides.AddSlide(1, slideLayout);
                    }

                    string path = imageFilePath;
                    // Each backslash is doubled before the path is opened and passed to
                    // AddPicture, so C:\img.png becomes C:\\img.png.
                    path = path.Replace("\\", @"\\");

                    using (var imageStream = File.OpenRead(path))
                    {
                        // Only the first frame is read, to get the pixel size used as the shape
                        // size.
                        BitmapDecoder bitmapDecoder = BitmapDecoder.Create(imageStream, BitmapCreateOptions.IgnoreColorProfile, BitmapCacheOption.Default);
                        var imageHeight = bitmapDecoder.Frames[0].PixelHeight;
                        var imageWidth = bitmapDecoder.Frames[0].PixelWidth;

                        // Both tri-state flags are true, and the picture goes at the slide's
                        // top-left with its pixel counts passed as width and height, so a 300×100
                        // image gets width 300 and height 100.
                        Shape shape = pptApp.ActiveWindow.Selection.SlideRange.Shapes.AddPicture(path, MsoTriState.msoTrue, MsoTriState.msoTrue, 0.0f, 0.0f, imageWidth, imageHeight);
                        shape.AlternativeText = altText;
                        // The LaTeX source is stored under this tag key so it stays with the
                        // shape.
                        shape.Tags.Add("equatio-data", latex);
                        shape.Select(MsoTriState.msoTrue);

                        EnsurePowerPointAppHasFocus(pptApp);

                        Console.WriteLine("success: math image inserted");
                    }

                    // Runs only after the picture was added without an exception, removing the
                    // JSON file and the source image.
                    deleteFiles(new string[]{ infoFilePath, imageFilePath});
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Makes PowerPoint visible, then waits for a presentation before using Win32 calls to
        /// bring its active window to the front.
        /// </summary>
        static void EnsurePowerPointAppHasFocus(Application pptApp)
        {
            try
            {
                pptApp.Visible = MsoTriState.msoTrue;
                pptApp.Activate();

                int retries = 10;  // Retry count
                int wait = 100;    // Delay between retries in milliseconds
                bool hasActivePresentation = false;

                // Polls at most 10 times with 100 ms between tries, so it waits about one second
                // before giving up.
                while (retries > 0)
                {
                    // Check if presentations exist
                    if (pptApp.Presentations.Count > 0)
                    {
                        hasActivePresentation = true;
                        break;  // Exit loop when a presentation is found
                    }

                    Thread.Sleep(wait);  // Wait before retrying
                    retries--;
                }

                if (hasActivePresentation)
                {
                    if (pptApp.ActiveWindow != null)
                    {
                        // The window's HWND number is wrapped as a native handle for
                        // SetForegroundWindow and ShowWindow.
                        IntPtr hwnd = new IntPtr(pptApp.ActiveWindow.HWND);
                        if (hwnd != IntPtr.Zero)
                        {
                            SetForegroundWindow(hwnd);
                            ShowWindow(hwnd, SW_SHOW);
                        }
                    }
                    else
                    {
                        Console.WriteLine("No active window found.");
                    }
                }
                else
                {
                    Console.WriteLine("No active presentations found after retries.");
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged, so a focus problem never undoes or fails the
                // insertion.
                Console.WriteLine($"Error ensuring PowerPoint app has focus: {ex.Message}");
            }
        }
    }
}
