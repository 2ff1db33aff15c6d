namespace WindowsFormsApplication1.Properties {
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the bitmaps in Resources.resx.
    /// </summary>
    internal class Resources {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new ResourceManager("WindowsFormsApplication1.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap cancle {
            get { return (Bitmap)ResourceManager.GetObject("cancle", Culture); }
        }

        internal static Bitmap explorer {
            get { return (Bitmap)ResourceManager.GetObject("explorer", Culture); }
        }

        internal static Bitmap ok {
            get { return (Bitmap)ResourceManager.GetObject("ok", Culture); }
        }

        internal static Bitmap usb {
            get { return (Bitmap)ResourceManager.GetObject("usb", Culture); }
        }
    }
}
