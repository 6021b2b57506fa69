/*
 * Static settings shared across scenes, mainly the sound flag that Sound reads and toggles. It
 * also holds screen size values and a lookup from scene and item tag to an id.
 */
using UnityEngine;

public class paraGlobal : MonoBehaviour {
	public enum ITEM_TAG {
		ITEMS1,ITEMS2
	}
	public enum SCENE {
		GAME1,GAME2
	}
	public static bool sound = true;
	public static bool enablePress = true;
	public static bool EnableParticle = true;
	public static int w = 480;
	public static int h = 800;


	/// <summary>
	/// Both scenes give 0 for ITEMS1 and 1 for ITEMS2, and any other value returns 0.
	/// </summary>
	public static int getID(SCENE scene, ITEM_TAG tag){
		int id = 0;
		if (scene == SCENE.GAME1){
			if (tag == ITEM_TAG.ITEMS1){
				id = 0;
			}else if (tag == ITEM_TAG.ITEMS2){
				id = 1;
			}
		}else if (scene == SCENE.GAME2){
			if (tag == ITEM_TAG.ITEMS1){
				id = 0;
			}else if (tag == ITEM_TAG.ITEMS2){
				id = 1;
			}
		}
		return id;
	}
}
