/*
 * Runs the game's startup as a chain of coroutines. Start prepares expansion files, localized text
 * and settings. WaitForInitUI then builds the login UI, ForceUpdate checks a remote version
 * endpoint, UpdateResources runs the Updater, and FetchServers downloads and parses the server
 * list while common assets and game data load in parallel. Each step reports progress and failure
 * to the LoginUI, so nothing after WaitForInitUI may run before it. The fields forceUpdateResult,
 * fetchServerResult, commonResLoading and commonResLoaded pass results between coroutines, and
 * _OnServerEntrySelected waits on commonResLoaded before pointing GsServer at the chosen server
 * and starting login.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using MiniJSON;
using System.Threading;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using com.syvanex.data;
using com.syvanex.gclient;
using System.Net.Sockets;


public class InitializeSystem : MonoBehaviour
{
    public enum Status
    {
        Initial,
        LoadLocalConfig,
        Update,
        LoadCommonResource,
        LoadGameData,
        FetchServerList
    }

    internal DummySerial dummySerial;

    public Action<bool> forceUpdateFinished;
    public Action<bool> initializeFinished;

    [HideInInspector]
    public ServerData[][] servers;
    private string updateServer;

    public GameObject uiAnchor;

    /// <summary>
    /// Set in Awake when height divided by width exceeds 0.7, for example 768x1024 gives 0.75;
    /// Start also uses it to pick a 60 instead of 45 frame-rate target.
    /// </summary>
    public static bool isPad;

    private bool forceUpdateResult;
    private bool fetchServerResult;

    private LoginUI loginUI;

    private AssetLoader assetLoader;
    private Updater updater;
    public TextAsset textAssets;

    private bool commonResLoading;
    private bool commonResLoaded;

    /// <summary>
    /// -1 means no suggested group; Start sets 1 when no server was cached, and FetchHintServer can
    /// overwrite it.
    /// </summary>
    internal int hintServerGroup = -1;
    /// <summary>
    /// Stays -1 unless Start found no cached server; FetchServers checks it to decide whether to
    /// wait before showing the list.
    /// </summary>
    private float startTime = -1f;

    public void Awake()
    {
        AssetLoader.isChinese = Application.systemLanguage == SystemLanguage.Chinese;
        // Both sides are cast to float so the ratio is not cut off by integer division; a
        // 1080x1920 screen gives 0.5625 and stays a phone.
        float ratio = (float)Screen.height / (float)Screen.width;

        if (ratio > 0.7f) 
        {
            isPad = true;
        }

        assetLoader = this.GetComponent<AssetLoader>();
    }


    /// <summary>
    /// Deserializes the localized config bundle on a worker thread so frames keep rendering, and
    /// polls the thread once per frame. CsRoleMgr is initialized only after Config and GameData,
    /// because it runs after the Join.
    /// </summary>
    private IEnumerator LoadGameData()
    {

        AssetLoader assetLoader = this.gameObject.GetComponent<AssetLoader>();
        if (AssetLoader.isChinese)
            yield return assetLoader.Load("ConfigsCH", true);
        else
            yield return assetLoader.Load("Configs", true);

        TextAsset config;
        if (AssetLoader.isChinese)
            config = AssetLoader.getResource<TextAsset>("ConfigsCH");
        else
            config = AssetLoader.getResource<TextAsset>("Configs");

        // The worker thread disposes this stream after deserializing, so it must not be used here
        // once the thread starts.
        MemoryStream MemStream = new MemoryStream(config.bytes);
        Thread t = new Thread(() =>
        {
            BinaryFormatter formatter = new BinaryFormatter();
            Dictionary<Type, object> thdata = (Dictionary<Type, object>)formatter.Deserialize(MemStream);
            MemStream.Dispose();

            Config.initGameData(thdata);
            GameData.InitInstance();
        });
        t.Start();
        while (t.IsAlive)
            yield return 0;
        // The loop has already waited for the thread to end, so this Join returns at once.
        t.Join();
        CsRoleMgr.InitInstance();     
    }

    /// <summary>
    /// With text, first stores it Base64-encoded under "serverList" and then parses it. With null
    /// or empty input, it parses that stored copy instead, so a failed download can still show the
    /// last good list. If both are empty, servers is left unchanged.
    /// </summary>
    private void ParseServer(string serverConfigs)
    {
        if (string.IsNullOrEmpty(serverConfigs))
        {
            serverConfigs = PlayerPrefs.GetString("serverList");
            if(!string.IsNullOrEmpty(serverConfigs))
            {
                byte[] bytes = Convert.FromBase64String(serverConfigs);
                serverConfigs = Encoding.UTF8.GetString(bytes);
            }
        }
        else
        {
            byte[] bytes = Encoding.UTF8.GetBytes(serverConfigs);
            string saveEncode = Convert.ToBase64String(bytes);
            PlayerPrefs.SetString("serverList", saveEncode);
            PlayerPrefs.Save();
        }

        if (string.IsNullOrEmpty(serverConfigs))
        {
            return;
        }

        try
        {
            // hasRole becomes true only when the server name appears in this stored list; a
            // missing list gives false for every entry.
            List<string> loginedServers = LocalDB.instance.Get<string, List<string>>("loginedServers");

            // Each line is one server with '+'-separated fields: port, address, name, identifier,
            // status, an unread sixth field and an optional seventh info text. For example,
            // "8001+host+S1+id1+1+x" gives port 8001 and status 1. Lines with fewer than six
            // fields, or with a port or status that does not parse, are skipped silently.
            string[] configs = serverConfigs.Split('\n');

            List<ServerData>[] group = new List<ServerData>[3];
            for (int i = 0; i < group.Length; i++)
            {
                group[i] = new List<ServerData>();
            }
            foreach (string eachConfig in configs)
            {
                string[] para = eachConfig.Split('+');
                if (para.Length < 6)
                    continue;
                // The port is parsed as a short, so a port above 32767 fails the parse and drops
                // that line.
                short port;
                if (!short.TryParse(para[0], out port))
                    continue;

                int status;
                if (!int.TryParse((string)para[4], out status))
                    continue;

                ServerData eachServerData = new ServerData {
                    port = port,
                    serverAddr = para[1],
                    serverName = para[2],
                    serverIdentifier = para[3],
                    status = status,
                    group = 1,
                    hasRole = loginedServers != null && loginedServers.Contains(para[2])
                };

                //新的第七位为维护提示信息
                if (para.Length == 7)
                    eachServerData.info = para[6];
                else if (eachServerData.status == 0)
                    eachServerData.info = TextPool.Get(2000);
                // Every entry goes into group 1, so groups 0 and 2 become empty arrays rather than
                // null.
                group[1].Add(eachServerData);
            }

            servers = new ServerData[3][];
            for (int i = 0; i < 3; i++)
            {
                servers[i] = group[i].ToArray();
            }
        }
        catch (Exception)
        {
            // Any exception, such as one from LocalDB, discards the whole list.
            servers = null;
        }
    }
    /// <summary>
    /// Stores the result for ForceUpdate to read, then notifies the optional subscriber.
    /// </summary>
    private void ForceUpdateFinished(bool ret)
    {
        forceUpdateResult = ret;
        if (forceUpdateFinished != null)
        {
            forceUpdateFinished(ret);
        }
    }

    /// <summary>
    /// The response is split on ';'. A first field of "-1" shows the second field as an
    /// all-servers-down message and then loops forever, so ForceUpdate never continues. Otherwise,
    /// fewer than three fields counts as success. A non-numeric version exits without setting a
    /// result.
    /// </summary>
    private IEnumerator TryForceUpdate(string forceUpdateSite)
    {
        // The tick count is added as a query string so caches return a fresh response.
        WWW www = new WWW(forceUpdateSite + "?" + DateTime.Now.Ticks);
        yield return www;

        // A network error ends without setting forceUpdateResult, so on first launch ForceUpdate
        // sees false and reports failure.
        if (www.error != null)
        {
            www.Dispose();
            yield break;
        }

        Encoding encoding = Encoding.GetEncoding("utf-8");
        string result = encoding.GetString(www.bytes);
        www.Dispose();
        string[] fucs = result.Split(';');
        if (fucs[0].Equals("-1"))
        {
            AllServerDown(fucs[1]);

            while (true)
                yield return new WaitForSeconds(1f);
        }
        else
        {
            if (fucs.Length < 3)
            {
                forceUpdateResult = true;
                yield break;
            }

            int ver;
            if (!int.TryParse(fucs[0], out ver))
                yield break;

            ThirdPartyDelegate.Instance.version = ver;

            string fucsUrl = (string)fucs[1];

            string hash = (string)fucs[2];

            var android = ThirdPartyDelegate.Instance as AndroidDelegate;
            var isGooglePlay = android != null && android.isGooglePlay;

            // On Google Play the third field is also parsed as a bool into isInReview, and
            // versions above 7 show the update dialog. Other builds ask a Java updater class,
            // which returns whether it found an update.
            if (isGooglePlay)
            {
                bool.TryParse(fucs[2], out GlobalConfigs.isInReview);
                if (ver > 7)
                    loginUI.ShowForceUpdateDialog(fucsUrl);
                else
                {
                    ForceUpdateFinished(true);
                    yield break;
                }
            }
            else
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.welrador.updater.UpdateManager");
                bool find = jc.CallStatic<bool>("tryCheckUpdate", ver, fucsUrl, hash);
                if (!find)
                {
                    ForceUpdateFinished(true);
                    yield break;
                }
            }


            // 交给SDK处理资源更新
            SdkHandler.Instance.isUpdating = true;
            // After handing the update to the SDK, waits in 0.3 s steps until isUpdating is
            // cleared, then reports false so the startup chain stops at the failure message.
            while (SdkHandler.Instance.isUpdating)
            {
                yield return new WaitForSeconds(0.3f);
            }
            forceUpdateResult = false;
            yield break;

        }
    }

    /// <summary>
    /// Deletes files but keeps every directory; expFile is spared only in the top directory,
    /// because recursive calls pass none.
    /// </summary>
    private void DeleteDir(DirectoryInfo dir,string expFile = null)
    {
        FileInfo[] fileInfos = dir.GetFiles();
        foreach (FileInfo file in fileInfos)
        {
            if(!file.Name.Equals(expFile))
                file.Delete();
        }

        DirectoryInfo[] dirInfos = dir.GetDirectories();
        foreach (DirectoryInfo subDir in dirInfos)
        {
            this.DeleteDir(subDir);
        }
    }
    public IEnumerator Start()
    {
        // On Google Play Android builds, requests the main OBB and polls every 0.5 s until its
        // path resolves, with no timeout.
        if (GooglePlayDownloader.RunningOnAndroid() && ((AndroidDelegate)ThirdPartyDelegate.Instance).isGooglePlay)
        {
            String expPath = GooglePlayDownloader.GetExpansionFilePath();
            if (expPath != null)
            {
                string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
                if (mainPath == null)
                {
                    GooglePlayDownloader.FetchOBB();
                    while (mainPath == null)
                    {
                        yield return new WaitForSeconds(0.5f);
                        mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
                    }
                }
            }
        }

        AssetLoader assetLoader = this.gameObject.GetComponent<AssetLoader>();
        if (AssetLoader.isChinese)
        {
            assetLoader.CreateFromFile("TextCH", true);
            textAssets = AssetLoader.getResource<TextAsset>("TextCH");
        }
        else
        {
            assetLoader.CreateFromFile("Text", true);
            textAssets = AssetLoader.getResource<TextAsset>("Text");
        }
        TextMgr thetxt;
        // The text table has to be loaded before anything calls TextPool.Get, which ParseServer
        // does for entries with status 0.
        using (MemoryStream MemStream = new MemoryStream(textAssets.bytes))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            thetxt = (TextMgr)formatter.Deserialize(MemStream);
            TextPool.Load(thetxt);
        }
        //处理第一次进入游戏的服务器选择
        string cached = PlayerPrefs.GetString("currentServer");
        // No cached server means a first launch, so the time is recorded and group 1 is suggested.
        if (string.IsNullOrEmpty(cached))
        {
            startTime = Time.time;
            hintServerGroup = 1;
        }

        try
        {
            DirectoryInfo persistDir = new DirectoryInfo(AssetLoader.persistentDataPath);
            // The "v8" marker file makes this a one-time wipe of persistent data, keeping only a
            // top-level "data.sqlite". Errors are swallowed so startup continues.
            if (persistDir.Exists && !File.Exists(AssetLoader.persistentDataPath + "/v8"))
            {
                this.DeleteDir(persistDir, "data.sqlite");
                File.Create(AssetLoader.persistentDataPath + "/v8");
            }
        }
        catch
        {

        }

        Application.targetFrameRate = isPad ? 60 : 45;

        GWPlugin.InitShare(GlobalConfigs.isInReview);

        GWPlugin.IgnoreBrokenPipe();

        Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        CodecManager.Init();
        
        updater = Updater.Instance;
        updateServer = ThirdPartyDelegate.Instance.ResourceSite;
        // Waits one frame before GlobalConfigs.Init.
        yield return 0;

        GlobalConfigs.Init();

        yield return StartCoroutine(WaitForInitUI());

        // The login UI has to exist first, because ForceUpdate and every later step call loginUI.
        yield return StartCoroutine(ForceUpdate());
    }

    /// <summary>
    /// Looks up the client's region and maps the first character of region_id to hintServerGroup,
    /// using the second character too when the first is '4'. For example, "42" gives 3 and "31"
    /// gives 0. Errors, missing fields or a code shorter than two characters leave the value
    /// unchanged.
    /// </summary>
    private IEnumerator FetchHintServer()
    {
        using (WWW www = new WWW("http://ip.taobao.com/service/getIpInfo.php?ip=myip"))
        {
            yield return www;

            if (www.error != null)
                yield break;

            Dictionary<string, object> taobaoIpData = Json.Deserialize(www.text) as Dictionary<string, object>;
            if (taobaoIpData == null)
                yield break;
            object obs;
            if (!taobaoIpData.TryGetValue("data", out obs))
                yield break;
            Dictionary<string, object> data = obs as Dictionary<string, object>;
            if (data == null || !data.TryGetValue("region_id", out obs))
                yield break;

            string regionCode = (string)obs;

            if (regionCode.Length < 2)
                yield break;

            //根据网站提供的数据
            //3 华南
            //1 6 华北
            //2 华中
            //5 7 西北
            //4其他
            //4 11 华北
            //4 12 西北
            //4 31 21 华东
            switch (regionCode[0])
            {
                case '3':
                    hintServerGroup = 0;
                    break;
                case '1':
                case '6':
                    hintServerGroup = 1;
                    break;
                case '2':
                    hintServerGroup = 2;
                    break;
                case '5':
                case '7':
                    hintServerGroup = 3;
                    break;
                case '4':
                    switch (regionCode[1])
                    {
                        case '1':
                            hintServerGroup = 1;
                            break;
                        case '2':
                            hintServerGroup = 3;
                            break;
                        default:
                            hintServerGroup = 4;
                            break;
                    }
                    break;

                default:
                    // Codes with an unlisted first character get group 0 or 1 at random.
                    hintServerGroup = UnityEngine.Random.value > 0.5f ? 0 : 1;
                    break;
            }
        }
    }

    private void AllServerDown(string content)
    {
        loginUI.OnAllServerDown(content);
    }

    /// <summary>
    /// Shows the spinner while the font bundle preloads. The fonts are kept and assigned to the
    /// UIFont statics before the login prefab is added under uiAnchor, and loginUI.Init receives
    /// this object.
    /// </summary>
    private IEnumerator WaitForInitUI()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();

        yield return StartCoroutine(assetLoader.PreLoad("font"));

        assetLoader.KeepResource("font");

        UIFont.myh = AssetLoader.getResource<GameObject>("MYH").GetComponent<UIFont>();
        UIFont.myh18 = AssetLoader.getResource<GameObject>("MYH18").GetComponent<UIFont>();

        GameObject loginUIRes;

        if (AssetLoader.isChinese)
            yield return assetLoader.Load("InitUICH", true);
        else
            yield return assetLoader.Load("InitUI", true);

        if(AssetLoader.isChinese)
            loginUIRes = AssetLoader.getResource<GameObject>("InitUICH");
        else
            loginUIRes = AssetLoader.getResource<GameObject>("InitUI");

        GameObject loginUIObj = NGUITools.AddChild(uiAnchor, loginUIRes);
        loginUI = loginUIObj.GetComponent<LoginUI>();
        loginUI.Init(this);

        assetLoader.Release("InitUI");

        Handheld.StopActivityIndicator();
    }

    /// <summary>
    /// On a network error, falls back to the cached list and sets fetchServerResult only if that
    /// produced servers. On success, it parses the download, which also refreshes the cache.
    /// </summary>
    private IEnumerator FetchServerList()
    {
        WWW www = new WWW(updateServer + "/serverlist?time=" + DateTime.Now.Ticks);
        yield return www;
        if (www.error != null)
        {
            www.Dispose();
            this.ParseServer(null);
            if (servers != null)
            {
                fetchServerResult = true;
            }
        }
        else
        {
            Encoding encoding = Encoding.GetEncoding("utf-8");
            string result = encoding.GetString(www.bytes);
            www.Dispose();
            this.ParseServer(result);
            fetchServerResult = servers != null;
        }
    }

    /// <summary>
    /// An empty ForceUpdateUrl skips the check and counts as success. UpdateResources starts as a
    /// separate coroutine, so this one ends without waiting for it.
    /// </summary>
    public IEnumerator ForceUpdate()
    {
        string site = (ThirdPartyDelegate.Instance as ThirdPartyDelegate).ForceUpdateUrl;
        if (!string.IsNullOrEmpty(site))
        {
            loginUI.EnterForceUpdate();

            yield return StartCoroutine(TryForceUpdate(site));
        }
        else
            forceUpdateResult = true;

        if (!forceUpdateResult)
        {
            loginUI.OnForceUpdateFailed();
            TalkingDataGA.OnEvent("ForceUpdateFail", "true");
        }
        else
            StartCoroutine(UpdateResources());
    }

    public IEnumerator UpdateResources()
    {
        updater.infoServer = updateServer;
        loginUI.EnterResourceUpdate(updater);

        yield return StartCoroutine(updater.StartUpdate());
        if (updater.updateStatus != Updater.UpdateStatus.Success)
        {
            TalkingDataGA.OnEvent("ResourceUpdateFail", "true");
            loginUI.OnResourceUpdateFailed(updater.updateStatus);
        }
        else
        {
            // A successful update that needs a restart shows a restart message instead of moving
            // on to the server list.
            if (updater.forceRestart)
            {
                loginUI.OnAllServerDown("please restart the game client to make the update work");
            }
            else
                StartCoroutine(FetchServers());
        }
    }

    /// <summary>
    /// The two flags ensure LoadCommons starts at most once, running alongside the server list
    /// download. If the fetch failed, the cached list is tried, and the failure is shown only when
    /// no list exists at all.
    /// </summary>
    public IEnumerator FetchServers()
    {
        if (!commonResLoaded && !commonResLoading)
        {
            commonResLoading = true;
            StartCoroutine(LoadCommons());
        }

        loginUI.EnterFetchServerList();
        yield return StartCoroutine(FetchServerList());
        if(!fetchServerResult)
        {
            this.ParseServer(null);
            if (servers == null)
            {
                loginUI.OnFetchServerListFailed();
                yield break;
            }
            else
                TalkingDataGA.OnEvent("ServerListFail", "true");
        }
        // On a first launch that has no group hint yet, waits one extra second before handing the
        // list to the UI.
        if(startTime > 0 && hintServerGroup < 0)
            yield return new WaitForSeconds(1f);
        loginUI.OnServerList(servers);
    }

    /// <summary>
    /// Keeps the localized common bundle loaded, then loads game data. Setting commonResLoaded at
    /// the end releases any waiting _OnServerEntrySelected.
    /// </summary>
    private IEnumerator LoadCommons()
    {
        if (AssetLoader.isChinese)
            yield return StartCoroutine(assetLoader.PreLoad("commonCH"));
        else
            yield return StartCoroutine(assetLoader.PreLoad("common"));

        if (AssetLoader.isChinese)
            assetLoader.KeepResource("commonCH");

        else
            assetLoader.KeepResource("common");

        yield return StartCoroutine(LoadGameData());
        commonResLoaded = true;
        commonResLoading = false;
    }

    public void OnServerEntrySelected(int group, int serverIdx) 
    {
        StartCoroutine(_OnServerEntrySelected(group, serverIdx));
    }


    public void Quit(GameObject sender)
    {
        Debug.Log("Quit");
        Application.Quit();
    }


    /// <summary>
    /// Polls each frame until common resources and game data are ready. servers is indexed
    /// directly, so group and serverIdx must be valid for the current list. The host and name are
    /// set before DoLogin starts the login.
    /// </summary>
    private IEnumerator _OnServerEntrySelected(int group, int serverIdx) 
    {
        loginUI.EnterResourceLoad();

        while (!commonResLoaded)
        {
            yield return 0;

        }

        ServerData sd = servers[group][serverIdx];
        GsServer.Instance.SetHost(sd.serverAddr, sd.port);
        GsServer.Instance.serverName = sd.serverName;
        ThirdPartyDelegate.Instance.DoLogin();
        yield break;

    }
}
