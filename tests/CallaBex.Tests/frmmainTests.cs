/*
 * Drives the main window end to end: builds an SDK list with SDK_XML, serves it and two of its
 * three archives from Server, clicks the buttons in code and checks the rows, the notes, the state
 * column and the downloaded files.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelleVik;
using Xunit;

namespace CallaBex.Tests
{
    public class frmmainTests
    {
        [Fact]
        public void Check_and_download_through_main_window()
        {
            using (Server server = new Server())
            using (frmmain form = new frmmain())
            {
                // alpha has full details, beta only a URL, and gamma is added with download 0;
                // beta.zip is never put on the server, so its download gets a 404.
                string folder = Server.NewFolder();
                SDK_XML list = new SDK_XML(folder);
                list.Add_sdkname("alpha", 1);
                list.Set_SDK_info("alpha", "URL", server.Url + "alpha.zip");
                list.Set_SDK_info("alpha", "VER", "1.2");
                list.Set_SDK_info("alpha", "DATE", "2026-12-01");
                list.Add_sdkname("beta", 1);
                list.Set_SDK_info("beta", "URL", server.Url + "beta.zip");
                list.Add_sdkname("gamma", 0);
                list.Set_SDK_info("gamma", "URL", server.Url + "gamma.zip");
                list.Set_SDK_MEMO("更新说明");
                list.SaveXML(folder);
                byte[] data = new byte[30000];
                new Random(2).NextBytes(data);
                server.Files[list.XMLFileName] = File.ReadAllBytes(Path.Combine(folder, list.XMLFileName));
                server.Files["alpha.zip"] = data;
                server.Files["gamma.zip"] = data;
                // PerformClick does nothing on a button that cannot be selected, so the form must
                // be shown first.
                form.Show();
                string sdkfolder = Path.Combine(folder, "SDK");
                Find<TextBox>(form, "txtSDKPath").Text = sdkfolder;
                Button check = Find<Button>(form, "btnCheck");
                ListView lv = Find<ListView>(form, "lvSDK");

                // txtXmlUrl is still empty here, so the list fetch fails and no row is added.
                check.PerformClick();
                Assert.Equal("获取SDK列表失败", Find<Label>(form, "lblStatus").Text);
                Assert.Empty(lv.Items);

                Find<TextBox>(form, "txtXmlUrl").Text = server.Url + list.XMLFileName;
                check.PerformClick();
                // Each row reads as the checked flag, then name, version, date, URL and an empty
                // state; only gamma is unchecked.
                Assert.Equal(new[] { "True|alpha|1.2|2026-12-01|" + server.Url + "alpha.zip|",
                                     "True|beta|||" + server.Url + "beta.zip|",
                                     "False|gamma|||" + server.Url + "gamma.zip|" },
                    lv.Items.Cast<ListViewItem>().Select(i => i.Checked + "|" + string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
                Assert.Equal("更新说明", Find<TextBox>(form, "txtMemo").Text);

                // Only the checked alpha and beta are fetched: alpha ends as 完成, beta as 失败, and
                // gamma keeps an empty state and gets no file.
                Find<Button>(form, "btnDownload").PerformClick();
                Assert.Equal(data, File.ReadAllBytes(Path.Combine(sdkfolder, "alpha.zip")));
                Assert.Equal(new[] { "完成", "失败", "" }, lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text));
                Assert.False(File.Exists(Path.Combine(sdkfolder, "gamma.zip")));
            }
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Single throws unless exactly one control of that name exists anywhere in the form.
            return (T)form.Controls.Find(name, true).Single();
        }
    }
}
