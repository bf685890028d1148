namespace A {
    using System;
    using System.IO;

    /// <summary>
    /// The log: lines appended to the file the log switch names, or to one in the temp folder.
    /// </summary>
    internal class F {
        public readonly string A;

        public F(string file) {
            A = file ?? Path.Combine(Path.GetTempPath(), "setup.log");
        }

        public void C(string text) {
            File.AppendAllText(A, text + Environment.NewLine);
        }
    }
}
