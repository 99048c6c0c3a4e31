/*
 * A content control in a Word document: the Range it covers and a Tag string that can be read and
 * written.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, TypeIdentifier, Guid("EE95AFE3-3026-4172-B078-0E79DAB5CC3D")]
    public interface ContentControl
    {
        [DispId(1)]
        Range Range { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(7)]
        string Tag { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
