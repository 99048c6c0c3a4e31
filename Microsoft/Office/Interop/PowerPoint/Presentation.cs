/*
 * An open presentation; insert reads SlideMaster for the layout, then uses Slides to add the first
 * slide to a new deck.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport, TypeIdentifier, Guid("9149349D-5A91-11CF-8700-00AA0060263B")]
    public interface Presentation
    {
        [DispId(2003)]
        Master SlideMaster { [MethodImpl(MethodImplOptions.InternalCall), DispId(2003)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2011)]
        Slides Slides { [MethodImpl(MethodImplOptions.InternalCall), DispId(2011)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
