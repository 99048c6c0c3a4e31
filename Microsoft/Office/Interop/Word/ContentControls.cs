/*
 * A document's content controls, which can be enumerated and to which a control over a range can
 * be added.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, TypeIdentifier, Guid("804CD967-F83B-432D-9446-C61A45CFEFF0")]
    public interface ContentControls : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        ContentControl Add([In] WdContentControlType Type, [In, Optional] ref object Range);
    }
}
