/*
 * Runs a script through the Windows Script Host program wscript.exe, with no console window. It
 * first checks that the script file exists. If the file is missing or the process fails to start,
 * it shows an error dialog in Spanish. Main does not wait for the script and returns right after
 * starting it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace TecniPosLauncher
{
    internal static class Program
    {
        /// <summary>
        /// Used both for the existence check and as the wscript argument.
        /// </summary>
        private const string RutaVbs = @"C:\TecniPos\iniciar.vbs";

        [STAThread]
        private static void Main()
        {
            // File.Exists also returns false when the path cannot be accessed, so such cases show
            // the same not-found message.
            if (!File.Exists(RutaVbs))
            {
                MessageBox.Show(
                    "No se encontró el archivo de inicio de TecniPos.\r\n\r\nRuta:\r\n" + RutaVbs,
                    "TecniPos",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = "wscript.exe";
                // The path is quoted so wscript receives it as a single argument even if the
                // folder is ever renamed to contain spaces.
                psi.Arguments = "\"" + RutaVbs + "\"";
                psi.UseShellExecute = false;
                // CreateNoWindow only takes effect because UseShellExecute is false.
                psi.CreateNoWindow = true;
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                psi.WorkingDirectory = @"C:\TecniPos";

                Process.Start(psi);
            }
            catch (Exception ex)
            {
                // Start failures, such as wscript.exe not being found, end here, and the exception
                // message is shown.
                MessageBox.Show(
                    "No se pudo iniciar TecniPos.\r\n\r\nDetalle:\r\n" + ex.Message,
                    "TecniPos",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
    }
}
