/*
 * Exposes the raw XML text of one custom XML part, which GetEquatioXml scans for an equatio root
 * element.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    [ComImport, TypeIdentifier, Guid("000CDB08-0000-0000-C000-000000000046")]
    public interface CustomXMLPart
    {
        [DispId(3)]
        string XML { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
