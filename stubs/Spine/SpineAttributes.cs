// Stands in for spine-unity's inspector attributes (Spine.Unity.SpineAnimation, SpineEvent, SpineSkin, SpineSlot).
using System;

namespace Spine.Unity
{
    /// <summary>Marks a string field as an animation name; inspector only.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SpineAnimation : Attribute
    {
        public SpineAnimation(string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false, string filter = null)
        {
        }
    }

    /// <summary>Marks a string field as an event name; inspector only.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SpineEvent : Attribute
    {
        public SpineEvent(string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false, bool audioOnly = false)
        {
        }
    }

    /// <summary>Marks a string field as a skin name; inspector only.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SpineSkin : Attribute
    {
        public SpineSkin(string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false, bool defaultAsEmptyString = false)
        {
        }
    }

    /// <summary>Marks a string field as a slot name; inspector only.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SpineSlot : Attribute
    {
        public SpineSlot(string startsWith = "", string dataField = "", bool containsBoundingBoxes = false, bool includeNone = true, bool fallbackToTextField = false)
        {
        }
    }
}
