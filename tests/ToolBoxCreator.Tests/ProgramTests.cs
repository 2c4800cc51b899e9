/*
 * Runs Main as a user would against a temporary folder that lists two Visual Studio instances,
 * only one with a settings folder, then reads the resulting XML and backup to check repeated
 * adding, removal and the no-argument case.
 */
using System;
using System.IO;
using Xunit;

namespace ToolBoxCreator.Tests {
    // Runs the start as a user does: Visual Studio's instances come from the stand-in's VS_SETUP_INSTANCES file,
    // and the settings folders lie beside XDG_CONFIG_HOME, since the code joins its path with backslashes.
    public class ProgramTests : IDisposable {
        /// <summary>
        /// Each test gets a fresh root, which Dispose deletes with everything written under it.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly string config;
        public ProgramTests() {
            config = Path.Combine(root, "config");
            Directory.CreateDirectory(config);
            // Only this instance gets a settings folder.
            Directory.CreateDirectory(config + @"\Microsoft\VisualStudio\17.0_one");
            // The first line maps to "17.0_one". The second maps to "16.0_two", which has no
            // folder.
            File.WriteAllText(Path.Combine(root, "instances.txt"), "one|17.8.34330.188|C:\\VS\\2022|Visual Studio 2022\ntwo|16.11.34.1|C:\\VS\\2019|Visual Studio 2019\n");
            Environment.SetEnvironmentVariable("VS_SETUP_INSTANCES", Path.Combine(root, "instances.txt"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        }
        public void Dispose() { Directory.Delete(root, true); }
        string Settings(string name) { return File.ReadAllText(config + @"\Microsoft\VisualStudio\17.0_one\DataBindingSetting\" + name); }

        [Fact]
        public void AddsNamedProductEditorsToInstanceWithSettingsFolder() {
            Program.Main(new[] { "XtraEditors" });
            Program.Main(new[] { "XtraEditors" });
            string xml = Settings("WinFormControls.xml");
            Assert.Contains("System.Windows.Forms.TextBox", xml);
            // Two pieces from the split mean TextEdit appears exactly once, so the second run did
            // not add it again.
            Assert.Equal(2, xml.Split("DevExpress.XtraEditors.TextEdit").Length);
            Assert.DoesNotContain("DevExpress.XtraRichEdit", xml);
            // The backup already holds TextEdit, so it was written after the first run had added
            // it.
            Assert.Contains("DevExpress.XtraEditors.TextEdit", Settings("WinFormControls.bak"));
            // No entry for the second instance appears, so an instance without a settings folder
            // is left alone.
            Assert.DoesNotContain(Directory.GetFileSystemEntries(root), entry => entry.Contains("_two"));
        }
        [Fact]
        public void RemoveTakesOutOnlyDevExpressEditors() {
            Program.Main(new[] { "XtraEditors", "XtraRichEdit" });
            Program.Main(new[] { "/remove", "XtraEditors" });
            string xml = Settings("WinFormControls.xml");
            // XtraRichEdit was not named for removal, yet no DevExpress entry may remain, while
            // the standard controls stay.
            Assert.DoesNotContain("DevExpress", xml);
            Assert.Contains("System.Windows.Forms.TextBox", xml);
            Assert.Contains("System.Windows.Forms.CheckBox", xml);
        }
        [Fact]
        public void NoArgumentsChangesNothing() {
            Program.Main(new string[0]);
            // The folder made by the constructor must be the only entry for this instance, so no
            // settings file was written.
            Assert.Single(Directory.GetFileSystemEntries(root), entry => entry.Contains("17.0_one"));
        }
    }
}
