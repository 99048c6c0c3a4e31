/*
 * Enumerable only, so GetEquatioXml walks the parts with foreach.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    [ComImport, TypeIdentifier, Guid("000CDB0C-0000-0000-C000-000000000046")]
    public interface CustomXMLParts : IEnumerable
    {
    }
}
