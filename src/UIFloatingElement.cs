/*
 * Moves this element's x once, in Awake, to fit the screen width relative to a 16:9 landscape
 * design, then removes the component.
 */
using UnityEngine;

public class UIFloatingElement : MonoBehaviour {

	public enum UIFloatSide { Left, Right }
	public enum UIFloatType { Relative, Proportional }
	
	public UIFloatSide side;
	public UIFloatType type;
	
	float designLimit = 1.7777f;
	
	void Awake () {
		AdjustPosition ();
	}
	
	public void AdjustPosition () {
		Vector3 newPos = transform.localPosition;
		
		if (type == UIFloatType.Relative) {
			float newDir = (side == UIFloatSide.Left ? -1 : 1);
			float diff = Device.UIRange * newDir;
			// For the Right side on 4:3 landscape (UIRange 1.3333), x shifts by -1.7777 + 1.3333 =
			// -0.4444, pulling the element inward; for Left the shift is +0.4444.
			newPos.x = transform.localPosition.x - designLimit * newDir + diff;
		} else {
			// Scales x by UIRange/1.7777, so x = 1.0 on 4:3 becomes 0.75.
			newPos.x = transform.localPosition.x / designLimit * Device.UIRange;
		}
		
		transform.localPosition = newPos;
		// No need for this script anymore
		Destroy (this);
	}
}
