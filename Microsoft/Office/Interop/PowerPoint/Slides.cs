/*
 * The slides of a presentation, to which a new slide built on a given custom layout is added.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport, TypeIdentifier, Guid("91493469-5A91-11CF-8700-00AA0060263B")]
    public interface Slides
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2013)]
        void AddSlide([In] int Index, [In, MarshalAs(UnmanagedType.Interface)] CustomLayout pCustomLayout);
    }
}
