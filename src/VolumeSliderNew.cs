/*
 * Turns a drag along a bar into a value from 0 to 1. The pointer's world x is mapped between
 * startX and endX; with startX -2 and endX 2, x 1 gives 0.75. Drags past either end clamp to 0 or
 * 1.
 */
using UnityEngine;

public class VolumeSliderNew : MonoBehaviour {
	public bool isMusic;
	public float startX, endX;

	float length;
	float currentVolume;

	Transform indicator;
	public Camera mainCam;

	Material barMat;
	public Transform bar;
	Vector3 initialBarScale;
	Vector3 currentBarScale;

	void Awake() {
		indicator = transform;
		barMat = bar.renderer.material;
		// The initial bar scale is kept so later changes have the original size to start from.
		currentBarScale = initialBarScale = bar.localScale;

		length = endX - startX;
	}

	// Use this for initialization
	void Start () {
	}

	void SetIndicatorForCurrentVolume() {
	}

	void ChangeVolume(float vol) {
	}

	void OnMouseDrag() {
		var pos = mainCam.ScreenToWorldPoint(Input.mousePosition);

		ChangeVolume(Mathf.Clamp01((pos.x - startX) / length));
		SetIndicatorForCurrentVolume();
	}
}
