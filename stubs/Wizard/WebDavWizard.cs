// Stand-in for the registration wizard assembly that GalvoNo loads from its own folder.
// It only shows a window; it takes, checks and writes no licence.
using System.Windows.Forms;

namespace ITHit.WebDAV.Server.Wizard5_7_3625_15
{
    /// <summary>
    /// The wizard's entry point, as GalvoNo calls it.
    /// </summary>
    public static class WebDavWizard
    {
        /// <summary>
        /// Shows the stand-in's window and returns when it is closed.
        /// </summary>
        public static void RegistrationRun()
        {
            using (Form form = new Form { Text = "Registration Wizard" })
            {
                form.Controls.Add(new Label { Text = "This stand-in registers no licence.", Dock = DockStyle.Fill });
                form.ShowDialog();
            }
        }
    }
}
