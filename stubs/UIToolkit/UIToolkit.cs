// Stand-in for the UIToolkit sprite UI that the scripts call. There is no art: a sprite made from
// a file name is a blank 64 x 64 placeholder until setSize gives it another size. Positions are
// pixels from the top left of the screen. A touch goes to the topmost visible, enabled button
// whose rect (widened by its touch offsets) holds the point.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class UI
{
	/// <summary>The first UIToolkit alive in the scene.</summary>
	public static UIToolkit firstToolkit { get { return (UIToolkit)UnityEngine.Object.FindObjectOfType(typeof(UIToolkit)); } }
}

public class UIToolkit : MonoBehaviour
{
	internal readonly List<UISprite> sprites = new List<UISprite>();
	internal readonly List<UITextInstance> texts = new List<UITextInstance>();
	static readonly List<UIAnimation> animations = new List<UIAnimation>();
	UISprite held;
	bool wasDown;

	public UISprite addSprite(string filename, int xPos, int yPos, int depth)
	{
		// depth is ignored in this stub; in UIToolkit it sets the sprite's draw depth.
		return Add(new UISprite(filename) { x = xPos, y = yPos });
	}
	internal T Add<T>(T sprite) where T : UISprite { sprites.Add(sprite); return sprite; }

	/// <summary>The first toolkit passes the touch to the sprites of every live toolkit.</summary>
	void Update()
	{
		if (this != UI.firstToolkit) return;
		List<UISprite> all = Live().SelectMany(t => t.sprites).ToList();
		Vector2 p = Input.touch;
		if (Input.touchDown && !wasDown)
		{
			held = all.LastOrDefault(s => s is UIButton b && !b.hidden && !b.disabled && b.Holds(p, b.normalTouchOffsets));
			if (held == null) held = all.LastOrDefault(s => s is UIJoystick j && !j.hidden && j.hitArea.Contains(p));
		}
		wasDown = Input.touchDown;
		if (held is UIJoystick joy) joy.joystickPosition = Input.touchDown ? joy.From(p) : Vector2.zero;
		if (held is UIContinuousButton c && Input.touchDown && !c.disabled) c.Down();
		if (!Input.touchDown && held is UIButton up && !up.hidden && !up.disabled && up.Holds(p, up.highlightedTouchOffsets)) up.Up();
		if (!Input.touchDown) held = null;
	}

	static UIToolkit[] Live() { return Host.LiveOf<UIToolkit>(); }

	internal static void Play(UIAnimation a) { animations.Add(a); }
	internal static void Animate(float dt)
	{
		foreach (UIAnimation a in animations.ToList()) if (a.Step(dt)) animations.Remove(a);
	}

	internal static IEnumerable<string> Listing()
	{
		foreach (UIToolkit t in Live())
		{
			foreach (UISprite s in t.sprites.Where(s => !s.hidden && s.width > 0 && s.height > 0)) yield return s.Describe();
			foreach (UITextInstance x in t.texts.Where(x => !string.IsNullOrEmpty(x.text))) yield return "text \"" + x.text + "\" at " + x.x + "," + x.y;
		}
	}
}

public class UIObject
{
	public float x, y;

	public UIAnimation positionTo(float duration, Vector3 target, Func<float, float> ease)
	{
		var a = new UIAnimation(this, duration, new Vector2(target.x, target.y), ease);
		UIToolkit.Play(a);
		return a;
	}
}

public class UIAnimation
{
	public bool autoreverse;
	readonly UIObject target;
	readonly float duration;
	readonly Vector2 from, to;
	readonly Func<float, float> ease;
	float time;

	internal UIAnimation(UIObject target, float duration, Vector2 to, Func<float, float> ease)
	{
		this.target = target; this.duration = duration; this.to = to; this.ease = ease;
		from = new Vector2(target.x, target.y);
	}

	/// <summary>Moves the object one frame on; true when the animation is over.</summary>
	internal bool Step(float dt)
	{
		time += dt;
		float span = autoreverse ? 2 * duration : duration;
		float t = Math.Min(time, span) / duration;
		float k = ease(t <= 1 ? t : 2 - t);
		target.x = from.x + (to.x - from.x) * k;
		target.y = from.y + (to.y - from.y) * k;
		return time >= span;
	}
}

public struct UIEdgeOffsets
{
	public int top, left, bottom, right;
	public UIEdgeOffsets(int offset) { top = left = bottom = right = offset; }
}

public static class Easing
{
	public static class Quartic
	{
		public static float easeIn(float t) { return t * t * t * t; }
	}
}

public class UISprite : UIObject
{
	public readonly string file;
	public bool hidden;
	public float width = 64, height = 64;
	internal UISprite(string file) { this.file = file; }

	public void setSize(float width, float height) { this.width = width; this.height = height; }
	public void positionFromTopLeft(float topPercent, float leftPercent) { x = leftPercent * Screen.width; y = topPercent * Screen.height; }
	public void positionFromTopRight(float topPercent, float rightPercent) { x = Screen.width * (1 - rightPercent) - width; y = topPercent * Screen.height; }
	public void positionFromBottomRight(float bottomPercent, float rightPercent) { x = Screen.width * (1 - rightPercent) - width; y = Screen.height * (1 - bottomPercent) - height; }
	public void pixelsFromTopLeft(int top, int left) { x = left; y = top; }
	public void pixelsFromBottomRight(int bottom, int right) { x = Screen.width - right - width; y = Screen.height - bottom - height; }
	internal Rect rect { get { return new Rect(x, y, width, height); } }
	internal virtual string Describe() { return "sprite " + file + " " + rect; }
}

public class UIButton : UISprite
{
	public event Action<UIButton> onTouchUpInside;
	public UIEdgeOffsets highlightedTouchOffsets, normalTouchOffsets;
	public AudioClip touchDownSound;
	public bool disabled;
	internal UIButton(string file) : base(file) { }

	public static UIButton create(string filename, string highlightedFilename, int xPos, int yPos)
	{
		// highlightedFilename is ignored here; UIToolkit shows that image while the button is
		// pressed.
		return UI.firstToolkit.Add(new UIButton(filename) { x = xPos, y = yPos });
	}
	internal bool Holds(Vector2 p, UIEdgeOffsets o)
	{
		return new Rect(x - o.left, y - o.top, width + o.left + o.right, height + o.top + o.bottom).Contains(p);
	}
	internal void Up() { onTouchUpInside?.Invoke(this); }
	internal override string Describe() { return (disabled ? "disabled button " : "button ") + file + " " + rect; }
}

public class UIContinuousButton : UIButton
{
	/// <summary>Fires every frame while the button is held.</summary>
	public event Action<UIButton> onTouchIsDown;
	UIContinuousButton(string file) : base(file) { }

	public static UIContinuousButton create(string filename, string highlightedFilename)
	{
		return UI.firstToolkit.Add(new UIContinuousButton(filename));
	}
	internal void Down() { onTouchIsDown?.Invoke(this); }
}

public class UIJoystick : UISprite
{
	/// <summary>-1..1 on each axis from the touch held in the hit area, relative to the centre; y up.</summary>
	public Vector2 joystickPosition;
	internal Rect hitArea;
	const float MaxMove = 50;
	UIJoystick(string file) : base(file) { }

	/// <summary>A negative yPos counts from the top, a positive one from the bottom.</summary>
	public static UIJoystick create(string filename, Rect hitArea, float xPos, float yPos)
	{
		return UI.firstToolkit.Add(new UIJoystick(filename) { hitArea = hitArea, x = xPos, y = yPos < 0 ? -yPos : Screen.height - yPos });
	}
	/// <summary>
	/// An empty body here; in UIToolkit this sets the image shown while the joystick is held.
	/// </summary>
	public void setJoystickHighlightedFilename(string filename) { }
	internal Vector2 From(Vector2 p)
	{
		return new Vector2(Math.Clamp((p.x - x) / MaxMove, -1f, 1f), Math.Clamp((y - p.y) / MaxMove, -1f, 1f));
	}
	internal override string Describe() { return "joystick " + file + " at " + x + "," + y; }
}

public class UIProgressBar : UISprite
{
	public float value;
	public bool resizeTextureOnChange;
	UIProgressBar(string file) : base(file) { }

	public static UIProgressBar create(string filename, string bgFilename)
	{
		return UI.firstToolkit.Add(new UIProgressBar(filename));
	}
	internal override string Describe() { return "bar " + file + " " + value.ToString("0.00") + " " + rect; }
}

/// <summary>Lays its children out left to right with the given spacing (negative overlaps them).</summary>
public class UIHorizontalLayout : UIObject
{
	readonly int spacing;
	readonly List<UISprite> children = new List<UISprite>();
	public UIHorizontalLayout(int spacing) { this.spacing = spacing; }

	public void addChild(params UISprite[] sprites) { children.AddRange(sprites); Layout(); }
	public void pixelsFromTopLeft(int top, int left) { x = left; y = top; Layout(); }
	public bool hidden { set { foreach (UISprite s in children) s.hidden = value; } }
	void Layout()
	{
		float left = x;
		foreach (UISprite s in children) { s.x = left; s.y = y; left += s.width + spacing; }
	}
}

public class UIText
{
	readonly UIToolkit toolkit;
	/// <summary>
	/// fontName and textureFilename are ignored here; UIToolkit loads the font from them.
	/// </summary>
	public UIText(UIToolkit manager, string fontName, string textureFilename) { toolkit = manager; }

	public UITextInstance addTextInstance(string text, float xPos, float yPos)
	{
		var t = new UITextInstance { text = text, x = xPos, y = yPos };
		toolkit.texts.Add(t);
		return t;
	}
}

public class UITextInstance
{
	public string text;
	public float x, y;
	public Color color = Color.white;
	public void setColorForAllLetters(Color color) { this.color = color; }
}
