/*
 * Runs the resource hot-update as a coroutine. StartUpdate fetches the file list and compares each
 * listed md5 with LocalMd5 of the copy AssetLoader would read. It downloads every file that
 * differs and checks each one against its listed md5. Only after all downloads pass does it write
 * them through Write. Progress goes out through the Action fields, and the outcome through
 * updateStatus, which starts at InfoFailed and changes as each stage fails or passes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Resource hot-update. The site's "update/files" lists "md5 path" lines (md5sum output) of the
/// resource files under "update/"; every file whose local copy differs is downloaded, checked and
/// then written to the update folder AssetLoader reads first.
/// </summary>
public class Updater
{
    public static class UpdateStatus
    {
        public const int Success = 0;
        public const int InfoFailed = 1;
        public const int DownloadFailed = 2;
        public const int WriteFailed = 3;
    }

    private static Updater instance;

    public static Updater Instance
    {
        get { return instance ?? (instance = new Updater()); }
    }

    public string infoServer;
    public int updateStatus;

    /// <summary>
    /// Set when files were replaced: what was loaded before the update is stale until a restart.
    /// </summary>
    public bool forceRestart;

    public Action startUpdateResource;
    public Action<int, int, float> downloadProgress;
    public Action<int, int> extractProgress;
    public Action finished;

    public IEnumerator StartUpdate()
    {
        forceRestart = false;
        // Reset on every run; InfoFailed stays if the list cannot be fetched.
        updateStatus = UpdateStatus.InfoFailed;
        string list;
        // The ticks query makes each request a distinct URL, so a cached copy of the list is not
        // served.
        using (WWW www = new WWW(infoServer + "/update/files?time=" + DateTime.Now.Ticks))
        {
            yield return www;
            if (www.error != null)
                yield break;
            list = www.text;
        }

        var changed = new List<string[]>();
        foreach (string line in list.Split('\n'))
        {
            // A line without a space, such as an empty last line, is skipped.
            int space = line.IndexOf(' ');
            if (space < 0)
                continue;
            // The path is everything after the first space, trimmed and stripped of md5sum's
            // binary-mode '*'. For example, "<md5> *ui/main.bytes" gives ui/main.bytes. Trim also
            // drops a trailing carriage return.
            string[] entry = { line.Substring(0, space), line.Substring(space).Trim().TrimStart('*') };
            // A file missing on the device has a null local md5, so it always counts as changed.
            if (!entry[0].Equals(LocalMd5(entry[1]), StringComparison.OrdinalIgnoreCase))
                changed.Add(entry);
        }

        if (changed.Count > 0)
        {
            if (startUpdateResource != null)
                startUpdateResource();

            // Downloads are held in memory, so nothing is written unless every file arrived and
            // matched its md5.
            var downloaded = new List<byte[]>();
            for (int i = 0; i < changed.Count; i++)
            {
                using (WWW www = new WWW(infoServer + "/update/" + changed[i][1]))
                {
                    while (!www.isDone)
                    {
                        if (downloadProgress != null)
                            downloadProgress(i + 1, changed.Count, www.progress);
                        yield return null;
                    }
                    // Bytes that do not hash to the listed md5 fail the same way as a network
                    // error.
                    if (www.error != null || !changed[i][0].Equals(Md5(www.bytes), StringComparison.OrdinalIgnoreCase))
                    {
                        updateStatus = UpdateStatus.DownloadFailed;
                        yield break;
                    }
                    downloaded.Add(www.bytes);
                }
            }

            for (int i = 0; i < changed.Count; i++)
            {
                if (!Write(changed[i][1], downloaded[i]))
                {
                    updateStatus = UpdateStatus.WriteFailed;
                    yield break;
                }
                if (extractProgress != null)
                    extractProgress(i + 1, changed.Count);
                yield return null;
            }
            // Set only when at least one file was written.
            forceRestart = true;
        }

        if (finished != null)
            finished();
        updateStatus = UpdateStatus.Success;
    }

    private static bool Write(string path, byte[] data)
    {
        try
        {
            // The listed path is relative to the update folder; its subfolders are created as
            // needed.
            path = Path.Combine(AssetLoader.updatePath, path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// The md5 of the file AssetLoader would read for this path; null when there is none.
    /// </summary>
    private static string LocalMd5(string path)
    {
        // Checked in this order, so a copy in the update folder shadows the one under
        // resourceRoot.
        foreach (string dir in new[] { AssetLoader.updatePath, AssetLoader.resourceRoot })
        {
            string file = Path.Combine(dir, path);
            if (File.Exists(file))
                return Md5(File.ReadAllBytes(file));
        }
        return null;
    }

    private static string Md5(byte[] data)
    {
        // Lowercase hex without dashes, 32 characters; the caller compares it with the list
        // case-insensitively.
        using (var md5 = MD5.Create())
            return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "").ToLowerInvariant();
    }
}
