/*
 * Main window that fetches an SDK list from a URL, shows each SDK as a checkable row with its
 * notes, and downloads the checked SDKs into a local folder. Both buttons get a dornerix_update
 * from New_update, whose events call Set_state to update the row's state column and the status
 * label.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Prilenex;
using TelleVik;

namespace CallaBex
{
    public partial class frmmain : Form
    {
        public frmmain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 检查更新：下载SDK列表，显示各SDK和更新说明
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            lvSDK.Items.Clear();
            txtMemo.Text = "";
            SDK_XML xml = new SDK_XML(txtSDKPath.Text);
            // The list is saved to and reloaded from xml.XMLFileName, which also names this
            // download, so its events match no row and only reach the status label; || skips
            // LoadXml when the download fails.
            if (!New_update(txtXmlUrl.Text).DownloadFile(xml.XMLFileName, pbDownload, xml.XMLFileName) || !xml.LoadXml(xml.XMLFileName))
            {
                lblStatus.Text = "获取SDK列表失败";
                return;
            }
            foreach (SDK_XML.XMlstruct sdk in xml.GetSDKNodes())
            {
                // The key is the SDK name so that Set_state can find the row with Items[name];
                // after the name, sub-items 3 and 4 hold the URL and the state.
                ListViewItem item = lvSDK.Items.Add(sdk.name, sdk.name, -1);
                item.SubItems.AddRange(new string[] { sdk.ver, sdk.date, sdk.url, "" });
                item.Checked = sdk.download == "1";
            }
            txtMemo.Text = xml.Get_SDK_memo();
        }

        /// <summary>
        /// 下载勾选的SDK到本地目录
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvSDK.CheckedItems)
            {
                string url = item.SubItems[3].Text;
                New_update(url).DownloadFile(Path.Combine(txtSDKPath.Text, url.Substring(url.LastIndexOf('/') + 1)), pbDownload, item.Text);
            }
        }

        /// <summary>
        /// 创建下载对象，订阅进度、成功、失败事件
        /// </summary>
        private dornerix_update New_update(string url)
        {
            dornerix_update update = new dornerix_update(url);
            update.DownLoadFileprocessEvent += Set_state;
            update.DownLoadFileSeuccessEvent += (strurl, name) => Set_state(name, "完成");
            update.DownLoadFileFailEvent += (strurl, name) => Set_state(name, "失败");
            return update;
        }

        /// <summary>
        /// 在状态栏和对应SDK行显示下载状态
        /// </summary>
        private void Set_state(string name, string state)
        {
            ListViewItem item = lvSDK.Items[name];
            if (item != null)
            {
                item.SubItems[4].Text = state;
            }
            lblStatus.Text = name + "：" + state;
        }
    }
}
