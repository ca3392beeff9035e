// Stands in for the Spine runtime's skeleton data (Spine.SkeletonData, Animation, EventData, Event, Skin, SlotData, Slot, Skeleton).
using System.Collections.Generic;

namespace Spine
{
    /// <summary>The animations of one skeleton; the start program adds them (name, duration, events).</summary>
    public class SkeletonData
    {
        public List<Animation> Animations = new List<Animation>();
        public List<SlotData> Slots = new List<SlotData>();

        /// <summary>Host side: adds a slot (a part's tint).</summary>
        public void AddSlot(string name)
        {
            Slots.Add(new SlotData(name));
        }

        /// <summary>Host side: adds an animation and returns it so its events can be added.</summary>
        public Animation AddAnimation(string name, float duration)
        {
            Animation animation = new Animation(name, duration);
            Animations.Add(animation);
            return animation;
        }

        public Animation FindAnimation(string animationName)
        {
            for (int i = 0; i < Animations.Count; i++)
            {
                if (Animations[i].Name == animationName) return Animations[i];
            }
            return null;
        }
    }

    public class Animation
    {
        /// <summary>Keyed events, kept sorted by time.</summary>
        public List<Event> Events = new List<Event>();

        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }

        public string Name { get; private set; }
        public float Duration { get; set; }

        /// <summary>Host side: keys an event at a time of this animation.</summary>
        public Animation AddEvent(string name, float time)
        {
            Event e = new Event(time, new EventData(name));
            int i = Events.Count;
            while (i > 0 && Events[i - 1].Time > time) i--;
            Events.Insert(i, e);
            return this;
        }
    }

    public class EventData
    {
        public EventData(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class Event
    {
        public Event(float time, EventData data)
        {
            Time = time;
            Data = data;
        }
        public EventData Data { get; private set; }
        public float Time { get; private set; }
    }

    public class Skin
    {
        public Skin(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class SlotData
    {
        public SlotData(string name) { Name = name; }
        public string Name { get; private set; }
    }

    /// <summary>A slot of a posed skeleton: only its tint.</summary>
    public class Slot
    {
        public Slot(SlotData data) { Data = data; R = G = B = A = 1; }
        public SlotData Data { get; private set; }
        public float R { get; set; }
        public float G { get; set; }
        public float B { get; set; }
        public float A { get; set; }
    }

    /// <summary>The posed instance of a skeleton; only its data, its tint, its slots' tints and its skin are kept.</summary>
    public class Skeleton
    {
        public Skeleton(SkeletonData data) { Data = data; Slots = data.Slots.ConvertAll(s => new Slot(s)); R = G = B = A = 1; }
        public float R { get; set; }
        public float G { get; set; }
        public float B { get; set; }
        public float A { get; set; }
        public SkeletonData Data { get; private set; }
        public Skin Skin { get; private set; }
        public List<Slot> Slots { get; private set; }

        public Slot FindSlot(string slotName)
        {
            return Slots.Find(s => s.Data.Name == slotName);
        }

        /// <summary>Attachments are art, so the skin is only recorded.</summary>
        public void SetSkin(string skinName)
        {
            Skin = new Skin(skinName);
        }
    }
}
