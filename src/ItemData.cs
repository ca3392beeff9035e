using item;
using UnityEngine;

public class ItemData : ScriptableObject
{
    public TypeItem typeItem;
    public Sprite icon;
}
