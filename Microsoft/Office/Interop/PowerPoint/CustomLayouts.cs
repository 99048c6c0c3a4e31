/*
 * Indexes a slide master's layouts by PpSlideLayout value; insert asks for ppLayoutText when it
 * has to build a new one-slide deck.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport, TypeIdentifier, Guid("914934D3-5A91-11CF-8700-00AA0060263B")]
    public interface CustomLayouts
    {
        [DispId(0)]
        CustomLayout this[[In] PpSlideLayout Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
