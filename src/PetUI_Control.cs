using UnityEngine;

/// <summary>
/// The battle UI of a pet; the pet keeps a link to it.
/// </summary>
public class PetUI_Control : MonoBehaviour
{
}
