/*
 * Works out a reachable base address by probing candidate URLs in parallel, then uses it to build
 * service endpoints and to make text HTTP requests. Endpoint properties look up a key in a table
 * that LoadUrl fills once. Keys flagged for ssl are prefixed with ResolvedBaseUrl, which
 * TestResult sets from the scheme and host of a probe whose response contains a marker. All state
 * is static and shared by callers and probe threads. HttpGet and HttpPost return error text
 * instead of throwing, and the image list, version check and server time helpers are built on
 * them.
 */
using System;
using System.Diagnostics;
using System.Net.Security;
using System.Drawing;
using System.Net;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
namespace IIS7
{
    public class NetHelper
    {
        public const string ConnectionError = "^connectError^";
        /// <summary>
        /// Maps config keys to values. get_api_url fills it lazily when it is empty, and LoadUrl
        /// never replaces a key that is already present, so the first value read for a key wins.
        /// </summary>
        private static Dictionary<string, string> urlList = new Dictionary<string, string>();
        /// <summary>
        /// Separates key from value in the config text. LoadUrl splits on each of its characters,
        /// not on the whole string, and TestResult also uses it in console output.
        /// </summary>
        private static string splitstr_1 = GetString(30138);
        /// <summary>
        /// Candidate URLs for probing. Callers in this class add the defaults only when the list is
        /// empty, so entries added by other code are kept and the defaults are not appended twice.
        /// </summary>
        public static List<string> ProbeUrls = new List<string>();
        /// <summary>
        /// Set while a TestResult round is running, so a second caller waits for that round instead
        /// of starting its own set of workers.
        /// </summary>
        public static bool IsProbing = false;
        /// <summary>
        /// Empty until a probe succeeds. It then holds only scheme, the 35674 separator and host,
        /// so any path, query or port of the probe URL is not kept.
        /// </summary>
        public static string ResolvedBaseUrl = "";

        /// <summary>
        /// Every literal text in this class comes from the string table by numeric id.
        /// </summary>
        internal static string GetString(int id)
        {
            return StringTable.StringLookup.GetText2(id);
        }

        protected static void AddDefaultTestUrl()
        {
            ProbeUrls.Add(GetString(34292));
            ProbeUrls.Add(GetString(34388));
            ProbeUrls.Add(GetString(34484));
            ProbeUrls.Add(GetString(34580));
            ProbeUrls.Add(GetString(34676));
            ProbeUrls.Add(GetString(34772));
            ProbeUrls.Add(GetString(34868));
            ProbeUrls.Add(GetString(34964));
        }
        /// <summary>
        /// Each endpoint property resolves one config key. The ssl argument decides whether the
        /// value is prefixed with ResolvedBaseUrl (login and update address) or returned as stored
        /// (the rest).
        /// </summary>
        public static string url_Reg { get => get_api_url(GetString(35060), false); }
        public static string url_home { get => get_api_url(GetString(35078), false); }
        public static string url_Exe { get => get_api_url(GetString(35098), false); }
        public static string url_Login { get => get_api_url(GetString(35116), true); }
        public static string url_Advice { get => get_api_url(GetString(35138), false); }
        public static string UpdateUriAddress { get => get_api_url(GetString(35162), true); }
        /// <summary>
        /// With ssl set, it may block: it starts a probe if no base is resolved and then polls
        /// ResolvedBaseUrl, because probe workers can finish after TestResult has already returned.
        /// </summary>
        private static string get_api_url(string key, bool ssl = true)
        {
            // Lazy load on first use, so the first endpoint property read fills urlList for all
            // later reads.
            if (urlList.Count < 1) LoadUrl();
            string ret = "";
            string value;
            if (urlList.TryGetValue(key, out value) && value != null)
            {
                if (ssl)
                {
                    // Only an empty base triggers a probe. Once any probe has succeeded, later
                    // calls reuse the cached base without checking it again.
                    if (ResolvedBaseUrl == "")
                    {
                        if (ProbeUrls.Count < 1) AddDefaultTestUrl();
                        TestResult(null, "");
                    }
                    // Polls every 50 ms. triesLeft goes from 100 down and breaks at -1, so the
                    // wait is at most 101 sleeps, about 5 s.
                    int triesLeft = 100;
                    while (ResolvedBaseUrl == "")
                    {
                        Thread.Sleep(50);
                        triesLeft--;
                        if (triesLeft < 0) break;
                    }
                    // If the wait ran out, ResolvedBaseUrl is still empty and the caller gets the
                    // bare stored value with no base in front.
                    ret = ResolvedBaseUrl + value;
                }
                else
                    ret = value;
            }
            else
                ret = "";
            // A missing key, or one stored with a null value, gives an empty string, whatever ssl
            // was.
            return ret;
        }
        /// <summary>
        /// Builds six key/value pairs, each joined by splitstr_1. The first key is the same table
        /// entry url_Reg looks up, so that property finds its value here.
        /// </summary>
        private static string GetConfigText()
        {
            string urlConfig = GetString(35060) + splitstr_1 + GetString(35198);
            urlConfig = urlConfig + GetString(35288) + splitstr_1 + GetString(35312);
            urlConfig = urlConfig + GetString(35356) + splitstr_1 + GetString(35382);
            urlConfig = urlConfig + GetString(35436) + splitstr_1 + GetString(32854);
            urlConfig = urlConfig + GetString(35476) + splitstr_1 + GetString(35516);
            urlConfig = urlConfig + GetString(35568) + splitstr_1 + GetString(35596);
            return urlConfig;
        }
        public static void LoadUrl()
        {
            // RemoveEmptyEntries drops empty pieces, for example ones left by adjacent separator
            // characters.
            string[] apilist = GetConfigText().Split(GetString(3598).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string apistr in apilist)
            {
                // Without RemoveEmptyEntries, pieces after index 1 are ignored, so a value that
                // contains a separator character is cut at that character.
                string[] urlstr = apistr.Split(splitstr_1.ToCharArray());
                // Skips text that has no key/value separator.
                if (urlstr.Length < 2) continue;
                if (!urlList.ContainsKey(urlstr[0]))
                    urlList.Add(urlstr[0], urlstr[1]);
            }
        }
        /// <summary>
        /// Starts a probe round and then waits up to about 5 s (51 sleeps of 100 ms). TestResult
        /// can return after about 2.7 s while workers are still running, and a worker that succeeds
        /// later still sets ResolvedBaseUrl.
        /// </summary>
        public static void WaitForBaseUrl()
        {
            if (ProbeUrls.Count < 1) AddDefaultTestUrl();
            TestResult(null, "");
            int i = 50;
            while (ResolvedBaseUrl == "")
            {
                Thread.Sleep(100);
                i--;
                if (i < 0) break;
            }
        }
        /// <summary>
        /// Probes each URL on its own background thread and returns the base URL resolved so far.
        /// That may be empty if no probe succeeded within the wait.
        /// </summary>
        public static string TestResult(List<string> probeUrls = null, string marker = "")
        {
            // An empty marker means the default marker text from the table is used.
            if (marker == "")
            {
                marker = GetString(35652);
            }
            // A null list means the shared ProbeUrls is probed, which callers fill with defaults
            // beforehand.
            if (probeUrls == null) probeUrls = ProbeUrls;

            // Starting at Int32.MaxValue ensures that the first measured success is always lower
            // and is recorded.
            double bestLatencyMs = Int32.MaxValue;
            string foundUrl = "";
            int activeThreads = 0;
            // When a round is already running, this call starts no workers. It polls up to 15
            // times at 300 ms (4.5 s) and returns whatever base is resolved by then, possibly
            // empty.
            if (IsProbing)
            {
                int i = 0;
                while (ResolvedBaseUrl == "" && i < 15)
                {
                    i++;
                    Thread.Sleep(300);
                }
                Console.WriteLine(ResolvedBaseUrl);
                return ResolvedBaseUrl;
            }
            IsProbing = true;
            activeThreads = 0;
            // Each worker probes one URL up to 4 times and stops at the first response that
            // contains the marker text. The first worker to succeed sets foundUrl and
            // ResolvedBaseUrl. A later success replaces ResolvedBaseUrl only if its own attempt
            // was faster. The timing covers only the successful attempt, not earlier failed tries.
            ParameterizedThreadStart probeWorker = probeUrl =>
            {
                // foundUrl, bestLatencyMs and activeThreads are locals captured by this lambda, so
                // all worker threads of one round share them.
                int attempt = 0;
                try
                {
                    while (true)
                    {
                        attempt++;
                        Stopwatch watch = new Stopwatch();
                        watch.Start();
                        // HttpGet reports failures as prefixed error text instead of throwing, so
                        // a failed request becomes an attempt whose text lacks the marker and
                        // counts toward the limit of four.
                        string response = HttpGet(probeUrl.ToString());
                        Console.WriteLine(response);
                        if (response.Contains(marker))
                        {
                            watch.Stop();
                            double elapsed = watch.Elapsed.TotalMilliseconds;
                            // An empty foundUrl means no worker of this round has succeeded yet.
                            if (foundUrl == "")
                            {
                                if (bestLatencyMs > elapsed)
                                {
                                    bestLatencyMs = elapsed;
                                }
                                foundUrl = probeUrl.ToString();
                                Uri first = new Uri(probeUrl.ToString());
                                // The base keeps only scheme, the 35674 separator and host. For
                                // example, a probe URL with a path and port is reduced to scheme
                                // plus host.
                                ResolvedBaseUrl = first.Scheme + GetString(35674) + first.Host;
                                Console.WriteLine(ResolvedBaseUrl + splitstr_1 + bestLatencyMs.ToString());
                                Console.WriteLine("");
                            }
                            else if (bestLatencyMs > elapsed)
                            {
                                bestLatencyMs = elapsed;
                                Uri faster = new Uri(probeUrl.ToString());
                                ResolvedBaseUrl = faster.Scheme + GetString(35674) + faster.Host;
                                Console.WriteLine(probeUrl.ToString());
                                Console.WriteLine("");
                            }
                            break;
                        }
                        // Four attempts at most. Attempts follow each other with no delay between
                        // them.
                        if (attempt >= 4) break;
                    }
                }
                catch { }
                // Decrementing lets the waiting loop below see that all workers are done. A worker
                // that throws, for example on a malformed URL in new Uri, still reaches this line
                // because the exception is caught.
                Interlocked.Decrement(ref activeThreads);
            };
            try
            {
                foreach (string url in probeUrls)
                {
                    // The count is raised before the thread starts, so the waiting loop cannot see
                    // zero before a worker that has not begun yet.
                    Interlocked.Increment(ref activeThreads);
                    Thread worker = new Thread(probeWorker);
                    worker.IsBackground = true;
                    worker.Start(url);
                }
            }
            catch { };

            // Stops waiting when all workers have finished, when one has succeeded, or after 9
            // sleeps of 300 ms (2.7 s). Workers still running after that keep going in the
            // background.
            int r = 0;
            while (activeThreads > 0 && foundUrl == "")
            {
                r++;
                if (r < 10) Thread.Sleep(300); else break;
            }
            // Sets ResolvedBaseUrl again from foundUrl's scheme and host when this round found a
            // URL.
            if (foundUrl != "")
            {
                try
                {
                    Uri found = new Uri(foundUrl);
                    ResolvedBaseUrl = found.Scheme + GetString(35674) + found.Host;
                }
                catch { }
            }
            // Clears the flag even though workers may still be running. Those background threads
            // can still update ResolvedBaseUrl after this returns.
            IsProbing = false;
            return ResolvedBaseUrl;
        }

        /// <summary>
        /// First checks the whole text against the table pattern. After splitting on dots it
        /// accepts four or six parts and range-checks only the first four. For example, four
        /// numeric parts under 256 give true, while a first part of 300 gives false.
        /// </summary>
        public static bool IsCorrectIP(string ip)
        {
            bool bval = Regex.IsMatch(ip, GetString(35684));
            if (bval)
            {
                string[] strArray = ip.Split(new char[] { '.' });
                if (strArray.Length == 4 || strArray.Length == 6)
                {
                    bval = (int.Parse(strArray[0]) < 256) && ((int.Parse(strArray[1]) < 256) && ((int.Parse(strArray[2]) < 256) && (int.Parse(strArray[3]) < 0x100)));
                }
                else
                {
                    bval = false;
                }
            }
            else
            {
                bval = false;
            }
            return bval;
        }
        /// <summary>
        /// control below 1 is raised to 1. Only control == 1, or an empty cached base, forces a new
        /// probe. The default of 10 returns the cached base.
        /// </summary>
        public static string get_FastUrl(int control = 10)
        {
            if (control < 1) control = 1;
            string v = "";
            try
            {
                if (ProbeUrls.Count < 1) AddDefaultTestUrl();
                v = ResolvedBaseUrl;
                if (control == 1 || v == "")
                {
                    TestResult(ProbeUrls, "");
                    v = ResolvedBaseUrl;
                }
                return v;
            }
            catch (Exception ex)
            {
                // Failures are logged and reported to the caller as an empty string.
                AppGlobals.AppendAppLog(GetString(35780) + ex.Message + GetString(29894), true);
                return "";
            }
        }
        /// <summary>
        /// Request and read failures are not thrown. They come back as the error prefix plus the
        /// exception message, so callers test the returned text, e.g. the probe's Contains(marker)
        /// check.
        /// </summary>
        public static string HttpGet(string baseUri)
        {
            HttpWebRequest request = null;
            string characterSet = "";
            string result = "";
            string htmlSource;
            try
            {
                // Sets a process-wide limit, so it affects every later request in the process, not
                // only this one.
                ServicePointManager.DefaultConnectionLimit = Int32.MaxValue;
                request = WebRequest.Create(baseUri) as HttpWebRequest;
                request.Headers.Set(GetString(24082), GetString(24116));
                request.Headers.Set(GetString(24130), GetString(24164));
                request.Accept = GetString(24194);
                request.ServicePoint.ConnectionLimit = 65536;
                request.ServicePoint.Expect100Continue = false;
                request.ProtocolVersion = HttpVersion.Version11;
                // 30 s for getting the response, 180 s for each read or write on the stream.
                request.Timeout = 30000;
                request.ReadWriteTimeout = 180000;
                request.Method = GetString(24386);
                // A null proxy sends the request directly, without the system proxy.
                request.Proxy = null;
                request.KeepAlive = true;
                request.UserAgent = GetString(24396);
                try
                {
                    // These ServicePointManager settings are process-wide and are reapplied on
                    // every call.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                catch (Exception) { }
                try
                {
                    // Assigns the callback again on its own, so it is still installed if setting
                    // SecurityProtocol threw in the block above.
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                catch { }
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                htmlSource = "";
                try
                {
                    // Maps the reported charset to one of three encoding names. Any other charset
                    // falls back to the 29944 name, which is also the name used for the 2632 case.
                    if (response.CharacterSet == GetString(29944) || response.CharacterSet == GetString(2632))
                    {
                        characterSet = GetString(29944);
                    }
                    else if (response.CharacterSet.ToLower() == GetString(35796))
                    {
                        characterSet = GetString(35796);
                    }
                    else if (response.CharacterSet.ToLower() == GetString(35810))
                    {
                        characterSet = GetString(35810);
                    }
                    else
                    {
                        characterSet = GetString(29944);
                    }
                }
                catch { }
                // The body is decompressed with GZipStream only when the content encoding matches
                // the table value. Otherwise it is read as is.
                if (response.ContentEncoding.ToLower() == GetString(35820))
                {
                    using (Stream responseStream = response.GetResponseStream())
                    using (GZipStream gzipStream = new GZipStream(responseStream, CompressionMode.Decompress))
                    using (StreamReader sReader = new StreamReader(gzipStream, Encoding.GetEncoding(characterSet)))
                    {
                        htmlSource = sReader.ReadToEnd();
                    }
                }
                else
                {
                    using (Stream responseStream = response.GetResponseStream())
                    using (StreamReader sReader = new StreamReader(responseStream, Encoding.GetEncoding(characterSet)))
                    {
                        htmlSource = sReader.ReadToEnd();
                    }
                }
                result = htmlSource;
            }
            catch (WebException ex)
            {
                result = GetString(35832) + ex.Message;
            }
            catch (Exception ex2)
            {
                result = GetString(35832) + ex2.Message;
            }
            finally
            {
                // Aborting in finally releases the connection whether the body was read or an
                // error occurred.
                if (request != null)
                {
                    request.Abort();
                }
            }
            return result;
        }
        /// <summary>
        /// Mirrors HttpGet, but sends postDataStr as the request body and returns the response
        /// text, or the prefixed error text.
        /// </summary>
        public static string HttpPost(string baseUri, string postDataStr)
        {
            HttpWebRequest request = null;
            string characterSet = "";
            string result = "";
            string htmlSource;
            try
            {
                ServicePointManager.DefaultConnectionLimit = Int32.MaxValue;
                // The body is encoded with the same encoding name that the response charset
                // mapping uses as its fallback.
                Encoding requestEncoding = Encoding.GetEncoding(GetString(29944));
                request = WebRequest.Create(baseUri) as HttpWebRequest;
                request.ContentType = GetString(35842);
                request.ServicePoint.ConnectionLimit = 65536;
                request.ServicePoint.Expect100Continue = false;
                request.ProtocolVersion = HttpVersion.Version11;
                request.Timeout = 30000;
                request.ReadWriteTimeout = 180000;
                byte[] postData;
                postData = requestEncoding.GetBytes(postDataStr);
                request.Method = GetString(35912);
                request.Proxy = null;
                request.KeepAlive = true;
                request.UserAgent = GetString(24396);
                // ContentLength must be set before the request stream is opened and written.
                request.ContentLength = postData.Length;
                Stream reqStream = request.GetRequestStream();
                reqStream.Write(postData, 0, postData.Length);
                reqStream.Close();
                try
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                catch (Exception) { }
                try
                {
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                catch { }
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                htmlSource = "";
                try
                {
                    if (response.CharacterSet == GetString(29944) || response.CharacterSet == GetString(2632))
                    {
                        characterSet = GetString(29944);
                    }
                    else if (response.CharacterSet.ToLower() == GetString(35796))
                    {
                        characterSet = GetString(35796);
                    }
                    else if (response.CharacterSet.ToLower() == GetString(35810))
                    {
                        characterSet = GetString(35810);
                    }
                    else
                    {
                        characterSet = GetString(29944);
                    }
                }
                catch { }
                if (response.ContentEncoding.ToLower() == GetString(35820))
                {
                    using (Stream responseStream = response.GetResponseStream())
                    using (GZipStream gzipStream = new GZipStream(responseStream, CompressionMode.Decompress))
                    using (StreamReader sReader = new StreamReader(gzipStream, Encoding.GetEncoding(characterSet)))
                    {
                        htmlSource = sReader.ReadToEnd();
                    }
                }
                else
                {
                    using (Stream responseStream = response.GetResponseStream())
                    using (StreamReader sReader = new StreamReader(responseStream, Encoding.GetEncoding(characterSet)))
                    {
                        htmlSource = sReader.ReadToEnd();
                    }
                }
                result = htmlSource;
            }
            catch (WebException ex)
            {
                result = GetString(35832) + ex.Message;
            }
            catch (Exception ex)
            {
                result = GetString(35832) + ex.Message;
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the raw response stream, or null on any failure. The request is not aborted, so
        /// the stream stays readable, and the caller owns it and must dispose it.
        /// </summary>
        public static Stream DownloadImage(string baseUri)
        {
            Stream stream = null;

            HttpWebRequest request = null;

            try
            {
                ServicePointManager.DefaultConnectionLimit = Int32.MaxValue;
                request = WebRequest.Create(baseUri) as HttpWebRequest;
                request.Timeout = 180000;
                request.ReadWriteTimeout = 180000;
                request.Method = GetString(35924);
                request.Proxy = null;
                request.ContentType = GetString(35842);
                try
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                catch (Exception) { }
                try
                {
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                catch { }
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                StreamReader sReader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(GetString(35810)));
                // BaseStream is the undecoded response stream, so the reader's encoding has no
                // effect on the bytes the caller reads.
                stream = sReader.BaseStream;
            }
            catch (WebException)
            {
            }
            catch (Exception)
            {
            }
            return stream;
        }
        /// <summary>
        /// Returns a list of one-entry name-to-image maps in the order given by
        /// AppGlobals.RandomSortList, or null when no base URL is available or an outer error
        /// occurs.
        /// </summary>
        public static List<Dictionary<string, Image>> get_Image_List()
        {
            List<Dictionary<string, Image>> images = new List<Dictionary<string, Image>>();
            string fastUrl = get_FastUrl(10);
            try
            {
                if (fastUrl != "")
                {
                    string fastUrlRes = HttpGet(fastUrl + GetString(35934));
                    // The response is read as name/URL pairs. For example, five pieces yield the
                    // pairs (0,1) and (2,3), and the fifth piece is ignored by the loop bound.
                    string[] strSplit = fastUrlRes.Split(new string[] { GetString(3598) }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < strSplit.Length - 1; i += 2)
                    {
                        try
                        {
                            string url = strSplit[i + 1];
                            // A failed download returns null, Image.FromStream then throws, and
                            // the inner catch skips that pair while the others are kept.
                            Stream s = DownloadImage(url);
                            Image image = Image.FromStream(s);
                            Dictionary<string, Image> dictionary = new Dictionary<string, Image>();
                            dictionary.Add(strSplit[i], image);
                            images.Add(dictionary);
                        }
                        catch { }
                    }
                    return AppGlobals.RandomSortList<Dictionary<string, Image>>(images);
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Accepts a certificate only when there are no SSL policy errors.
        /// </summary>
        private static bool CheckValidationResult(object sender, object certificate, object chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
        /// <summary>
        /// Looks for an entry starting with AppName plus the 13678 separator and returns the second
        /// field. For example, "Name&lt;sep&gt;1.2&lt;sep&gt;link" returns "1.2" and sets UpUrl to
        /// "link". It returns "" when nothing matches.
        /// </summary>
        public static string GetWebAppVersion(string AppName, ref string UpUrl)
        {
            string response = HttpGet(UpdateUriAddress);
            string[] entries = response.Split(GetString(3598).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // Fewer than two entries gives "", even when the only entry would match AppName.
            if (entries.Length < 2) return "";
            for (int w = 0; w < entries.Length; w++)
            {
                string entry = entries[w].Trim();
                if (entry.StartsWith(AppName + GetString(13678)))
                {
                    // Splits on each separator character and drops empty pieces, so repeated
                    // separators collapse, and a field containing one of those characters is cut
                    // there.
                    string[] parts = entry.Split(GetString(13678).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length > 2)
                    {
                        // UpUrl is written only when the caller passed a non-null value, so
                        // passing null means the caller wants only the version.
                        if (UpUrl != null)
                        {
                            UpUrl = parts[2];
                        }
                        return parts[1];
                    }
                }
            }
            return "";
        }
        public static List<string> LocalIpS
        {
            get
            {
                List<string> al_ip = new List<string>();
                string hostName;
                hostName = Dns.GetHostName();
                //获取IP列表.
                IPAddress[] addressList = Dns.GetHostEntry(hostName).AddressList;
                foreach (IPAddress ipx in addressList)
                {
                    // Compares the name of the address family as text against a table value, and
                    // keeps only addresses that match.
                    if (ipx.AddressFamily.ToString() == GetString(35982))
                    {
                        //获取ip地址.  
                        al_ip.Add(ipx.ToString());
                    }
                }
                // When no address matches, the list gets one default entry from the table, so it
                // is never empty.
                if (al_ip.Count < 1) al_ip.Add(GetString(13620));
                return al_ip;
            }

        }
        /// <summary>
        /// Reads the server's time as seconds after the epoch built below, converted to local time.
        /// It uses ResolvedBaseUrl directly and starts no probe.
        /// </summary>
        public static DateTime GetServerTime()
        {
            DateTime dtServerCurrent = DateTime.Now;
            string web = ResolvedBaseUrl + GetString(36010);
            string res = HttpGet(web);
            try
            {
                // Error text from HttpGet, or any non-numeric reply, makes long.Parse throw. The
                // catch then keeps the local DateTime.Now taken at entry.
                long ltime = long.Parse(res);
                // The epoch is converted with CurrentTimeZone.ToLocalTime before the seconds are
                // added. For example, a reply of 86400 gives one day after the converted epoch.
                DateTime dtStar = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                dtServerCurrent = dtStar.AddSeconds(ltime);
            }
            catch
            {

            }
            return dtServerCurrent;
        }
    }
}
