/*
 * Lobs a bomb along a ParabolMove arc to a point. On landing it runs onMoveTo first, then spawns
 * effect 4 just in front, plays the bomb explosion sound and deactivates. This class deals no
 * damage itself.
 */
using UnityEngine;

public class RocketTowerMain_Bomb : MonoBehaviour
{
    private ParabolMove parabolMove = null;

    void Awake()
    {
        parabolMove = GetComponent<ParabolMove>();
    }

    public void Fire(Vector3 pos, System.Action onMoveTo)
    {
        parabolMove.Move(pos, () =>
        {
            if (onMoveTo != null) onMoveTo.Invoke();
            GameObject objEff = CallEffect.Call(4);
            objEff.SetActive(true);
            objEff.transform.position = transform.position + new Vector3(0, 0, -0.1f);

            AudioManager.PlaySoundStatic("TowerCannon_BombExplosive");

            gameObject.SetActive(false);
        });
    }

}
