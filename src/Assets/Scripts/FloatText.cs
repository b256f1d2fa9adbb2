/*
 * Setting Color shows the text fully opaque in that color at once, then fades it to transparent
 * over fadeTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatText : MonoBehaviour {
	public float fadeTime = 1.5f;

	public Color Color {
		set {
			Text text = GetComponent<Text> ();
			text.color = value;
			text.CrossFadeAlpha (1.0f, 0.0f, true);
			text.CrossFadeAlpha (0.0f, fadeTime, false);
		}
	}
}
