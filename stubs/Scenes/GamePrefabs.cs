// Stand-in for the Unity prefabs of the game's own pop-ups and pieces (MessageBox, Tips, FingerTip, GameEndEffect, GoldBox, LevelBox, GetFreeButton, Achievement): only the objects the scripts look up; art is blank.
using UnityEngine;

public static partial class SceneLibrary
{
    /// <summary>Achievement names of the trophies (GameProgressDate.IsAchieve keys); P051's bg_board/award uses the same.</summary>
    public static readonly string[] AchievementNames = { "award_01", "award_02", "award_03", "award_04" };

    public static GameObject GamePrefab(string path)
    {
        switch (path)
        {
            case "UI/MessageBox":
            {
                GameObject root = GpNode(null, "MessageBox");
                root.AddComponent<MessageBox>();
                root.AddComponent<UIPanel>().depth = 500;
                GpBlocker(root);
                GpNode(root, "Label").AddComponent<UILabel>();
                GpButton(root, "OK", 200, 80);
                return root;
            }
            case "UI/Prefab/Tips":
            {
                GameObject root = GpNode(null, "Tips");
                root.AddComponent<ConnectTips>();
                root.AddComponent<UIPanel>().depth = 300;
                GpNode(root, "Label").AddComponent<UILabel>();
                return root;
            }
            case "UI/Prefab/FingerTip":
            {
                GameObject root = GpNode(null, "FingerTip");
                root.AddComponent<FingerTip>();
                GpNode(root, "hand").AddComponent<UISprite>().spriteName = "hand";
                return root;
            }
            case "UI/Prefab/GameEndEffect":
            {
                GameObject root = GpNode(null, "GameEndEffect");
                root.AddComponent<GameEndEffect>();
                return root;
            }
            case "UI/Prefab/GoldBox":
            case "UI/Prefab/LevelBox":
            {
                GameObject root = GpNode(null, path.Substring(path.LastIndexOf('/') + 1));
                root.AddComponent<UIPanel>().depth = 20;
                GpNode(root, "Label").AddComponent<UILabel>();
                return root;
            }
            case "UI/Prefab/GetFreeButton":
            {
                GameObject root = GpNode(null, "GetFreeButton");
                root.AddComponent<GetFreeButton>();
                root.AddComponent<UIButton>();
                root.AddComponent<UISprite>();
                root.AddComponent<BoxCollider>().size = new Vector3(160, 60, 1);
                GpNode(root, "Times").AddComponent<UILabel>();
                return root;
            }
            case "UI/Prefab/Achievement":
            {
                GameObject root = GpNode(null, "Achievement");
                root.AddComponent<Achievement>();
                root.AddComponent<UIPanel>().depth = 300;
                GpBlocker(root);
                GameObject trophies = GpNode(root, "Trophies");
                for (int i = 0; i < AchievementNames.Length; i++)
                {
                    GpNode(trophies, AchievementNames[i]).AddComponent<UISprite>();
                }
                GpButton(root, "Close", 100, 100);
                return root;
            }
            default:
                return null;
        }
    }

    static GameObject GpNode(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        return go;
    }

    static GameObject GpButton(GameObject parent, string name, int width, int height)
    {
        GameObject go = GpNode(parent, name);
        go.AddComponent<UIButton>();
        UISprite sprite = go.AddComponent<UISprite>();
        sprite.width = width;
        sprite.height = height;
        go.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
        return go;
    }

    // A full-screen collider under the pop-up's panel: taps below it are refused.
    static void GpBlocker(GameObject parent)
    {
        GameObject go = GpNode(parent, "Blocker");
        go.AddComponent<UIWidget>();
        go.AddComponent<BoxCollider>().size = new Vector3(9999, 9999, 1);
    }
}
