/*
 * Dresses a character by swapping sprites on its part renderers when an item's 2D collider enters
 * this object's trigger. Awake caches one SpriteRenderer per assigned part object.
 * OnTriggerEnter2D reads the item's tag from its ItemCarry component, copies the item's sprite
 * onto the matching renderer, asks GM.current to spawn particle 0 at that part's position and
 * destroys the item. The toc_1, toc_2 and toc_3 parts exclude one another, as do mu and mu2:
 * applying one clears the sprites of the others.
 */
using UnityEngine;

public class PersonController : MonoBehaviour {

    /// <summary>
    /// Part objects assigned in the Inspector; each needs a SpriteRenderer, because Awake fetches
    /// it once and the trigger handler writes its sprite directly.
    /// </summary>
    public GameObject longmay;
    public GameObject gangtay;
    public GameObject giay;
    public GameObject tat;
    public GameObject phukien;
    /// <summary>
    /// The three toc objects are alternatives: after any toc item is applied, the other two
    /// renderers are left with no sprite.
    /// </summary>
    public GameObject toc_1;
    public GameObject toc_2;
    public GameObject toc_3;
    public GameObject son_moi;
    /// <summary>
    /// mu and mu2 are likewise alternatives, and applying either one empties the other.
    /// </summary>
    public GameObject mu;
    public GameObject mu2;
    public GameObject ao_ngan;
    public GameObject mat;
    public GameObject quan;
    public GameObject tap_de;
    public GameObject phan;
    public GameObject long_mi;


    /// <summary>
    /// Renderers cached from the part objects, so each trigger only assigns a sprite and never
    /// looks the component up again.
    /// </summary>
    private SpriteRenderer render_longmay, render_gangtay, render_giay, render_tat, render_phukien;
    private SpriteRenderer render_toc_1, render_toc_2, render_toc_3, render_son_moi;
    private SpriteRenderer render_mu, render_mu2, render_ao_ngan, render_mat, render_quan, render_tap_de, render_phan, render_long_mi;                            

    /// <summary>
    /// Awake runs before this object's Start and its physics callbacks, so the renderers are cached
    /// before any item can arrive.
    /// </summary>
    void Awake()
    {
        // Each lookup is guarded by a null check, so a renderer already held in the field is kept
        // rather than fetched again.
        if (render_longmay == null)
        {
            render_longmay = longmay.GetComponent<SpriteRenderer>();
        }
        if (render_gangtay == null)
        {
            render_gangtay = gangtay.GetComponent<SpriteRenderer>();
        }
        if (render_giay == null)
        {
            render_giay = giay.GetComponent<SpriteRenderer>();
        }
        if (render_tat == null)
        {
            render_tat = tat.GetComponent<SpriteRenderer>();
        }
        if (render_phukien == null)
        {
            render_phukien = phukien.GetComponent<SpriteRenderer>();
        }
        if (render_toc_1 == null)
        {
            render_toc_1 = toc_1.GetComponent<SpriteRenderer>();
        }
        if (render_toc_2 == null)
        {
            render_toc_2 = toc_2.GetComponent<SpriteRenderer>();
        }
        if (render_toc_3 == null)
        {
            render_toc_3 = toc_3.GetComponent<SpriteRenderer>();
        }
        if (render_son_moi == null)
        {
            render_son_moi = son_moi.GetComponent<SpriteRenderer>();
        }
        if (render_mu == null)
        {
            render_mu = mu.GetComponent<SpriteRenderer>();
        }
        if (render_mu2 == null)
        {
            render_mu2 = mu2.GetComponent<SpriteRenderer>();
        }
        if (render_ao_ngan == null)
        {
            render_ao_ngan = ao_ngan.GetComponent<SpriteRenderer>();
        }
        if (render_mat == null)
        {
            render_mat = mat.GetComponent<SpriteRenderer>();
        }
        if (render_quan == null)
        {
            render_quan = quan.GetComponent<SpriteRenderer>();
        }
        if (render_tap_de == null)
        {
            render_tap_de = tap_de.GetComponent<SpriteRenderer>();
        }
        if (render_phan == null)
        {
            render_phan = phan.GetComponent<SpriteRenderer>();
        }
        if (render_long_mi == null)
        {
            render_long_mi = long_mi.GetComponent<SpriteRenderer>();
        }
    }
    /// <summary>
    /// Each entering collider is read through its ItemCarry component, and its tag selects one
    /// branch of the chain below; a tag that matches no branch changes nothing and leaves the item
    /// in the scene.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coli)
    {
        ItemCarry obj = coli.gameObject.GetComponent<ItemCarry>();
        // Every branch repeats three steps: it copies the item's sprite onto the part renderer,
        // spawns particle index 0 at the part's world position, then destroys the item object so
        // it leaves the scene.
        if (obj.getTag() == paraGlobal.ITEM_TAG.LONG_MAY)
        {
            render_longmay.sprite = obj.getSprite();
            // Index 0 is the first prefab in GM.particle, and GM spawns nothing when that array is
            // empty or paraGlobal.EnableParticle is off.
            GM.current.getParticle(0, longmay.transform.position);
            // Destroy removes the whole item GameObject, not only its collider, and Unity carries
            // it out at the end of the current frame.
            Destroy(coli.gameObject);
        }
        else
            if (obj.getTag() == paraGlobal.ITEM_TAG.GANG_TAY)
            {
                // Plain replacement: the new sprite overwrites whatever the renderer showed, and
                // no other part is affected.
                render_gangtay.sprite = obj.getSprite();
                // The particle appears at the part object's transform position, not at the point
                // where the item touched the trigger.
                GM.current.getParticle(0, gangtay.transform.position);
                Destroy(coli.gameObject);
            }
            else
                if (obj.getTag() == paraGlobal.ITEM_TAG.GIAY)
                {
                    render_giay.sprite = obj.getSprite();
                    GM.current.getParticle(0, giay.transform.position);
                    Destroy(coli.gameObject);
                }
                else
                    if (obj.getTag() == paraGlobal.ITEM_TAG.TAT)
                    {
                        // Same steps as the earlier single-part branches, applied to the tat
                        // renderer and position.
                        render_tat.sprite = obj.getSprite();
                        GM.current.getParticle(0, tat.transform.position);
                        Destroy(coli.gameObject);
                    }
                    else
                        if (obj.getTag() == paraGlobal.ITEM_TAG.PHU_KIEN)
                        {
                            // The sprite comes from ItemCarry.getSprite, so the item decides what
                            // the part looks like; this renderer only stores it.
                            render_phukien.sprite = obj.getSprite();
                            GM.current.getParticle(0, phukien.transform.position);
                            Destroy(coli.gameObject);
                        }
                        else
                            if (obj.getTag() == paraGlobal.ITEM_TAG.TOC_1)
                            {
                                // Clearing toc_2 and toc_3 first means, for example, that an
                                // earlier toc_3 item is hidden when a toc_1 item arrives, leaving
                                // only toc_1 drawn.
                                render_toc_2.sprite = null;
                                render_toc_3.sprite = null;
                                render_toc_1.sprite = obj.getSprite();
                                GM.current.getParticle(0, toc_1.transform.position);
                                Destroy(coli.gameObject);
                            }
                            else
                                if (obj.getTag() == paraGlobal.ITEM_TAG.TOC_2)
                                {
                                    // Same exclusion as the toc_1 branch, here keeping toc_2 and
                                    // emptying toc_1 and toc_3.
                                    render_toc_1.sprite = null;
                                    render_toc_3.sprite = null;
                                    render_toc_2.sprite = obj.getSprite();
                                    // The particle is placed at toc_2's own position, which can
                                    // differ from the other toc objects if they sit apart.
                                    GM.current.getParticle(0, toc_2.transform.position);
                                    Destroy(coli.gameObject);
                                }
                                else
                                    if (obj.getTag() == paraGlobal.ITEM_TAG.TOC_3)
                                    {
                                        // Same exclusion again, keeping toc_3; the order of the
                                        // two clears does not matter, because neither reads the
                                        // other.
                                        render_toc_2.sprite = null;
                                        render_toc_1.sprite = null;
                                        render_toc_3.sprite = obj.getSprite();
                                        GM.current.getParticle(0, toc_3.transform.position);
                                        Destroy(coli.gameObject);
                                    }
                                    else
                                        if (obj.getTag() == paraGlobal.ITEM_TAG.SON_MOI)
                                        {
                                            // Single-part branch: son_moi has no alternative, so
                                            // it is simply overwritten.
                                            render_son_moi.sprite = obj.getSprite();
                                            GM.current.getParticle(0, son_moi.transform.position);
                                            Destroy(coli.gameObject);
                                        }
                                        else
                                            if (obj.getTag() == paraGlobal.ITEM_TAG.MU)
                                            {
                                                // mu2 is emptied before mu is set, so dropping a mu
                                                // item on a character wearing mu2 replaces that
                                                // sprite instead of drawing both.
                                                render_mu2.sprite = null;
                                                render_mu.sprite = obj.getSprite();
                                                GM.current.getParticle(0, mu.transform.position);
                                                Destroy(coli.gameObject);
                                            }
                                            else
                                                if (obj.getTag() == paraGlobal.ITEM_TAG.MU2)
                                                {
                                                    // The mirror of the mu branch: mu is emptied and mu2
                                                    // receives the new sprite.
                                                    render_mu.sprite = null;
                                                    render_mu2.sprite = obj.getSprite();
                                                    GM.current.getParticle(0, mu2.transform.position);
                                                    Destroy(coli.gameObject);
                                                }
                                                else
                                                    if (obj.getTag() == paraGlobal.ITEM_TAG.AO_NGAN)
                                                    {
                                                        // Single-part branch for ao_ngan; the item is
                                                        // consumed as soon as its sprite has been copied.
                                                        render_ao_ngan.sprite = obj.getSprite();
                                                        GM.current.getParticle(0, ao_ngan.transform.position);
                                                        Destroy(coli.gameObject);
                                                    }
                                                    else
                                                        if (obj.getTag() == paraGlobal.ITEM_TAG.MAT)
                                                        {
                                                            // Single-part branch for mat, following the same
                                                            // copy, particle and destroy steps.
                                                            render_mat.sprite = obj.getSprite();
                                                            GM.current.getParticle(0, mat.transform.position);
                                                            Destroy(coli.gameObject);
                                                        }
                                                        else
                                                            if (obj.getTag() == paraGlobal.ITEM_TAG.QUAN)
                                                            {
                                                                // Single-part branch for quan; a second quan item
                                                                // simply replaces the first one's sprite.
                                                                render_quan.sprite = obj.getSprite();
                                                                GM.current.getParticle(0, quan.transform.position);
                                                                Destroy(coli.gameObject);
                                                            }
                                                            else
                                                                if (obj.getTag() == paraGlobal.ITEM_TAG.TAP_DE)
                                                                {
                                                                    // Single-part branch for tap_de, with its particle
                                                                    // spawned at the tap_de object's position.
                                                                    render_tap_de.sprite = obj.getSprite();
                                                                    GM.current.getParticle(0, tap_de.transform.position);
                                                                    Destroy(coli.gameObject);
                                                                }
                                                                else
                                                                    if (obj.getTag() == paraGlobal.ITEM_TAG.PHAN)
                                                                    {
                                                                        // Single-part branch for phan, handled in the same
                                                                        // way as the other independent parts.
                                                                        render_phan.sprite = obj.getSprite();
                                                                        GM.current.getParticle(0, phan.transform.position);
                                                                        Destroy(coli.gameObject);
                                                                    }
                                                                        else
                                                                            if (obj.getTag() == paraGlobal.ITEM_TAG.LONG_MI)
                                                                            {
                                                                                // This is the last tag checked; an item whose tag
                                                                                // reaches past it produces no sprite change,
                                                                                // particle or destroy.
                                                                                render_long_mi.sprite = obj.getSprite();
                                                                                GM.current.getParticle(0, long_mi.transform.position);
                                                                                Destroy(coli.gameObject);
                                                                            }
    }

}
