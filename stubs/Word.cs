// Stand-in Word, compiled into the Office programs only when they are built off Windows: a plain
// model of documents kept in Word.json (see State and the README), reached through the stand-in
// Marshal. A document is an ordered list of items, and a position is an item's index: item i spans
// i to i + 1, and a range, a content control or the selection spans from a start to an end. The
// active document is the last one.
#nullable disable
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;

namespace StandIn
{
    class WordApplication : Application, Documents, Window
    {
        public string version = "16.0";
        public bool visible;
        public WdWindowState windowState;
        public int hwnd;
        public List<WordDocument> documents = new List<WordDocument>();
        /// <summary>
        /// What Paste puts in place of the selection.
        /// </summary>
        public List<WordItem> clipboard = new List<WordItem>();

        public WordApplication() => State.SaveAtExit(this);

        WordDocument Active
        {
            get
            {
                WordDocument document = documents.LastOrDefault() ?? throw new COMException("This command is not available because no document is open.");
                document.application = this;
                return document;
            }
        }

        Documents Application.Documents => this;
        Document Application.ActiveDocument => Active;
        Selection Application.Selection => Active;
        string Application.Version => version;
        bool Application.Visible { get => visible; set => visible = value; }
        void Application.Activate() { }
        WdWindowState Application.WindowState { get => windowState; set => windowState = value; }
        Window Application.ActiveWindow => this;
        void Application.Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument) => State.Quit(this);
        int Window.Hwnd => hwnd;

        int Documents.Count => documents.Count;
        Document Documents.Add()
        {
            var document = new WordDocument();
            documents.Add(document);
            return document;
        }
    }

    /// <summary>
    /// A document with its selection.
    /// </summary>
    class WordDocument : Document, Selection
    {
        public List<WordItem> items = new List<WordItem>();
        public List<WordContentControl> contentControls = new List<WordContentControl>();
        public List<WordXMLPart> customXMLParts = new List<WordXMLPart>();
        public int selectionStart, selectionEnd;
        internal WordApplication application;

        [OnDeserialized]
        void Join(StreamingContext context = default)
        {
            items.ForEach(item => item.document = this);
            contentControls.ForEach(control => control.document = this);
        }

        List<WordItem> Selected(string type) =>
            items.Skip(selectionStart).Take(selectionEnd - selectionStart).Where(item => item.type == type).ToList();

        /// <summary>
        /// Puts the items in place of those from start to end; content controls and the selection
        /// move with the items after them.
        /// </summary>
        internal void Replace(int start, int end, params WordItem[] added)
        {
            items.RemoveRange(start, end - start);
            items.InsertRange(start, added);
            int Moved(int position) =>
                position <= start ? position : position >= end ? position + added.Length - (end - start) : start + added.Length;
            contentControls.ForEach(control => { control.start = Moved(control.start); control.end = Moved(control.end); });
            selectionStart = Moved(selectionStart);
            selectionEnd = Moved(selectionEnd);
            Join();
        }

        ContentControls Document.ContentControls => new WordList(this, contentControls);
        CustomXMLParts Document.CustomXMLParts => new WordList(this, customXMLParts);
        void Document.Activate() { }
        Range Document.Range(ref object Start, ref object End) => new WordRange(this, (int)Start, (int)End);

        InlineShapes Selection.InlineShapes => new WordList(this, Selected("picture"));
        OMaths Selection.OMaths => new WordList(this, Selected("equation"));
        int Selection.End => selectionEnd;
        void Selection.Paste()
        {
            if (application.clipboard.Count == 0)
                throw new COMException("The clipboard is empty.");
            int start = selectionStart;
            Replace(selectionStart, selectionEnd, application.clipboard.Select(item => item.Copy()).ToArray());
            selectionStart = selectionEnd = start + application.clipboard.Count;
        }
    }

    /// <summary>
    /// A text, a picture or an equation (type "text", "picture" or "equation").
    /// </summary>
    class WordItem : InlineShape, OMath
    {
        public string type = "text", text = "", alternativeText = "", title = "", file, omml;
        internal WordDocument document;

        internal WordItem Copy() => (WordItem)MemberwiseClone();

        WordRange Span
        {
            get
            {
                int index = document.items.IndexOf(this);
                return new WordRange(document, index, index + 1);
            }
        }

        Range InlineShape.Range => Span;
        string InlineShape.AlternativeText { get => alternativeText; set => alternativeText = value; }
        string InlineShape.Title => title;
        Range OMath.Range => Span;
        /// <summary>
        /// Equations are not nested here: each is its own parent.
        /// </summary>
        OMath OMath.ParentOMath => this;
    }

    class WordContentControl : ContentControl
    {
        public int start, end;
        public string tag = "";
        internal WordDocument document;

        Range ContentControl.Range => new WordRange(document, start, end);
        string ContentControl.Tag { get => tag; set => tag = value; }
    }

    class WordXMLPart : CustomXMLPart
    {
        public string xml;

        string CustomXMLPart.XML => xml;
    }

    class WordRange : Range
    {
        internal readonly WordDocument document;
        internal readonly int start, end;

        public WordRange(WordDocument document, int start, int end)
        {
            this.document = document;
            this.start = start;
            this.end = end;
        }

        IEnumerable<WordItem> Items => document.items.Skip(start).Take(end - start);

        int Range.Start => start;
        int Range.End => end;
        string Range.Text => string.Concat(Items.Select(item => item.text));
        /// <summary>
        /// A flat package whose document body holds the range's text runs and its equations' OMML.
        /// </summary>
        string Range.WordOpenXML =>
            "<?xml version=\"1.0\" standalone=\"yes\"?><pkg:package xmlns:pkg=\"http://schemas.microsoft.com/office/2006/xmlPackage\">" +
            "<pkg:part pkg:name=\"/word/document.xml\"><pkg:xmlData><w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" " +
            "xmlns:m=\"http://schemas.openxmlformats.org/officeDocument/2006/math\"><w:body><w:p>" +
            string.Concat(Items.Select(item => item.omml ?? "<w:r><w:t>" + SecurityElement.Escape(item.text) + "</w:t></w:r>")) +
            "</w:p></w:body></w:document></pkg:xmlData></pkg:part></pkg:package>";
    }

    /// <summary>
    /// The collections: a document's content controls and custom XML parts, and the selection's
    /// pictures and equations.
    /// </summary>
    class WordList : InlineShapes, OMaths, ContentControls, CustomXMLParts
    {
        readonly WordDocument document;
        readonly IList list;

        public WordList(WordDocument document, IList list)
        {
            this.document = document;
            this.list = list;
        }

        int InlineShapes.Count => list.Count;
        int OMaths.Count => list.Count;
        InlineShape InlineShapes.this[int Index] => (InlineShape)list[Index - 1];
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();

        /// <summary>
        /// The picture replaces the range, or goes in at it when the range is collapsed.
        /// </summary>
        InlineShape InlineShapes.AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range)
        {
            if (!File.Exists(FileName))
                throw new COMException("The picture file can't be found: " + FileName);
            var range = (WordRange)Range;
            var picture = new WordItem { type = "picture", file = FileName };
            document.Replace(range.start, range.end, picture);
            return picture;
        }

        ContentControl ContentControls.Add(WdContentControlType Type, ref object Range)
        {
            var range = (WordRange)Range;
            var control = new WordContentControl { start = range.start, end = range.end, document = document };
            list.Add(control);
            return control;
        }
    }
}
