namespace A {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class AD {
        /// <summary>
        /// Created lazily on first use and not locked. A race between threads at worst builds a
        /// second manager.
        /// </summary>
        private static ResourceManager A;
        private static CultureInfo B;

        internal AD() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (null == A) {
                    ResourceManager base2 = new ResourceManager(ZD.B(11923), typeof(AD).Assembly);
                    A = base2;
                }
                return A;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return B;
            }
            set {
                B = value;
            }
        }

        /// <summary>
        /// Returns null if the resource is missing, and throws if the stored object is not an Icon.
        /// </summary>
        internal static Icon ApplicationIcon {
            get {
                object obj2 = ResourceManager.GetObject(ZD.B(11932), B);
                return (Icon)obj2;
            }
        }
    }
}
