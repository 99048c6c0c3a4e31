/*
 * The open documents: how many there are and a way to add a blank one.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, TypeIdentifier, Guid("0002096C-0000-0000-C000-000000000046")]
    public interface Documents
    {
        [DispId(2)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        Document Add();
    }
}
