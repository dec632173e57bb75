// Helpers for the scene builders: what the Unity editor does when one lays out a scene by hand.
using UnityEngine;

public static class Kit
{
	// A GameObject under parent (or at the root) at a local position.
	public static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.layer = parent.gameObject.layer;
			go.transform.SetParent(parent, false);
		}
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	// A text label: TextMesh with its MeshRenderer.
	public static TextMesh Label(string name, Transform parent, string text, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.AddComponent<MeshRenderer>();
		TextMesh t = go.AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	// A box collider of the given size, where touches and the ball must land.
	public static BoxCollider Box(GameObject go, float sx, float sy, float sz, bool trigger = false)
	{
		BoxCollider b = go.AddComponent<BoxCollider>();
		b.size = new Vector3(sx, sy, sz);
		b.isTrigger = trigger;
		return b;
	}

	// A tappable quad: renderer and a thin box collider.
	public static GameObject Quad(string name, Transform parent, float x, float y, float w = 1f, float h = 1f, float z = 0f)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.AddComponent<MeshRenderer>();
		Box(go, w, h, 0.1f);
		return go;
	}

	// A shop's gold packs, step apart along x: ShopItemClick with the billing items' "<priceVal> Gold Coins", and
	// under each the price label that ShopPrices fills.
	public static TextMesh[] Packs(Transform parent, string packName, string priceName, float step)
	{
		int[] gold = { 100, 250, 500, 1000 };
		TextMesh[] prices = new TextMesh[gold.Length];
		for (int i = 0; i < gold.Length; i++)
		{
			GameObject pack = Quad(packName + gold[i], parent, step * (i - 1.5f), 0f, 0.75f * step, 0.75f * step, -0.1f);
			ShopItemClick click = Add<ShopItemClick>(pack);
			click.itemNo = i;
			click.priceVal = gold[i];
			prices[i] = Label(priceName + gold[i], pack.transform, "", 0f, -0.25f * step, -0.05f);
		}
		return prices;
	}

	public static Camera Cam(string name, Vector3 position, bool orthographic, float sizeOrFov, float depth, int cullingMask, string tag = "Untagged")
	{
		GameObject go = Obj(name);
		go.tag = tag;
		go.transform.position = position;
		Camera c = go.AddComponent<Camera>();
		c.orthographic = orthographic;
		if (orthographic) c.orthographicSize = sizeOrFov;
		else c.fieldOfView = sizeOrFov;
		c.depth = depth;
		c.cullingMask = cullingMask;
		return c;
	}

	public static int Layer(string name)
	{
		return LayerMask.NameToLayer(name);
	}

	public static int Mask(params string[] layers)
	{
		int m = 0;
		foreach (string l in layers) m |= 1 << LayerMask.NameToLayer(l);
		return m;
	}

	// A prefab asset (never awakened; Instantiate copies it), registered for Resources.Load when a path is given;
	// a uGUI one has a RectTransform.
	public static GameObject Prefab(string name, string resourcesPath = null, bool rectTransform = false)
	{
		GameObject go = Engine.NewPrefab(name, rectTransform);
		if (resourcesPath != null) Engine.RegisterPrefab(resourcesPath, go);
		return go;
	}
}
