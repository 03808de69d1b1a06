/*
 * Shows a tray balloon with a caller-supplied icon. It reads the NotifyIcon's private window and
 * id fields through reflection and sends a modify message to Shell_NotifyIconW carrying that icon.
 * When this cannot be done it falls back to NotifyIcon.ShowBalloonTip with the standard info icon:
 * the icon is null, a field is missing, the window has no handle, or the shell call returns false.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WELTERIA.ClientTray
{
    internal static class TrayBalloonTip
    {
        /// <summary>
        /// These fields are looked up once by name. If NotifyIcon has no such private field the
        /// value is null, and every call takes the fallback.
        /// </summary>
        static readonly FieldInfo? WindowField = typeof(NotifyIcon).GetField("window", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly FieldInfo? IdField = typeof(NotifyIcon).GetField("id", BindingFlags.Instance | BindingFlags.NonPublic);

        const int NimModify = 0x00000001;
        const int NifInfo = 0x00000010;
        const int NiifUser = 0x00000004;
        const int NiifLargeIcon = 0x00000020;
        /// <summary>
        /// These are the fixed character capacities of the native string fields, each including the
        /// terminating null.
        /// </summary>
        const int TipLength = 128;
        const int InfoLength = 256;
        const int InfoTitleLength = 64;

        public static void Show(NotifyIcon notifyIcon, int timeoutMilliseconds, string title, string message, Icon balloonIcon)
        {
            if (notifyIcon == null)
            {
                throw new ArgumentNullException(nameof(notifyIcon));
            }

            // The timeout is used only on this fallback path; the custom-icon path leaves the
            // native timeout field at zero.
            if (balloonIcon == null || !TryShowWithCustomIcon(notifyIcon, title, message, balloonIcon))
            {
                notifyIcon.ShowBalloonTip(timeoutMilliseconds, title, message, ToolTipIcon.Info);
            }
        }

        static bool TryShowWithCustomIcon(NotifyIcon notifyIcon, string title, string message, Icon balloonIcon)
        {
            var window = WindowField?.GetValue(notifyIcon) as NativeWindow;
            if (window == null || IdField?.GetValue(notifyIcon) is not int notifyIconId)
            {
                return false;
            }

            // The handle is zero when the NativeWindow has no window created, and then there is
            // nothing to address.
            var handle = window.Handle;
            if (handle == IntPtr.Zero)
            {
                return false;
            }

            // hWnd and uID together identify the existing tray icon, so the modify call updates
            // that icon instead of adding a new one.
            var data = new NotifyIconData
            {
                cbSize = Marshal.SizeOf(typeof(NotifyIconData)),
                hWnd = handle,
                uID = notifyIconId,
                uFlags = NifInfo,
                szTip = string.Empty,
                szInfo = Truncate(message, InfoLength),
                szInfoTitle = Truncate(title, InfoTitleLength),
                dwInfoFlags = NiifUser | NiifLargeIcon,
                hBalloonIcon = balloonIcon.Handle
            };

            // A false return from the shell makes Show use the standard balloon instead.
            return ShellNotifyIcon(NimModify, ref data);
        }

        static string Truncate(string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            // Longer values are cut to maxLength - 1 characters to leave room for the null. For
            // example, with maxLength 64 a 70-character title becomes 63 characters, and so does a
            // 64-character one.
            return value.Length < maxLength ? value : value.Substring(0, maxLength - 1);
        }

        /// <summary>
        /// The struct is marshalled by field position with a Unicode layout. Its field order, types
        /// and string capacities must stay as they are, since cbSize reports this layout's size to
        /// the shell.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct NotifyIconData
        {
            public int cbSize;
            public IntPtr hWnd;
            public int uID;
            public int uFlags;
            public int uCallbackMessage;
            public IntPtr hIcon;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = TipLength)]
            public string szTip;
            public int dwState;
            public int dwStateMask;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = InfoLength)]
            public string szInfo;
            public int uTimeoutOrVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = InfoTitleLength)]
            public string szInfoTitle;
            public int dwInfoFlags;
            public Guid guidItem;
            public IntPtr hBalloonIcon;
        }

        [DllImport("shell32.dll", EntryPoint = "Shell_NotifyIconW", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool ShellNotifyIcon(int message, ref NotifyIconData data);
    }
}
