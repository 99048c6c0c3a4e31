/*
 * The equations in a selection, counted through Count and reached one by one through IEnumerable.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, TypeIdentifier, Guid("873E774B-926A-4CB1-878D-635A45187595")]
    public interface OMaths : IEnumerable
    {
        [DispId(2)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
    }
}
