// Stand-in for the hidden-string store, whose data is not in this project: each id gives four
// lowercase hex characters, distinct for each id and beginning with a letter. No texts, no decoder.
namespace A {
    internal static class ZD {
        public static string B(int id) {
            return (0xA000 + id).ToString("x4");
        }
    }
}
