using Microsoft.Office.Core;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>
    /// The running PowerPoint, reached through its ProgID PowerPoint.Application.
    /// ActiveWindow raises a COM error while no presentation is open.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("91493442-5A91-11CF-8700-00AA0060263B")]
    public interface Application
    {
        [DispId(2001)]
        Presentations Presentations { [MethodImpl(MethodImplOptions.InternalCall), DispId(2001)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2003)]
        DocumentWindow ActiveWindow { [MethodImpl(MethodImplOptions.InternalCall), DispId(2003)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2015)]
        MsoTriState Visible { [MethodImpl(MethodImplOptions.InternalCall), DispId(2015)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2015)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2034)]
        void Activate();
    }
}
