// Stand-in for the host's Win32 helpers. Under Mono there is no native window to message, so
// SendMessage does nothing there; the file association is looked up from the environment.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace ExpPrintViewer
{
    public static class NativeConstants
    {
        public const uint BCM_SETSHIELD = 0x160C;
    }

    public static class NativeMethods
    {
        private static readonly bool HasMono = Type.GetType("Mono.Runtime") != null;

        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        private static extern IntPtr SendMessageW(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessageW", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessageW(HandleRef hWnd, uint msg, IntPtr wParam, string lParam);

        public static IntPtr SendMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            return HasMono ? IntPtr.Zero : SendMessageW(hWnd, msg, wParam, lParam);
        }

        public static IntPtr SendMessage(HandleRef hWnd, uint msg, IntPtr wParam, string lParam)
        {
            return HasMono ? IntPtr.Zero : SendMessageW(hWnd, msg, wParam, lParam);
        }

        /// <summary>
        /// The program that edits the file: $VISUAL or $EDITOR, else xdg-open or the system
        /// editor when on the PATH; null when none is found.
        /// </summary>
        public static string GetAssociation(string path)
        {
            var editor = Environment.GetEnvironmentVariable("VISUAL") ?? Environment.GetEnvironmentVariable("EDITOR");
            if (!string.IsNullOrEmpty(editor)) return editor;
            foreach (var dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
                foreach (var name in new[] { "xdg-open", "editor" })
                    if (dir.Length > 0 && File.Exists(Path.Combine(dir, name)))
                        return Path.Combine(dir, name);
            return null;
        }

        public static Uri UrlFromPath(string path)
        {
            return new Uri(Path.GetFullPath(path));
        }
    }
}
