/*
 * Declares no members; insert takes one from CustomLayouts and passes it to AddSlide.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport, TypeIdentifier, Guid("914934D2-5A91-11CF-8700-00AA0060263B")]
    public interface CustomLayout
    {
    }
}
