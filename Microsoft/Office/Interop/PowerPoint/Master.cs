/*
 * Slide master of a presentation; insert reads its CustomLayouts to choose the layout for a newly
 * created deck's first slide.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport, TypeIdentifier, Guid("9149346C-5A91-11CF-8700-00AA0060263B")]
    public interface Master
    {
        [DispId(2021)]
        CustomLayouts CustomLayouts { [MethodImpl(MethodImplOptions.InternalCall), DispId(2021)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
