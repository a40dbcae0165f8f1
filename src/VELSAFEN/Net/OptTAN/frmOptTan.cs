/*
 * A topmost WinForms dialog that turns a string of hex digits into frame codes for the
 * OptTanControl it hosts, with a fixed sync header in front. It also lets the user resize it, turn
 * it between a horizontal and a vertical layout and change the control's Speed. Orientation, speed
 * and window size are stored as registry strings under CurrentUser and read back with a fallback
 * to LocalMachine. A WM_USER + 1 message carries a caller's window rectangle; EnsureVisible then
 * loads the stored size once and places the form beside that rectangle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace VELSAFEN.Net.OptTAN
{
    public class frmOptTan : Form
    {
        private Orientation m_aOrientation;
        /// <summary>
        /// Both settings methods use this path, and only the VELSAFEN key holds values.
        /// </summary>
        private static string m_sRegistryKeyMineZo = "Software\\MineZo";
        private static string m_sRegistryKeyVELSAFEN = m_sRegistryKeyMineZo + "\\VELSAFEN";

        /// <summary>
        /// Equals WM_USER + 1 (0x400 + 1). WndProc reads a rectangle from its parameters.
        /// </summary>
        private const int WM_DRIVERINFO = 1025;

        #region ST-Definitions

        /// <summary>
        /// SetCode's switch uses only the first two of these states: one for the sync header and
        /// one for the data symbols.
        /// </summary>
        const int ST_CLK1_UP_TRANS = 0;
        const int ST_CLK2_UP_TRANS = 1;
        const int ST_CLK1_DN_TRANS = 2;
        const int ST_CLK2_DN_TRANS = 3;

        const int ST_CLK1_UP_SYNC = 2;
        const int ST_CLK2_UP_SYNC = 1;
        const int ST_CLK1_DN_SYNC = 0;
        const int ST_CLK2_DN_SYNC = 3;

        const int ST_MAIN_SYNC = 0;
        const int ST_MAIN_TRANS = 1;

        /// <summary>
        /// SYNC2 is the first header digit, and SYNC1 is used for every header symbol after it.
        /// </summary>
        const string SYNC1 = "F";
        const string SYNC2 = "0";

        #endregion

        private IContainer components;
        private OptTanControl picImage;
        private Panel panelPic;
        private Panel panelText;
        private Label label1;
        private Button btnGrow;
        private Button btnShrink;
        private Label label2;
        private Button btnFlip;
        private Button btnFaster;
        private Button btnSlower;
        private Panel panelSetup;
        private ImageList imageList1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private ToolTip toolTip1;
        private RichTextBox txtText;

        public frmOptTan()
        {
            InitializeComponent();
        }

        /// <summary>
        /// this method transforms the HHUD specific data to the optimized 
        /// protocol
        /// </summary>
        #region setOpttan
        private void setOpttan(List<string> aCodes,int clk1, int clk2, string data)
        {
            string output;

            // Builds one six-character frame: the clk1 digit, the four bits of a single hex digit,
            // then the clk2 digit. With clk1 = 1, clk2 = 0 and "A" it adds "110100"; passing clk2
            // as the first argument gives "010100".
            output = clk1 + Helper.toBin(Helper.hexToInt(data)) + clk2;
            if (aCodes != null) aCodes.Add(output);
        }

        /// <summary>
        /// this method calculates the transfer data
        /// </summary>
        /// <param name="input">The data to transfer</param>
        public void SetCode(string input)
        {
            // Swaps each pair of characters, so the data must have even length: "1234" becomes
            // "2143", and with an odd length Substring throws on the last character. All frames
            // are then handed to picImage in a single call.
            string sSwapped, sSync;
            int nState, nFrame, nSymbol;
            int clk1, clk2;

            sSwapped = "";
            for (int i = 0; i < input.Length; i += 2)
            {
                sSwapped = sSwapped + input.Substring(i + 1, 1) + input.Substring(i, 1);
            }
            sSync = "";

            List<string> aCodes = new List<string>();

            // The sync header comes first, then the data. Each symbol is sent as two frames whose
            // first bit is 1, then two whose first bit is 0; the last bit stays 0. The header
            // sends "0" and two "F" in full, then one frame of a third "F", because nSymbol
            // reaching 4 switches state at once. For "1234" that makes 13 + 4 * 4 = 29 frames.
            nState = ST_CLK1_UP_TRANS;
            nFrame = 0;
            nSymbol = 0;
            clk1 = 1;
            clk2 = 0;
            // nSymbol counts header symbols but is still compared with the data length.
            // Two-character input therefore ends inside the header with no data frames, and empty
            // input yields an empty list.
            while (nSymbol < sSwapped.Length)
            {
                switch (nState)
                {
                    // Transfer-States
                    case ST_CLK1_UP_TRANS:
                        switch (nFrame)
                        {
                            // sSync is chosen here, on the first frame only, and kept for the
                            // three frames after it.
                            case 0: if (nSymbol == 0) sSync = SYNC2; else sSync = SYNC1;
                                setOpttan(aCodes, clk1, clk2, sSync);
                                nFrame = 1;
                                nSymbol = nSymbol + 1;
                                // nSymbol is reset here so that the data frames start at the first
                                // swapped character.
                                if (nSymbol == 4)
                                {
                                    nState = ST_CLK2_UP_TRANS;
                                    nFrame = 0;
                                    nSymbol = 0;
                                }
                                break;
                            case 1:
                                setOpttan(aCodes, clk1, clk2, sSync);
                                nFrame = 2; break;
                            case 2:
                                setOpttan(aCodes, clk2, clk2, sSync);
                                nFrame = 3; break;
                            case 3:
                                setOpttan(aCodes, clk2, clk2, sSync);
                                nFrame = 0; break;
                        }
                        break;
                    case ST_CLK2_UP_TRANS:
                        switch (nFrame)
                        {
                            case 0:
                                // Each data symbol is one swapped hex digit, repeated over four
                                // frames.
                                setOpttan(aCodes, clk1, clk2, sSwapped.Substring(nSymbol, 1));
                                nFrame = 1; break;
                            case 1:
                                setOpttan(aCodes, clk1, clk2, sSwapped.Substring(nSymbol, 1));
                                nFrame = 2; break;
                            case 2:
                                setOpttan(aCodes, clk2, clk2, sSwapped.Substring(nSymbol, 1));
                                nFrame = 3; break;
                            case 3:
                                setOpttan(aCodes, clk2, clk2, sSwapped.Substring(nSymbol, 1));
                                nFrame = 0;
                                // Only the fourth frame moves on to the next symbol, and this is
                                // what ends the loop after the last one.
                                nSymbol = nSymbol + 1; break;
                        }
                        break;
                }
            }
            // Passes the complete list to the control in one call.
            picImage.SetCodes(aCodes);
        }

        #endregion

        public Orientation Orientation
        {
            get { return m_aOrientation; }
            set { m_aOrientation = value; }
        }

        /// <summary>
        /// Fills in the instruction text, then applies the stored orientation and speed.
        /// AlignControls runs only after the orientation has been decided.
        /// </summary>
        private void frmOptTan_Load(object sender, EventArgs e)
        {
            txtText.TabStop = false;
            txtText.WordWrap = true;

            txtText.Text = "Aktivieren Sie den TAN Generator indem Sie die Karte einstecken und die <b>Taste \"F\"</b> drücken.\r\n\r\nHalten Sie das Gerät vor die Grafik. Anschließend werden die Daten auf den TAN-Generator übertragen.\r\n\r\nWenn die Übertragung erfolgreich war, prüfen Sie die Daten auf Richtigkeit und geben Sie die erzeugte TAN ein.\r\n\r\nBrechen Sie die TAN-Eingabe unbedingt ab, wenn ihr TAN-Generator <b>falsche Auftragsdaten</b> anzeigt.";

            // The text is set in plain form first. Its <b> markers come through into the generated
            // RTF unchanged, so replacing them with the \b and \b0 control words makes those
            // passages bold.
            string s = txtText.Rtf;

            s = s.Replace("<b>", "\\b ");
            s = s.Replace("</b>", "\\b0 ");

            txtText.Rtf = s;

            string sOrientation = GetOptions("OptTanOrientation");

            // A stored "Horizontal" or "Vertical" overrides the field. A missing entry keeps the
            // value set through Orientation, which is Vertical by default.
            if (!string.IsNullOrEmpty(sOrientation) && sOrientation == Orientation.Horizontal.ToString())
            {
                m_aOrientation = Orientation.Horizontal;
            }
            else if (sOrientation == Orientation.Vertical.ToString())
            {
                m_aOrientation = Orientation.Vertical;
            }

            AlignControls();

            string sSpeed = GetOptions("OptTanSpeed");
            if (!string.IsNullOrEmpty(sSpeed))
            {
                // Convert.ToInt32 throws a FormatException if the stored value is not a number.
                picImage.Speed = Convert.ToInt32(sSpeed);
            }
        }
        
        /// <summary>
        /// Looks under CurrentUser first and falls back to LocalMachine only when the user's key or
        /// value is missing. A value that is not a string becomes null through "as" and falls
        /// through the same way. When neither hive has the name, the result is "" rather than null.
        /// </summary>
        public virtual string GetOptions(string sName)
        {
            String sValue = null;

            RegistryKey root = Registry.CurrentUser;
            RegistryKey velsafen = root.OpenSubKey(m_sRegistryKeyVELSAFEN);
            if (velsafen != null)
            {
                sValue = velsafen.GetValue(sName) as string;
                velsafen.Close();
            }

            if (sValue == null)
            {
                root = Registry.LocalMachine;
                velsafen = root.OpenSubKey(m_sRegistryKeyVELSAFEN);
                if (velsafen != null)
                {
                    sValue = velsafen.GetValue(sName) as string;
                    velsafen.Close();
                }
            }

            if (sValue == null) sValue = "";

            return sValue;
        }

        /// <summary>
        /// Always writes under CurrentUser, as a string. When the VELSAFEN key cannot be opened for
        /// writing, it first opens or creates the MineZo key and then creates VELSAFEN.
        /// </summary>
        public virtual void SetOptions(string sName, string sValue)
        {
            RegistryKey usr = Registry.CurrentUser;
            RegistryKey velsafen = usr.OpenSubKey(m_sRegistryKeyVELSAFEN, true);
            if (velsafen == null)
            {
                RegistryKey mineZo = usr.OpenSubKey(m_sRegistryKeyMineZo, true);
                if (mineZo == null)
                {
                    mineZo = usr.CreateSubKey(m_sRegistryKeyMineZo);
                }
                mineZo.Close();
                velsafen = usr.CreateSubKey(m_sRegistryKeyVELSAFEN);
            }
            velsafen.SetValue(sName, sValue);
            velsafen.Close();
        }

        private void frmOptTan_SizeChanged(object sender, EventArgs e)
        {
            // The size is stored only after EnsureVisible has loaded the stored size. Resizing
            // before that, for example during construction, does not overwrite it.
            if (m_nOptTanWidth != -1)
            {
                SetOptions("OptTanWidth", this.Width.ToString());
                SetOptions("OptTanHeight", this.Height.ToString());
            }

            AlignControls();
        }

        /// <summary>
        /// Horizontal docks the picture panel along the top with wide side padding. Vertical docks
        /// it on the left at a fixed width of 110 pixels, with the padding turned to match.
        /// </summary>
        private void AlignControls()
        {
            if (m_aOrientation == Orientation.Horizontal)
            {
                panelPic.Dock = DockStyle.Top;
                panelPic.Padding = new Padding(30, 10, 30, 10);

                picImage.Orientation = m_aOrientation;
            }
            else
            {
                panelPic.Dock = DockStyle.Left;
                picImage.Orientation = m_aOrientation;
                panelPic.Padding = new Padding(10, 30, 10, 30);

                panelPic.Width = 110;
            }
            picImage.Invalidate();
        }

        /// <summary>
        /// Stays -1 until EnsureVisible first runs. It then holds the loaded or current size, which
        /// also turns on saving in frmOptTan_SizeChanged.
        /// </summary>
        private int m_nOptTanWidth = -1;
        private int m_nOptTanHeight = -1;
        
        /// <summary>
        /// Reads the stored size on the first call only. It then puts the form 10 pixels to the
        /// right of aWndPos, or 10 pixels to its left if the right edge would pass smWidth.
        /// Example: X = 800, Width = 300, form width 237 and smWidth = 1280 give 1347 &gt; 1280, so
        /// Left = 800 - 247 = 553.
        /// </summary>
        public void EnsureVisible(Rectangle aWndPos)
        {
            try
            {
                WinAPI.InitLogPixel(Handle);

                int smWidth, smHeight;
                WinAPI.GetResolution(out smWidth, out smHeight);

                if (m_nOptTanWidth == -1)
                {
                    string sWidth = GetOptions("OptTanWidth");
                    string sHeight = GetOptions("OptTanHeight");

                    if (!string.IsNullOrEmpty(sWidth))
                    {
                        m_nOptTanWidth = Convert.ToInt32(sWidth);
                    }
                    else
                    {
                        m_nOptTanWidth = this.Width;
                    }
                    if (!string.IsNullOrEmpty(sHeight))
                    {
                        m_nOptTanHeight = Convert.ToInt32(sHeight);
                    }
                    else
                    {
                        m_nOptTanHeight = this.Height;
                    }

                    // These assignments raise SizeChanged, which now stores the size.
                    Width = m_nOptTanWidth;
                    Height = m_nOptTanHeight;
                }

                if (aWndPos.X + aWndPos.Width + Width + 10 > smWidth)
                {
                    Left = aWndPos.X - (Width + 10);
                }
                else
                {
                    Left = aWndPos.X + aWndPos.Width + 10;
                }
                Top = aWndPos.Y;
            }
            catch (Exception)
            { 
            }
        }

        protected override void WndProc(ref Message msg)
        {
            if (msg.Msg == WM_DRIVERINFO)
            {
                // The low 16 bits of LParam and WParam give X and Y, and the high 16 bits give the
                // width and the height: LParam 0x00F00064 means X = 100 and width 240.
                Rectangle rect = new Rectangle(
                    (ushort)(int)msg.LParam,
                    (ushort)(int)msg.WParam,
                    msg.LParam.ToInt32()>>16,
                    msg.WParam.ToInt32()>>16
                );
                // Mono numbers its own mouse-enter message WM_USER + 1 too, with parameters left
                // over from earlier messages; only a caller's rectangle has a width and a height.
                if (rect.Width > 0 && rect.Height > 0)
                    EnsureVisible(rect);
            }
            // Every message, this one included, is still passed to the base handler.
            base.WndProc(ref msg);
        }

        private void btnShrink_Click(object sender, EventArgs e)
        {
            // Changes only the axis the picture runs along, 5 pixels at a time: the width when
            // horizontal, the height when vertical. SizeChanged then stores the new size.
            if (m_aOrientation == Orientation.Horizontal)
                Width -= 5;
            else
                Height -= 5;
        }

        private void btnGrow_Click(object sender, EventArgs e)
        {
            if (m_aOrientation == Orientation.Horizontal)
                Width += 5;
            else
                Height += 5;
        }

        private void btnFlip_Click(object sender, EventArgs e)
        {
            if (m_aOrientation == Orientation.Horizontal)
            {
                m_aOrientation = Orientation.Vertical;
            }
            else
            {
                m_aOrientation = Orientation.Horizontal;
            }

            // The stored name comes from Orientation.ToString(), which is what frmOptTan_Load
            // compares against.
            SetOptions("OptTanOrientation", m_aOrientation.ToString());
            AlignControls();
        }

        private void btnSlower_Click(object sender, EventArgs e)
        {
            btnFaster.Enabled = true;
            // A larger Speed value shows the frames more slowly, and any step up enables Faster
            // again.
            picImage.Speed += 3;
            
            SetOptions("OptTanSpeed", picImage.Speed.ToString());
        }

        private void btnFaster_Click(object sender, EventArgs e)
        {
            // Steps down by 3 while that leaves at least 1 ms. From 3 down it is pinned to 1 and
            // the button stays disabled until Slower is pressed.
            if (picImage.Speed > 3)
            {
                picImage.Speed -= 3;
            }
            else
            {
                picImage.Speed = 1;
                btnFaster.Enabled = false;
            }

            SetOptions("OptTanSpeed", picImage.Speed.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: panelPic starts docked at the top and picImage at Speed 30 until
        /// frmOptTan_Load applies the stored settings. panelPic is added last, so it is docked
        /// before panelText, which fills the space that is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptTan));
            this.panelPic = new System.Windows.Forms.Panel();
            this.picImage = new OptTanControl();
            this.panelText = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtText = new System.Windows.Forms.RichTextBox();
            this.panelSetup = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnShrink = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnFlip = new System.Windows.Forms.Button();
            this.btnGrow = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnSlower = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnFaster = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelPic.SuspendLayout();
            this.panelText.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelSetup.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPic
            // 
            this.panelPic.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelPic.Controls.Add(this.picImage);
            this.panelPic.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPic.Location = new System.Drawing.Point(0, 0);
            this.panelPic.Name = "panelPic";
            this.panelPic.Padding = new System.Windows.Forms.Padding(30, 10, 30, 10);
            this.panelPic.Size = new System.Drawing.Size(237, 118);
            this.panelPic.TabIndex = 18;
            this.toolTip1.SetToolTip(this.panelPic, "test");
            // 
            // picImage
            // 
            this.picImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picImage.Location = new System.Drawing.Point(30, 10);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(177, 98);
            this.picImage.Speed = 30;
            this.picImage.TabIndex = 16;
            this.picImage.Text = "optTanControl1";
            // 
            // panelText
            // 
            this.panelText.Controls.Add(this.panel4);
            this.panelText.Controls.Add(this.panelSetup);
            this.panelText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelText.Location = new System.Drawing.Point(0, 118);
            this.panelText.Name = "panelText";
            this.panelText.Size = new System.Drawing.Size(237, 304);
            this.panelText.TabIndex = 20;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.txtText);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 51);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(10);
            this.panel4.Size = new System.Drawing.Size(237, 253);
            this.panel4.TabIndex = 27;
            // 
            // txtText
            // 
            this.txtText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtText.Location = new System.Drawing.Point(10, 10);
            this.txtText.Name = "txtText";
            this.txtText.ReadOnly = true;
            this.txtText.Size = new System.Drawing.Size(217, 233);
            this.txtText.TabIndex = 0;
            this.txtText.Text = "";
            // 
            // panelSetup
            // 
            this.panelSetup.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelSetup.Controls.Add(this.panel2);
            this.panelSetup.Controls.Add(this.panel3);
            this.panelSetup.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSetup.Location = new System.Drawing.Point(0, 0);
            this.panelSetup.Name = "panelSetup";
            this.panelSetup.Size = new System.Drawing.Size(237, 51);
            this.panelSetup.TabIndex = 26;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnShrink);
            this.panel2.Controls.Add(this.btnFlip);
            this.panel2.Controls.Add(this.btnGrow);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(134, 51);
            this.panel2.TabIndex = 26;
            // 
            // btnShrink
            // 
            this.btnShrink.ImageIndex = 1;
            this.btnShrink.ImageList = this.imageList1;
            this.btnShrink.Location = new System.Drawing.Point(7, 16);
            this.btnShrink.Name = "btnShrink";
            this.btnShrink.Size = new System.Drawing.Size(36, 30);
            this.btnShrink.TabIndex = 21;
            this.toolTip1.SetToolTip(this.btnShrink, "Fenster verkleinern");
            this.btnShrink.UseVisualStyleBackColor = true;
            this.btnShrink.Click += new System.EventHandler(this.btnShrink_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Zoom-in.ico");
            this.imageList1.Images.SetKeyName(1, "Zoom-out.ico");
            this.imageList1.Images.SetKeyName(2, "Arrow-Right.ico");
            this.imageList1.Images.SetKeyName(3, "Arrow-Left.ico");
            this.imageList1.Images.SetKeyName(4, "Symbol-Refresh.ico");
            this.imageList1.Images.SetKeyName(5, "Redo.ico");
            // 
            // btnFlip
            // 
            this.btnFlip.ImageIndex = 5;
            this.btnFlip.ImageList = this.imageList1;
            this.btnFlip.Location = new System.Drawing.Point(89, 16);
            this.btnFlip.Name = "btnFlip";
            this.btnFlip.Size = new System.Drawing.Size(36, 30);
            this.btnFlip.TabIndex = 25;
            this.toolTip1.SetToolTip(this.btnFlip, "Dialog um 90° drehen für TAN-Generatoren mit seitlichen Sensoren.");
            this.btnFlip.UseVisualStyleBackColor = true;
            this.btnFlip.Click += new System.EventHandler(this.btnFlip_Click);
            // 
            // btnGrow
            // 
            this.btnGrow.ImageIndex = 0;
            this.btnGrow.ImageList = this.imageList1;
            this.btnGrow.Location = new System.Drawing.Point(49, 16);
            this.btnGrow.Name = "btnGrow";
            this.btnGrow.Size = new System.Drawing.Size(34, 30);
            this.btnGrow.TabIndex = 21;
            this.toolTip1.SetToolTip(this.btnGrow, "Fenster vergrößern");
            this.btnGrow.UseVisualStyleBackColor = true;
            this.btnGrow.Click += new System.EventHandler(this.btnGrow_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 13);
            this.label2.TabIndex = 22;
            this.label2.Text = "Größe anpassen";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnSlower);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.btnFaster);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(140, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(97, 51);
            this.panel3.TabIndex = 27;
            // 
            // btnSlower
            // 
            this.btnSlower.ImageIndex = 2;
            this.btnSlower.ImageList = this.imageList1;
            this.btnSlower.Location = new System.Drawing.Point(10, 16);
            this.btnSlower.Name = "btnSlower";
            this.btnSlower.Size = new System.Drawing.Size(36, 30);
            this.btnSlower.TabIndex = 23;
            this.toolTip1.SetToolTip(this.btnSlower, "Anzeige verlangsamen, die Daten werden langsamer übermittelt.");
            this.btnSlower.UseVisualStyleBackColor = true;
            this.btnSlower.Click += new System.EventHandler(this.btnSlower_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Geschwindigkeit";
            // 
            // btnFaster
            // 
            this.btnFaster.ImageIndex = 3;
            this.btnFaster.ImageList = this.imageList1;
            this.btnFaster.Location = new System.Drawing.Point(52, 16);
            this.btnFaster.Name = "btnFaster";
            this.btnFaster.Size = new System.Drawing.Size(36, 30);
            this.btnFaster.TabIndex = 24;
            this.toolTip1.SetToolTip(this.btnFaster, "Anzeige beschleunigen. Die Daten werden schneller übermittelt. Sollte es zu Übertragungsfehlern kommen, muss die Geschwindigkeit verlangsamt werden.");
            this.btnFaster.UseVisualStyleBackColor = true;
            this.btnFaster.Click += new System.EventHandler(this.btnFaster_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // frmOptTan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(237, 422);
            this.Controls.Add(this.panelText);
            this.Controls.Add(this.panelPic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptTan";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Optische TAN";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmOptTan_Load);
            this.SizeChanged += new System.EventHandler(this.frmOptTan_SizeChanged);
            this.panelPic.ResumeLayout(false);
            this.panelText.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panelSetup.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
