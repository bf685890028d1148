// Stand-in for the protector's text transform: the hidden texts pass through it unchanged.
namespace A {
    internal static class XC {
        public static string C(string text, string key) {
            return text;
        }
    }
}
