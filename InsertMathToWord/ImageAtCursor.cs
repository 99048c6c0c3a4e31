using Microsoft.Office.Interop.Word;

namespace InsertMathToWord
{
    partial class Program
    {
        /// <summary>
        /// Inserts the picture at the cursor, or in place of the selected math image: one that a
        /// content control covers exactly, or a legacy one that IsLegacy recognises. The picture gets
        /// altText as its alternative text and sits in a content control tagged with latex, the tag
        /// that ExtractMathFromWord reads back.
        /// </summary>
        private static void AddOrReplaceImageAtCursor(Document wordDoc, Application wordApp, string filePath, string altText, string latex)
        {
            Selection selection = wordApp.Selection;
            Range range = wordDoc.Range(selection.End, selection.End);
            ContentControl? mathControl = null;
            if (selection.InlineShapes.Count > 0)
            {
                InlineShape selectedImage = selection.InlineShapes[1];
                Range imageRange = selectedImage.Range;
                foreach (ContentControl cc in wordDoc.ContentControls)
                {
                    if (cc.Range.Start == imageRange.Start && cc.Range.End == imageRange.End)
                        mathControl = cc;
                }
                // A replaced image's content control stays and takes the new picture and tag.
                if (mathControl != null || IsLegacy(selectedImage))
                    range = imageRange;
            }

            InlineShape picture = selection.InlineShapes.AddPicture(filePath, false, true, range);
            picture.AlternativeText = altText;
            ContentControl control = mathControl ?? wordDoc.ContentControls.Add(WdContentControlType.wdContentControlPicture, picture.Range);
            control.Tag = latex;
        }
    }
}
