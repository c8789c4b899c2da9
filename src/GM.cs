/*
 * Keeps one scene-wide instance that spawns particle prefabs by index under a shared parent tagged
 * "Particle". On request it removes that parent and every object tagged "ParticleOnObject".
 */
using UnityEngine;

public class GM : MonoBehaviour {

    public static GM current;

    public GameObject[] particle;
    /// <summary>
    /// The first instance to start becomes current, and any later one destroys its own GameObject,
    /// so callers reach this component through GM.current.
    /// </summary>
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
    }

    /// <summary>
    /// create particle
    /// </summary>
    /// <param name="i">play i-th particle in list</param>
    /// <param name="v">position</param>
    public void getParticle(int i, Vector3 v)
    {
        if (paraGlobal.EnableParticle)
        {
            // Reuses the tagged pool if one exists and creates it otherwise, so all spawned
            // particles share one parent that destroyParticles can remove with one call.
            GameObject particlePool = GameObject.FindGameObjectWithTag("Particle");
            if (particlePool == null)
            {
                particlePool = new GameObject("ParticlePool");
                particlePool.tag = "Particle";
            }

            // An index at or past the array length spawns nothing; for example, with three
            // prefabs, i = 3 is ignored.
            if (this.particle.Length > 0 && i < this.particle.Length)
            {
                GameObject tmp = (GameObject)Instantiate(this.particle[i], v, Quaternion.identity);
                tmp.transform.parent = particlePool.transform;
            }
        }
    }

    public void destroyParticles()
    {
        // Destroying the pool also removes every particle that getParticle parented under it.
        Destroy(GameObject.FindGameObjectWithTag("Particle"));

        GameObject[] tmpList = GameObject.FindGameObjectsWithTag("ParticleOnObject");

        foreach (GameObject obj in tmpList)
        {
            Destroy(obj);
        }
    }

}
