// Stand-in for Spine.AnimationState and Spine.TrackEntry: tracks of queued animations; blank art has no
// length and no events, so a non-looping animation completes on the frame after it starts and a looping one never.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        private static readonly Animation EmptyAnimation = new Animation("<empty>");
        private readonly SkeletonData data;
        private readonly List<TrackEntry> tracks = new List<TrackEntry>();

        // The component that built this state (see SkeletonAnimation.Initialize).
        internal object owner;

        public event TrackEntryDelegate Complete;
        public event TrackEntryEventDelegate Event;

        internal AnimationState(SkeletonData data, object owner)
        {
            this.data = data;
            this.owner = owner;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return SetAnimation(trackIndex, FindAnimation(animationName), loop);
        }

        /// <summary>Queues an animation after the track's last one; it starts when the previous one has played for delay seconds (blank art has no length, so a delay of 0 or less starts it right after).</summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            var entry = new TrackEntry
            {
                animation = FindAnimation(animationName),
                trackIndex = trackIndex,
                loop = loop,
                delay = Math.Max(0f, delay),
                frame = Time.frameCount
            };
            var last = GetCurrent(trackIndex);
            if (last == null)
            {
                tracks[trackIndex] = entry;
                return entry;
            }
            while (last.next != null) last = last.next;
            last.next = entry;
            return entry;
        }

        /// <summary>Plays Spine's empty animation; the track is cleared once it has mixed out for mixDuration seconds.</summary>
        public TrackEntry SetEmptyAnimation(int trackIndex, float mixDuration)
        {
            var entry = SetAnimation(trackIndex, EmptyAnimation, false);
            entry.trackEnd = mixDuration;
            return entry;
        }

        // The stand-in's, not Spine's: blank art has no events, so a test raises one as the art would,
        // for the current entry of the lowest track that plays one.
        public void RaiseEvent(string eventName)
        {
            var entry = tracks.Find(t => t != null);
            if (entry == null) throw new InvalidOperationException("No animation is playing.");
            Event?.Invoke(entry, new Event(new EventData(eventName)));
        }

        // The stand-in's, not Spine's: blank art has no length, so a test ends a loop of the track's
        // current entry as the art would.
        public void RaiseComplete(int trackIndex) => Complete?.Invoke(GetCurrent(trackIndex));

        public TrackEntry GetCurrent(int trackIndex)
        {
            while (tracks.Count <= trackIndex) tracks.Add(null);
            return tracks[trackIndex];
        }

        internal void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                var current = tracks[i];
                if (current == null || current.frame == Time.frameCount) continue;
                current.trackTime += delta;
                if (!current.loop && !current.completed && current.trackTime >= current.delay)
                {
                    current.completed = true;
                    Complete?.Invoke(current);
                    if (tracks[i] != current) continue;
                }
                var next = current.next;
                if (next != null && current.trackTime >= next.delay)
                {
                    next.delay = 0f;
                    next.frame = Time.frameCount;
                    tracks[i] = next;
                }
                else if (next == null && current.trackTime >= current.trackEnd)
                {
                    tracks[i] = null;
                }
            }
        }

        private Animation FindAnimation(string animationName)
        {
            if (animationName == null) throw new ArgumentNullException(nameof(animationName));
            // Blank art plays any name: an animation missing from the data is a blank one of that name.
            return data.animations.Find(a => a.name == animationName) ?? new Animation(animationName);
        }

        private TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            GetCurrent(trackIndex);
            var entry = new TrackEntry { animation = animation, trackIndex = trackIndex, loop = loop, frame = Time.frameCount };
            tracks[trackIndex] = entry;
            return entry;
        }
    }

    public class TrackEntry
    {
        public Animation animation;
        public int trackIndex;
        internal bool loop;
        internal float delay;
        internal float trackTime;
        internal float trackEnd = float.MaxValue;
        internal TrackEntry next;
        internal bool completed;
        // The frame it became current in; it is first advanced on a later frame.
        internal int frame;
    }
}
