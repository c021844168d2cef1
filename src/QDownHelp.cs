/*
 * Brings local resource files in line with a server version manifest, then runs a callback.
 * StartDown resets the counters and lists, resolves the server base URL and the persistent path,
 * and starts the IeAnim coroutine. IeAnim first refreshes local files from the version file
 * bundled in streaming assets when the local copy is missing or behind. It then compares the
 * result with the server manifest: a higher big version shows a prompt and stops, while a higher
 * small version queues files through RecoreDownData and fetches them one by one through
 * DownOneFile. DownFinsh then writes the version file or shows a retry prompt. QVersionInfo and
 * QFileInfo hold the manifest data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using XLua;
namespace JiangHu
{
    [Hotfix]
    public class QDownHelp : MonoSingleton<QDownHelp>
    {

        /// <summary>
        /// 传入的方法
        /// </summary>
        Action delFinsh;

        string onLineCommoUrl = string.Empty;
        string localPath = string.Empty;

        /// <summary>
        /// 需要下载的文件长度总和
        /// </summary>
        long allDonwLength = 0;
        /// <summary>
        /// Bytes written so far by DownOneFile, reported against allDonwLength.
        /// </summary>
        long curLength = 0;



        QVersionInfo realInfo;
        /// <summary>
        /// Overall success flag; cleared when the server manifest fetch fails or any queued
        /// download fails, and checked by DownFinsh.
        /// </summary>
        bool sus = true;

        /// <summary>
        /// 需要下载的线上文件列表
        /// </summary>
        List<string> onLineUrl = new List<string>();
        /// <summary>
        /// Destination paths, kept parallel to onLineUrl so index n of each list pairs a URL with
        /// the file it is written to.
        /// </summary>
        List<string> localUrl = new List<string>();

        /// <summary>
        /// Builds the server base URL from the text in Resources "ip/AssetBundleIp" plus
        /// "AssetBundles/"; when that asset is missing or empty, the value from GetDefaultIp is
        /// used as is, with nothing appended.
        /// </summary>
        void Init()
        {
            string txtIP = string.Empty;
            TextAsset ip = Resources.Load<TextAsset>("ip/AssetBundleIp");
            if (ip != null)
            {
                txtIP = ip.text;
            }
            onLineCommoUrl = txtIP + "AssetBundles/";
            if (string.IsNullOrEmpty(txtIP))
            {
                onLineCommoUrl = QNormalAssetMng.GetDefaultIp();
            }
        }

        /// <summary>
        /// 获取当前文件大版本
        /// </summary>
        /// <returns></returns>
        public string GetVersionInfo()
        {
            // Returns "0.01" until a manifest has been stored in realInfo, then "Big.Small", for
            // example 2 and 15 give "2.15".
            string verison = "0.01";
            if (realInfo != null)
            {
                verison = realInfo.BigVersion + "." + realInfo.SmallVersion;
            }
            return verison;
        }

        /// <summary>
        /// Init runs only while the base URL is still empty, so the URL is resolved once and
        /// reused; every other piece of state is reset on each call before the coroutine starts.
        /// </summary>
        public void StartDown(Action _DelFinsh)
        {
            if (string.IsNullOrEmpty(onLineCommoUrl))
            {
                Init();
            }
            allDonwLength = 0;
            curLength = 0;
            sus = true;

            onLineUrl.Clear();
            localUrl.Clear();

            delFinsh = _DelFinsh;
            localPath = QTool.GetPersistentPath() + "/";
            IEnumerator p = IeAnim();
            StartCoroutine(p);
        }

        IEnumerator IeAnim()
        {
            //获取服务器的版本信息
            UnityEngine.WWW w = new UnityEngine.WWW(onLineCommoUrl + QPlatform.GetPlatformName() + "/" + QPlatform.GetVerisonFileName());

            yield return w;

            if (!string.IsNullOrEmpty(w.error))
            {
                sus = false;
                Debug.Log(w.error + ": " + w.url);
            }

            // Same folder and file name that UpdateLocalVersionInfo writes, so this reads the
            // result of the previous successful run.
            string localInfoPath = localPath + QPlatform.GetPlatformName() + "/" + QPlatform.GetVerisonFileName();
            //服务器版本信息
            string onlinetxt = w.text;
            realInfo = QIOHelper.DeserializeObject<QVersionInfo>(onlinetxt);
            //本地版本信息
            QVersionInfo localInfo = QIOHelper.GetFileData<QVersionInfo>(localInfoPath);

            // The bundled-package check only runs when the server manifest was fetched; otherwise
            // localInfo stays as read from disk and may be null.
            if (sus)
            {
                //获取安装包的版本信息
                string streamingPath = QNormalAssetMng.GetWWWStreamingAssetsPath() + "/" + QPlatform.GetVerisonFileName();
                WWW streamWW = new WWW(streamingPath);

                yield return streamWW;

                if (string.IsNullOrEmpty(streamWW.error))
                {
                    //安装包的版本信息
                    QVersionInfo streamInfo = QIOHelper.DeserializeObject<QVersionInfo>(streamWW.text);

                    // The local folder is rebuilt from the package when there is no local version
                    // file or when either its small or big number is below the package's.
                    if (localInfo == null || localInfo.SmallVersion < streamInfo.SmallVersion || localInfo.BigVersion < streamInfo.BigVersion)
                    {
                        Singleton<LoadingMng>.Instance.SetDescInfo("解压资源中，请稍后...");
                        string path = QTool.GetPersistentPath() + "/" + QPlatform.GetPlatformName();
                        // The whole platform folder is deleted first, so files that are not in the
                        // package list do not survive the extraction.
                        QIOHelper.DeleDire(path);

                        List<QFileInfo> lstStream = streamInfo.info; //安装包文件列表
                        int streamMaxCount = lstStream.Count;

                        string filePath = null;
                        //解压资源文件
                        bool isError = false;
                        // A failed copy marks isError but does not stop the loop; progress is the
                        // fraction of files handled, for example the 3rd of 10 files gives 0.3.
                        for (int i = 0; i < streamMaxCount; i++)
                        {
                            QFileInfo info = lstStream[i];

                            streamingPath = (QNormalAssetMng.GetWWWStreamingAssetsPath() + "/" + info.FileName).Trim();  //安装包内路径
                            filePath = (path + "/" + info.FileName).Trim();   //本地路径

                            w = new WWW(streamingPath);
                            yield return w;
                            if (string.IsNullOrEmpty(w.error))
                            {
                                QIOHelper.WriteData(filePath, w.bytes);
                                Singleton<LoadingMng>.Instance.UpdtaeProgress((i + 1) / (float)streamMaxCount, string.Empty);
                            }
                            else
                            {
                                isError = true;
                                Singleton<LoadingMng>.Instance.UpdtaeProgress(1, string.Empty);
                            }
                        }

                        if (isError)
                        {
                            // After any failed copy, a version with the server's big version and
                            // small version -1 is written, so every server small version of 0 or
                            // more counts as newer and each file is then checked by MD5.
                            localInfo = CreatOneLocalFile();
                        }
                        else
                        {
                            localInfo = streamInfo;
                        }
                    }
                }
                else
                {
                    // If the bundled version file cannot be read, the same fallback forces a full
                    // MD5 check against the server.
                    localInfo = CreatOneLocalFile();
                }
            }
            Singleton<LoadingMng>.Instance.SetDescInfo("加载中...");
            Singleton<LoadingMng>.Instance.UpdtaeProgress(0, string.Empty);

            // A newer big version cannot be patched; the prompt is shown and the coroutine ends
            // without calling DownFinsh, so the callback is not invoked.
            if (sus && localInfo.BigVersion < realInfo.BigVersion)
            {
                //大版本有更新
                MonoSingleton<QCommonViewMng>.Instance.ShowInfo("游戏版本有更新，请下载最新的版本");
                yield break;
            }
            else if (sus && localInfo.SmallVersion < realInfo.SmallVersion && localInfo.BigVersion <= realInfo.BigVersion)
            {
                //小版本有更新
                yield return 0;
                List<QFileInfo> lstReal = realInfo.info; //服务器文件列表

                int realMaxCount = lstReal.Count;
                //保存要下载的线上文件和要保存的本地路径
                QFileInfo infoReal = null;
                string realMd5 = string.Empty;
                string localMd5 = string.Empty;

                for (int j = 0; j < realMaxCount; j++)
                {
                    infoReal = lstReal[j];
                    realMd5 = infoReal.Md5;

                    string sonLine = onLineCommoUrl + QPlatform.GetPlatformName() + "/" + infoReal.FileName;
                    sonLine = sonLine.Trim();
                    string loacl = localPath + QPlatform.GetPlatformName() + "/" + infoReal.FileName;
                    loacl = loacl.Trim();
                    // A file is queued when it does not exist locally or its MD5 differs from the
                    // manifest; matching files are skipped and cost no download.
                    if (!File.Exists(loacl))
                    {
                        RecoreDownData(sonLine, loacl, infoReal.Length);
                    }
                    else
                    {
                        localMd5 = QTool.GetFileMd5(loacl);
                        if (realMd5 != localMd5)
                        {
                            RecoreDownData(sonLine, loacl, infoReal.Length);
                        }
                    }
                }

                // Shows 0 out of the total queued bytes before the first request.
                Singleton<LoadingMng>.Instance.UpdtaeProgress(curLength, allDonwLength);

                int maxLine = onLineUrl.Count;
                // Downloads run one after another; the first failure clears sus and stops the
                // loop. Files already written stay on disk, but the version file is not updated,
                // so the next run checks them again by MD5.
                for (int n = 0; n < maxLine; n++)
                {
                    w = new WWW(onLineUrl[n]);
                    yield return w;
                    if (string.IsNullOrEmpty(w.error))
                    {
                        DownOneFile(localUrl[n], w);
                    }
                    else
                    {
                        sus = false;
                        break;
                    }
                }
            }
            else
            {
                // Covers equal versions, a local copy that is ahead, and a failed server fetch;
                // realInfo takes the local info so DownFinsh writes it back and GetVersionInfo
                // reports it.
                realInfo = localInfo;
            }
            // Finishing is delayed to the end of the frame after the last step.
            yield return new WaitForEndOfFrame();
            DownFinsh();
        }

        QVersionInfo CreatOneLocalFile()
        {
            // Uses realInfo, so it needs the server manifest to have been parsed; the file list is
            // left null.
            QVersionInfo localInfo = new QVersionInfo(realInfo.BigVersion, -1, null);
            UpdateLocalVersionInfo(localInfo);
            return localInfo;
        }

        void DownOneFile(string _Path, WWW _Info)
        {
            QIOHelper.WriteData(_Path, _Info.bytes);
            // Progress counts the bytes actually received, while the total comes from the manifest
            // lengths; with lengths 300 and 700, the first file gives 300 of 1000.
            curLength = curLength + _Info.bytes.Length;
            Singleton<LoadingMng>.Instance.UpdtaeProgress(curLength, allDonwLength);
        }

        void RecoreDownData(string _OnLine, string _LocalPath, long _Length)
        {
            // Adds the manifest length to the expected total and appends the URL and path at the
            // same index of the two lists.
            allDonwLength = allDonwLength + _Length;
            onLineUrl.Add(_OnLine);
            localUrl.Add(_LocalPath);
        }

        void DownFinsh()
        {
            // On failure the prompt's button restarts the game through InitGame, and delFinsh is
            // not called; on success the version file is written before the callback runs.
            if (!sus)
            {
                MonoSingleton<QCommonViewMng>.Instance.ShowInfo("下载资源文件失败，请重新下载")
                    .SetBtnInfo("重新下载", () =>
                    {
                        MonoSingleton<QApp>.Instance.InitGame();
                    });
            }
            else
            {
                UpdateLocalVersionInfo(realInfo);
                delFinsh();
            }
        }

        void UpdateLocalVersionInfo(QVersionInfo _Info)
        {
            // Writes into the persistent platform folder, the same place IeAnim reads the local
            // version file from.
            QIOHelper.SetFileData(QTool.GetPersistentPath() + "/" + QPlatform.GetPlatformName(), QPlatform.GetVerisonFileName(), _Info);
        }
    }

    /// <summary>
    /// 版本信息类
    /// </summary>
    [Hotfix]
    public class QVersionInfo
    {
        /// <summary>
        /// Compared one number at a time in IeAnim: a lower big version blocks the game, and a
        /// lower small version triggers the file-by-file update.
        /// </summary>
        public int BigVersion;
        public int SmallVersion;

        /// <summary>
        /// Manifest entries; null for versions built by CreatOneLocalFile.
        /// </summary>
        public List<QFileInfo> info;

        public QVersionInfo() { }

        public QVersionInfo(int _BigVersion, int _SmallVersion, List<QFileInfo> _Info)
        {
            BigVersion = _BigVersion;
            SmallVersion = _SmallVersion;
            info = _Info;
        }

        /// <summary>
        /// Linear search for an exact name that returns the first match or null; it needs info to
        /// be non-null.
        /// </summary>
        public QFileInfo GetFileInfo(string _Name)
        {
            QFileInfo finfo = null;
            for (int n = 0; n < info.Count; n++)
            {
                if (info[n].FileName == _Name)
                {
                    finfo = info[n];
                    break;
                }
            }
            return finfo;
        }

        /// <summary>
        /// Compares only the two version numbers, not the file lists.
        /// </summary>
        public bool Same(QVersionInfo _Info)
        {
            return BigVersion == _Info.BigVersion && SmallVersion == _Info.SmallVersion;
        }
    }

    [Hotfix]
    public class QFileInfo
    {
        /// <summary>
        /// Name and MD5 are set only in the constructor and exposed read-only, while Length stays a
        /// public field.
        /// </summary>
        string fileName;
        string md5;
        public long Length;

        public QFileInfo(string fileName, string md5, long _Length)
        {
            this.fileName = fileName;
            this.md5 = md5;
            Length = _Length;
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        public string Md5
        {
            get
            {
                return md5;
            }
        }
    }

    [Hotfix]
    public class DownFileHelp
    {
        public long Length;
        public string Url;

        /// <summary>
        /// Pairs a download URL with its expected length.
        /// </summary>
        public DownFileHelp(long _Length, string _Url)
        {
            Length = _Length;
            Url = _Url;
        }
    }
}
