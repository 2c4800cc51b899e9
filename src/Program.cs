/*
 * Lists each installed Visual Studio instance through the setup COM objects and hands the creator
 * a key built from the instance's major version and ID, plus the add-or-remove mode and the named
 * products.
 */
using System;
using System.Collections;
using Microsoft.VisualStudio.Setup.Configuration;

namespace ToolBoxCreator {
    public class Program {
        public static void Main(string[] args) {
            if(args.Length == 0) {
                Console.WriteLine("Usage: ToolBoxCreator [/remove] ProductName...");
                return;
            }
            bool remove = false;
            ArrayList productNames = new ArrayList();
            foreach(string arg in args) {
                // "/remove" anywhere switches the mode for every product; each other argument
                // counts as a product name.
                if(arg == "/remove") remove = true;
                else productNames.Add(arg);
            }
            object setup = new SetupConfiguration();
            ISetupHelper helper = (ISetupHelper)setup;
            IEnumSetupInstances instances = ((ISetupConfiguration2)setup).EnumAllInstances();
            ISetupInstance[] fetched = new ISetupInstance[1];
            int count;
            while(true) {
                instances.Next(1, fetched, out count);
                // Instances are fetched one at a time, and a count of zero ends the enumeration.
                if(count == 0) break;
                ISetupInstance instance = fetched[0];
                Console.WriteLine(instance.GetDisplayName() + " " + instance.GetInstallationPath());
                // The packed version keeps the major part in its top 16 bits, so "17.8.34330.188"
                // gives 17 and the key "VisualStudio\17.0_<id>".
                ulong major = helper.ParseVersion(instance.GetInstallationVersion()) >> 48;
                new WinFormControlsCreator(@"VisualStudio\" + major + ".0_" + instance.GetInstanceId(), remove, productNames);
            }
        }
    }
}
