using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELSAFEN.Net.OptTAN
{
    /// <summary>
    /// The flicker graphic: shows the frames one after another, Speed milliseconds each, and
    /// starts again with the first after the last. Each character of a frame is one bar, "1"
    /// white and "0" black, side by side when Horizontal and stacked when Vertical.
    /// </summary>
    public class OptTanControl : Control
    {
        private List<string> m_aCodes = new List<string>();
        private int m_nFrame;
        private Orientation m_aOrientation;
        private Timer m_aTimer = new Timer();

        public OptTanControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            m_aTimer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// Milliseconds each frame is shown.
        /// </summary>
        public int Speed
        {
            get { return m_aTimer.Interval; }
            set { m_aTimer.Interval = value; }
        }

        public Orientation Orientation
        {
            get { return m_aOrientation; }
            set
            {
                m_aOrientation = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Shows the new frames from the first on.
        /// </summary>
        public void SetCodes(List<string> aCodes)
        {
            m_aCodes = aCodes;
            m_nFrame = 0;
            m_aTimer.Enabled = aCodes.Count > 0;
            Invalidate();
        }

        internal void NextFrame()
        {
            m_nFrame = (m_nFrame + 1) % m_aCodes.Count;
            Invalidate();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            NextFrame();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_aCodes.Count == 0) return;

            string sFrame = m_aCodes[m_nFrame];
            for (int i = 0; i < sFrame.Length; i++)
            {
                Brush aBrush = (sFrame[i] == '1') ? Brushes.White : Brushes.Black;
                if (m_aOrientation == Orientation.Horizontal)
                {
                    int nLeft = Width * i / sFrame.Length;
                    e.Graphics.FillRectangle(aBrush, nLeft, 0, Width * (i + 1) / sFrame.Length - nLeft, Height);
                }
                else
                {
                    int nTop = Height * i / sFrame.Length;
                    e.Graphics.FillRectangle(aBrush, 0, nTop, Width, Height * (i + 1) / sFrame.Length - nTop);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_aTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
