// Stand-in for the Unity page scenes P050, P040, P051, P053, P071_001, P071_004: the objects each page script looks up; art is blank.
using UnityEngine;

public static partial class SceneLibrary
{
    // Title screen.
    static void P050()
    {
        Page<P050Scene>();
        GameObject c = A("Screen_Center");
        GameObject others = Node(c, "Others");
        GameObject ball = Node(Node(others, "bg_ball", -420, -180), "ball", typeof(Animation));
        Box(ball, 160, 160);
        Box(Node(others, "bg_bottle", 430, -200), 120, 220);
        Tex(others, "text_video_ads", 0, 230, 640, 220);
        Sprite(Node(c, "UI"), "button_start", 0, -300, 280, 120);
        Tex(c, "panda", 100, -120, 360, 420);
        Tex(c, "panda_mama", -260, -80, 400, 520);
    }

    // Daily check-in: the seven-day row, the two collect buttons, the panda.
    static void P040()
    {
        Page<P040Scene>();
        GameObject c = A("Screen_Center");
        GameObject days = Node(c, "SignDaysContaiter", 0, 150, typeof(SignInContaiter));
        for (int i = 0; i < 7; i++)
        {
            GameObject day = Node(days, "day_0" + i, -480 + 160 * i, 0);
            GameObject labels = Node(day, "labels");
            Label(labels, "coinLabel", 0, -50);
            Label(labels, "dayLabel", 0, 70);
            Sprite(day, "Signed_Normal", 0, 0, 150, 200);
            Sprite(day, "Signed_Yes", 0, 0, 150, 200).SetActive(false);
            GameObject today = Node(day, "Signed_Today", typeof(UIButton));
            Box(today, 150, 200);
            today.SetActive(false);
        }
        GameObject others = Node(c, "Others");
        Label(Sprite(others, "button_collect", -220, -270, 260, 110), "text");
        GameObject twice = Sprite(others, "button_collect_double", 220, -270, 260, 110);
        Label(twice, "text");
        Label(twice, "text_2");
        Tex(others, "panda_hand_four_left", -120, -160, 120, 100);
        Tex(others, "panda_hand_four_right", 120, -160, 120, 100);
        GameObject panda = Node(others, "panda", 0, -200, typeof(P040PandaManager));
        Tex(panda, "EyesClose", 0, 90, 200, 60).SetActive(false);
        Node(c, "CoinManager");
    }

    // Home room: a scroll layer longer than the screen (Start/End past the screen edges), icons, props, gift box.
    static void P051()
    {
        P051Scene page = Page<P051Scene>();
        page.moveDis = 400;
        page.moveTime = 0.5f;
        page.scrollBGLength = 4000;
        GameObject c = A("Screen_Center");
        GameObject layer = Node(c, "ScrollLayer");
        UIScrollView view = layer.AddComponent<UIScrollView>();
        // The bar spans scrollBGLength (content = it + the 1363 view, left end at -scrollBGLength/2), as P051Scene reads it back.
        view.contentWidth = page.scrollBGLength + 1363;
        view.contentCenter = 681;
        Panel(layer, 1).baseClipRegion = new Vector4(0, 0, 1363, 768);

        GameObject others = Node(layer, "Others");
        GameObject soda = Node(Node(others, "bg_soda", -1500, -120), "soda", typeof(UIButton), typeof(Animation));
        Box(soda, 120, 180);
        GameObject bowl = Node(Node(others, "bg_bowl", -700, -220), "bowl", typeof(UIButton), typeof(Animation));
        Box(bowl, 160, 100);
        Sprite(others, "bg_toilet", 1600, -150, 260, 320);
        Tex(others, "tv", -1100, 120, 360, 260);
        GameObject board = Node(others, "bg_board", 400, 200);
        Box(board, 360, 240);
        GameObject award = Node(board, "award");
        for (int i = 0; i < AchievementNames.Length; i++)
            Sprite(award, AchievementNames[i], -120 + 80 * i, 0, 60, 90).SetActive(false);

        view.horizontalScrollBar = Node(layer, "ScrollBar").AddComponent<UIScrollBar>();

        // One icon per "SceneIcon" row, in the table's order, named icon_p001 ...; P051Scene binds them by index.
        GameObject items = Node(layer, "ItemList");
        float x = -1800;
        foreach (ScrollItemTemplate row in ScrollItemTemplate.Lis())
        {
            if (row.Type != "SceneIcon") continue;
            GameObject icon = Node(items, row.key.ToLower(), x, -300);
            Box(icon, 150, 150);
            Sprite(icon, "lock", 45, -45, 50, 60).SetActive(false);
            x += 170;
        }
        // Past the screen edges at both ends of the bar (view 1363 wide), so no spring at the ends.
        Node(layer, "Start", -2010, 0);
        Node(layer, "End", 3370, 0);
        Node(layer, "Mid");

        Tex(c, "Panda", 0, -150, 300, 400);
        Node(c, "LeftPos", -500, -200);
        GameObject leftPanel = Node(A("Screen_Left"), "panel");
        Panel(leftPanel, 5);
        Sprite(leftPanel, "LeftButton", 70, 0, 100, 120);
        GameObject rightPanel = Node(A("Screen_Right"), "panel");
        Panel(rightPanel, 5);
        Sprite(rightPanel, "RightButton", -70, 0, 100, 120);

        GameObject box = Node(A("Screen_TopRight"), "box", -110, -230, typeof(UIButton));
        Box(box, 160, 160);
        Skeleton(box, "ani", "aniIdle", true, ("aniIdle", 1f), ("aniSpecial", 1.5f), ("aniClick", 1f));
    }

    // Reward-video page.
    static void P053()
    {
        Page<P053Scene>();
        GameObject c = A("Screen_Center");
        Node(c, "CoinManager");
        Node(c, "fivestar_p040", 0, -200, typeof(ParticleSystem));
        Button(c, "button_play", 0, -200, 300, 130);
    }

    // Car-wash intro page.
    static void P071_001()
    {
        Page<P071_001Scene>();
        Tex(Node(A("Screen_Center"), "Panel"), "Tittle", 0, 230, 640, 200);
    }

    // Elephant-shower intro page.
    static void P071_004()
    {
        Page<P071_004Scene>();
        GameObject c = A("Screen_Center");
        GameObject panda = Tex(c, "panda", -280, -120, 360, 420);
        Tex(panda, "panda_eye_circle_close", 0, 110, 160, 50).SetActive(false);
        Tex(Node(c, "Others"), "elephant", 260, -80, 500, 450);
        TweenScale pulse = Tex(c, "Tittle", 0, 250, 640, 200).AddComponent<TweenScale>();
        pulse.from = Vector3.one;
        pulse.to = new Vector3(1.05f, 1.05f, 1f);
        pulse.duration = 0.8f;
    }
}
