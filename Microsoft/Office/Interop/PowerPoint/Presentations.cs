using Microsoft.Office.Core;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport, TypeIdentifier, Guid("91493462-5A91-11CF-8700-00AA0060263B")]
    public interface Presentations
    {
        /// <summary>
        /// EnsurePowerPointAppHasFocus polls this until it is above zero, at most ten times.
        /// </summary>
        [DispId(11)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        /// <summary>
        /// Insert passes msoTrue, so a deck created when no window exists opens with a window of
        /// its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2003)]
        Presentation Add([In] MsoTriState WithWindow = MsoTriState.msoTrue);
    }
}
