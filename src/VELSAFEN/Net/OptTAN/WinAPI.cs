using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELSAFEN.Net.OptTAN
{
    /// <summary>
    /// What EnsureVisible needs to know about the screen, taken through managed calls so that it
    /// also works where there is no user32 (Mono).
    /// </summary>
    static class WinAPI
    {
        private static float m_fLogPixelX = 96;
        private static float m_fLogPixelY = 96;

        /// <summary>
        /// Takes the logical pixels per inch of the window's device.
        /// </summary>
        public static void InitLogPixel(IntPtr hWnd)
        {
            using (Graphics g = Graphics.FromHwnd(hWnd))
            {
                m_fLogPixelX = g.DpiX;
                m_fLogPixelY = g.DpiY;
            }
        }

        /// <summary>
        /// The width and height of the primary screen in pixels.
        /// </summary>
        public static void GetResolution(out int nWidth, out int nHeight)
        {
            Rectangle aBounds = Screen.PrimaryScreen.Bounds;
            nWidth = aBounds.Width;
            nHeight = aBounds.Height;
        }
    }
}
