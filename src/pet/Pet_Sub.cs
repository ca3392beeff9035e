/*
 * Exposes a pet through IPet by forwarding the range display, the UI controller and a random voice
 * to the Pet_Control on the same object.
 */
using UnityEngine;

namespace pet
{
  public class Pet_Sub : Army_Sub, IPet
  {
    Pet_Control pet_Control;

    protected override void Awake()
    {
      base.Awake();
      pet_Control = GetComponent<Pet_Control>();
    }

    public void ShowRanger(bool show)
    {
      pet_Control.ShowRanger(show);
    }

    public PetUI_Control petUI_Control
    {
      get { return pet_Control.petUI_Control; }
      set { pet_Control.petUI_Control = value; }
    }

    public string voice { get { return pet_Control.voice; } }
  }
}
