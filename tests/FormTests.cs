/*
 * Drives frmOptTan through a subclass that can inject the caller-window message. The tests check
 * the flicker frames, the speed and size buttons, flipping, placement, the instructions text and
 * option lookup. Each test gets a fresh instance, whose constructor and Dispose clear the values
 * in Names from both hives. Forms opened through Open are disposed afterwards. Bars reads the
 * frames back from pixels, and Stored reads what the form wrote under the user hive.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using VELSAFEN.Net.OptTAN;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OptTan.Tests
{
    // The window as the program builds it, shown under Xvfb. Options go to Mono's registry; what a
    // test stored there is removed again.
    public sealed class FormTests : IDisposable
    {
        /// <summary>
        /// The options live under this path in both CurrentUser and LocalMachine.
        /// </summary>
        const string Key = "Software\\MineZo\\VELSAFEN";
        /// <summary>
        /// These are all the values a test may write. RemoveOptions deletes only these, so other
        /// values under Key are left alone.
        /// </summary>
        static readonly string[] Names = { "OptTanSpeed", "OptTanWidth", "OptTanHeight", "OptTanOrientation", "OptTanTest" };
        readonly List<Form> m_aForms = new List<Form>();

        // A caller's window as WM_DRIVERINFO carries it: lParam X and width, wParam Y and height.
        class Window : frmOptTan
        {
            public void DriverInfo(int x, int y, int w, int h)
            {
                // The low 16 bits carry the position and the high 16 bits the size.
                // DriverInfo(100, 50, 400, 300) gives lParam 100 | 400 << 16 = 26214500 and wParam
                // 50 | 300 << 16 = 19660850. WndProc is called directly, so the form has handled
                // the message before the next assert.
                Message m = Message.Create(Handle, 1025, (IntPtr) (y | h << 16), (IntPtr) (x | w << 16));
                WndProc(ref m);
            }
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. A value left
        /// by an earlier run therefore cannot change the defaults, such as the speed of 30.
        /// </summary>
        public FormTests() { RemoveOptions(); }

        public void Dispose()
        {
            foreach (Form f in m_aForms) f.Dispose();
            RemoveOptions();
        }

        static void RemoveOptions()
        {
            // Both hives are cleared, because GetOptions falls back to LocalMachine, as the last
            // test shows.
            foreach (RegistryKey root in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                using (RegistryKey key = root.OpenSubKey(Key, true))
                {
                    if (key == null) continue;
                    // With false, deleting a value that is not there is no error.
                    foreach (string name in Names) key.DeleteValue(name, false);
                    // A key that still holds other values or subkeys is kept. An empty one is
                    // deleted, together with Software\MineZo if that is then empty too.
                    if (key.ValueCount > 0 || key.SubKeyCount > 0) continue;
                }
                root.DeleteSubKey(Key);
                using (RegistryKey mineZo = root.OpenSubKey("Software\\MineZo"))
                    if (mineZo.ValueCount == 0 && mineZo.SubKeyCount == 0) root.DeleteSubKey("Software\\MineZo");
            }
        }

        static string Stored(string sName)
        {
            // Only the user hive is read, because SetOptions writes there. Null stands for a
            // missing key, a missing value or a value that is not a string.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
                return key == null ? null : key.GetValue(sName) as string;
        }

        Window Open()
        {
            Window f = new Window();
            m_aForms.Add(f);
            // Show raises Load. DoEvents then runs the queued messages, so the form is laid out
            // and has read its options before the test looks.
            f.Show();
            Application.DoEvents();
            return f;
        }

        static T Find<T>(Form f, string sName) where T : Control
        {
            // Nested controls are searched too. With no match, the [0] throws.
            return (T) f.Controls.Find(sName, true)[0];
        }

        static void Click(Form f, string sButton)
        {
            // PerformClick runs the button's Click handler at once, without a message loop.
            Find<Button>(f, sButton).PerformClick();
        }

        // The bars as drawn: one character a bar, "1" for light.
        static string Bars(OptTanControl c, int nBars)
        {
            using (Bitmap b = new Bitmap(c.Width, c.Height))
            {
                c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
                string s = "";
                for (int i = 0; i < nBars; i++)
                {
                    // This samples the centre of bar i. With a width of 60 and 6 bars, x = 60 * 1
                    // / 12 = 5 for the first bar and 60 * 11 / 12 = 55 for the last, along the
                    // middle line. It assumes nBars equal bars, as OptTanControl draws them.
                    Color p = c.Orientation == VELSAFEN.Net.OptTAN.Orientation.Horizontal
                        ? b.GetPixel(c.Width * (2 * i + 1) / (2 * nBars), c.Height / 2)
                        : b.GetPixel(c.Width / 2, c.Height * (2 * i + 1) / (2 * nBars));
                    // White bars have brightness 1 and black bars 0.
                    s += p.GetBrightness() > 0.5 ? "1" : "0";
                }
                return s;
            }
        }

        [Fact]
        public void FlickerShowsTheFramesInTurn()
        {
            Window f = Open();
            OptTanControl pic = Find<OptTanControl>(f, "picImage");
            // "1234": 13 frames of the sync header 0, F, F, F, then four frames for each digit.
            f.SetCode("1234");
            // This is frame 0. The form starts Vertical, so the bars are sampled down the middle.
            Assert.Equal("100000", Bars(pic, 6));
            pic.NextFrame();
            pic.NextFrame();
            // Two steps on gives frame 2.
            Assert.Equal("000000", Bars(pic, 6));
            pic.NextFrame();
            pic.NextFrame();
            Assert.Equal("111110", Bars(pic, 6));
            // Nine steps take frame 4 to frame 13, the first frame after the header.
            for (int i = 4; i < 13; i++) pic.NextFrame();
            Assert.Equal("100100", Bars(pic, 6));
            // Sixteen more steps bring the count to 29, and frame 0's bars are expected again, so
            // the frames wrap around through NextFrame's modulo.
            for (int i = 13; i < 29; i++) pic.NextFrame();
            Assert.Equal("100000", Bars(pic, 6));

            Click(f, "btnFlip");
            Assert.Equal(VELSAFEN.Net.OptTAN.Orientation.Horizontal, pic.Orientation);
            // Flipping keeps the current frame; only the bars now lie side by side.
            Assert.Equal("100000", Bars(pic, 6));

            // The Windows Forms timer only ticks while messages are pumped. DoEvents therefore
            // runs until a tick changes the frame or 5 seconds pass.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (Bars(pic, 6) == "100000" && DateTime.Now < end) Application.DoEvents();
            Assert.NotEqual("100000", Bars(pic, 6));
        }

        [Fact]
        public void FasterAndSlowerStoreTheSpeedForTheNextLoad()
        {
            Window f = Open();
            OptTanControl pic = Find<OptTanControl>(f, "picImage");
            // This is the default speed when no option is stored.
            Assert.Equal(30, pic.Speed);
            Click(f, "btnFaster");
            Click(f, "btnFaster");
            Click(f, "btnSlower");
            // Each click moves the speed by 3 ms: 30 - 3 - 3 + 3 = 27.
            Assert.Equal(27, pic.Speed);
            Assert.Equal("27", Stored("OptTanSpeed"));
            // A new form reads the stored value when it opens.
            Assert.Equal(27, Find<OptTanControl>(Open(), "picImage").Speed);
        }

        [Fact]
        public void FasterStopsAtOneUntilSlower()
        {
            Window f = Open();
            OptTanControl pic = Find<OptTanControl>(f, "picImage");
            // Nine clicks give 30 - 9 * 3 = 3.
            for (int i = 0; i < 9; i++) Click(f, "btnFaster");
            Assert.Equal(3, pic.Speed);
            Click(f, "btnFaster");
            // The next step would reach 0, so the speed stops at 1 and the button is disabled.
            Assert.Equal(1, pic.Speed);
            Assert.False(Find<Button>(f, "btnFaster").Enabled);
            Click(f, "btnSlower");
            // Slower adds 3 to the clamped value, 1 + 3 = 4, and Faster is enabled again.
            Assert.Equal(4, pic.Speed);
            Assert.True(Find<Button>(f, "btnFaster").Enabled);
        }

        [Fact]
        public void GrowAndShrinkFollowTheBarsAndAreStoredOncePlaced()
        {
            Window f = Open();
            // The form is placed first, because size changes are only stored after placement.
            f.DriverInfo(100, 50, 400, 300);
            int nWidth = f.Width, nHeight = f.Height;
            // In the starting Vertical layout the bars are stacked, so Grow adds 5 to the height.
            Click(f, "btnGrow");
            Assert.Equal(nHeight + 5, f.Height);
            Click(f, "btnFlip");
            // After the flip the bars lie side by side, so Shrink takes 5 off the width.
            Click(f, "btnShrink");
            Assert.Equal(nWidth - 5, f.Width);
            Assert.Equal((nWidth - 5).ToString(), Stored("OptTanWidth"));
            Assert.Equal((nHeight + 5).ToString(), Stored("OptTanHeight"));

            Window g = Open();
            // Before placement, the new form keeps its default width rather than the stored one.
            Assert.Equal(nWidth, g.Width);
            g.DriverInfo(100, 50, 400, 300);
            // Placement applies both stored dimensions.
            Assert.Equal(new Size(nWidth - 5, nHeight + 5), g.Size);
        }

        [Fact]
        public void SizeIsNotStoredBeforePlacement()
        {
            Window f = Open();
            Click(f, "btnGrow");
            // Without a DriverInfo message the form is not placed, so Grow stores nothing.
            Assert.Null(Stored("OptTanHeight"));
        }

        [Fact]
        public void FlipTurnsTheLayoutAndTheStoredSideIsRestored()
        {
            Window f = Open();
            Panel panel = Find<Panel>(f, "panelPic");
            // Vertical docks the bars' panel on the left, and Horizontal docks it on top.
            Assert.Equal(DockStyle.Left, panel.Dock);
            Click(f, "btnFlip");
            Assert.Equal(DockStyle.Top, panel.Dock);
            Assert.Equal("Horizontal", Stored("OptTanOrientation"));
            // A form opened now reads the stored side.
            Assert.Equal(VELSAFEN.Net.OptTAN.Orientation.Horizontal, Open().Orientation);
            Click(f, "btnFlip");
            Assert.Equal(DockStyle.Left, panel.Dock);
            Assert.Equal("Vertical", Stored("OptTanOrientation"));

            // The stored side also wins over a caller's Horizontal.
            Window g = new Window();
            m_aForms.Add(g);
            g.Orientation = VELSAFEN.Net.OptTAN.Orientation.Horizontal;
            g.Show();
            // Show loads the stored Vertical over the value set before it.
            Assert.Equal(VELSAFEN.Net.OptTAN.Orientation.Vertical, g.Orientation);
        }

        [Fact]
        public void DriverInfoPlacesTheWindowRightOfTheCaller()
        {
            Window f = Open();
            f.DriverInfo(100, 50, 400, 300);
            // The caller's right edge is 100 + 400 = 500. A gap of 10 gives x 510, and y is taken
            // over as 50.
            Assert.Equal(new Point(510, 50), f.Location);
        }

        [Fact]
        public void PlacementTurnsLeftAtTheScreenEdgeAndNeedsARectangle()
        {
            Window f = Open();
            int x = Screen.PrimaryScreen.Bounds.Width - 300;
            f.DriverInfo(x, 60, 200, 300);
            // The caller's right edge is 100 pixels from the screen's edge, too little room for
            // the form. It goes to the left instead: the caller's x, minus the form's width, minus
            // the gap of 10.
            Assert.Equal(new Point(x - f.Width - 10, 60), f.Location);

            // Mono's own mouse-enter message has the same number and no rectangle.
            f.DriverInfo(0, 0, 0, 0);
            // A zero rectangle is ignored, and the window stays where it was.
            Assert.Equal(new Point(x - f.Width - 10, 60), f.Location);
        }

        [Fact]
        public void InstructionsShowTheBoldParts()
        {
            RichTextBox txt = Find<RichTextBox>(Open(), "txtText");
            // The tags become formatting and are not shown as text.
            Assert.DoesNotContain("<b>", txt.Text);
            // 9 is the length of Taste "F", and 10 is the length of Aktivieren.
            txt.Select(txt.Text.IndexOf("Taste \"F\""), 9);
            Assert.True(txt.SelectionFont.Bold);
            txt.Select(txt.Text.IndexOf("Aktivieren"), 10);
            Assert.False(txt.SelectionFont.Bold);
        }

        [Fact]
        public void OptionsComeFromTheUserBeforeTheMachine()
        {
            Window f = Open();
            // A missing option reads as an empty string.
            Assert.Equal("", f.GetOptions("OptTanTest"));
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
                key.SetValue("OptTanTest", "machine");
            // With no user value, the machine value is used.
            Assert.Equal("machine", f.GetOptions("OptTanTest"));
            f.SetOptions("OptTanTest", "user");
            Assert.Equal("user", Stored("OptTanTest"));
            // Once a user value exists, it wins over the machine's.
            Assert.Equal("user", f.GetOptions("OptTanTest"));
        }
    }
}
