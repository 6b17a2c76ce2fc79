// Replaces NGUI: buttons, sliders, scroll bars and views, tweens and the event camera's selection.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour {
	public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);
	public List<EventDelegate> onClick = new List<EventDelegate>();
	[SerializeField] GameObject target;
	[SerializeField] bool colorKept;
	[SerializeField] Color defaultColor;

	// The object whose widget shows the button's state: its own unless set.
	public GameObject tweenTarget { get { return target != null ? target : gameObject; } set { target = value; } }

	// As in NGUI, a disabled button's collider is off, so it cannot be clicked.
	public bool isEnabled {
		get {
			Collider c = collider;
			return enabled && c != null && c.enabled;
		}
		set {
			Collider c = collider;
			if (c != null) c.enabled = value;
			UIWidget w = tweenTarget.GetComponent<UIWidget>();
			if (w == null) return;
			if (!colorKept) {
				defaultColor = w.color;
				colorKept = true;
			}
			w.color = value ? defaultColor : disabledColor;
		}
	}

	void OnClick() {
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}

public class UISlider : MonoBehaviour {
	public UIWidget foregroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] float current = 1f;

	public float value {
		get { return current; }
		set {
			float v = Mathf.Clamp01(value);
			if (v == current) return;
			current = v;
			EventDelegate.Execute(onChange);
		}
	}
	public float sliderValue { get { return value; } set { this.value = value; } }
}

public class UIScrollBar : MonoBehaviour {
	public float scrollValue;
}

public class UIScrollView : MonoBehaviour {
	[SerializeField] Vector3 start;
	[SerializeField] bool startKept;

	void Awake() {
		if (!startKept) {
			start = transform.localPosition;
			startKept = true;
		}
	}
	// Back to the top of its content.
	public void ResetPosition() { transform.localPosition = start; }
}

public class UIPlayAnimation : MonoBehaviour { }

public class TweenPosition : MonoBehaviour {
	public Vector3 from, to;
}

public static class NGUITools {
	public static float soundVolume = 1f;
}

public class UICamera : MonoBehaviour {
	static GameObject selected;

	// Changing the selection tells the old object OnSelect(false) and the new one OnSelect(true).
	public static GameObject selectedObject {
		get { return selected; }
		set {
			if (selected == value) return;
			GameObject old = selected;
			selected = value;
			if (old != null) old.SendMessage("OnSelect", false);
			if (value != null) value.SendMessage("OnSelect", true);
		}
	}

	public static void Notify(GameObject go, string funcName, object obj) {
		if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj);
	}
}
