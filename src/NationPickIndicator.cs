/*
 * Pulsing selection marker: each frame, Update counts time down from 1 to 0 over one second,
 * setting the material alpha to time and the scale to initialScale × (2 − time). The marker
 * therefore fades out while growing to double size, then disables itself and re-enables 0.5 s
 * later.
 */
using UnityEngine;

public class NationPickIndicator : MonoBehaviour {

	public bool delayed;
	public bool initialized;
	private Vector3 initialScale;
	private Vector3 initialPosition;
	private Transform tf;
	private Material mat;
	private float time = 1.0f;

	void Awake() {
		if( !initialized ) {
			Init ();
		}
	}

	public void Init() {
		tf = transform;
		mat = renderer.material;
		initialPosition = tf.position;
		initialScale = tf.localScale;
		if( delayed ) {
			enabled = false;
			Invoke ("Enable", 0.75f );
		}
		
		initialized = true;
	}

	public void Reset() {
		tf.position = initialPosition;
	}

	public void SetPosition( Vector3 newPos ) {
		try {
		if( !initialized ) {
			Init ();
		}
		tf.SetPositionXY( newPos );
		time = 1.0f;
		CancelInvoke ("Enable");
		enabled = true;
		} catch {}
	}

	private void Enable() {
		gameObject.SetActive(true);		
		enabled = true;
	}

	// Update is called once per frame
	void Update () {
	
		time -= Time.deltaTime;
		
		if( time < 0 ) time = 0;
		
		mat.SetAlpha( time );
		// For example, time 0.25 gives alpha 0.25 and a scale of 1.75×.
		tf.localScale = initialScale * ( 2 - time );
		
		if( time <= 0.0f ) {
			time = 1.0f;
			enabled = false;
			Invoke ("Enable", 0.5f );
		}
	}
}
