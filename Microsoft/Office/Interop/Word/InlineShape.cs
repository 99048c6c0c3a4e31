/*
 * A picture inline in Word text: the Range it occupies, its alternative text, which can be
 * written, and its title, which is read-only here.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, TypeIdentifier, Guid("000209A8-0000-0000-C000-000000000046")]
    public interface InlineShape
    {
        [DispId(2)]
        Range Range { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(131)]
        string AlternativeText { [MethodImpl(MethodImplOptions.InternalCall), DispId(131)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(131)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(158)]
        string Title { [MethodImpl(MethodImplOptions.InternalCall), DispId(158)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
