// Stands in for the Spine runtime's Spine.AnimationState and Spine.TrackEntry (tracks, queue, events, complete).
using System;
using System.Collections.Generic;

namespace Spine
{
    /// <summary>
    /// Plays animations on tracks as the Spine runtime does, without mixing: SetAnimation replaces
    /// a track's entry, AddAnimation queues after the last entry with a delay counted from that
    /// entry's start, keyed events fire when the track time passes them, a looping entry raises
    /// Complete at the end of each loop and a non-looping one once at its end. Listeners are
    /// called in order after each change or update.
    /// An entry SetAnimation interrupts runs one frame more (a mix of 0 s), so it completes if it reaches its end then.
    /// </summary>
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        public event TrackEntryDelegate Start, Complete;
        public event TrackEntryEventDelegate Event;

        private enum Kind { Start, Complete, Event }
        private struct Queued
        {
            public Kind kind;
            public TrackEntry entry;
            public Event e;
        }

        private readonly SkeletonData data;
        private readonly List<TrackEntry> tracks = new List<TrackEntry>();
        private readonly List<Queued> queue = new List<Queued>();
        private readonly List<Event> fired = new List<Event>();
        private bool draining;

        public AnimationState(SkeletonData data)
        {
            this.data = data;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return SetAnimation(trackIndex, Find(animationName), loop);
        }

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            TrackEntry current = Expand(trackIndex);
            if (current != null) current.next = null;
            // An entry never applied is not mixed from: the one it interrupted stays.
            TrackEntry entry = new TrackEntry(animation, loop) { mixingFrom = current != null && current.nextTrackLast == -1 ? current.mixingFrom : current };
            SetCurrent(trackIndex, entry);
            Drain();
            return entry;
        }

        /// <summary>
        /// Queues after the track's last entry. The delay counts from that entry's start; a delay
        /// of 0 or less starts it when the last entry ends (or finishes its current loop).
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            return AddAnimation(trackIndex, Find(animationName), loop, delay);
        }

        public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay)
        {
            TrackEntry last = Expand(trackIndex);
            if (last != null)
            {
                while (last.next != null) last = last.next;
            }
            TrackEntry entry = new TrackEntry(animation, loop);
            if (last == null)
            {
                SetCurrent(trackIndex, entry);
                Drain();
            }
            else
            {
                last.next = entry;
                if (delay <= 0)
                {
                    float duration = last.Animation.Duration;
                    if (duration != 0)
                    {
                        if (last.Loop) delay += duration * (1 + (int)(last.TrackTime / duration));
                        else delay += Math.Max(duration, last.TrackTime);
                    }
                    else delay = last.TrackTime;
                }
            }
            entry.Delay = delay;
            return entry;
        }

        /// <summary>Empties every track, dropping the queued entries.</summary>
        public void ClearTracks()
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                if (tracks[i] == null) continue;
                tracks[i].next = null;
                tracks[i] = null;
            }
        }

        /// <summary>Advances the track times (and starts queued entries whose delay has passed).</summary>
        public void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry current = tracks[i];
                if (current == null) continue;
                TrackEntry from = current.mixingFrom;
                if (from != null)
                {
                    from.animationLast = from.nextAnimationLast;
                    from.trackLast = from.nextTrackLast;
                    from.TrackTime += delta * from.TimeScale;
                }
                current.animationLast = current.nextAnimationLast;
                current.trackLast = current.nextTrackLast;

                float currentDelta = delta * current.TimeScale;
                if (current.Delay > 0)
                {
                    current.Delay -= currentDelta;
                    if (current.Delay > 0) continue;
                    currentDelta = -current.Delay;
                    current.Delay = 0;
                }

                TrackEntry next = current.next;
                if (next != null)
                {
                    float nextTime = current.trackLast - next.Delay;
                    if (nextTime >= 0)
                    {
                        next.Delay = 0;
                        next.TrackTime += current.TimeScale == 0 ? 0 : (nextTime / current.TimeScale + delta) * next.TimeScale;
                        current.TrackTime += currentDelta;
                        SetCurrent(i, next);
                        continue;
                    }
                }
                current.TrackTime += currentDelta;
            }
            Drain();
        }

        /// <summary>Raises the keyed events passed since the last apply, and Complete.</summary>
        public bool Apply(Skeleton skeleton)
        {
            bool applied = false;
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry current = tracks[i];
                if (current == null) continue;
                if (current.mixingFrom != null) QueueEvents(current.mixingFrom, current.mixingFrom.AnimationTime);
                current.mixingFrom = null;
                if (current.Delay > 0) continue;
                applied = true;
                float animationTime = current.AnimationTime;
                CollectEvents(current.Animation, current.animationLast, animationTime, current.Loop);
                QueueEvents(current, animationTime);
                current.nextAnimationLast = animationTime;
                current.nextTrackLast = current.TrackTime;
            }
            Drain();
            return applied;
        }

        private Animation Find(string animationName)
        {
            Animation animation = data.FindAnimation(animationName);
            if (animation == null) throw new ArgumentException("Animation not found: " + animationName, "animationName");
            return animation;
        }

        private TrackEntry Expand(int index)
        {
            while (tracks.Count <= index) tracks.Add(null);
            return tracks[index];
        }

        private void SetCurrent(int index, TrackEntry entry)
        {
            Expand(index);
            tracks[index] = entry;
            Enqueue(Kind.Start, entry, null);
        }

        /// <summary>Events keyed in (lastTime, time]; a looping animation wraps at its duration.</summary>
        private void CollectEvents(Animation animation, float lastTime, float time, bool loop)
        {
            float duration = animation.Duration;
            if (loop && duration != 0)
            {
                time %= duration;
                if (lastTime > 0) lastTime %= duration;
            }
            List<Event> events = animation.Events;
            if (lastTime > time)
            {
                for (int i = 0; i < events.Count; i++)
                {
                    if (events[i].Time > lastTime) fired.Add(events[i]);
                }
                lastTime = -1;
            }
            for (int i = 0; i < events.Count; i++)
            {
                if (events[i].Time > lastTime && events[i].Time <= time) fired.Add(events[i]);
            }
        }

        /// <summary>Queues the collected events, with Complete between the ones before and after a loop's end.</summary>
        private void QueueEvents(TrackEntry entry, float animationTime)
        {
            float duration = entry.Animation.Duration;
            float trackLastWrapped = entry.trackLast % duration;
            int i = 0, n = fired.Count;
            for (; i < n; i++)
            {
                Event e = fired[i];
                if (e.Time < trackLastWrapped) break;
                if (e.Time > duration) continue;
                Enqueue(Kind.Event, entry, e);
            }
            bool complete;
            if (entry.Loop) complete = duration == 0 || trackLastWrapped > entry.TrackTime % duration;
            else complete = animationTime >= duration && entry.animationLast < duration;
            if (complete) Enqueue(Kind.Complete, entry, null);
            for (; i < n; i++)
            {
                if (fired[i].Time >= 0) Enqueue(Kind.Event, entry, fired[i]);
            }
            fired.Clear();
        }

        private void Enqueue(Kind kind, TrackEntry entry, Event e)
        {
            queue.Add(new Queued { kind = kind, entry = entry, e = e });
        }

        /// <summary>Calls the listeners; what they queue (e.g. SetAnimation in a Complete handler) runs in the same pass.</summary>
        private void Drain()
        {
            if (draining) return;
            draining = true;
            for (int i = 0; i < queue.Count; i++)
            {
                Queued q = queue[i];
                switch (q.kind)
                {
                    case Kind.Start:
                        if (Start != null) Start(q.entry);
                        break;
                    case Kind.Complete:
                        if (Complete != null) Complete(q.entry);
                        break;
                    case Kind.Event:
                        if (Event != null) Event(q.entry, q.e);
                        break;
                }
            }
            queue.Clear();
            draining = false;
        }
    }

    public class TrackEntry
    {
        internal TrackEntry next, mixingFrom;
        internal float animationLast = -1, nextAnimationLast = -1, trackLast = -1, nextTrackLast = -1;

        internal TrackEntry(Animation animation, bool loop)
        {
            Animation = animation;
            Loop = loop;
            TimeScale = 1;
        }

        public Animation Animation { get; private set; }
        public bool Loop { get; set; }
        public float TimeScale { get; set; }
        /// <summary>Seconds (track time of the previous entry) before this entry starts.</summary>
        public float Delay { get; set; }
        public float TrackTime { get; set; }

        /// <summary>The time in the animation: wraps when looping, stops at the end otherwise.</summary>
        public float AnimationTime
        {
            get
            {
                float duration = Animation.Duration;
                if (Loop) return duration == 0 ? 0 : TrackTime % duration;
                return Math.Min(TrackTime, duration);
            }
        }
    }
}
