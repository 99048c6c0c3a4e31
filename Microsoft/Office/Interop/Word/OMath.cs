/*
 * An equation in a Word document, with the Range it covers and the equation that contains it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, TypeIdentifier, Guid("E4442A83-F623-459C-8E95-8BFB44DCF23A")]
    public interface OMath
    {
        [DispId(100)]
        Range Range { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(109)]
        OMath ParentOMath { [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
