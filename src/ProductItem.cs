/*
 * Models a product tree in which each item holds an application name, an assembly, an optional
 * components string and optional child items that GetSubProduct searches by name. Every
 * constructor funnels into the four-argument one, which turns an empty child list into null, so
 * SubProducts is either null or non-empty.
 */
#pragma warning disable VSTHRD103

namespace ToolBoxCreator {
    public class ProductItem {
        private string assembly;
        private string appName;
        private ProductItem[] subProducts;
        private string components;
        /// <summary>
        /// No constructor sets FullPath, so it stays null until a caller assigns it.
        /// </summary>
        public string FullPath;
        public ProductItem(string appName, string assembly, params ProductItem[] subProducts) : this(appName, assembly, null, subProducts) { }
        public ProductItem(string appName, string assembly, string components, params ProductItem[] subProducts) {
            this.appName = appName;
            this.assembly = assembly;
            this.subProducts = subProducts;
            // An explicit null array also stays null, so GetSubProduct must check for null before
            // it loops.
            if(this.subProducts != null && this.subProducts.Length == 0) {
                this.subProducts = null;
            }
            this.components = components;
        }
        /// <summary>
        /// The empty array passed here becomes null in the main constructor.
        /// </summary>
        public ProductItem(string appName, string assembly) : this(appName, assembly, new ProductItem[0]) { }
        public ProductItem(string appName, string assembly, string components) : this(appName, assembly, components, new ProductItem[0]) { }
        public string AppName { get { return appName; } }
        public string Assembly { get { return assembly; } }
        public string Components { get { return components; } }
        public ProductItem[] SubProducts { get { return subProducts; } }
        public ProductItem GetSubProduct(string name) {
            if(SubProducts == null) return null;
            foreach(ProductItem p in SubProducts) {
                // String == compares ordinally and is case-sensitive; if several children share a
                // name, the first one in array order wins.
                if(p.AppName == name) return p;
            }
            return null;
        }
    }
}
