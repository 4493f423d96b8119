// UI effects and helpers. The blinking gift flag is on the main menu; no screen carries the
// others, so each goes on an object of its own in an empty world.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests : GameTest {
    /// <summary>
    /// Passes when actual lies within tolerance of expected on either side, with both bounds
    /// included. The default of 1e-4 suits exact float maths, and the timing checks pass a wider
    /// tolerance.
    /// </summary>
    static void Near(float expected, float actual, float tolerance = 1e-4f) {
        Assert.InRange(actual, expected - tolerance, expected + tolerance);
    }

    /// <summary>
    /// Resetting with the test's base directory and save folder leaves no scene loaded, so each
    /// effect component is tested on a bare object it is added to by hand.
    /// </summary>
    void EmptyWorld() { Engine.Reset(AppContext.BaseDirectory, SaveDir); }

    /// <summary>
    /// Builds a tagged main camera 10 units back on z, orthographic with a half-height of 5. The
    /// tests take the view to be 1080 wide by 1920 tall, so its half-width is 5 × 1080 / 1920 =
    /// 2.8125.
    /// </summary>
    static Camera MainCamera(float x, float y) {
        GameObject go = new GameObject("Main Camera");
        go.tag = "MainCamera";
        go.transform.position = new Vector3(x, y, -10f);
        Camera cam = go.AddComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 5f;
        return cam;
    }

    /// <summary>A quad of corners (x0, y0) to (x1, y1) added to the mesh.</summary>
    static void Quad(VertexHelper vh, float x0, float y0, float x1, float y1) {
        // Indices are offset by the vertices already present, so successive quads append without
        // clashing. Corners go bottom-left, top-left, top-right, bottom-right.
        int n = vh.currentVertCount;
        foreach (Vector3 p in new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) }) {
            vh.AddVert(new UIVertex { position = p });
        }
        // The two triangles share the diagonal from vertex n to n + 2 and together cover the quad.
        vh.AddTriangle(n, n + 1, n + 2);
        vh.AddTriangle(n + 2, n + 3, n);
    }

    /// <summary>
    /// Reads back vertex i with the position and colour it has now, after a modifier has run.
    /// </summary>
    static UIVertex Vertex(VertexHelper vh, int i) {
        UIVertex v = new UIVertex();
        vh.PopulateUIVertex(ref v, i);
        return v;
    }

    [Fact]
    public void TheGiftFlagBlinksEverySecondAndStopsOnTheOffSpriteWhenAGiftIsOpened() {
        LaunchReturning();
        Image flag = Commands.Find("MainMenu/Gift").GetComponent<Image>();
        List<float> swaps = new List<float>();
        string shown = flag.sprite.name;
        // The test counts on 240 frames covering about four seconds, so a swap every second gives
        // exactly four swaps. The gaps between consecutive swap times must be one second within
        // 0.04.
        for (int i = 0; i < 240; i++) {
            Engine.Frame();
            if (flag.sprite.name != shown) swaps.Add(Time.time);
            shown = flag.sprite.name;
        }
        Assert.Equal(4, swaps.Count);
        for (int i = 1; i < swaps.Count; i++) Near(1f, swaps[i] - swaps[i - 1], 0.04f);

        // Waits at most 61 frames for the on sprite, so the gift is opened while the flag is lit.
        // The checks below then prove the flag is switched to off rather than merely caught there.
        for (int i = 0; i < 61 && flag.sprite.name != "gift_on"; i++) Engine.Frame();
        Do("click MainMenu/Gift", "click GiftCollege/Draw", "wait 2");
        Assert.False(flag.GetComponent<BlinkingImage>().enabled);
        Assert.Equal("gift_off", flag.sprite.name);
    }

    [Fact]
    public void AGradientRunsFromTheBottomColourAtTheLowestVerticesToTheTopColourAtTheHighest() {
        EmptyWorld();
        GameObject go = new GameObject("Banner", typeof(RectTransform));
        go.AddComponent<Image>();
        Gradient gradient = go.AddComponent<Gradient>();
        gradient.bottomColor = new Color32(0, 0, 255, 255);
        gradient.topColor = new Color32(255, 0, 0, 255);
        VertexHelper vh = new VertexHelper();
        // The quads stack: the first spans y −50 to 0 (vertices 0–3) and the second y 0 to 50
        // (vertices 4–7), so the mesh runs from −50 to 50.
        Quad(vh, 0f, -50f, 100f, 0f);
        Quad(vh, 0f, 0f, 100f, 50f);

        gradient.ModifyMesh(vh);
        foreach (int i in new[] { 0, 3, 4, 7 }) {              // corners: bottom, bottom, middle, middle
            Color32 c = Vertex(vh, i).color;
            // y 0 sits halfway up the mesh, so red and blue each end halfway between 0 and 255.
            // That gives 127.5, which is expected as 127.
            Assert.Equal(i < 4 ? 0 : 127, c.r);
            Assert.Equal(i < 4 ? 255 : 127, c.b);
        }
        // Vertices 5 and 6 sit at y 50, the highest point, and take the top colour exactly.
        foreach (int i in new[] { 5, 6 }) Assert.Equal(new Color32(255, 0, 0, 255), Vertex(vh, i).color);
    }

    [Fact]
    public void LetterSpacingMovesCharactersApartByAShareOfTheFontSizeKeepingTheAlignment() {
        EmptyWorld();
        GameObject go = new GameObject("Title", typeof(RectTransform));
        Text text = go.AddComponent<Text>();
        text.fontSize = 40;
        LetterSpacing spacing = go.AddComponent<LetterSpacing>();
        spacing.spacing = 50f;                              // 20 units a character

        // Each case gives the x shift expected for every character slot. Left alignment keeps the
        // first character still, centre keeps the middle and right keeps the last. A newline takes
        // a slot of its own with no shift, and each line is centred on its own.
        var cases = new (TextAnchor alignment, string text, float[] shifts)[] {
            (TextAnchor.UpperLeft, "abc", new[] { 0f, 20f, 40f }),
            (TextAnchor.MiddleCenter, "abc", new[] { -20f, 0f, 20f }),
            (TextAnchor.LowerRight, "abc", new[] { -40f, -20f, 0f }),
            (TextAnchor.UpperCenter, "ab\ncd", new[] { -10f, 10f, 0f, -10f, 10f }) };
        foreach (var c in cases) {
            text.alignment = c.alignment;
            text.text = c.text;
            VertexHelper vh = new VertexHelper();
            // One 20-wide quad per slot, placed 30 units apart.
            for (int slot = 0; slot < c.shifts.Length; slot++) Quad(vh, slot * 30f, 0f, slot * 30f + 20f, 20f);
            spacing.ModifyMesh(vh);
            // After modification every character is six vertices, as two separate triangles, not
            // the four that Quad built.
            Assert.Equal(6 * c.shifts.Length, vh.currentVertCount);
            for (int slot = 0; slot < c.shifts.Length; slot++) {
                for (int k = 0; k < 6; k++) {
                    float x = Vertex(vh, 6 * slot + k).position.x;
                    // Taking away the shift and the slot's start must leave a quad edge, 0 or 20.
                    // For example, centred slot 0 has x of 0 or 20 plus a shift of −20, so it
                    // reads −20 or 0.
                    Assert.Contains(x - c.shifts[slot] - slot * 30f, new[] { 0f, 20f });
                }
            }
        }
    }

    [Fact]
    public void AWorldAnchorKeepsAUiElementOverItsTargetAsTheTargetMoves() {
        EmptyWorld();
        Camera cam = MainCamera(0f, 0f);
        GameObject target = new GameObject("Defender");
        target.transform.position = new Vector3(2f, 3f, 0f);
        GameObject label = new GameObject("Label", typeof(RectTransform));
        UIWorldAnchor anchor = label.AddComponent<UIWorldAnchor>();
        anchor.target = target.transform;
        anchor.offset = new Vector2(0f, 40f);
        RectTransform rect = (RectTransform)label.transform;

        Engine.Frame();
        float halfWidth = 5f * 1080f / 1920f;
        // The anchor is the target's viewport position: x = 0.5 + 2 / 5.625 ≈ 0.856 and y = 0.5 +
        // 3 / 10 = 0.8.
        Near(0.5f + 2f / (2f * halfWidth), rect.anchorMin.x);
        Near(0.5f + 3f / 10f, rect.anchorMin.y);
        // Min and max anchors coincide, so the label pins to one point, and the offset becomes its
        // anchored position, 40 units above.
        Assert.Equal(rect.anchorMin, rect.anchorMax);
        Assert.Equal(new Vector2(0f, 40f), rect.anchoredPosition);

        target.transform.position = new Vector3(-1f, -5f, 0f);
        Engine.Frame();
        Near(0.5f - 1f / (2f * halfWidth), rect.anchorMax.x);
        // At y −5 the target lies on the bottom edge of the view: 0.5 − 5 / 10 = 0.
        Near(0f, rect.anchorMax.y);
    }

    [Fact]
    public void CameraBoundsSpanTheOrthographicViewAroundTheCamera() {
        EmptyWorld();
        Camera cam = MainCamera(1f, 2f);
        float halfWidth = 5f * 1080f / 1920f;
        // Extents are (2.8125, 5). The bounds are the camera position minus and plus them, e.g. y
        // runs from 2 − 5 = −3 to 2 + 5 = 7.
        Assert.Equal(new Vector2(halfWidth, 5f), cam.Extents());
        Assert.Equal(new Vector2(1f - halfWidth, -3f), cam.BoundsMin());
        Assert.Equal(new Vector2(1f + halfWidth, 7f), cam.BoundsMax());

        // For a camera that isn't orthographic, both bounds fall back to the camera's own
        // position. Each call logs an error, two in all.
        cam.orthographic = false;
        Assert.Equal(new Vector2(1f, 2f), cam.BoundsMin());
        Assert.Equal(new Vector2(1f, 2f), cam.BoundsMax());
        Assert.Equal(2, Engine.Log.RemoveAll(l => l == "ERROR: Camera is not orthographic!"));  // expected here
    }

    [Fact]
    public void ColoursSurviveARoundTripThroughHueSaturationAndValue() {
        // The set includes a grey with no saturation, black with no value and a translucent white,
        // so alpha must survive the round trip too.
        Color[] colours = { new Color(1f, 0.5f, 0f), new Color(0.2f, 0.9f, 0.4f), new Color(0.2f, 0.4f, 0.6f),
            new Color(0.9f, 0.1f, 0.5f), new Color(0.5f, 0.5f, 0.5f), new Color(0f, 0f, 0f), new Color(1f, 1f, 1f, 0.3f) };
        foreach (Color c in colours) {
            Color back = new ColorHSVA(c).ToRGB();
            Near(c.r, back.r);
            Near(c.g, back.g);
            Near(c.b, back.b);
            Near(c.a, back.a);
        }
        // For (0.2, 0.4, 0.6), the maximum 0.6 is the value and the range 0.4 gives a saturation
        // of 0.4 / 0.6. The hue is 60 × ((0.2 − 0.4) / 0.4 + 4) = 210.
        ColorHSVA steel = new ColorHSVA(new Color(0.2f, 0.4f, 0.6f));
        Near(210f, steel.hue, 0.01f);                       // hue in degrees
        Near(2f / 3f, steel.saturation);
        Near(0.6f, steel.value);
    }
}
