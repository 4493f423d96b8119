/*
 * Holds a colour as hue in degrees plus saturation, value and alpha. One constructor converts from
 * a Unity Color and ToRGB converts back; alpha passes through unchanged both ways.
 */
using UnityEngine;

/// <summary>
/// Represent color with Hue in degrees 0..360, and Saturation, Value, Alpha in range 0..1
/// </summary>
public class ColorHSVA{

    public float hue;
    public float saturation;
    public float value;
    public float alpha;

    public ColorHSVA(float hue, float saturation, float value, float alpha)
    {
        this.hue = hue;
        this.saturation = saturation;
        this.value = value;
        this.alpha = alpha;
    }

    public ColorHSVA(float hue, float saturation, float value) : this(hue, saturation, value, 1) { }

    public ColorHSVA(Color color)
    {
        float min = Mathf.Min(Mathf.Min(color.r, color.g), color.b);
        float max = Mathf.Max(Mathf.Max(color.r, color.g), color.b);
        float delta = max - min;

        alpha = color.a;
        value = max;
        // Value is the largest channel and saturation is the spread over it; black gives
        // saturation 0 through the Approximately check.
        saturation = Mathf.Approximately(0, max) ? 0 : delta / max;

        // Hue is chosen by the sector of the largest channel: (1, 0.5, 0) gives (0.5 - 0) / 1 =
        // 0.5, times 60 = 30 degrees. For greys delta is 0 and hue becomes NaN, but ToRGB returns
        // grey before using it because saturation is 0.
        if (Mathf.Approximately(max, color.r))
        {
            hue = (color.g - color.b) / delta;
        }
        else if (Mathf.Approximately(max, color.g))
        {
            hue = (color.b - color.r) / delta + 2;
        }
        else if (Mathf.Approximately(max, color.b))
        {
            hue = (color.r - color.g) / delta + 4;
        }
        hue *= 60;
        if (hue < 0) hue += 360;
    }

    public Color ToRGB()
    {
        // if s == 0, then h = -1 (undefined)
        if (saturation == 0)
        {
            return new Color(value, value, value, alpha);
        }

        // Only one wrap is done, so hues of 720 and above stay out of range.
        if (hue >= 360)
        {
            hue -= 360;
        }

        // h is the 60-degree sector and f the position inside it: hue 30 at full saturation and
        // value gives h 0, f 0.5, p 0 and t 0.5, so case 0 returns (1, 0.5, 0).
        float f = hue / 60;
        int h = (int)f;
        f = f - h;

        float p = value * (1 - saturation);
        float q = value * (1 - saturation * f);
        float t = value * (1 - saturation * (1 - f));

        Color res = new Color(0, 0, 0, alpha);

        switch (h)
        {
            case 0:
                res.r = value;
                res.g = t;
                res.b = p;
                break;
            case 1:
                res.r = q;
                res.g = value;
                res.b = p;
                break;
            case 2:
                res.r = p;
                res.g = value;
                res.b = t;
                break;
            case 3:
                res.r = p;
                res.g = q;
                res.b = value;
                break;
            case 4:
                res.r = t;
                res.g = p;
                res.b = value;
                break;
            // Sector 5, for hues from 300 up to 360.
            default:
                res.r = value;
                res.g = p;
                res.b = q;
                break;
        }

        return res;
    }

    public override string ToString()
    {
        return "HSVA(" + hue + ", " + saturation + ", " + value + ", " + alpha + ")"; 
    }
}
