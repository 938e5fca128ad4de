using System;

using System.Windows.Forms;
using System.Reflection;
using System.IO;


namespace GalvoNo
{
    /// <summary>
    /// The main class of the program.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Exits with 1 when no argument is given.
            if (args.Length < 1)
            {
                return 1;
            }

            // License WebDAV Server
            if (string.CompareOrdinal(args[0], "license") == 0)
            {
                try
                {
                    // Resolve ITHit.WebDAV.Server.Wizard.dll.
                    AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(currentDomain_AssemblyResolve);

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    RunRegWizard();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                // Returns 0 even when an error was shown.
                return 0;
            }

            return 0;
        }


        /// <summary>
        /// When resolving the wizard component looks at the library in the program directory.
        /// </summary>
        static Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            if (args.Name.StartsWith("ITHit.WebDAV.Server.Wizard", StringComparison.InvariantCultureIgnoreCase))
            {
                // The escaped code base is turned into a local file path through Uri, so the DLL
                // is loaded from the folder of this program's assembly.
                return Assembly.LoadFrom(Path.Combine(
                    Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().EscapedCodeBase).LocalPath), "ITHit.WebDAV.Server.Wizard.dll"));
            }
            else
            {
                // Returning null leaves other unresolved assemblies to fail as they normally
                // would.
                return null;
            }
        }

        /// <summary>
        /// Kept in its own method so the wizard type is only resolved when this runs, after the
        /// AssemblyResolve handler is attached in Main.
        /// </summary>
        static void RunRegWizard()
        {
            ITHit.WebDAV.Server.Wizard5_7_3625_15.WebDavWizard.RegistrationRun();
        }


    }
}
