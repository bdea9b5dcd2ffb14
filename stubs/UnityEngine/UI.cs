// Stand-in for Unity's UI (UnityEngine.UI and the canvas types of UnityEngine). Components keep their state
// (Text.text, Image.fillAmount, Toggle.isOn, InputField.text …) and fire their events on pointer clicks or when set.
// Nothing is drawn; text is measured with a plain grid (a CJK character is one font size wide, others half).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum HorizontalWrapMode { Wrap, Overflow }
	public enum VerticalWrapMode { Truncate, Overflow }
	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	[RequireComponent(typeof(RectTransform))]
	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public bool pixelPerfect { get; set; }
		public float planeDistance { get; set; } = 100f;
		public bool overrideSorting { get; set; }
		public bool overridePixelPerfect { get; set; }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}

	public sealed class CanvasRenderer : Component
	{
		public void SetAlpha(float a) { alpha = a; }
		public float GetAlpha() { return alpha; }
		float alpha = 1f;
	}

	public struct UILineInfo
	{
		public int startCharIdx;
		public int height;
		public float topY;
	}
	public struct UICharInfo
	{
		public Vector2 cursorPos;
		public float charWidth;
	}

	public struct TextGenerationSettings
	{
		public int fontSize;
		public Vector2 generationExtents;
		public HorizontalWrapMode horizontalOverflow;
		public float lineSpacing;
	}

	/// Lays text out on a grid: lines break at '\n' and, when wrapping, where the next character passes the width.
	public sealed class TextGenerator
	{
		public IList<UILineInfo> lines { get; private set; } = new List<UILineInfo>();
		public IList<UICharInfo> characters { get; private set; } = new List<UICharInfo>();
		public int lineCount { get { return lines.Count; } }
		internal float m_width;

		internal static float CharWidth(char c, int fontSize) { return c > 0x2E80 ? fontSize : fontSize * 0.5f; }
		internal static string Plain(string s) { return System.Text.RegularExpressions.Regex.Replace(s ?? "", "<[^>]*>", ""); }

		public float GetPreferredWidth(string text, TextGenerationSettings s)
		{
			return Plain(text).Split('\n').Select(l => l.Sum(c => CharWidth(c, s.fontSize))).DefaultIfEmpty(0f).Max();
		}
		public float GetPreferredHeight(string text, TextGenerationSettings s) { Populate(text, s); return lines.Count * s.fontSize * Math.Max(1f, s.lineSpacing); }

		public bool Populate(string text, TextGenerationSettings s)
		{
			List<UILineInfo> ls = new List<UILineInfo>();
			List<UICharInfo> cs = new List<UICharInfo>();
			float lh = s.fontSize * Math.Max(1f, s.lineSpacing), x = 0f, maxw = s.generationExtents.x;
			ls.Add(new UILineInfo { startCharIdx = 0, height = s.fontSize, topY = 0 });
			m_width = 0f;
			text = text ?? "";
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				float w = c == '\n' ? 0f : CharWidth(c, s.fontSize);
				bool wrap = s.horizontalOverflow == HorizontalWrapMode.Wrap && maxw > 0 && x > 0 && x + w > maxw;
				if (wrap) { ls.Add(new UILineInfo { startCharIdx = i, height = s.fontSize, topY = -lh * ls.Count }); x = 0f; }
				cs.Add(new UICharInfo { cursorPos = new Vector2(x, -lh * (ls.Count - 1)), charWidth = w });
				x += w;
				m_width = Math.Max(m_width, x);
				if (c == '\n') { ls.Add(new UILineInfo { startCharIdx = i + 1, height = s.fontSize, topY = -lh * ls.Count }); x = 0f; }
			}
			lines = ls;
			characters = cs;
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
		public Material material { get; set; }
		public bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
		public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>(); } }
		public virtual Texture mainTexture { get { return null; } }
		internal override void OnAdded() { if (!(transform is RectTransform)) gameObject.AddComponent<RectTransform>(); }
		public virtual void SetNativeSize() { }
	}

	public class MaskableGraphic : Graphic
	{
		public bool maskable { get; set; } = true;
	}

	public class Text : MaskableGraphic
	{
		readonly TextGenerator m_generator = new TextGenerator();
		string m_text = "";
		public virtual string text { get { return m_text; } set { m_text = value ?? ""; } }
		public int fontSize { get; set; } = 14;
		public Font font { get; set; }
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public HorizontalWrapMode horizontalOverflow { get; set; }
		public VerticalWrapMode verticalOverflow { get; set; }
		public float lineSpacing { get; set; } = 1f;
		public bool supportRichText { get; set; } = true;
		public bool resizeTextForBestFit { get; set; }
		public float pixelsPerUnit { get { return 1f; } }

		public TextGenerationSettings GetGenerationSettings(Vector2 extents)
		{
			return new TextGenerationSettings { fontSize = fontSize, generationExtents = extents, horizontalOverflow = horizontalOverflow, lineSpacing = lineSpacing };
		}
		public TextGenerator cachedTextGeneratorForLayout { get { m_generator.Populate(m_text, GetGenerationSettings(rectTransform.rect.size)); return m_generator; } }
		public TextGenerator cachedTextGenerator { get { return cachedTextGeneratorForLayout; } }
		public float preferredWidth { get { return m_generator.GetPreferredWidth(supportRichText ? TextGenerator.Plain(m_text) : m_text, GetGenerationSettings(Vector2.zero)); } }
		public float preferredHeight { get { return m_generator.GetPreferredHeight(supportRichText ? TextGenerator.Plain(m_text) : m_text, GetGenerationSettings(rectTransform.rect.size)); } }
	}

	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
		float m_fillAmount = 1f;
		public Sprite sprite { get; set; }
		public Sprite overrideSprite { get { return sprite; } set { sprite = value; } }
		public Type type { get; set; }
		public FillMethod fillMethod { get; set; }
		public int fillOrigin { get; set; }
		public bool fillClockwise { get; set; } = true;
		public bool preserveAspect { get; set; }
		public float fillAmount { get { return m_fillAmount; } set { m_fillAmount = Mathf.Clamp01(value); } }
		public override Texture mainTexture { get { return sprite != null ? sprite.texture : null; } }
		public override void SetNativeSize() { if (sprite != null) rectTransform.sizeDelta = sprite.rect.size; }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
		public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
		public override Texture mainTexture { get { return texture; } }
		public override void SetNativeSize() { if (texture != null) rectTransform.sizeDelta = new Vector2(texture.width, texture.height); }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
		public Graphic targetGraphic { get; set; }
		public bool IsInteractable() { return interactable && isActiveAndEnabled; }
	}

	public class Button : Selectable, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
		public virtual void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) onClick.Invoke(); }
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		public class ToggleEvent : UnityEvent<bool> { }
		bool m_isOn;
		ToggleGroup m_group;
		public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
		public Graphic graphic { get; set; }
		public ToggleGroup group
		{
			get { return m_group; }
			set { if (m_group != null) m_group.m_toggles.Remove(this); m_group = value; if (value != null) { value.m_toggles.Add(this); if (m_isOn) value.NotifyOn(this); } }
		}
		public bool isOn
		{
			get { return m_isOn; }
			set
			{
				if (m_isOn == value) return;
				if (!value && m_group != null && !m_group.allowSwitchOff && m_group.m_toggles.Count(t => t.m_isOn && t.isActiveAndEnabled) <= 1 && isActiveAndEnabled) return;
				m_isOn = value;
				if (graphic != null) graphic.gameObject.SetActive(value);
				if (value && m_group != null) m_group.NotifyOn(this);
				onValueChanged.Invoke(value);
			}
		}
		public void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) isOn = !isOn; }
		void OnDestroy() { if (m_group != null) m_group.m_toggles.Remove(this); }
	}

	public class ToggleGroup : UIBehaviour
	{
		internal readonly List<Toggle> m_toggles = new List<Toggle>();
		public bool allowSwitchOff { get; set; }
		internal void NotifyOn(Toggle on) { foreach (Toggle t in m_toggles.ToArray()) if (t != on && t.isOn) { bool a = allowSwitchOff; allowSwitchOff = true; t.isOn = false; allowSwitchOff = a; } }
		public IEnumerable<Toggle> ActiveToggles() { return m_toggles.Where(t => t.isOn); }
		public void SetAllTogglesOff() { bool a = allowSwitchOff; allowSwitchOff = true; foreach (Toggle t in m_toggles.ToArray()) t.isOn = false; allowSwitchOff = a; }
	}

	public class InputField : Selectable, IPointerClickHandler
	{
		public class SubmitEvent : UnityEvent<string> { }
		public class OnChangeEvent : UnityEvent<string> { }
		public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
		public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
		string m_text = "";
		public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
		public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
		public OnChangeEvent onValueChange { get { return onValueChanged; } set { onValueChanged = value; } }
		public Text textComponent { get; set; }
		public Graphic placeholder { get; set; }
		public int characterLimit { get; set; }
		public ContentType contentType { get; set; }
		public LineType lineType { get; set; }
		public TouchScreenKeyboardType keyboardType { get; set; }
		public bool isFocused { get; private set; }
		public string text
		{
			get { return m_text; }
			set
			{
				string v = value ?? "";
				if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
				if (v == m_text) return;
				m_text = v;
				if (textComponent != null) textComponent.text = v;
				if (placeholder != null) placeholder.gameObject.SetActive(v.Length == 0);
				onValueChanged.Invoke(v);
			}
		}
		public void ActivateInputField() { isFocused = true; }
		public void DeactivateInputField() { if (!isFocused) return; isFocused = false; onEndEdit.Invoke(m_text); }
		public void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) ActivateInputField(); }
		/// What a player's typing does: the text is entered, and editing ends a moment later (the keyboard's done key).
		public void Type(string value) { ActivateInputField(); text = value; EngineLoop.Later(0.2f, DeactivateInputField); }
	}

	public class Dropdown : Selectable
	{
		public class OptionData
		{
			public OptionData() { }
			public OptionData(string text) { this.text = text; }
			public string text { get; set; }
			public Sprite image { get; set; }
		}
		public class DropdownEvent : UnityEvent<int> { }
		int m_value;
		public List<OptionData> options { get; set; } = new List<OptionData>();
		public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
		public Text captionText { get; set; }
		public int value
		{
			get { return m_value; }
			set
			{
				int v = Mathf.Clamp(value, 0, Math.Max(0, options.Count - 1));
				if (v == m_value) return;
				m_value = v;
				RefreshShownValue();
				onValueChanged.Invoke(v);
			}
		}
		public void RefreshShownValue() { if (captionText != null && m_value < options.Count) captionText.text = options[m_value].text; }
	}

	public class Scrollbar : Selectable
	{
		public class ScrollEvent : UnityEvent<float> { }
		float m_value;
		public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
		public float size { get; set; } = 0.2f;
		public float value { get { return m_value; } set { float v = Mathf.Clamp01(value); if (v == m_value) return; m_value = v; onValueChanged.Invoke(v); } }
	}

	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public class ScrollRectEvent : UnityEvent<Vector2> { }
		public enum MovementType { Unrestricted, Elastic, Clamped }
		public RectTransform content { get; set; }
		public RectTransform viewport { get; set; }
		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		public float elasticity { get; set; } = 0.1f;
		public float scrollSensitivity { get; set; } = 1f;
		public bool inertia { get; set; } = true;
		public MovementType movementType { get; set; } = MovementType.Elastic;
		public Vector2 velocity { get; set; }
		public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
		protected RectTransform viewRect { get { return viewport != null ? viewport : (RectTransform)transform; } }

		float Room(int axis) { return content == null ? 0f : (axis == 0 ? content.rect.width - viewRect.rect.width : content.rect.height - viewRect.rect.height); }
		public float verticalNormalizedPosition
		{
			get { float r = Room(1); return r <= 0 ? 0f : 1f - content.anchoredPosition.y / r; }
			set { float r = Room(1); if (content == null) return; Vector2 p = content.anchoredPosition; p.y = r <= 0 ? 0 : (1f - value) * r; content.anchoredPosition = p; onValueChanged.Invoke(normalizedPosition); }
		}
		public float horizontalNormalizedPosition
		{
			get { float r = Room(0); return r <= 0 ? 0f : -content.anchoredPosition.x / r; }
			set { float r = Room(0); if (content == null) return; Vector2 p = content.anchoredPosition; p.x = r <= 0 ? 0 : -value * r; content.anchoredPosition = p; onValueChanged.Invoke(normalizedPosition); }
		}
		public Vector2 normalizedPosition { get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); } }

		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnDrag(PointerEventData eventData)
		{
			if (content == null) return;
			Vector2 d = eventData.delta;
			content.anchoredPosition += new Vector2(horizontal ? d.x : 0, vertical ? d.y : 0);
			onValueChanged.Invoke(normalizedPosition);
		}
		public virtual void OnEndDrag(PointerEventData eventData) { }
		public void StopMovement() { velocity = Vector2.zero; }
	}

	public class LayoutGroup : UIBehaviour
	{
		public RectOffset padding { get; set; } = new RectOffset();
		public TextAnchor childAlignment { get; set; }
	}
	public class GridLayoutGroup : LayoutGroup
	{
		public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
		public Vector2 cellSize { get; set; } = new Vector2(100, 100);
		public Vector2 spacing { get; set; }
		public Constraint constraint { get; set; }
		public int constraintCount { get; set; } = 2;
	}
	public class ContentSizeFitter : UIBehaviour
	{
		public enum FitMode { Unconstrained, MinSize, PreferredSize }
		public FitMode horizontalFit { get; set; }
		public FitMode verticalFit { get; set; }
	}
	public class LayoutElement : UIBehaviour
	{
		public bool ignoreLayout { get; set; }
		public float preferredWidth { get; set; } = -1f;
		public float preferredHeight { get; set; } = -1f;
	}
	public class Outline : UIBehaviour
	{
		public Color effectColor { get; set; } = new Color(0, 0, 0, 0.5f);
		public Vector2 effectDistance { get; set; } = new Vector2(1, -1);
	}
	public class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
		public enum ScreenMatchMode { MatchWidthOrHeight, Expand, Shrink }
		public ScaleMode uiScaleMode { get; set; }
		public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
		public ScreenMatchMode screenMatchMode { get; set; }
		public float matchWidthOrHeight { get; set; }
	}
	public class GraphicRaycaster : UIBehaviour { }
}

namespace UnityEngine
{
	public class RectOffset
	{
		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
		public int left { get; set; }
		public int right { get; set; }
		public int top { get; set; }
		public int bottom { get; set; }
	}
}
