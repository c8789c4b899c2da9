/*
 * Singleton that turns an item tag into an id for this component's scene through paraGlobal.getID,
 * then asks the sibling scroll container for that tool.
 */
using UnityEngine;

public class Items_Choise_Container : MonoBehaviour {

    public paraGlobal.SCENE scene;
    public GameObject[] items;

    public static Items_Choise_Container current;

    private GMContainer_Scroll_Type_One container;

    void Start()
    {
        if (current == null)
        {
            current = this;
        }
        else
        {
            Destroy(this.gameObject);
        }

        container = GetComponent<GMContainer_Scroll_Type_One>();

    }

    public void getItems(paraGlobal.ITEM_TAG tag)
    {
        int tmpOrder = paraGlobal.getID(scene, tag);
        // The container receives the id plus one; for example, id 0 requests tool 1.
        container.getTool(tmpOrder + 1);
    }

}
