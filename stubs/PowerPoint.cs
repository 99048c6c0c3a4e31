// Stand-in PowerPoint, compiled into the Office programs only when they are built off Windows: a
// plain model of presentations, slides and shapes kept in PowerPoint.json (see State and the README),
// reached through the stand-in Marshal. The active window is that of the last presentation.
#nullable disable
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace StandIn
{
    class PowerPointApplication : Application, Presentations
    {
        public MsoTriState visible;
        public List<PowerPointPresentation> presentations = new List<PowerPointPresentation>();

        public PowerPointApplication() => State.SaveAtExit(this);

        Presentations Application.Presentations => this;
        DocumentWindow Application.ActiveWindow =>
            presentations.LastOrDefault() ?? throw new COMException("No presentation is open.");
        MsoTriState Application.Visible { get => visible; set => visible = value; }
        void Application.Activate() => visible = MsoTriState.msoTrue;

        int Presentations.Count => presentations.Count;
        /// <summary>
        /// WithWindow is ignored here; in PowerPoint, msoFalse opens the presentation without a
        /// window.
        /// </summary>
        Presentation Presentations.Add(MsoTriState WithWindow)
        {
            var presentation = new PowerPointPresentation();
            presentations.Add(presentation);
            return presentation;
        }
    }

    /// <summary>
    /// A presentation with its one window, whose selection is a slide and shapes on it (0-based indexes).
    /// </summary>
    class PowerPointPresentation : Presentation, DocumentWindow, Selection, Master, CustomLayouts, Slides
    {
        public int hwnd;
        public List<PowerPointSlide> slides = new List<PowerPointSlide>();
        public int selectedSlide;
        public List<int> selectedShapes = new List<int>();

        Master Presentation.SlideMaster => this;
        Slides Presentation.Slides => this;
        CustomLayouts Master.CustomLayouts => this;
        CustomLayout CustomLayouts.this[PpSlideLayout Index] => new PowerPointLayout { layout = Index };
        void Slides.AddSlide(int Index, CustomLayout pCustomLayout)
        {
            slides.Insert(Index - 1, new PowerPointSlide { layout = ((PowerPointLayout)pCustomLayout).layout });
            selectedSlide = Index - 1;
            selectedShapes.Clear();
        }

        Selection DocumentWindow.Selection => this;
        int DocumentWindow.HWND => hwnd;
        /// <summary>
        /// This does nothing here, whereas PowerPoint's DocumentWindow.Activate brings that window
        /// to the front.
        /// </summary>
        void DocumentWindow.Activate() { }

        ShapeRange Selection.ShapeRange => selectedShapes.Count > 0
            ? new PowerPointShapeRange(selectedShapes.Select(i => slides[selectedSlide].shapes[i]).ToList())
            : throw new COMException("Nothing appropriate is currently selected.");
        SlideRange Selection.SlideRange => selectedSlide < slides.Count
            ? slides[selectedSlide].In(this)
            : throw new COMException("No slide is selected.");
    }

    class PowerPointLayout : CustomLayout
    {
        public PpSlideLayout layout;
    }

    class PowerPointSlide : SlideRange, Shapes
    {
        public PpSlideLayout layout;
        public List<PowerPointShape> shapes = new List<PowerPointShape>();
        internal PowerPointPresentation presentation;

        internal PowerPointSlide In(PowerPointPresentation presentation)
        {
            this.presentation = presentation;
            return this;
        }

        Shapes SlideRange.Shapes => this;
        /// <summary>
        /// LinkToFile and SaveWithDocument are ignored here, and a Width or Height of -1 is stored
        /// as -1. PowerPoint links or embeds the file as asked and, for -1, sizes the picture from
        /// the image itself.
        /// </summary>
        Shape Shapes.AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            if (!File.Exists(FileName))
                throw new COMException("The picture file can't be found: " + FileName);
            var shape = new PowerPointShape { file = FileName, left = Left, top = Top, width = Width, height = Height, slide = this };
            shapes.Add(shape);
            return shape;
        }
    }

    class PowerPointShape : Shape
    {
        public string alternativeText = "", title = "", file;
        public float left, top, width, height;
        /// <summary>
        /// Tag names are kept in capitals, as PowerPoint keeps them.
        /// </summary>
        public Dictionary<string, string> tags = new Dictionary<string, string>();
        internal PowerPointSlide slide;

        Tags Shape.Tags => new PowerPointTags(tags);
        string Shape.AlternativeText { get => alternativeText; set => alternativeText = value; }
        void Shape.Select(MsoTriState Replace)
        {
            PowerPointPresentation presentation = slide.presentation;
            presentation.selectedSlide = presentation.slides.IndexOf(slide);
            if (Replace == MsoTriState.msoTrue)
                presentation.selectedShapes.Clear();
            presentation.selectedShapes.Add(slide.shapes.IndexOf(this));
        }
    }

    /// <summary>
    /// The selected shapes; with several, the first one answers, and a change goes to all.
    /// </summary>
    class PowerPointShapeRange : ShapeRange
    {
        readonly List<PowerPointShape> shapes;

        public PowerPointShapeRange(List<PowerPointShape> shapes) => this.shapes = shapes;

        Tags ShapeRange.Tags => new PowerPointTags(shapes[0].tags);
        string ShapeRange.AlternativeText { get => shapes[0].alternativeText; set => shapes.ForEach(shape => shape.alternativeText = value); }
        string ShapeRange.Title { get => shapes[0].title; set => shapes.ForEach(shape => shape.title = value); }
        IEnumerator IEnumerable.GetEnumerator() => shapes.GetEnumerator();
    }

    /// <summary>
    /// A missing tag reads as an empty string, as in PowerPoint.
    /// </summary>
    class PowerPointTags : Tags
    {
        readonly Dictionary<string, string> tags;

        public PowerPointTags(Dictionary<string, string> tags) => this.tags = tags;

        string Tags.this[string Name] => tags.TryGetValue(Name.ToUpperInvariant(), out string value) ? value : "";
        void Tags.Add(string Name, string Value) => tags[Name.ToUpperInvariant()] = Value;
    }
}
