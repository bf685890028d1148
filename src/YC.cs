/*
 * Sends a set of named fields to a URL over HTTP and turns failures into BB exceptions. doHTTPPost
 * puts the fields in the URL and retries on errors, while doHTTPRequest writes them as a
 * form-encoded body. The fields live in _httpHeaders: doHTTPPost replaces that dictionary and
 * doHTTPRequest merges into it, so an instance carries state from one call to the next. Both paths
 * build the request through createWebRequest, which sets a timeout, a user agent made from FC and
 * HU values, and one extra header. The constructor also sets the same user agent as a urlmon
 * session option for the process.
 */
namespace A {
    using System;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    internal class YC {
        #region DLL Imports
        [DllImport("urlmon.dll", CharSet = CharSet.Ansi)]
        private static extern int UrlMkSetSessionOption(int dwOption, String pBuffer, int dwBufferLength, int dwReserved);

        const int URLMON_OPTION_USERAGENT = 0x10000001;
        #endregion

        #region Private Variables
        internal const int MAXIMUM_TRIES_ALLOWED = 3;
        private const bool PROXY_SETTING = false;

        /// <summary>
        /// Counts retries made by doWebPost within one doHTTPPost call.
        /// </summary>
        private int _retryCount;
        #endregion

        #region Protected Variables
        /// <summary>
        /// Holds the field names and values used by both request paths. They are encoded into the
        /// URL or the request body, not sent as HTTP headers.
        /// </summary>
        protected Dictionary<string, string> _httpHeaders;
        /// <summary>
        /// Set by createWebRequest to the full URL last requested. Every BB error raised here
        /// reports it.
        /// </summary>
        protected string _httpURL;
        #endregion

        #region Protected Variables
        protected string _httpRequestContent = "";
        #endregion

        public YC() {
            initialize("");
        }
        public YC(string userAgent) {
            initialize(userAgent);
        }

        #region Private Methods
        private string appendUserAgentStrings {
            get {
                // The property is computed on every access, so initialize builds the string twice
                // and each request builds it again.
                string sWindowsVersion = FC.A();
                // A version string longer than 25 characters goes through the ZD.B(10748) format
                // first. A shorter one is inserted as is.
                if (sWindowsVersion.Length > 25) {
                    sWindowsVersion = string.Format(ZD.B(10748), sWindowsVersion);
                }
                string sFormat = ZD.B(10765);
                object[] userAgentValues = new object[5];
                userAgentValues[0] = HU.B();
                userAgentValues[1] = FC.E();
                userAgentValues[2] = FC.D();
                userAgentValues[3] = FC.A(false);
                userAgentValues[4] = sWindowsVersion;
                // The five values fill placeholders 0 to 4. A format that uses a higher index
                // makes Format throw FormatException.
                return string.Format(sFormat, userAgentValues);
            }
        }
        private void initialize(string userAgent) {
            _httpRequestContent = userAgent;
            // Starts empty. doHTTPPost later replaces it with the caller's dictionary.
            _httpHeaders = new Dictionary<string, string>();
            // The length comes from a second, separately built string and matches the buffer
            // because both calls produce the same text. The returned HRESULT is not checked, so
            // construction goes on whatever it is.
            UrlMkSetSessionOption(URLMON_OPTION_USERAGENT, appendUserAgentStrings, appendUserAgentStrings.Length, AE.C(4700));
        }

        /// <summary>
        /// Builds the query suffix. Only the first field gets the leading marker, the rest get the
        /// separator, and each value passes through WebUtility.UrlEncode. With no fields it returns an
        /// empty string, so the URL is left unchanged.
        /// </summary>
        private string returnPostData() {
            StringBuilder sbReturnHTTPData = new StringBuilder();
            bool bFirstLoop = true;

            if (_httpHeaders.Count > 0) {
                foreach (KeyValuePair<string, string> kvp in _httpHeaders) {
                    if (bFirstLoop) {
                        sbReturnHTTPData.Append(ZD.B(10832));
                        bFirstLoop = false;
                    } else {
                        sbReturnHTTPData.Append(ZD.B(10835));
                    }
                    // Keys are inserted as given. Only the values are URL-encoded.
                    sbReturnHTTPData.AppendFormat(ZD.B(10838), kvp.Key, WebUtility.UrlEncode(kvp.Value));
                }
            }
            return sbReturnHTTPData.ToString();
        }
        /// <summary>
        /// Same key and value layout as returnPostData but with no leading marker, encoded as ASCII
        /// for the request body. Characters outside ASCII become '?', so values depend on
        /// WebUtility.UrlEncode to make them ASCII-safe.
        /// </summary>
        private Byte[] returnPostDataBytes() {
            StringBuilder sbReturnHTTPData = new StringBuilder();
            bool bAppendSeparator = false;

            if (_httpHeaders.Count > 0) {
                foreach (KeyValuePair<string, string> kvp in _httpHeaders) {
                    if (bAppendSeparator) {
                        sbReturnHTTPData.Append(ZD.B(10835));
                    } else {
                        bAppendSeparator = true;
                    }
                    sbReturnHTTPData.AppendFormat(ZD.B(10838), kvp.Key, WebUtility.UrlEncode(kvp.Value));
                }
            }
            return Encoding.ASCII.GetBytes(sbReturnHTTPData.ToString());
        }

        private WebRequest createWebRequest(string url) {
            // The URL is stored before Create so that the catch blocks below can report it even
            // when parsing fails.
            _httpURL = url;
            WebRequest hRequest;

            // Any failure in this block becomes a BB, including the HttpWebRequest cast for a
            // scheme such as file: or ftp:. Only a malformed URL gets its own code and message.
            try {
                hRequest = WebRequest.Create(_httpURL);
                // 30000 ms, or 30 seconds, covering GetResponse and GetRequestStream.
                hRequest.Timeout = 30000;
                ((HttpWebRequest)hRequest).UserAgent = appendUserAgentStrings;

                // The header name comes from AE.C cast to HttpRequestHeader and its value from
                // FC.F(). If the header is restricted, Add throws and the general catch below
                // handles it.
                hRequest.Headers.Add((HttpRequestHeader)AE.C(4732), FC.F());
            } catch (UriFormatException) {
                throw new BB(ZD.B(1237), (AB)AE.C(4736), ZD.B(10853), _httpURL, AE.C(4740));
            } catch (Exception ex) {
                throw new BB(ZD.B(1237), (AB)AE.C(4744), ex.Message, _httpURL, AE.C(4748));
            }
            return hRequest;
        }
        /// <summary>
        /// Sends the fields in the URL. On a WebException it maps the status to an error, waits,
        /// and calls itself again until _retryCount reaches its limit. doHTTPPost resets
        /// _retryCount, so each call gets its own retries.
        /// </summary>
        private string doWebPost(string url) {
            string data = "";
            // This code is only used if a status reaches the default branch of the switch below,
            // which throws hr.
            AB hr = (AB)AE.C(4752);
            StreamReader responseReader = null;
            // The request is built outside the try, so a BB from createWebRequest, or a null field
            // dictionary failing in returnPostData, reaches the caller without retry.
            WebRequest hRequest = createWebRequest(url + returnPostData());

            try {
                try {
                    hRequest.Method = ZD.B(10868);

                    WebResponse hResponse = hRequest.GetResponse();
                    if (hResponse != null) {
                        responseReader = new StreamReader(hResponse.GetResponseStream());
                        // Reads the whole body as text, using StreamReader's default UTF-8 with
                        // byte-order-mark detection.
                        data = responseReader.ReadToEnd();
                    }
                } catch (WebException webex) {
                    // Appends the status to _httpURL; each retry starts again from url, so the
                    // reported URL carries the last attempt's status.
                    _httpURL = _httpURL + string.Format(ZD.B(10875), (int)webex.Status);
                    // Chooses hr by range: statuses up to AE.C(4756) and two exact values get
                    // specific codes, and any other status gets the code from AE.C(4792).
                    int statusCode = (int)webex.Status;
                    if (statusCode <= AE.C(4756)) {
                        if (statusCode == AE.C(4760)) {
                            hr = (AB)AE.C(4780);
                        } else if (statusCode == AE.C(4764)) {
                            hr = (AB)AE.C(4776);
                        } else {
                            hr = (AB)AE.C(4792);
                        }
                    } else if (statusCode == AE.C(4768)) {
                        hr = (AB)AE.C(4784);
                    } else if (statusCode == AE.C(4772)) {
                        hr = (AB)AE.C(4788);
                    } else {
                        hr = (AB)AE.C(4792);
                    }

                    BB httpError;
                    // One status value, and offsets 0, 1, 3 and 6 from AE.C(4800), each get their
                    // own retryable BB. For example, a status of AE.C(4800)+3 builds the case 3
                    // error and is retried. Any other status throws at once from the default
                    // branch, with no retry.
                    if (statusCode == AE.C(4796)) {
                        httpError = new BB("", (AB)AE.C(4816), ZD.B(10973), _httpURL, (int)webex.Status);
                    } else {
                        switch (statusCode - AE.C(4800)) {
                            case 0:
                                httpError = new BB("", (AB)AE.C(4808), ZD.B(10917), _httpURL, (int)webex.Status);
                                break;
                            case 1:
                                httpError = new BB("", (AB)AE.C(4804), ZD.B(10888), _httpURL, (int)webex.Status);
                                break;
                            case 3:
                                httpError = new BB("", (AB)AE.C(4812), ZD.B(10946), _httpURL, (int)webex.Status);
                                break;
                            case 6:
                                httpError = new BB("", (AB)AE.C(4820), ZD.B(11000), _httpURL, (int)webex.Status);
                                break;
                            default:
                                throw new BB("", hr, webex.Message, _httpURL, (int)webex.Status);
                        }
                    }

                    // When this limit is reached, httpError passes the outer catch with its
                    // own code.
                    if (_retryCount < AE.C(4824)) {
                        // Both the wait and the retry step are read from AE.C.
                        Thread.Sleep(AE.C(4828));
                        _retryCount += AE.C(4832);
                        // The retry rebuilds the whole request from url and the current fields,
                        // and its result becomes this call's result. Each level's finally closes
                        // only its own reader.
                        return doWebPost(url);
                    }
                    throw httpError;
                }
            } catch (BB) {
                // Rethrows a BB unchanged so that errors built above keep their codes and are not
                // wrapped again below.
                throw;
            } catch (Exception e) {
                // Anything else, such as an IOException while reading the body, is wrapped with
                // the fixed code from AE.C(4836).
                throw new BB("", (AB)AE.C(4836), e.Message, _httpURL, AE.C(4840));
            } finally {
                if (responseReader != null) {
                    responseReader.Close();
                }
            }
            // Empty when no response body was read.
            return data;
        }

        private string doWebRequest(string url) {
            StreamReader responseReader = null;
            Stream streamReaderRequest = null;
            AB hr = (AB)AE.C(4844);
            string data = "";
            Byte[] buffer = new Byte[1024];
            WebResponse hResponse = null;
            // Built outside the try, so a BB from createWebRequest skips the mapping below.
            WebRequest hRequest = createWebRequest(url);

            try {
                hRequest.Method = ZD.B(11094);
                hRequest.ContentType = ZD.B(11027);
                buffer = returnPostDataBytes();
                // HttpWebRequest needs ContentLength set before GetRequestStream, and the bytes
                // written must match it.
                hRequest.ContentLength = buffer.Length;
                streamReaderRequest = hRequest.GetRequestStream();
                streamReaderRequest.Write(buffer, 0, buffer.Length);
            } catch (WebException ex) {
                // Maps the status by its offset from AE.C(4856): offsets 0, 3 and 4 get their own
                // codes and anything else a general one. The message wraps the body as ASCII, so
                // it shows what was being sent.
                switch ((int)ex.Status - AE.C(4856)) {
                    case 0:
                        hr = (AB)AE.C(4860);
                        break;
                    case 3:
                        hr = (AB)AE.C(4864);
                        break;
                    case 4:
                        hr = (AB)AE.C(4868);
                        break;
                    default:
                        hr = (AB)AE.C(4872);
                        break;
                }
                throw new BB(ZD.B(1237), hr, ZD.B(11103) + Encoding.ASCII.GetString(buffer) + ZD.B(11114), _httpURL, (int)ex.Status);
            } catch (Exception) {
                // A failure that is not a WebException while sending keeps only the fixed code and
                // the URL, not its message.
                throw new BB(ZD.B(1237), (AB)AE.C(4876), "", _httpURL, AE.C(4880));
            } finally {
                // Closes the request stream on success and on failure, before GetResponse runs
                // below.
                if (streamReaderRequest != null) {
                    streamReaderRequest.Close();
                }
            }
            // A second try, so that send and receive failures get different codes. A WebException
            // here, including one from an HTTP error status, keeps only the WebExceptionStatus
            // number.
            try {
                hResponse = hRequest.GetResponse();
                if (hResponse != null) {
                    responseReader = new StreamReader(hResponse.GetResponseStream());
                    data = responseReader.ReadToEnd();
                }
            } catch (WebException ex) {
                throw new BB(ZD.B(1237), (AB)AE.C(4884), "", _httpURL, (int)ex.Status);
            } catch (Exception) {
                throw new BB(ZD.B(1237), (AB)AE.C(4888), "", _httpURL, AE.C(4892));
            } finally {
                if (hResponse != null) {
                    hResponse.Close();
                }
                if (responseReader != null) {
                    responseReader.Close();
                }
            }
            return data;
        }
        #endregion

        #region Public Methods
        public void addHTTPHeader(string headerType, string headerValue) {
            // Dictionary.Add throws ArgumentException on a repeated name, while doHTTPRequest
            // replaces instead. Fields added here are dropped by the next doHTTPPost, which
            // replaces the dictionary.
            _httpHeaders.Add(headerType, headerValue);
        }

        public string doHTTPPost(string url) {
            return doHTTPPost(url, new Dictionary<string, string>());
        }
        public string doHTTPPost(string url, Dictionary<string, string> headers) {
            // Keeps the caller's dictionary itself, so later changes by the caller, or
            // addHTTPHeader calls on this instance, alter that same dictionary.
            _httpHeaders = headers;
            _retryCount = 0;

            return doWebPost(url);
        }

        /// <summary>
        /// Adds each entry to the existing fields, replacing a field of the same name, so one
        /// instance can send the same fields again. It logs the URL and fields before sending, and
        /// the response is discarded.
        /// </summary>
        public void doHTTPRequest(string url, Dictionary<string, string> headers) {
            string sHTTPHeaders = "";
            // With null, only the fields already stored are sent.
            if (headers != null) {
                foreach (KeyValuePair<string, string> kvp in headers) {
                    _httpHeaders[kvp.Key] = kvp.Value;
                    // The log text uses the raw, unencoded values.
                    sHTTPHeaders += string.Format(ZD.B(11121), kvp.Key, kvp.Value);
                }
            }
            // ZC.Log is set in ZC.Main. Before that it is null and this call throws
            // NullReferenceException.
            ZC.Log.C(string.Format(ZD.B(11146), url, sHTTPHeaders));
            doWebRequest(url);
        }

        private string returnHTTPHeaderString2() {
            string sReturnHTTPData = "";
            foreach (KeyValuePair<string, string> kvp in _httpHeaders) {
                // Each field is written as key, ZD.B(11199), value, then ZD.B(1141), with no
                // encoding. The result is empty when there are no fields.
                sReturnHTTPData += string.Concat(kvp.Key, ZD.B(11199), kvp.Value) + ZD.B(1141);
            }
            return sReturnHTTPData;
        }
        #endregion
    }
}
