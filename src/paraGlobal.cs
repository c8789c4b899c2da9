using UnityEngine;

/// <summary>
/// The game's global settings and tables.
/// </summary>
public class paraGlobal {
	public static bool sound = true;
	public static bool EnableParticle = true;
	public static bool enablePress = true;

	public enum ITEM_TAG {
		LONG_MAY, GANG_TAY, GIAY, TAT, PHU_KIEN, TOC_1, TOC_2, TOC_3, SON_MOI,
		MU, MU2, AO_NGAN, MAT, QUAN, TAP_DE, PHAN, LONG_MI
	}

	public enum SCENE {HOME, GAME2, GAME3, GAME4, GAME5, GAME6};

	/// <summary>
	/// Each scene's item kinds, in the order of BigHero.alice_items, of the trays under
	/// Items_Choise_Container and of Items_choiseMNG's buttons. HOME has none.
	/// </summary>
	static ITEM_TAG[] dressUp = (ITEM_TAG[])System.Enum.GetValues(typeof(ITEM_TAG));
	static ITEM_TAG[][] sceneItems = { new ITEM_TAG[0], dressUp, dressUp, dressUp, dressUp, dressUp };

	/// <summary>
	/// The tag's place in the scene's list, or -1 when the scene has no such kind.
	/// </summary>
	public static int getID(SCENE scene, ITEM_TAG tag){
		return System.Array.IndexOf(sceneItems[(int)scene], tag);
	}
}
