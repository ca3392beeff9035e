/*
 * Lets outside code set the machine pet's host through IPet_Host. The call passes straight to
 * PetMachine_Control.
 */
using UnityEngine;

namespace pet
{
  public class PetMachine_Sub : Pet_Sub, IPet_Host
  {
    PetMachine_Control petMachine_Control;

    protected override void Awake()
    {
      base.Awake();
      petMachine_Control = GetComponent<PetMachine_Control>();
    }

    public void Sethost(GameObject host)
    {
      petMachine_Control.host = host;
    }
  }
}
