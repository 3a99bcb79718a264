// Stand-in for NGUI's NGUITools: adding children (from a prefab or with a component) and finding a component up the parents.
using UnityEngine;

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab, parent.transform);
        // Unlike NGUI, localRotation is not reset to identity.
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.layer = parent.layer;
        return go;
    }

    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.SetParent(parent.transform, false);
        go.layer = parent.layer;
        return go.AddComponent<T>();
    }

    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName, int depth)
    {
        // Ignores atlas; NGUI's AddSprite assigns it to the sprite.
        UISprite sprite = AddChild<UISprite>(go);
        sprite.spriteName = spriteName;
        sprite.depth = depth;
        return sprite;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }
}
