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

        static MethodInfo Method(string name)
        {
            return Program.GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic);
        }

        static object Main(params string[] args)
        {
            // The array is wrapped in an object array so it reaches Main as its single string[]
            // parameter instead of being spread into separate arguments.
            return Method("Main").Invoke(null, new object[] { args });
        }

        [Fact]
        public void LicenseShowsTheWizardAndReturnsZero()
        {
            string title = null;
            // A Forms timer ticks on the wizard's own message loop, so it can read and close the
            // form while Main("license") is still showing it; without it the call would not
            // return.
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
                Assert.Equal(0, Main("license"));
            }
            Assert.Equal("Registration Wizard", title);
        }

        [Fact]
        public void NoArgumentReturnsOneAndOtherCommandsZero()
        {
            Assert.Equal(1, Main());
            Assert.Equal(0, Main("install"));
        }

        [Fact]
        public void ResolveHandlerLoadsTheWizardFromTheProgramFolder()
        {
            // DynamicInvoke calls the handler from the core library, as the runtime does.
            Delegate handler = Delegate.CreateDelegate(typeof(ResolveEventHandler), Method("currentDomain_AssemblyResolve"));
            Assembly wizard = (Assembly)handler.DynamicInvoke(AppDomain.CurrentDomain, new ResolveEventArgs("ITHit.WebDAV.Server.Wizard, Version=1.0.0.0"));
            Assert.Equal(new Uri(new Uri(Program.Assembly.CodeBase), "ITHit.WebDAV.Server.Wizard.dll"), new Uri(wizard.CodeBase));
            // Any other assembly name must give null, leaving it unresolved by this handler.
            Assert.Null(handler.DynamicInvoke(AppDomain.CurrentDomain, new ResolveEventArgs("Other")));
        }
    }
}
