// Stand-in for the protector's start-up call: there is no protector here, so nothing starts.
namespace A {
    internal static class XD {
        public static void bh() {
        }
    }
}
