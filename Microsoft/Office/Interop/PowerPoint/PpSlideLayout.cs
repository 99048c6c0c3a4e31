/*
 * Declares just ppLayoutText; its value 2 is passed to CustomLayouts as an integer.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [TypeIdentifier("91493440-5a91-11cf-8700-00aa0060263b", "Microsoft.Office.Interop.PowerPoint.PpSlideLayout")]
    public enum PpSlideLayout
    {
        ppLayoutText = 2
    }
}
