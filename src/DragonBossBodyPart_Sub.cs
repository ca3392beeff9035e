/*
 * Gives a body part the standard Character_Sub forwarding with nothing added.
 */
using UnityEngine;

public class DragonBossBodyPart_Sub : Character_Sub
{
}
