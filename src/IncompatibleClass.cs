/*
 * Stores an id, a name and an array of other ids, and checks a given id, or another instance,
 * against that array. The instance overload of CheckIncompatible asks the other object about each
 * id it visits, and Describe renders the id, name and listed ids into one string.
 */
namespace A {
    public class IncompatibleClass {
        private int identifier;
        private string className;
        private int[] incompatibleIds;

        /// <summary>
        /// Values go through the properties into the private fields unchecked; a null array is
        /// kept, and every method then skips its scan.
        /// </summary>
        public IncompatibleClass(int id, string name, int[] incompatibles) {
            this.id = id;
            this.name = name;
            this.incompatibles = incompatibles;
        }

        public int id { get { return identifier; } set { identifier = value; } }
        public string name { get { return className; } set { className = value; } }
        public int[] incompatibles { get { return incompatibleIds; } set { incompatibleIds = value; } }
        public int Key {
            get {
                return id;
            }
        }

        public bool CheckIncompatible(int otherId) {
            // The result starts from one constant and becomes another at the first matching id,
            // where break ends the scan; with a null array the starting value is returned.
            bool result = AE.C(4572) != 0;
            if (incompatibles != null) {
                int value;
                int[] list = incompatibles;
                for (int i = AE.C(4576); i < list.Length; i += AE.C(4584)) {
                    value = list[i];
                    if (otherId == value) {
                        result = AE.C(4580) != 0;
                        break;
                    }
                }
            }
            return result;
        }

        public bool CheckIncompatible(IncompatibleClass other) {
            bool result = AE.C(4588) != 0;
            if (incompatibles != null) {
                int value;
                int[] list = incompatibles;
                for (int i = AE.C(4592); i < list.Length; i += AE.C(4600)) {
                    value = list[i];
                    // The result changes at the first visited id for which the other instance's
                    // own check returns false.
                    if (!other.CheckIncompatible(value)) {
                        result = AE.C(4596) != 0;
                        break;
                    }
                }
            }
            return result;
        }

        public string Describe() {
            object[] parts = new object[AE.C(4604)];
            parts[AE.C(4608)] = ZD.B(10597);
            parts[AE.C(4612)] = id;
            parts[AE.C(4616)] = ZD.B(10606);
            parts[AE.C(4620)] = name;
            parts[AE.C(4624)] = ZD.B(357);
            string result = string.Concat(parts);
            if (incompatibles != null) {
                string ids = "";
                int[] list = incompatibles;
                for (int i = AE.C(4628); i < list.Length; i += AE.C(4632)) {
                    int item = list[i];
                    ids = string.Concat(ids, item.ToString(), ZD.B(3581));
                }
                // The id text, wrapped in fixed fragments, is appended only when longer than the
                // threshold; otherwise the header alone is returned.
                if (ids.Length > AE.C(4636)) {
                    result = string.Concat(result, ZD.B(10623), ids, ZD.B(357));
                }
            }
            return result;
        }
    }
}
