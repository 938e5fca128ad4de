using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace GalvoNo.Tests
{
    /// <summary>
    /// Runs GalvoNo's internal Program as built, through reflection.
    /// </summary>
    public class ProgramTests
    {
        static readonly Type Program = Assembly.Load("GalvoNo").GetType("GalvoNo.Program", true);

        static object Call(string name, params object[] args)
        {
            return Program.GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
        }

        [Fact]
        public void LicenseShowsTheWizardAndReturnsZero()
        {
            string title = null;
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    if (Application.OpenForms.Count > 0)
                    {
                        title = Application.OpenForms[0].Text;
                        Application.OpenForms[0].Close();
                    }
                };
                timer.Start();
                Assert.Equal(0, Call("Main", new object[] { new[] { "license" } }));
            }
            Assert.Equal("Registration Wizard", title);
        }

        [Fact]
        public void NoArgumentReturnsOneAndOtherCommandsZero()
        {
            Assert.Equal(1, Call("Main", new object[] { new string[0] }));
            Assert.Equal(0, Call("Main", new object[] { new[] { "install" } }));
        }
    }
}
