// Small builders for the scenes in code, and the bindings the command interpreter uses for
// the inputs a plain tap does not cover (press/release, carousel drags).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class SceneKit {
    /// <summary>One canvas unit in world units: 140 UI px = 2.8 world units.</summary>
    public const float UiScale = 0.02f;

    /// <summary>Buttons that also react to press and release (the shirt-number buttons).</summary>
    public static readonly Dictionary<GameObject, (Action press, Action release)> Holds =
        new Dictionary<GameObject, (Action press, Action release)>();

    /// <summary>Scroll views that take drags: begin, move by dx UI px, end.</summary>
    public static readonly Dictionary<GameObject, (Action begin, Action<float> move, Action end)> Views =
        new Dictionary<GameObject, (Action begin, Action<float> move, Action end)>();

    public static void ClearBindings() {
        Holds.Clear();
        Views.Clear();
    }

    /// <summary>A screen canvas: a root UI object with an Animator, at UI scale.</summary>
    public static GameObject Canvas(string name, bool active) {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.AddComponent<Animator>();
        go.transform.localScale = Vector3.one * UiScale;
        if (!active) go.SetActive(false);
        return go;
    }

    /// <summary>A UI object (RectTransform) under parent at UI position (x, y).</summary>
    public static GameObject Ui(string name, Transform parent, float x = 0f, float y = 0f) {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        ((RectTransform)go.transform).anchoredPosition = new Vector2(x, y);
        return go;
    }

    public static Button Btn(string name, Transform parent, Action onClick, float x = 0f, float y = 0f) {
        Button b = Ui(name, parent, x, y).AddComponent<Button>();
        if (onClick != null) b.onClick.AddListener(() => onClick());
        b.gameObject.AddComponent<ButtonClickSFX>();
        return b;
    }

    public static Text Txt(string name, Transform parent, string text, float x = 0f, float y = 0f) {
        Text t = Ui(name, parent, x, y).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Img(string name, Transform parent, Sprite sprite, float x = 0f, float y = 0f) {
        Image i = Ui(name, parent, x, y).AddComponent<Image>();
        i.sprite = sprite;
        return i;
    }

    /// <summary>An Image on an existing object (e.g. a button's own face).</summary>
    public static Image Face(Component on, Sprite sprite) {
        Image i = on.gameObject.AddComponent<Image>();
        i.sprite = sprite;
        return i;
    }

    /// <summary>A world object at (x, y, z), under parent if given (local position then).</summary>
    public static GameObject Obj(string name, Transform parent, float x = 0f, float y = 0f, float z = 0f) {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    public static SpriteRenderer Spr(string name, Transform parent, Sprite sprite, float x = 0f, float y = 0f) {
        SpriteRenderer r = Obj(name, parent, x, y).AddComponent<SpriteRenderer>();
        r.sprite = sprite;
        return r;
    }

    public static BoxCollider2D Box(GameObject go, float w, float h, bool trigger) {
        BoxCollider2D c = go.AddComponent<BoxCollider2D>();
        c.size = new Vector2(w, h);
        c.isTrigger = trigger;
        return c;
    }

    public static Sprite[] Sprites(string prefix, int count) {
        Sprite[] s = new Sprite[count];
        for (int i = 0; i < count; i++) s[i] = new Sprite(prefix + i);
        return s;
    }

    /// <summary>Placeholder colours, distinct enough to tell apart.</summary>
    public static Color[] Colors(int count, float offset) {
        Color[] c = new Color[count];
        for (int i = 0; i < count; i++) {
            float h = (i * 0.137f + offset) % 1f;
            c[i] = new Color(0.5f + 0.5f * (float)Math.Sin(h * 6.283f),
                             0.5f + 0.5f * (float)Math.Sin(h * 6.283f + 2.094f),
                             0.5f + 0.5f * (float)Math.Sin(h * 6.283f + 4.189f), 1f);
        }
        return c;
    }

    public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }
}
