using UnityEngine;

/// <summary>
/// The launch scene: the platform delegate (the test build's DefaultDelegate), InitializeSystem
/// with its AssetLoader and the NGUI anchor the login screen goes under, StartUp, and the
/// ThreadSyncher that every scene keeps. Only English data ships, so the device language is English.
/// </summary>
public static class LaunchScene
{
    public static void Build()
    {
        Application.systemLanguage = SystemLanguage.English;

        new GameObject("ThirdPartyDelegate").AddComponent<DefaultDelegate>();

        var root = new GameObject("UI Root");
        root.AddComponent<UIRoot>();
        var camera = new GameObject("Camera");
        camera.transform.parent = root.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        var anchor = new GameObject("Anchor");
        anchor.transform.parent = camera.transform;

        var boot = new GameObject("InitializeSystem");
        boot.AddComponent<AssetLoader>();
        boot.AddComponent<InitializeSystem>().uiAnchor = anchor;

        new GameObject("StartUp").AddComponent<StartUp>();

        var syncher = new GameObject("ThreadSyncher");
        syncher.AddComponent<ThreadSyncher>();
        Object.DontDestroyOnLoad(syncher);
    }
}
