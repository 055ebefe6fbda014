// Stand-in for the Asset Store "Particle Scaler" component: holds the scale it is given.
using UnityEngine;

public class ParticleScaler : MonoBehaviour
{
    public float particleScale = 1f;
}
