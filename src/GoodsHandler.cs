using UnityEngine;
using System.Collections;

public class GoodsHandler : MonoBehaviour {
	public int levelWinPoint;
	public int mTime;
	public int totalGoods;
	public int minGoods;

	private static GoodsHandler _instance;

	public static GoodsHandler Instance {
		get {
			// Finds the scene's GoodsHandler on first use and caches it, as GameHandler.Instance
			// does.
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(GoodsHandler)) as GoodsHandler;
			}
			return _instance;
		}
	}
}
