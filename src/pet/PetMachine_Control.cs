/*
 * Machine pet control that caches its Pet_Host and attack components and forwards a host
 * assignment to the Pet_Host on the same object.
 */
using UnityEngine;

namespace pet
{
  public class PetMachine_Control : Pet_Control
  {
    Pet_Host petMachine_Host;
    PetMachine_Attack petMachine_Attack;

    protected override void Awake()
    {
      base.Awake();
      petMachine_Host = GetComponent<Pet_Host>();
      petMachine_Attack = GetComponent<PetMachine_Attack>();
    }

    public GameObject host { set { petMachine_Host.host = value; } }
  }
}
