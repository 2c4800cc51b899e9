// Stand-in for Visual Studio's Setup Configuration COM server (the SetupConfiguration class), compiled
// off Windows in place of src/HelperCode/SetupConfiguration.cs: COM activation and
// Visual Studio's installer exist only on Windows. It lists the instances written one a line as
// instanceId|installationVersion|installationPath|displayName in the file that VS_SETUP_INSTANCES names.
using System;
using System.IO;

namespace Microsoft.VisualStudio.Setup.Configuration {
    public class SetupConfiguration : ISetupConfiguration2, ISetupHelper {
        public void Empty1() { }
        public void Empty2() { }
        public void Empty3() { }
        public IEnumSetupInstances EnumAllInstances() {
            string file = Environment.GetEnvironmentVariable("VS_SETUP_INSTANCES");
            string[] lines = file != null && File.Exists(file) ? File.ReadAllLines(file) : new string[0];
            return new Instances(Array.ConvertAll(Array.FindAll(lines, line => line.Trim().Length > 0), line => new Instance(line.Split('|'))));
        }
        public ulong ParseVersion(string version) {
            string[] parts = version.Split('.');
            ulong result = 0;
            for(int i = 0; i < 4; i++)
                result = (result << 16) | (i < parts.Length ? ushort.Parse(parts[i]) : 0UL);
            return result;
        }
        class Instances : IEnumSetupInstances {
            private Instance[] instances;
            private int position;
            public Instances(Instance[] instances) { this.instances = instances; }
            public void Next(int celt, ISetupInstance[] rgelt, out int pceltFetched) {
                pceltFetched = 0;
                while(pceltFetched < celt && position < instances.Length)
                    rgelt[pceltFetched++] = instances[position++];
            }
        }
        class Instance : ISetupInstance {
            private string[] fields;
            public Instance(string[] fields) { this.fields = fields; }
            public string GetInstanceId() { return fields[0]; }
            public void Empty1() { }
            public void Empty2() { }
            public string GetInstallationPath() { return fields[2]; }
            public string GetInstallationVersion() { return fields[1]; }
            /// <summary>
            /// This stub ignores lcid. The real instance returns the display name localized for
            /// that locale.
            /// </summary>
            public string GetDisplayName(int lcid = 0) { return fields[3]; }
        }
    }
}
