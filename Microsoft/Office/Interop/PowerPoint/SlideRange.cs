/*
 * Describes a PowerPoint slide range to COM by its GUID, exposing only the shapes on it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport, TypeIdentifier, Guid("9149346B-5A91-11CF-8700-00AA0060263B")]
    public interface SlideRange
    {
        [DispId(2003)]
        Shapes Shapes { [MethodImpl(MethodImplOptions.InternalCall), DispId(2003)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
