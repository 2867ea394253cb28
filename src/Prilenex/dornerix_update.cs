/*
 * Downloads the resource at XMLURL over HTTP into a local file, advancing a WinForms ProgressBar
 * and reporting through three events. DownloadFile streams the response in 10 KB chunks and raises
 * the progress event with a percentage string after each chunk. When the stream ends it raises the
 * success event with the URL and the caller's name, and returns true. Any exception, including a
 * response shorter than its announced length, raises the failure event instead and returns false.
 * The finally block releases the request, response and file stream on every path.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace Prilenex
{
    public class dornerix_update
    {
        #region 事件

        #region 下载文件失败 Event

        public delegate void DownLoadFileFail(string url, string name);

        /// <summary>
        /// Handler list for DownLoadFileFailEvent; the add and remove accessors rebuild it with
        /// Delegate.Combine and Delegate.Remove.
        /// </summary>
        private DownLoadFileFail downLoadFileFail;

        #endregion

        #region 下载文件成功 Event

        public delegate void DownLoadFileSeuccess(string url, string name);

        private DownLoadFileSeuccess downLoadFileSeuccess;

        #endregion

        #region 下载文件进度 Event

        public delegate void DownLoadFileprocess(string name,string percent);

        private DownLoadFileprocess downLoadFileprocess;

        #endregion

        #endregion

        #region 事件成员

        #region 下载文件失败 事件成员

        /// <summary>
        /// 下载文件失败 事件成员
        /// </summary>
        public event DownLoadFileFail DownLoadFileFailEvent
        {
            // Synchronized locks on this instance, so concurrent add and remove calls can't
            // overwrite each other's combined delegate.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.downLoadFileFail = (DownLoadFileFail)System.Delegate.Combine(this.downLoadFileFail, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.downLoadFileFail = (DownLoadFileFail)System.Delegate.Remove(this.downLoadFileFail, value);
            }
        }

        #endregion

        #region 下载文件成功

        /// <summary>
        /// 下载文件成功 事件成员
        /// </summary>
        public event DownLoadFileSeuccess DownLoadFileSeuccessEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.downLoadFileSeuccess = (DownLoadFileSeuccess)System.Delegate.Combine(this.downLoadFileSeuccess, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.downLoadFileSeuccess = (DownLoadFileSeuccess)System.Delegate.Remove(this.downLoadFileSeuccess, value);
            }
        }

        #endregion

        #region 下载文件进度 成员

        /// <summary>
        /// 下载文件进度 成员
        /// </summary>
        public event DownLoadFileprocess DownLoadFileprocessEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.downLoadFileprocess = (DownLoadFileprocess)System.Delegate.Combine(this.downLoadFileprocess, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.downLoadFileprocess = (DownLoadFileprocess)System.Delegate.Remove(this.downLoadFileprocess, value);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// The given URL is the one DownloadFile fetches, not a save location.
        /// </summary>
        public dornerix_update(string strurl)
        {
            XMLURL = strurl;
        }

        private Thread RecThread;

        /// <summary>
        /// xml 文件地址
        /// </summary>
        private string XMLUrl;

        public string XMLURL
        {
            get
            {
                return XMLUrl;
            }
            set
            {
                XMLUrl = value;
            }

        }

        public bool DownloadFile(string savepath, ProgressBar pb,string name)
        {
            bool ret = false ;
            int intByte = 0;
            string percent = "0%";
            HttpWebRequest Myrq = null;
            WebResponse myrp = null;
            Stream st = null;
            FileStream so = null;
            try
            {
                Myrq = (HttpWebRequest)HttpWebRequest.Create(XMLURL);
                // 15000 ms bounds the wait in GetResponse; the chunk reads below are not limited
                // by it.
                Myrq.Timeout = 15000;
                myrp = Myrq.GetResponse();

                st = myrp.GetResponseStream();
                // Maximum starts at 1 so the bar always stays one step above the largest Value it
                // reaches; the byte count is added on top next.
                pb.Maximum = 1;
                if (File.Exists(savepath)) //返回值类型是Bool
                {
                    File.Delete(savepath);
                }
                int totalBytes = (int)Math.Max(myrp.ContentLength, 0); //分块传输时长度未知(-1)，按已收字节计
                pb.Maximum = pb.Maximum + totalBytes;
                pb.Minimum = 0;

                so = new FileStream(savepath, FileMode.Create, FileAccess.Write);
                byte[] by = new byte[1024 * 10];

                int osize = st.Read(by, 0, by.Length);

                while (osize > 0)
                {
                    so.Write(by, 0, osize);
                    intByte = intByte + osize;
                    // Grows the total when more bytes arrive than announced. With an unknown
                    // length, totalBytes is 0, and the first 10240-byte chunk makes it 10240 and
                    // Maximum 10241, so percent reads 100%.
                    if (totalBytes < intByte)
                    {
                        totalBytes = intByte;
                        pb.Maximum = totalBytes + 1;
                    }
                    // Locking on pb serialises Value updates between DownloadFile calls that share
                    // the same bar.
                    Monitor.Enter(pb);
                    pb.Value = pb.Value + osize;
                    Monitor.Exit(pb);
                    // Widened to long so intByte * 100 can't overflow int; e.g. 10240 of 20480
                    // bytes gives 1024000 / 20480 = 50, so "50%".
                    percent = ((int)((long)intByte * 100 / totalBytes)).ToString() + "%";
                    downLoadFileprocess(name, percent);
                    osize = st.Read(by, 0, by.Length);

                }
                if (intByte < totalBytes) //连接中途断开，文件不完整
                {
                    // Caught by the general handler below, so a truncated download ends in the
                    // failure event and false.
                    throw new IOException();
                }
                downLoadFileprocess(name, "100%");
                // Fills the bar exactly to the byte total, one below Maximum.
                pb.Value = totalBytes;
                so.Flush();
                so.Close();
                st.Close();
                myrp.Close();
                downLoadFileSeuccess(XMLURL, name);
                ret = true;
            }
            catch (System.Net.WebException)
            {
                // WebException covers HTTP error statuses, name and connection failures and the
                // request timeout; it gets the same handling as every other error.
                ret = false;
                downLoadFileFail(XMLURL, name);
                percent = "Failure";
            }

            catch (System.Exception)
            {
                ret = false;
                downLoadFileFail(XMLURL, name);
                percent = "Failure";
            }
            finally
            {
                // Runs on every path; Abort releases the connection even when GetResponse or a
                // read threw partway.
                if (Myrq != null)
                {
                    Myrq.Abort();
                }
                // The null-conditional closes cover an exception thrown before the stream or
                // response was opened.
                so?.Close();
                st?.Close();
                myrp?.Close();
                so = null;
                st = null;
                myrp = null;
                Myrq = null;
            }
            return ret;
        }
    }
}
