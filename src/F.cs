namespace A {
    using System;
    using System.IO;

    /// <summary>
    /// The log: lines appended to the file the log switch names, or to one in the temp folder.
    /// </summary>
    internal class F {
        public readonly string FileName;

        public F(string file) {
            FileName = file ?? Path.Combine(Path.GetTempPath(), "setup.log");
        }

        public void C(string text) {
            File.AppendAllText(FileName, text + Environment.NewLine);
        }
    }
}
