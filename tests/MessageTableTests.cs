/*
 * Checks BD's message table: its defaults and aliases as loaded, the fallback for an unknown key,
 * and how SetMessages rewrites and adds entries.
 */
using System.Collections.Generic;
using Xunit;

namespace A.Tests {
    public class MessageTableTests {
        [Fact]
        public void DefaultsAndAliasesAreLoaded() {
            BD table = new BD();

            // The expected default is the stored text passed through XC.C with its key.
            Assert.Equal(XC.C(ZD.B(11966), ZD.B(17700)), table.GetMessage(ZD.B(11937)));
            // An alias of an alias gets the first source's text only when set after it.
            Assert.Equal(table.GetMessage(ZD.B(16025)), table.GetMessage(ZD.B(11484)));
            Assert.Equal(table.GetMessage(ZD.B(16867)) + table.GetMessage(ZD.B(14953)), table.GetMessage(ZD.B(11590)));
        }

        [Fact]
        public void UnknownKeyReturnsTheKey() {
            // A missing key comes back as itself rather than as null or an error.
            Assert.Equal("no such key", new BD().GetMessage("no such key"));
        }

        [Fact]
        public void SetMessagesReplacesTheMarkerAndOverwritesOrAdds() {
            BD table = new BD();

            table.SetMessages(new Dictionary<string, object> {
                { ZD.B(11937), "first" + ZD.B(17896) + "second" },
                { "new key", 42 }
            });

            Assert.Equal("first" + ZD.B(357) + "second", table.GetMessage(ZD.B(11937)));
            // A value that is not a string is stored as its text, so 42 reads back as "42".
            Assert.Equal("42", table.GetMessage("new key"));
        }
    }
}
