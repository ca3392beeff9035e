using UnityEngine;

public class GamePlay_Control : MonoBehaviour
{
    public static GamePlay_Control Instance;
}
