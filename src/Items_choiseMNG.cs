/*
 * Singleton that, one second after start, plays "flop" on each animator in turn, 0.1 seconds
 * apart. On request it plays "scale" on the animator matching a tag and resets the rest to
 * "normal".
 */
using UnityEngine;
using System.Collections;

public class Items_choiseMNG : MonoBehaviour {

    public static Items_choiseMNG current;
    public paraGlobal.SCENE scene;
    public Animator[] ani;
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
        // The delay lets the scene settle before the staggered coroutine begins.
        Invoke("getItems", 1.0f);
    }

    public void getAni(paraGlobal.ITEM_TAG tag)
    {
        // The id from paraGlobal.getID is used directly as the animator index; if it matches no
        // index, every animator returns to "normal".
        int tmpOrder = paraGlobal.getID(scene, tag);
        for (int i = 0; i < ani.Length; i++)
        {
            if (i != tmpOrder)
                ani[i].Play("normal", -1, 0.0f);
            else
                ani[i].Play("scale", -1, 0);
        }
    }
    public void getItems()
    {
        StartCoroutine("anima");
    }

    IEnumerator anima()
    {
        for (int i = 0; i < ani.Length; i++)
        {
            ani[i].Play("flop", -1, 0);
            // Each wait staggers the next animator, so five animators finish starting after about
            // 0.4 seconds.
            yield return new WaitForSeconds(0.1f);
        }
    }
}
