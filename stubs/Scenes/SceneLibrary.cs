// Stand-in for the Unity scenes and prefabs: builds the objects the scripts look up (names, order, components, inspector values); art is blank.
using System;
using UnityEngine;
using Spine.Unity;

public static partial class SceneLibrary
{
    public static bool BuildScene(string name)
    {
        switch (name)
        {
            case "Splash": Splash(); break;
            case "LoadingScene": Loading(); break;
            case "LoadingBlankScene": break;
            case "P050": P050(); break;
            case "P040": P040(); break;
            case "P051": P051(); break;
            case "P053": P053(); break;
            case "P054": Page<P054Scene>(); break;
            case "P071_001": P071_001(); break;
            case "P071_004": P071_004(); break;
            default: return false;
        }
        return true;
    }

    // The first scene: the title logos and the application object.
    static void Splash()
    {
        GameObject splash = Node(null, "Splash");
        Node(splash, "Camera", typeof(Camera), typeof(UICamera));
        Tex(splash, "Libiigame", 0, 80, 600, 200).transform.localScale = new Vector3(1, 0, 1);
        Tex(splash, "Libiigame_1", 0, -80, 600, 200).transform.localScale = new Vector3(1, 0, 1);
        Node(null, "ApplicationScene", typeof(ApplicationScene));
    }

    // Loaded additively over the page: the cover LoadingFade fades.
    static void Loading()
    {
        GameObject root = Node(null, "LoadingScene", typeof(LoadingScene), typeof(LoadingFade));
        GameObject cover = Node(root, "Cover");
        Panel(cover, 1000);
        Widget<UITexture>(cover, 3000, 3000).color = new Color(0, 0, 0, 0);
    }

    #region Page skeleton

    static GameObject sRoot;

    static readonly (string name, UIAnchor.Side side, float x, float y)[] sAnchors = {
        ("Screen_Top", UIAnchor.Side.Top, 0, 384), ("Screen_Bottom", UIAnchor.Side.Bottom, 0, -384),
        ("Screen_Left", UIAnchor.Side.Left, -683, 0), ("Screen_Right", UIAnchor.Side.Right, 683, 0),
        ("Screen_Center", UIAnchor.Side.Center, 0, 0),
        ("Screen_TopLeft", UIAnchor.Side.TopLeft, -683, 384), ("Screen_TopRight", UIAnchor.Side.TopRight, 683, 384),
        ("Screen_BottomLeft", UIAnchor.Side.BottomLeft, -683, -384), ("Screen_BottomRight", UIAnchor.Side.BottomRight, 683, -384),
    };

    // `UI Root` (Camera + nine anchors) and `PBase` with the page script; the page's objects go under the anchors (A(name)).
    static T Page<T>() where T : PBaseScene
    {
        sRoot = Node(null, "UI Root");
        Node(sRoot, "Camera", typeof(Camera), typeof(UICamera));
        foreach (var a in sAnchors) Node(sRoot, a.name, a.x, a.y).AddComponent<UIAnchor>().side = a.side;
        return Node(null, "PBase").AddComponent<T>();
    }

    static GameObject A(string anchor) { return sRoot.transform.Find(anchor).gameObject; }

    #endregion

    #region Helpers

    static GameObject Node(GameObject parent, string name, params Type[] comps)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        foreach (Type t in comps) go.AddComponent(t);
        return go;
    }

    static GameObject Node(GameObject parent, string name, float x, float y, params Type[] comps)
    {
        GameObject go = Node(parent, name, comps);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static T Widget<T>(GameObject go, int w, int h) where T : UIWidget
    {
        T widget = go.AddComponent<T>();
        widget.width = w;
        widget.height = h;
        return widget;
    }

    static GameObject Sprite(GameObject parent, string name, float x, float y, int w, int h)
    {
        GameObject go = Node(parent, name, x, y);
        Widget<UISprite>(go, w, h);
        return go;
    }

    static GameObject Tex(GameObject parent, string name, float x, float y, int w, int h)
    {
        GameObject go = Node(parent, name, x, y);
        Widget<UITexture>(go, w, h);
        return go;
    }

    static GameObject Label(GameObject parent, string name, float x = 0, float y = 0)
    {
        GameObject go = Node(parent, name, x, y);
        Widget<UILabel>(go, 200, 40);
        return go;
    }

    static BoxCollider Box(GameObject go, float w, float h)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(w, h, 1);
        return box;
    }

    // UIButton + BoxCollider + UISprite of the same size; onClick -> target.method when given.
    static GameObject Button(GameObject parent, string name, float x, float y, int w, int h, MonoBehaviour target = null, string method = null)
    {
        GameObject go = Node(parent, name, x, y);
        UIButton button = go.AddComponent<UIButton>();
        Box(go, w, h);
        Widget<UISprite>(go, w, h);
        if (target != null) button.onClick.Add(new EventDelegate(target, method));
        return go;
    }

    static UIPanel Panel(GameObject go, int depth)
    {
        UIPanel panel = go.AddComponent<UIPanel>();
        panel.depth = depth;
        return panel;
    }

    // A whole-screen collider: under a panel of higher depth it stops taps on what lies beneath.
    static void Blocker(GameObject panelRoot) { Box(Node(panelRoot, "Blocker"), 9999, 9999); }

    static SkeletonAnimation Skeleton(GameObject parent, string name, string start, bool loop, params (string, float)[] animations)
    {
        SkeletonAnimation skeleton = Node(parent, name).AddComponent<SkeletonAnimation>();
        skeleton.skeletonDataAsset = new SkeletonDataAsset(animations);
        skeleton.loop = loop;
        skeleton.AnimationName = start;
        return skeleton;
    }

    #endregion
}
