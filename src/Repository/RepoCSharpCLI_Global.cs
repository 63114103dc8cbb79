/*
 * Program-wide values the views read with x:Static: the program name and version for window titles,
 * and the background brush of the dialog boxes.
 */
using System.Reflection;
using System.Windows.Media;

namespace PelteNia.Repository
{
    public static class RepoCSharpCLI_Global
    {
        public static readonly string CONSTString_ProgramVersion = "PelteNia V" + Assembly.GetExecutingAssembly().GetName().Version.ToString(3);

        public static readonly SolidColorBrush g_BrushBackground = new SolidColorBrush(Color.FromRgb(0x2D, 0x2D, 0x30));

        static RepoCSharpCLI_Global()
        {
            // Frozen so that windows on any thread may share it.
            g_BrushBackground.Freeze();
        }
    }
}
