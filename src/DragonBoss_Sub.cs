/*
 * Adds no behaviour, because the class declares no members.
 */
using UnityEngine;

public class DragonBoss_Sub : MonoBehaviour
{
}
