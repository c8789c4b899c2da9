/*
 * Keeps a single menu in menuBase.current, animates it in through MoveIn, and then reveals the
 * star objects one at a time.
 */
using UnityEngine;

public class menuBase : MonoBehaviour {

    public GameObject[] star;
    public Sprite[] sprite;
    public SpriteRenderer render;

    MoveIn move;
    int nstar;
    int currentStar;

    public GameObject bg;

    public static menuBase current;

    void Start()
    {
        move = this.GetComponent<MoveIn>();
        // A later copy destroys its own GameObject and returns before getMenu, so the first
        // instance stays current.
        if (current == null)
        {
            current = this;
        }
        else
        {
            Destroy(this.gameObject);
            return;
        }
        getMenu();
    }

    public void getMenu()
    {
        bg.SetActive(true);

        currentStar = 0;

        nstar = 3;

        move.StartAnimationIn();

        if (nstar == 0)
        {
            render.sprite = sprite[0];
        }

        // showStar calls itself again every 0.5 seconds until nstar stars are active; with three
        // stars they appear at 1, 1.5 and 2 seconds.
        Invoke("showStar", 1f);        
    }
    
    public void showStar()
    {
        if (currentStar < nstar)
        {
            star[currentStar].SetActive(true);
            currentStar++;
            Invoke("showStar", 0.5f);
        }
    }

    public void animationIn()
    {
        move.StartAnimationIn();
    }

    public void animationOut()
    {
        move.StartAnimationOut();
    }
	
}
