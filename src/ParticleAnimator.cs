/*
 * Advances the attached particle system each frame by real elapsed time, so it keeps animating
 * while Time.timeScale is slowed or zero.
 */
using UnityEngine;

public class ParticleAnimator : MonoBehaviour {

    ParticleSystem particle;
    double lastTime;

    void Awake()
    {
        particle = GetComponent<ParticleSystem>();
    }

    void Start()
    {
        lastTime = Time.realtimeSinceStartup;
    }

    void Update ()
    {
        var delta = Time.realtimeSinceStartup - (float)lastTime;
        particle.Simulate(delta, true, false);
        lastTime = Time.realtimeSinceStartup;
    }
}
