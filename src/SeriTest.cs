/*
 * Each frame takes the keeper's state string and applies it to this armature. StateToString joins
 * each bone's SerializeLocal text with dots and ends with the root transform. Dots are safe
 * separators because that text holds only signs and digits. StringToState applies pieces in
 * GetComponentsInChildren order, giving the last to the root.
 */
using UnityEngine;

public class SeriTest : MonoBehaviour
{
	public Keeper keeper;
	
	Transform t;
	public Transform armature;
	Transform[] armatureStructure;
	
	void Awake()
	{
		t = transform;
		armatureStructure = armature.GetComponentsInChildren<Transform>();
	}
	
	void Update()
	{
		StringToState(keeper.StateToString());
	}
	
	public string StateToString()
	{
		string serialString = string.Empty;
		foreach (var bone in armatureStructure)
		{
			serialString += bone.SerializeLocal() + ".";
		}
		serialString += t.SerializeLocal();
		return serialString;
	}
	
	public void StringToState(string stateString)
	{
		var structureArray = stateString.Split(new char[]{'.'});
		for (int i = 0; i < structureArray.Length - 1; i++)
		{
			armatureStructure[i].DeserializeLocal(structureArray[i]);
		}
		t.DeserializeLocal(structureArray[structureArray.Length - 1]);
	}
}
