/*
 * Program entry point. It reads switches from the command line, exits when required identifiers
 * are missing, works out the server, report and log-upload URLs, and then runs the FB form. The
 * parsed settings stay in static fields for the whole run, and HandleError reads them later. Log
 * and the message table are created after the argument checks and before the form, and the error
 * paths rely on both. Failures are logged, reported through KD.I, and followed by a log upload
 * attempt, a message box and an exit code from AE.C. This covers P exceptions, other exceptions
 * and exceptions on the UI thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace A {
    internal static class ZC {
        private const string ApiHost = "http://api.setup-service.example";
        private const string InstallerPath = "/installer/";

        private static string _serverUrl;
        private static string _reportUrl;
        private static string _logUploadUrl;
        private static string _productId;
        private static string _partnerId;
        private static bool _optionFlag;
        private static string _extraOption;
        private static string _configId;
        private static string _logFile;
        /// <summary>
        /// Created in Main from _logFile and also written by YC.doHTTPRequest. It stays null until
        /// Main creates it.
        /// </summary>
        public static F Log;
        /// <summary>
        /// Read by HandleError to turn error codes into text.
        /// </summary>
        private static BD _messageTable;
        private static FB _mainForm;

        /// <summary>
        /// Sets the strings to empty so that the Length checks in Main never see null. _logFile is
        /// left null unless its switch is given.
        /// </summary>
        static ZC() {
            _serverUrl = "";
            _reportUrl = "";
            _logUploadUrl = "";
            _productId = "";
            _partnerId = "";
            _optionFlag = false;
            _extraOption = "";
            _configId = "";
            _mainForm = null;
        }

        [STAThread]
        private static void Main(string[] args) {
            XD.bh();
            string commandLine = "";

            // The runtime passes an empty array, not null, when there are no arguments. The loop
            // is then skipped and the checks below decide.
            if (args == null) {
                Environment.Exit(AE.C(4896));
            } else {
                // Walks backwards from the last argument. When a switch appears twice, the earlier
                // one is handled last and wins: for two product switches, index 1 sets _productId
                // and index 0 then overwrites it.
                int index = args.Length - 1;
                while (index >= 0) {
                    // Each test runs on its own, so an argument that matches two prefixes sets
                    // both values.
                    if (args[index].StartsWith(ZD.B(11206))) {
                        // Substring(4) strips a switch prefix that is assumed to be four characters
                        // long.
                        _productId = args[index].Substring(4);
                    }
                    if (args[index].StartsWith(ZD.B(11211))) {
                        _partnerId = args[index].Substring(4);
                    }
                    if (args[index].StartsWith(ZD.B(11216))) {
                        _serverUrl = args[index].Substring(4);
                    }
                    if (args[index].StartsWith(ZD.B(11221))) {
                        _logUploadUrl = args[index].Substring(4);
                    }
                    if (args[index].StartsWith(ZD.B(11226))) {
                        _reportUrl = args[index].Substring(4);
                    }
                    if (args[index].StartsWith(ZD.B(11231))) {
                        // The switch being present is enough. Any text after the prefix is
                        // ignored.
                        _optionFlag = true;
                    }
                    if (args[index].StartsWith(ZD.B(11238))) {
                        _extraOption = args[index].Substring(4);
                    }
                    if (args[index].StartsWith(ZD.B(11243))) {
                        _logFile = args[index].Substring(4);
                    }
                    if (args[index].StartsWith(ZD.B(11248))) {
                        _configId = args[index].Substring(4);
                    }
                    // commandLine collects every argument, matched or not, in reverse order, each
                    // followed by ZD.B(1141). For arguments a, b, c it holds c, b, a.
                    commandLine = commandLine + args[index--] + ZD.B(1141);
                }
            }
            // Needs a product id or a config id. The next check needs a partner id or a config id,
            // so a config id alone passes both.
            if (0 == _productId.Length) {
                if (0 == _configId.Length) {
                    Environment.Exit(AE.C(4948));
                }
            }
            if (0 == _partnerId.Length && 0 == _configId.Length) {
                Environment.Exit(AE.C(4952));
            }
            if (0 == _serverUrl.Length) {
                _serverUrl = ZD.B(11253);
            }
            // Adds the ZD.B(11304) prefix unless it is already there, using a culture-sensitive,
            // case-sensitive StartsWith.
            if (!_serverUrl.StartsWith(ZD.B(11304))) {
                _serverUrl = ZD.B(11304) + _serverUrl;
            }
            string urlFormat = ZD.B(11319);
            // Only four of the five slots are filled. Slot 4 stays null, which string.Format
            // renders as empty if the format uses it.
            object[] urlParts = new object[5];
            urlParts[0] = _serverUrl;
            urlParts[1] = ZD.B(11346);
            urlParts[2] = _partnerId;
            urlParts[3] = _productId;
            string baseUrl = string.Format(urlFormat, urlParts);
            // The defaults are built from baseUrl only when no switch gave a value. A given URL is
            // used as is, without the prefix check applied to the server URL.
            if (0 == _reportUrl.Length) {
                _reportUrl = string.Format(ZD.B(11369), baseUrl);
            }
            if (0 == _logUploadUrl.Length) {
                _logUploadUrl = string.Format(ZD.B(11390), baseUrl);
            }
            // Created only after the checks above, so the early Environment.Exit calls write
            // nothing to the log.
            _messageTable = new BD();
            // _logFile may still be null here.
            Log = new F(_logFile);
            Log.C(commandLine);
            try {
                // Both calls must run before any window is created, so they come before FB is
                // constructed.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                _mainForm = new FB(_optionFlag, _serverUrl, _productId, _partnerId, _reportUrl, _logUploadUrl, _extraOption, _configId);
                // Registered after the FB constructor, so exceptions thrown by that constructor
                // reach the catch blocks below instead of this handler.
                Application.ThreadException += new ThreadExceptionEventHandler(OnThreadException);
                Application.Run(_mainForm);
                // Runs after the form closes normally.
                Environment.Exit(AE.C(4980));
            } catch (P error) {
                HandleError(error.J.ToString(), error.Message, error);
                try {
                    KD.I(_logUploadUrl, _optionFlag);
                } catch (Exception) {
                }
                Environment.Exit(AE.C(4984));
            } catch (Exception ex) {
                // Other exceptions show their raw message rather than text from the message table.
                // Failures in the report and the upload are ignored, and the process then exits.
                MessageBox.Show(ex.Message + ZD.B(357), ZD.B(11409), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                try {
                    KD.I(AE.C(4996), CD.E(ex.Message));
                    KD.I(_logUploadUrl, _optionFlag);
                } catch { }
                Environment.Exit(AE.C(5000));
            }
        }
        private static void OnThreadException(object sender, ThreadExceptionEventArgs e) {
            // An exact type test: a subclass of P takes the general path, passing the message and
            // the stack trace.
            if (e.Exception.GetType() == typeof(P)) {
                P error = (P)e.Exception;
                HandleError(error.J.ToString(), error.Message, error);
                return;
            }
            HandleError(e.Exception.Message, e.Exception.StackTrace, e.Exception);
        }

        private static void HandleError(string code, string details, Exception exception) {
            string message;
            string logText;

            if (exception.GetType() == typeof(P)) {
                P error = (P)exception;
                int errorCode = error.J;

                // Maps error.J to a message-table key through nested offset switches. Codes up to
                // AE.C(5004) are tried against AE.C(5008), then AE.C(5012), then AE.C(5016). For
                // example, a J of AE.C(5012)+3 that misses the first switch gets ZD.B(11484). A
                // code that matches no case gets the ZD.B(2957) message.
                if (errorCode <= AE.C(5004)) {
                    switch (errorCode - AE.C(5008)) {
                        case 0:
                            message = _messageTable.GetMessage(ZD.B(11640));
                            break;
                        case 1:
                            message = _messageTable.GetMessage(ZD.B(11665));
                            break;
                        case 2:
                            message = _messageTable.GetMessage(ZD.B(11690));
                            break;
                        default:
                            switch (errorCode - AE.C(5012)) {
                                case 0:
                                    message = _messageTable.GetMessage(ZD.B(11771));
                                    break;
                                case 1:
                                    message = _messageTable.GetMessage(ZD.B(2957));
                                    break;
                                case 2:
                                    message = _messageTable.GetMessage(ZD.B(11442));
                                    break;
                                case 3:
                                    message = _messageTable.GetMessage(ZD.B(11484));
                                    break;
                                case 4:
                                    message = _messageTable.GetMessage(ZD.B(11463));
                                    break;
                                case 5:
                                    message = _messageTable.GetMessage(ZD.B(11505));
                                    break;
                                default:
                                    switch (errorCode - AE.C(5016)) {
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                            message = _messageTable.GetMessage(ZD.B(11796));
                                            break;
                                        default:
                                            message = _messageTable.GetMessage(ZD.B(2957));
                                            break;
                                    }
                                    break;
                            }
                            break;
                    }
                } else {
                    // Higher codes are tried against AE.C(5020), then AE.C(5024), then AE.C(5028).
                    // Every offset from 0 to 14 above AE.C(5024) is listed, so only codes outside
                    // that range reach the last switch.
                    switch (errorCode - AE.C(5020)) {
                        case 0:
                            message = _messageTable.GetMessage(ZD.B(11590));
                            break;
                        case 1:
                            message = _messageTable.GetMessage(ZD.B(11615));
                            break;
                        default:
                            switch (errorCode - AE.C(5024)) {
                                case 0:
                                    message = _messageTable.GetMessage(ZD.B(11565));
                                    break;
                                case 2:
                                    message = _messageTable.GetMessage(ZD.B(11536));
                                    break;
                                case 1:
                                case 3:
                                case 4:
                                case 5:
                                case 7:
                                case 8:
                                case 9:
                                case 14:
                                    message = _messageTable.GetMessage(ZD.B(11505));
                                    break;
                                case 6:
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                    message = _messageTable.GetMessage(ZD.B(2957));
                                    break;
                                default:
                                    switch (errorCode - AE.C(5028)) {
                                        case 0:
                                            message = _messageTable.GetMessage(ZD.B(11715));
                                            break;
                                        case 1:
                                            message = _messageTable.GetMessage(ZD.B(11742));
                                            break;
                                        default:
                                            message = _messageTable.GetMessage(ZD.B(2957));
                                            break;
                                    }
                                    break;
                            }
                            break;
                    }
                }
                // An empty L is filled with the product id before reporting. The change stays on
                // the exception object.
                if (0 == error.L.Length) {
                    error.L = _productId;
                }
                // The report goes to _reportUrl with the code, L, error.I() and the message joined
                // to the stack trace by ZD.B(357).
                KD.I(error.J, error.L, _reportUrl, error.I(), string.Concat(error.Message, ZD.B(357), error.StackTrace));
                object[] logParts = new object[6];
                logParts[0] = ZD.B(11819);
                logParts[1] = error.J;
                logParts[2] = ZD.B(11832);
                logParts[3] = error.I();
                logParts[4] = ZD.B(11853);
                logParts[5] = error.Message;
                logText = string.Concat(logParts);
            } else {
                // Exceptions other than P are reported with a fixed code from AE.C(5060) and KC.EB
                // in place of L. They always show the ZD.B(11796) message.
                KD.I(AE.C(5060), KC.EB, _reportUrl, exception.Message, exception.StackTrace);
                message = _messageTable.GetMessage(ZD.B(11796));
                string[] logParts = new string[5];
                logParts[0] = ZD.B(11876);
                logParts[1] = exception.Message;
                logParts[2] = ZD.B(11899);
                logParts[3] = exception.StackTrace;
                logParts[4] = ZD.B(357);
                logText = string.Concat(logParts);
            }
            // Logging comes after the report, so it runs only if KD.I above returned.
            Log.C(logText);
            Log.C(ZD.B(11918) + message);
            try {
                // Upload failures are swallowed so that the message box and the exit still happen.
                KD.I(_logUploadUrl, _optionFlag);
            } catch (Exception) {
            }
            // The box blocks until the user closes it. The exit that follows means HandleError
            // never returns to its caller.
            MessageBox.Show(message, ZD.B(2519), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            Environment.Exit(AE.C(5100));
        }
    }
}
