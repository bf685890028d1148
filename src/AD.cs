/*
 * Loads a resource set from this assembly, whose name comes from ZD.B, and exposes one icon from
 * it. The ResourceManager is created on first use and cached, and every lookup is passed the
 * Culture value.
 */
namespace A {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class AD {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal AD() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (null == resourceMan) {
                    resourceMan = new ResourceManager(ZD.B(11923), typeof(AD).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static Icon ApplicationIcon {
            get {
                // A null Culture, the default until it is set, makes GetObject use the current UI
                // culture. The result is cast straight to Icon.
                return (Icon)ResourceManager.GetObject(ZD.B(11932), resourceCulture);
            }
        }
    }
}
