/*
 * Passes text through as given: E returns its argument unchanged.
 */
namespace A {
    internal static class CD {
        public static string E(string text) { return text; }
    }
}
