/*
 * Checks that a ProductItem finds a sub-product by exact name and gives null for an unknown name
 * or when it has none, and that a Platform gets its kind from its name alone.
 */
using System;
using Xunit;

namespace ToolBoxCreator.Tests {
    public class ProductTests {
        [Fact]
        public void GetSubProductFindsBySubProductName() {
            ProductItem editors = new ProductItem("XtraEditors", "DevExpress.XtraEditors");
            ProductItem product = new ProductItem("WinForms", "DevExpress.Win", editors, new ProductItem("XtraGrid", "DevExpress.XtraGrid"));
            Assert.Same(editors, product.GetSubProduct("XtraEditors"));
            Assert.Null(product.GetSubProduct("XtraCharts"));
            Assert.Null(new ProductItem("WinForms", "DevExpress.Win").GetSubProduct("XtraEditors"));
        }
        [Fact]
        public void PlatformKindIsSetOnlyByConstructor() {
            Platform platform = new Platform("WinForms", new[] { "XtraEditors" });
            Assert.True(platform.IsWin);
            Assert.False(platform.IsWeb || platform.IsWpf);
            // The setter throws, so the kind set by the constructor cannot be changed afterwards.
            Assert.Throws<Exception>(() => platform.TypeOfPlatform = PlatformType.Web);
        }
    }
}
