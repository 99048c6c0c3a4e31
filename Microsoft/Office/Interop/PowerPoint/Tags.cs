using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>
    /// Indexed by tag name; the code treats a missing tag as null or empty.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("914934B9-5A91-11CF-8700-00AA0060263B")]
    public interface Tags : Collection
    {
        [DispId(0)]
        string this[[In, MarshalAs(UnmanagedType.BStr)] string Name] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Adds the tag, or replaces the value of an existing tag of that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2003)]
        void Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Value);
    }
}
