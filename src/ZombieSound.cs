/*
 * Plays one clip on the Enemy source while any Monster-tagged object is within 30 units, and stops
 * it once every recorded monster is gone or out of range. Awake starts two self-rescheduling
 * Invoke loops: NoUpdate refreshes the monster array every 10 seconds, and AutoUpdate checks
 * distances against that array every 2 seconds. When an MP-tagged object exists, only the copy
 * whose NetworkView is local runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZombieSound : MonoBehaviour
{
    public AudioSource Enemy;
    public AudioClip EnemyPlay;

    public AudioClip[] concrete;
    public AudioClip[] wood;
    public AudioClip[] dirt;
    public AudioClip[] metal;
    public AudioClip[] water;
    public AudioClip[] stone;
    public AudioClip[] pesok;

    public GameObject mp;
    bool step = true;
    public float audioStepLengthCrouch = 0.65f;
    public float audioStepLengthWalk = 0.45f;
    public float audioStepLengthRun = 0.25f;
    public float walkSpeed = 8f;
    public float runSpeed = 12f;
    List<GameObject> DistTo = new List<GameObject>();
    public RigidController controller1;
    int Zombies;
    private float dst = 30f;
    int Stop;
    bool Mp;
    GameObject[] enemy;
    private void Awake()
    {
        // Compared against squared distances, so 30 squared gives 900, a radius of 30 units.
        dst = dst * dst;
        if (GameObject.FindGameObjectWithTag("MP") != null)
        {
            if (!GetComponent<NetworkView>().isMine)
            {
                enabled = false;
                // Invoke timers run on a disabled script too, so a remote copy starts none.
                return;
            }
            controller1 = GetComponent<RigidController>();
        }

        // NoUpdate must run first, since AutoUpdate loops over the array it fills.
        NoUpdate();
        AutoUpdate();


    }

    private void NoUpdate()
    {
        enemy = GameObject.FindGameObjectsWithTag("Monster");
        Invoke("NoUpdate", 10f);
    }
    void AutoUpdate()
    {
        foreach (GameObject listeners in enemy)
        {
            // Monsters destroyed since the last 10-second rescan test false and are skipped.
            if (listeners)
            {
                // For example, a monster 20 units away gives 400, which is under 900, so the sound
                // starts.
                var dist = (transform.position - listeners.transform.position).sqrMagnitude;

                if (dist < dst)
                {
                    if (!Enemy.GetComponent<AudioSource>().isPlaying)
                    {
                        Enemy.GetComponent<AudioSource>().clip = EnemyPlay;
                        Enemy.GetComponent<AudioSource>().Play();
                    }
                    // Every monster in range is recorded, so the sound lasts while any of them stays.
                    if (!DistTo.Contains(listeners))
                    {
                        DistTo.Add(listeners);
                    }
                }
            }
        }
        Stop = 0;
        foreach (GameObject dt in DistTo)
        {
            // A destroyed monster counts as gone out of range.
            if (!dt || (transform.position - dt.transform.position).sqrMagnitude > dst)
            {
                Stop++;
            }
        }
        // With nothing recorded both sides are zero, so the source is stopped on every such pass.
        if (Stop == DistTo.Count)
        {
            Enemy.GetComponent<AudioSource>().Stop();
            DistTo.Clear();
            Stop = 0;
        }
        Invoke("AutoUpdate", 2f);
    }
}
