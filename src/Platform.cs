/*
 * Holds a platform's name, the product names it covers and a Win, Web or Wpf type; the
 * constructors set all three and no member changes them afterwards.
 */
using System;

#pragma warning disable VSTHRD103

namespace ToolBoxCreator {
    public class Platform {
        private string toolBoxPageName;
        private string[] productNames;
        private string platformName;
        private PlatformType type;
        /// <summary>
        /// Callers that give no type get PlatformType.Win.
        /// </summary>
        public Platform(string platformName, string[] productNames) : this(platformName, productNames, PlatformType.Win) { }
        public Platform(string platformName, string[] productNames, PlatformType type) {
            this.type = type;
            this.platformName = platformName;
            this.productNames = productNames;
        }
        /// <summary>
        /// If the type holds a value outside the enum, none of these three flags is true.
        /// </summary>
        public bool IsWin { get { return type == PlatformType.Win; } }
        public bool IsWeb { get { return type == PlatformType.Web; } }
        public bool IsWpf { get { return type == PlatformType.Wpf; } }
        public string PlatformName { get { return platformName; } }
        /// <summary>
        /// Returns the stored array itself, so a caller that edits its elements changes this
        /// platform's list.
        /// </summary>
        public string[] ProductNames { get { return productNames; } }
        public PlatformType TypeOfPlatform {
            get { return type; }
            // Always throws, so the type stays what the constructor set.
            set { throw new Exception("Use constructor to set type of platform"); }
        }
    }
    public enum PlatformType {
        Win = 0,
        Web = 1,
        Wpf = 2
    }
}
