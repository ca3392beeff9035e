/*
 * Keeps a pet following its hero. Setting host copies the hero's move speed. Update watches the
 * hero's standing point, and 0.6 seconds after it last changes the pet walks to a spot 0.5 to the
 * right of it, with attacks disabled until it arrives.
 */
using UnityEngine;

namespace pet
{
  public class Pet_Host : MonoBehaviour
  {
    Vector3 posFlagSave = Vector3.zero;
    IHero iHero;
    Pet_Control pet_Control;

    public GameObject host
    {
      set
      {
        iHero = value.GetComponent<IHero>();
        pet_Control.armyData.speedMove = iHero.heroData.speedMove;
      }
    }

    Vector3 posFlag
    {
      get
      {
        var pos = iHero.posStand + new Vector3(0.5f, 0, 0);
        pos.z = pos.y;
        return pos;
      }
    }

    void Awake()
    {
      pet_Control = GetComponent<Pet_Control>();
    }

    void Update()
    {
      if (iHero != null &&
          posFlagSave != posFlag)
      {
        posFlagSave = posFlag;
        // Cancelling before Invoke restarts the delay, so a hero that keeps moving keeps
        // postponing the follow move.
        CancelInvoke("MoveDelay");
        Invoke("MoveDelay", 0.6f);
      }
    }

    void MoveDelay()
    {
      if (pet_Control.canControl)
      {
        pet_Control.SetCanAttack(false);
        pet_Control.posStand = pet_Control.MoveTo(posFlag, (isEnd) =>
        {
          pet_Control.SetCanAttack(true);
        });
      }
    }
  }
}
