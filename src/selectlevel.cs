using UnityEngine;
using System.Collections;

public class selectlevel : MonoBehaviour {
	public static int currentLevel = 1;
	// The goods the truck carries.
	public static int goodscount;
	// The fewest goods that win levels 1 to 10, the minGoods GameHandler sets; level 1 is entry 0.
	public static int[] mingoods = { 3, 4, 4, 4, 6, 10, 5, 8, 5, 8 };
}
