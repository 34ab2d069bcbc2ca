using UnityEngine;

public class DestroyParticle : MonoBehaviour
{
    private ParticleSystem particle;
    // Start is called before the first frame update
    void Start()
    {
        particle = gameObject.GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        // Destroys the object on the first frame its particle system isn't playing, possibly right
        // after Start.
        if (particle.isPlaying)
            return;
        Destroy(gameObject);
    }
}
