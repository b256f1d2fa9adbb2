/*
 * Static helpers for 2D direction math, floating UI text and camera shake. AngleBetweenPoints
 * feeds VelocityVector and MoveVector, which turn its degree result back into a direction. The two
 * IEnumerator methods use Unity yield instructions, so a MonoBehaviour has to run them through
 * StartCoroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public abstract class Utils : MonoBehaviour {

    public static float AngleBetweenPoints (Vector3 startPoint, Vector3 destinationPoint) {
        Vector2 MoveDirection = new Vector2(destinationPoint.x - startPoint.x, destinationPoint.y - startPoint.y);
        // Only x and y are used, so z is ignored. Atan2 gives radians in (-π, π], and scaling by
        // 180/π turns that into degrees; for example, start (0,0) and destination (1,1) give 45.
        float calculatedAngle = Mathf.Atan2 (MoveDirection.y, MoveDirection.x) * 180 / Mathf.PI;
        return calculatedAngle;
    }

    public static Vector2 VelocityVector(Vector3 startPoint, Vector3 destinationPoint, float speed) {
        // The degrees are converted back to radians, so the vector has length speed; speed 2 at
        // 45° gives about (1.414, 1.414).
        float angle = AngleBetweenPoints(startPoint, destinationPoint) * Mathf.Deg2Rad;
        Vector2 velocityVector = new Vector2 (speed * Mathf.Cos(angle), speed * Mathf.Sin(angle));
        return velocityVector;
    }

    public static Vector2 MoveVector(Vector3 startPoint, Vector3 destinationPoint) {
        float angle = AngleBetweenPoints(startPoint, destinationPoint) * Mathf.Deg2Rad;
        // Gives a unit-length direction. When both points coincide, Atan2(0,0) is 0, so the result
        // is (1,0).
        Vector2 moveVector = new Vector2 (Mathf.Cos(angle), Mathf.Sin(angle));
        return moveVector;
    }

	public static void FloatText (string text, Color textColor) {
		// Relies on a scene object named "FloatText" that carries both a Text and a FloatText
		// component.
		Text floatText = GameObject.Find("FloatText").GetComponent<Text>();
		floatText.GetComponent<Text>().text = text;
		floatText.GetComponent<FloatText>().Color = textColor;
	}

	public static IEnumerator FloatText (string text, Vector3 textPosition, Text textPrefab, Color textColor) {
		Text floatInstance = Instantiate(textPrefab, new Vector3(0f, 0f, 0f), Quaternion.identity) as Text;
		RectTransform canvas = GameObject.Find("Canvas").GetComponent<RectTransform>();
		floatInstance.rectTransform.SetParent(canvas);
		Vector3 screenPoint = Camera.main.WorldToViewportPoint(textPosition);
		// Viewport coordinates run from 0 to 1 and are mapped to canvas-local coordinates centred
		// on the origin; with canvas width 800, x 0.75 becomes 600 - 400 = 200.
		Vector2 canvasPoint = new Vector2((screenPoint.x * canvas.sizeDelta.x) - (canvas.sizeDelta.x * 0.5f),
		                                          (screenPoint.y * canvas.sizeDelta.y) - (canvas.sizeDelta.y * 0.5f));
		floatInstance.rectTransform.localPosition = canvasPoint;
		floatInstance.alignment = TextAnchor.MiddleCenter;
		floatInstance.text = text;
		float floatToY = canvasPoint.y+100;
		float alpha = 1;
		float originalRed = textColor.r;
		float originalBlue = textColor.b;
		float originalGreen = textColor.g;
		// Rises one unit per step over 101 steps while alpha drops 0.01 per step, ending near
		// zero. WaitForSeconds resumes no sooner than the next frame, so the real duration depends
		// on frame rate.
		while(canvasPoint.y <= floatToY){
			alpha -= 0.01f;
			canvasPoint = new Vector2(canvasPoint.x, canvasPoint.y+1);
			floatInstance.rectTransform.localPosition = canvasPoint;
			floatInstance.color = new Color(originalRed, originalGreen, originalBlue, alpha);
			yield return new WaitForSeconds(0.01f);
		}
		Destroy(floatInstance.gameObject);
		yield return null;
	}

    public static IEnumerator ShakeCamera (float time, float magnitude) {
        float duration = Time.time + time;

        Transform camTrans = Camera.main.transform;

        // The start position is saved so each shake offset is relative to it and can be restored.
        Vector3 originalCameraPos = new Vector3(
            camTrans.position.x,
            camTrans.position.y,
            camTrans.position.z
        );

        while (duration > Time.time) {
            camTrans.position = new Vector3(
                originalCameraPos.x + (Random.Range(-1f * magnitude, magnitude)),
                originalCameraPos.y + (Random.Range(-1f * magnitude, magnitude)),
                originalCameraPos.z
            );
            // Each frame gets a fresh random x/y offset within ±magnitude, until the duration has
            // passed.
            yield return new WaitForEndOfFrame();
        }

        camTrans.position = new Vector3(
            originalCameraPos.x,
            originalCameraPos.y,
            originalCameraPos.z
        );
    }
}
