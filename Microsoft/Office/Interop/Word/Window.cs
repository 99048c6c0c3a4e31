/*
 * A Word window, which declares only its native handle.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, TypeIdentifier, Guid("00020962-0000-0000-C000-000000000046")]
    public interface Window
    {
        [DispId(1039)]
        int Hwnd { [MethodImpl(MethodImplOptions.InternalCall), DispId(1039)] get; }
    }
}
