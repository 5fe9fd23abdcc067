/*
 * Plays a cannon shot: restarts the particles, punches the cannon back along x, and replays
 * ship_shot from its start.
 */
using DG.Tweening;
using UnityEngine;

public class ShipCannon : MonoBehaviour
{
    public Transform end;

    public ParticleSystem effect;

    public void Shot()
    {
        effect.Stop();
        effect.Play();
        base.gameObject.transform.DOPunchPosition(new Vector3(-2f, 0f, 0f), 1f, 10, 0f);
        GetComponent<Animator>().Play("ship_shot", -1, 0f);
    }
}
