/*
 * A portrait variant of UIFloatingElement. It compares UIRange with 9:16 and converts the
 * difference into local units through camScale. In Proportional mode it can also stretch the
 * BoxCollider width.
 */
using UnityEngine;

public class UIFloatingElementScale : MonoBehaviour {

	public enum UIFloatSide { Left, Right }
	public enum UIFloatType { Relative, Proportional }
	
	public UIFloatSide side;
	public UIFloatType type;
	public bool scaleColliders;
	
	float designLimit = 0.5625f;
	public float camScale = 384;
	
	void Awake () {
		AdjustPosition ();
	}
	
	public void AdjustPosition () {
		Vector3 newPos = transform.localPosition;
		
		if (type == UIFloatType.Relative) {
			float newDir = (side == UIFloatSide.Left ? -1 : 1);
			float diff = Device.UIRange * newDir;
			// For the Right side with UIRange 0.75, x moves by (-0.5625 + 0.75) × 384 = 72 units.
			newPos.x = transform.localPosition.x + (-designLimit * newDir + diff) * camScale;
		} else {
			newPos.x = transform.localPosition.x / designLimit * Device.UIRange;
		
			if (scaleColliders) {
				BoxCollider col = GetComponent<BoxCollider>();
				if (col) {
					Vector3 newSize = col.size;
					// Uses the same factor as the position: 0.75 / 0.5625 = 1.333 widens the
					// collider by a third.
					newSize.x *= Device.UIRange / designLimit;
					col.size = newSize;
				}
			}
		}
		
		transform.localPosition = newPos;
		// No need for this script anymore
		Destroy (this);
	}
}
