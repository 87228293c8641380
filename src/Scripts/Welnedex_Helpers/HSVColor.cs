/*
 * Converts between Unity RGB colors and hue, saturation and value, with hue in degrees.
 */
using UnityEngine;

[System.Serializable]
public struct HSVColor
{
    //Contains HSV and A values
	public float h;
	public float s;
	public float v;
	public float a;

    //Converts HSVA to RGBA unity readable
	public static Color ColorFromHSV(float h, float s, float v, float a)
	{
		if (s == 0)
		{
			return new Color(v, v, v, a);
		}
		
		// Hue splits into 60-degree sectors i plus a fraction ff; e.g. h 120, s 1, v 1 gives i 2,
		// ff 0, p 0, t 0, so r 0, g 1, b 0.
		float hh = h / 60;
		int i = (int) hh;
		float ff = (hh - i);
		float p = v * (1 - s);
		float q = v * (1 - (s * ff));
		float t = v * (1 - (s * (1 - ff)));
		
		Color c = new Color(0, 0, 0, a);
		
		switch (i)
		{
			case 0:
				c.r = v;
				c.g = t;
				c.b = p;
				break;
			case 1:
				c.r = q;
				c.g = v;
				c.b = p;
				break;
			case 2:
				c.r = p;
				c.g = v;
				c.b = t;
				break;
			case 3:
				c.r = p;
				c.g = q;
				c.b = v;
				break;
			case 4:
				c.r = t;
				c.g = p;
				c.b = v;
				break;
			// Covers sector 5 and any other i, such as 6 from h 360.
			default:
				c.r = v;
				c.g = p;
				c.b = q;
				break;
		}
		return c;
	}

    //Converts RGB to HSV Floats
	public static void ColorToHSV(Color color, out float h, out float s, out float v)
	{
		float min = Mathf.Min(Mathf.Min(color.r, color.g), color.b);
		float max = Mathf.Max(Mathf.Max(color.r, color.g), color.b);
		float delta = max - min;
		
		v = max;
		
		// Black (max near 0) and greys (min equal to max) have no hue and return h -1 with s 0.
		if (!Mathf.Approximately(max, 0))
		{
			s = delta / max;
		}
		else
		{
			s = 0;
			h = -1;
			return;
		}
		if (Mathf.Approximately(min, max))
		{
			v = max;
			s = 0;
			h = -1;
			return;
		}
		
		// E.g. (1, 0.5, 0): delta is 1 and red is the max, so h is 0.5, times 60 gives 30 degrees;
		// negative hues wrap by adding 360.
		if (color.r == max)
			h = (color.g - color.b) / delta;
		else if (color.g == max)
			h = 2 + (color.b - color.r) / delta;
		else
			h = 4 + (color.r - color.g) / delta;
		
		h *= 60;
		if (h < 0)
			h += 360;
	}
}
