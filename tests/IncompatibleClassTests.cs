/*
 * Checks IncompatibleClass: the int overload of CheckIncompatible matches listed ids, the class
 * overload compares whole lists, and Describe joins id, name and ids into one text.
 */
using Xunit;

namespace A.Tests {
    public class IncompatibleClassTests {
        [Fact]
        public void AnIdIsIncompatibleOnlyWhenListed() {
            IncompatibleClass one = new IncompatibleClass(1, "one", new[] { 2, 3 });

            Assert.True(one.CheckIncompatible(3));
            Assert.False(one.CheckIncompatible(4));
            // A null list of ids matches no id.
            Assert.False(new IncompatibleClass(5, "five", null).CheckIncompatible(1));
        }

        [Fact]
        public void AnotherClassMatchesWhenItListsEveryIdOfThisOne() {
            IncompatibleClass one = new IncompatibleClass(1, "one", new[] { 2, 3 });

            // The extra 9 is ignored; a list of only 2 lacks 3 and fails.
            Assert.True(one.CheckIncompatible(new IncompatibleClass(4, "four", new[] { 3, 9, 2 })));
            Assert.False(one.CheckIncompatible(new IncompatibleClass(5, "five", new[] { 2 })));
        }

        [Fact]
        public void DescribeListsIdNameAndIncompatibleIds() {
            string line = ZD.B(357);

            // Each listed id is followed by the same text, and an empty list drops that whole
            // part.
            Assert.Equal(ZD.B(10597) + "1" + ZD.B(10606) + "one" + line + ZD.B(10623) + "2" + ZD.B(3581) + "3" + ZD.B(3581) + line,
                new IncompatibleClass(1, "one", new[] { 2, 3 }).Describe());
            Assert.Equal(ZD.B(10597) + "1" + ZD.B(10606) + "one" + line, new IncompatibleClass(1, "one", new int[0]).Describe());
        }
    }
}
