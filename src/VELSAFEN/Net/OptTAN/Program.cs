/*
 * Builds the flicker window for one challenge: the hex HHD_UC and segment version come from the
 * arguments and become the flicker code, which is shown until the window closes.
 */
using System;
using System.Windows.Forms;

using de.minezo.j2hbci.util;

namespace VELSAFEN.Net.OptTAN
{
    /// <summary>
    /// The start: OptTan.exe &lt;HHD_UC in hex&gt; &lt;segment version&gt;.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            J2HBCIOpticalTanParameterData aData = new J2HBCIOpticalTanParameterData();
            aData.initFromHexHHDUC(args[0], Convert.ToInt32(args[1]));

            frmOptTan aForm = new frmOptTan();
            aForm.SetCode(aData.OptTanCode);
            Application.Run(aForm);
        }
    }
}
