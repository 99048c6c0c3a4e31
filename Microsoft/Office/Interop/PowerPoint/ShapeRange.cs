/*
 * Declares the part of PowerPoint's shape-range COM interface that the extractor reads: the tag
 * collection, the alt text and the title, which it checks in that order of precedence.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport, DefaultMember("Item"), Guid("9149347A-5A91-11CF-8700-00AA0060263B"), TypeIdentifier]
    public interface ShapeRange : IEnumerable
    {
        /// <summary>
        /// Tags are looked up by name, and the extractor treats an empty value as absent.
        /// </summary>
        [DispId(2008)]
        Tags Tags { [MethodImpl(MethodImplOptions.InternalCall), DispId(2008)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Used only when it contains one of the recognised tilde markers.
        /// </summary>
        [DispId(131)]
        string AlternativeText { [MethodImpl(MethodImplOptions.InternalCall), DispId(131)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(131)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The last source that is tried.
        /// </summary>
        [DispId(158)]
        string Title { [MethodImpl(MethodImplOptions.InternalCall), DispId(158)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(158)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    }
}
