/*
 * Timed strong state for a melee soldier. Strong plays the transform animation, then a strong
 * idle, and schedules EndStrong. EndStrong restores idle if the soldier is alive and clears the
 * flag. ResetParam ends an active strong state at once.
 */
using Spine.Unity;
using UnityEngine;

namespace soldier
{
  public class SoldierMelee_Strong : MonoBehaviour
  {
    [SerializeField, SpineAnimation] string stateStrong;
    [SerializeField, SpineAnimation] string stateStrongIdle;
    [SerializeField, SpineAnimation] string stateIdle;
    public bool IsStrong { get { return isStrong; } }
    bool isStrong;
    SoldierMelee_Control soldierMelee_Control;

    void Awake()
    {
      soldierMelee_Control = GetComponent<SoldierMelee_Control>();
    }

    public void Strong(float time)
    {
      // A call while the soldier is already strong is ignored, so the timer is not extended.
      if (soldierMelee_Control.isLife() && !isStrong)
      {
        isStrong = true;
        Invoke("EndStrong", time);
        soldierMelee_Control.ClearAnimation();
        soldierMelee_Control.CallAnimation(stateStrong, false, 1, true);
        soldierMelee_Control.AddAnimation(stateStrongIdle, true);
      }
    }

    void EndStrong()
    {
      if (soldierMelee_Control.isLife())
      {
        soldierMelee_Control.CallAnimation(stateIdle, true, 1, true);
      }
      // Cleared even when the soldier is dead, so a later Strong can start again.
      isStrong = false;
    }

    public void ResetParam()
    {
      if (isStrong)
      {
        CancelInvoke("EndStrong");
        EndStrong();
      }
    }
  }
}
