/*
 * Tests for SDK_XML and dornerix_update, backed by a small HTTP server run inside the test
 * process. Server answers each request from its Files dictionary on a background thread, so a test
 * fills Files, downloads from Url plus a file name, and disposes the server to stop the loop. The
 * SDK_XML test saves a list to a fresh temp folder and reads it back; the download test checks
 * file contents and the order of events for good and failing transfers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Prilenex;
using TelleVik;
using Xunit;

// 各测试共用当前目录下的 SDKList.xml，不能并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CallaBex.Tests
{
    /// <summary>
    /// 测试用的静态HTTP服务，只监听 127.0.0.1，没有的文件回 404；chunked 开头的不给长度，cut 开头的只传一半就断开
    /// </summary>
    class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly string Url;
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();

        public Server()
        {
            // Port 0 lets the system pick a free loopback port; its number is read and the
            // TcpListener stopped so HttpListener can take that port.
            TcpListener tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)tcp.LocalEndpoint).Port + "/";
            tcp.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            // A background thread does not keep the test process alive if the server is never
            // disposed.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // GetContext blocks until a request arrives and throws once Dispose closes the
                    // listener, which ends the loop through the catch.
                    HttpListenerContext context = listener.GetContext();
                    byte[] data;
                    // The path minus its leading slash is the dictionary key, so /a.zip looks up
                    // a.zip.
                    string file = context.Request.Url.AbsolutePath.TrimStart('/');
                    if (Files.TryGetValue(file, out data))
                    {
                        if (!file.StartsWith("chunked"))
                        {
                            // A cut file announces twice its size, e.g. 50000 bytes sent under a
                            // length of 100000, so the client sees the connection end early.
                            context.Response.ContentLength64 = data.Length * (file.StartsWith("cut") ? 2 : 1);
                        }
                        context.Response.OutputStream.Write(data, 0, data.Length);
                        if (file.StartsWith("cut"))
                        {
                            context.Response.Abort();
                            // Abort has already dropped the connection, so Close is skipped.
                            continue;
                        }
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // 服务已关闭
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        public static string NewFolder()
        {
            // The path is only named, not created; the tests use it as a folder or as a file path.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        }
    }

    public class LibraryTests
    {
        [Fact]
        public void SDK_XML_saved_list_reads_back()
        {
            string folder = Server.NewFolder();
            SDK_XML xml = new SDK_XML(folder);
            xml.Add_sdkname("alpha", 1);
            xml.Add_sdkname("beta", 1);
            xml.Set_SDK_info("beta", "URL", "http://127.0.0.1/beta.zip");
            xml.Set_SDK_info("beta", "VER", "2.0");
            xml.Set_SDK_info("beta", "DATE", "2026-12-01");
            xml.Set_SDK_download("beta", "0");
            xml.Set_SDK_MEMO("更新说明");
            xml.SaveXML(folder);

            SDK_XML read = new SDK_XML();
            Assert.True(read.LoadXml(Path.Combine(folder, read.XMLFileName)));
            // Rows come back in the order added; alpha keeps download 1 with empty URL, version
            // and date, while beta's download was changed to 0 after it was added.
            Assert.Equal(new[] { "alpha|1|||", "beta|0|http://127.0.0.1/beta.zip|2.0|2026-12-01" },
                read.GetSDKNodes().Select(s => string.Join("|", s.name, s.download, s.url, s.ver, s.date)));
            Assert.Equal("更新说明", read.Get_SDK_memo());
            Assert.False(read.LoadXml(Path.Combine(folder, "missing.xml")));
        }

        [Fact]
        public void DownloadFile_saves_file_or_fails()
        {
            using (Server server = new Server())
            {
                byte[] data = new byte[50000];
                new Random(1).NextBytes(data);
                server.Files["a.zip"] = data;
                server.Files["chunked.zip"] = data;
                server.Files["cut.zip"] = data;
                string path = Server.NewFolder();
                List<string> events = new List<string>();

                foreach (string file in new[] { "a.zip", "chunked.zip" })
                {
                    events.Clear();
                    // A download with a length and one without must both give the same bytes and
                    // end with a 100% progress event followed by success.
                    Assert.True(Subscribed(server.Url + file, events).DownloadFile(path, new ProgressBar(), "a"));
                    Assert.Equal(data, File.ReadAllBytes(path));
                    Assert.All(events.Where(e => e.StartsWith("process")), e => Assert.EndsWith("%", e));
                    Assert.Equal(new[] { "process a 100%", "success a" }, events.Skip(events.Count - 2));
                }

                foreach (string file in new[] { "missing.zip", "cut.zip" })
                {
                    events.Clear();
                    Assert.False(Subscribed(server.Url + file, events).DownloadFile(path, new ProgressBar(), "b"));
                    Assert.Equal(new[] { "fail b" }, events.Where(e => !e.StartsWith("process")));
                    // Opening the file for writing throws if the failed download still holds it.
                    File.OpenWrite(path).Dispose(); // 失败后文件已释放
                }
            }
        }

        private static dornerix_update Subscribed(string url, List<string> events)
        {
            dornerix_update update = new dornerix_update(url);
            // Progress events pass the name first and the percent second; success and failure pass
            // the URL first.
            update.DownLoadFileprocessEvent += (name, percent) => events.Add("process " + name + " " + percent);
            update.DownLoadFileSeuccessEvent += (u, name) => events.Add("success " + name);
            update.DownLoadFileFailEvent += (u, name) => events.Add("fail " + name);
            return update;
        }
    }
}
