/*
 * Tests the Downloader control against an HttpListener on a free loopback port. The constructor
 * starts the listener and a temporary folder, and Dispose closes and deletes both. Each test
 * starts Serve with a handler for the server side and hooks DownloadClick to set the credentials
 * or keep the cancellation source. It then runs the private Download into the folder and checks
 * the file, the byte counter and the Unauthorized event.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GarteRen.WF.Controls;
using Xunit;

namespace GarteRen.Tests.Controls
{
    [Collection("Controls")]
    public class DownloaderTests : IDisposable
    {
        /// <summary>
        /// Byte i is i cast to byte, so i mod 256: index 256 holds 0 again, and a shifted or
        /// shortened copy fails the comparison.
        /// </summary>
        private static readonly byte[] FILE = Enumerable.Range(0, 300000).Select(i => (byte)i).ToArray();
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly HttpListener _server = new HttpListener();
        private readonly string _url;

        public DownloaderTests()
        {
            Directory.CreateDirectory(_folder);
            TcpListener port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            _url = string.Format("http://127.0.0.1:{0}/", ((IPEndPoint)port.LocalEndpoint).Port);
            port.Stop();
            _server.Prefixes.Add(_url);
            _server.Start();
        }

        public void Dispose()
        {
            _server.Close();
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void Downloads_The_Url_With_The_Handler_Credentials_And_Raises_Unauthorized_On_401()
        {
            // The server sends the file to user:secret and answers 401 to anyone else.
            Serve(2, context =>
            {
                // Any other Authorization header, or none at all, gets the 401 with a Basic
                // challenge.
                string expected = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("user:secret"));
                if (context.Request.Headers["Authorization"] == expected)
                {
                    context.Response.ContentLength64 = FILE.Length;
                    context.Response.OutputStream.Write(FILE, 0, FILE.Length);
                }
                else
                {
                    context.Response.StatusCode = 401;
                    context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"test\"");
                }
            });
            // The DownloadClick lambda captures this variable, so setting it to "wrong" below
            // makes the second download send bad credentials.
            string password = "secret";
            Exception unauthorized = null;
            Downloader downloader = new Downloader { DownloadUrl = _url + "files/app.zip" };
            downloader.DownloadClick += (sender, e) =>
            {
                e.Credentials = new NetworkCredential("user", password);
                return Task.FromResult(0);
            };
            downloader.Unauthorized += (sender, e) => unauthorized = e;
            string file = Path.Combine(_folder, "app.zip");

            Download(downloader);
            Assert.Equal(FILE, File.ReadAllBytes(file));
            // After the good download the counter holds all 300000 bytes.
            Assert.Equal(FILE.Length, ((IDownloaderCounter)downloader).BytesReceived);
            Assert.Null(unauthorized);

            // Deleting the first copy lets the last assert show that the refused download wrote no
            // file.
            File.Delete(file);
            password = "wrong";
            Download(downloader);
            // A 401 reaches the Unauthorized handler as a WebException.
            Assert.IsType<WebException>(unauthorized);
            Assert.False(File.Exists(file));
            downloader.Dispose();
        }

        [Fact]
        public void Cancelling_Stops_The_Download_And_Leaves_No_File()
        {
            // The handler stores e.CancellationToken here, so the server thread can cancel the
            // download mid-file.
            CancellationTokenSource cancellation = null;
            Serve(1, context =>
            {
                // Half of the file, then the token is cancelled while the server keeps the
                // connection open.
                context.Response.ContentLength64 = FILE.Length;
                // The server writes 150000 of the 300000 bytes and flushes them so the client sees
                // them. It cancels, then holds the connection for 3 seconds, so the download ends
                // by cancellation and not by end of stream.
                context.Response.OutputStream.Write(FILE, 0, FILE.Length / 2);
                context.Response.OutputStream.Flush();
                cancellation.Cancel();
                Thread.Sleep(3000);
            });
            Exception unauthorized = null;
            Downloader downloader = new Downloader { DownloadUrl = _url + "app.zip" };
            downloader.DownloadClick += (sender, e) =>
            {
                cancellation = e.CancellationToken;
                return Task.FromResult(0);
            };
            downloader.Unauthorized += (sender, e) => unauthorized = e;

            Download(downloader);
            Assert.True(cancellation.IsCancellationRequested);
            Assert.Null(unauthorized);
            Assert.False(File.Exists(Path.Combine(_folder, "app.zip")));
            downloader.Dispose();
        }

        /// <summary>
        /// Runs the downloader's download into the test folder (what a click does once the
        /// folder is chosen) and waits for its end.
        /// </summary>
        private void Download(Downloader downloader)
        {
            // Without a message loop here the downloader's awaits go on on pool threads.
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                // Download is found by name and takes the folder as its one argument; it returns a
                // Task.
                MethodInfo download = typeof(Downloader).GetMethod("Download", BindingFlags.Instance | BindingFlags.NonPublic);
                Task task = (Task)download.Invoke(downloader, new object[] { _folder });
                // After at most 30 seconds the assert fails if the task still runs. GetResult
                // rethrows a failure of the download without the AggregateException wrapper.
                task.Wait(30000);
                Assert.True(task.IsCompleted, "the download did not end");
                task.GetAwaiter().GetResult();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>
        /// Answers the requests on a thread of its own, so that busy pool threads of other tests
        /// cannot hold the server up.
        /// </summary>
        private void Serve(int requests, Action<HttpListenerContext> answer)
        {
            new Thread(() =>
            {
                // The thread accepts at most twice the given count of requests. It ends early when
                // GetContext throws, which happens once Dispose closes the listener.
                for (int i = 0; i < requests * 2; i++)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = _server.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    // An exception from the handler or from closing the response is swallowed, so
                    // one broken connection does not stop the loop.
                    try
                    {
                        answer(context);
                        context.Response.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }) { IsBackground = true }.Start();
        }
    }
}
