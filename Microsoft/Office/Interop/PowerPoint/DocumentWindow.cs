/*
 * Presentation window: insert reaches the slide through Selection, and EnsurePowerPointAppHasFocus
 * wraps HWND in an IntPtr for user32 calls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport, TypeIdentifier, Guid("91493457-5A91-11CF-8700-00AA0060263B")]
    public interface DocumentWindow
    {
        [DispId(2003)]
        Selection Selection { [MethodImpl(MethodImplOptions.InternalCall), DispId(2003)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// A zero handle makes the focus code skip SetForegroundWindow and ShowWindow.
        /// </summary>
        [DispId(2037)]
        int HWND { [MethodImpl(MethodImplOptions.InternalCall), DispId(2037)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2023)]
        void Activate();
    }
}
