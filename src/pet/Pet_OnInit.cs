/*
 * Plays the pet's looping idle animation when Pet_Control.Init calls Init.
 */
using Spine.Unity;
using UnityEngine;

namespace pet
{
  public class Pet_OnInit : MonoBehaviour
  {
    [SerializeField, SpineAnimation] string stateIdle;

    Pet_Control pet_Control;

    void Awake()
    {
      pet_Control = GetComponent<Pet_Control>();
    }

    public void Init()
    {
      pet_Control.CallAnimation(stateIdle, true, 1, true);
    }
  }
}
