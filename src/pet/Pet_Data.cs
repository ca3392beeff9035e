/*
 * Holds voice clip names and the pet's UI controller. voice picks one clip at random on each read.
 */
using UnityEngine;

namespace pet
{
  public class Pet_Data : MonoBehaviour
  {
    [SerializeField] string[] voices;

    public string voice { get { return voices[Random.Range(0, voices.Length)]; } }
    public PetUI_Control petUI_Control { get; set; }
  }
}
