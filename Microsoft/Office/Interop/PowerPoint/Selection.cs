/*
 * Declares the part of PowerPoint's COM selection object that the extractor uses; each getter is
 * dispatched to the COM object by its DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport, TypeIdentifier, Guid("91493454-5A91-11CF-8700-00AA0060263B")]
    public interface Selection
    {
        /// <summary>
        /// Gives the shapes currently selected in the active window.
        /// </summary>
        [DispId(2009)]
        ShapeRange ShapeRange { [MethodImpl(MethodImplOptions.InternalCall), DispId(2009)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2008)]
        SlideRange SlideRange { [MethodImpl(MethodImplOptions.InternalCall), DispId(2008)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
