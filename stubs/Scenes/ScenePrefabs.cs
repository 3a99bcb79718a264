// Stand-in for the Unity prefabs under Resources that the pages load (photo panel, menu, buttons, dialogs, unlock panel, reward pop-up, store, particles); art is blank.
using UnityEngine;

public static partial class SceneLibrary
{
    // Panel depths: page 0 (none), scroll 1-5, GoldBox/LevelBox 20, LockLayer/RewardPopup 25, Home/Store buttons 30,
    // Store 40/41, PopupMenu 50, InfoDialog 60, Snapshot 200, Event Mask 999, loading cover 1000.
    public static GameObject BuildPrefab(string path)
    {
        switch (path)
        {
            case "UI/Snapshot": return SnapshotPrefab();
            case "UI/PopupMenu": return MenuPrefab();
            case "UI/SnapshotWaterMark":
            {
                GameObject mark = Node(null, "SnapshotWaterMark");
                Panel(mark, 300);
                Widget<UITexture>(mark, 320, 90);
                return mark;
            }
            case "UI/Prefab/HomeButton": return CornerButton("HomeButton", 70);
            case "UI/Prefab/StoreButton": return CornerButton("StoreButton", -70);
            case "UI/AdsMask":
            {
                GameObject mask = Node(null, "AdsMask", typeof(UIAnchor));
                Widget<UISprite>(mask, 1536, 2);
                return mask;
            }
            case "UI/InfoDialog": return InfoPrefab();
            case "UI/Lock/LockLayer": return LockPrefab();
            case "UI/Prefab/RewardPopup": return RewardPrefab();
            case "UI/Store": return StorePrefab();
            case "Particles/p040/fivestar_p040": return Node(null, "fivestar_p040", typeof(ParticleSystem));
            case "Particles/p053/star_ads": return Node(null, "star_ads", typeof(ParticleSystem));
        }
        return GamePrefab(path);
    }

    // HomeButton (top left) / StoreButton (top right): a panel with child `Button`.
    static GameObject CornerButton(string name, float x)
    {
        GameObject root = Node(null, name);
        Panel(root, 30);
        Button(root, "Button", x, -70, 110, 110);
        return root;
    }

    static GameObject SnapshotPrefab()
    {
        GameObject root = Node(null, "Snapshot");
        Panel(root, 200);
        Snapshot snapshot = root.AddComponent<Snapshot>();
        LBSnapshot lb = root.AddComponent<LBSnapshot>();
        GameObject panel = Node(root, "Panel");
        Blocker(panel);
        Tex(panel, "Photo", 0, 40, 960, 540);
        string[] names = { "ButtonShare", "ButtonEmail", "ButtonPhotos" };
        for (int i = 0; i < names.Length; i++) Button(panel, names[i], -220 + 220 * i, -300, 120, 120, snapshot, "OnSnapshotButtonClick");
        Button(panel, "ButtonClose", 540, 300, 100, 100, snapshot, "OnSnapshotButtonClick")
            .GetComponent<UIButton>().onClick.Add(new EventDelegate(lb, "HideSnapshot"));
        panel.SetActive(false);
        return root;
    }

    static GameObject MenuPrefab()
    {
        GameObject root = Node(null, "PopupMenu");
        Panel(root, 50);
        root.AddComponent<PopupMenu>();
        LBPopupMenu lb = root.AddComponent<LBPopupMenu>();
        lb.ButtonDepth = 10;
        Button(root, "but_menu_open", 610, 310, 100, 100, lb, "OnButtonClick");
        GameObject buttons = Node(root, "Buttons");
        string[] names = { "but_take_photo", "but_home", "but_store", "but_mgame", "but_info", "but_gamecenter", "but_mic_o" };
        for (int i = 0; i < names.Length; i++) Button(buttons, names[i], 610, 210 - 85 * i, 80, 80, lb, "OnButtonClick");
        buttons.SetActive(false);
        return root;
    }

    static GameObject InfoPrefab()
    {
        GameObject root = Node(null, "InfoDialog");
        InfoDialog dialog = root.AddComponent<InfoDialog>();
        Panel(root, 60);
        Blocker(root);
        Button(root, "ButtonClose", 380, 230, 90, 90, dialog, "OnButtonClick");
        string[] names = { "ButtonFacebook", "ButtonEmail", "ButtonRate" };
        for (int i = 0; i < names.Length; i++) Button(root, names[i], -240 + 240 * i, -120, 160, 160, dialog, "OnButtonClick");
        return root;
    }

    // Unlock panel: Lock, GetAll, and GetFree (Ok, Connect, Watch, Lock). SceneLockPanel moves it to y -384 at Start.
    static GameObject LockPrefab()
    {
        GameObject root = Node(null, "LockLayer");
        root.AddComponent<SceneLockPanel>();
        Panel(root, 25);
        Blocker(root);
        GameObject lockButton = Button(root, "Lock", -260, 384, 300, 300);
        Label(lockButton, "LockPrice", 0, -110);
        Sprite(lockButton, "Ok", 0, -110, 80, 80).SetActive(false);
        GameObject getAll = Button(root, "GetAll", 260, 384, 300, 300);
        Label(getAll, "GetAllPrice", 0, -110);
        Sprite(getAll, "Ok", 0, -110, 80, 80).SetActive(false);
        GameObject getFree = Node(root, "GetFree", 0, 384);
        Sprite(getFree, "Ok", 0, 160, 80, 80).SetActive(false);
        Label(Button(getFree, "Connect", -260, -200, 260, 90), "Times");
        Label(Button(getFree, "Watch", -260, -200, 260, 90), "Times");
        GameObject buy = Button(getFree, "Lock", 260, -200, 260, 90);
        Label(buy, "LockPrice");
        Sprite(buy, "Ok", 0, 0, 80, 80).SetActive(false);
        return root;
    }

    // Doubled-reward pop-up (RewardDoubleDialog adds itself): three skeletons starting on aniStart, the double button, next.
    static GameObject RewardPrefab()
    {
        GameObject root = Node(null, "RewardPopup");
        Panel(root, 25);
        Blocker(root);
        var anims = new (string, float)[] { ("aniStart", 1f), ("aniIdle", 1f), ("aniEnd", 1f) };
        Skeleton(root, "ani_front", "aniStart", false, anims);
        Label(Skeleton(root, "ani_frame", "aniStart", false, anims).gameObject, "num", 0, 40);
        GameObject touch = Node(Node(root, "aniLayer"), "ani_double", 0, -220);
        Box(touch, 320, 140);
        Node(Skeleton(touch, "ani_double", "aniStart", false, anims).gameObject, "Panel");
        Sprite(Node(root, "bottomRight", 560, -300), "next", 0, 0, 180, 100);
        return root;
    }

    // Store pop-up: one StoreItem per StoreTemplate row, named by key, in the table's order.
    static GameObject StorePrefab()
    {
        GameObject root = Node(null, "Store");
        root.AddComponent<Store>();
        Panel(root, 40);
        Blocker(root);
        Sprite(root, "back", 0, 0, 1363, 640);
        Button(root, "Close", 620, 280, 100, 100).AddComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
        Button(root, "Restore", -600, 280, 180, 80);
        GameObject scroll = Node(Node(root, "content"), "ScrollView", typeof(UIScrollView));
        Panel(scroll, 41).baseClipRegion = new Vector4(0, 0, 1363, 480);
        GameObject items = Node(scroll, "Item");
        float x = -540;
        foreach (StoreTemplate row in StoreTemplate.Lis())
        {
            GameObject item = Node(items, row.key, x, 0, typeof(StoreItem));
            Sprite(item, "icon", 0, 60, 220, 220);
            Sprite(item, "Purchased", 0, -130, 160, 60).SetActive(false);
            GameObject buy = Button(item, "buy", 0, -130, 180, 70);
            Label(buy, "buyLabel");
            if (row.key == "GetAll") Label(buy, "Price", 0, -60);
            else Label(item, "Price", 0, -190);
            x += 280;
        }
        scroll.GetComponent<UIScrollView>().contentWidth = 280 * items.transform.childCount;
        return root;
    }
}
