using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
#pragma warning disable 1591

namespace DG.Tweening
{
    // ===================================================================================
    // CLASSES ---------------------------------------------------------------------------

    public static class DOTweenCYInstruction
    {
        /// <summary>
        /// WaitForCompletion CustomYieldInstruction.
        /// Waits until the tween is killed or complete.
        /// Doesn't wait for infinite tweens
        /// </summary>
        public class WaitForCompletion : CustomYieldInstruction
        {
            /// <summary>
            /// The tween is held by reference and polled every frame, so each check sees its
            /// current state.
            /// </summary>
            readonly Tween t;

            public WaitForCompletion(Tween tween)
            {
                t = tween;
            }

            /// <summary>
            /// Resumes on kill or completion. An infinite-loop tween never reports complete, so it
            /// waits until killed.
            /// </summary>
            public override bool keepWaiting { get { return t.active && !t.IsComplete(); } }
        }

        /// <summary>
        /// WaitForRewind CustomYieldInstruction.
        /// Waits until the tween is killed, rewinded or (if infinite) completes a loop.
        /// </summary>
        public class WaitForRewind : CustomYieldInstruction
        {
            readonly Tween t;

            public WaitForRewind(Tween tween)
            {
                t = tween;
            }

            public override bool keepWaiting
            {
                get
                {
                    // It waits before the first play. After that it waits while position times
                    // (completed loops + 1) is above 0, so it resumes once position is back at 0.
                    return t.active && (!t.playedOnce || t.position * (t.CompletedLoops()+1) > 0);
                }
            }
        }

        /// <summary>
        /// WaitForKill CustomYieldInstruction.
        /// Waits until the tween is killed.
        /// Also works with infinite tweens (which will be killed when they complete)
        /// </summary>
        public class WaitForKill : CustomYieldInstruction
        {
            readonly Tween t;

            public WaitForKill(Tween tween)
            {
                t = tween;
            }

            /// <summary>
            /// Only active is read, so a tween that completes but is not killed keeps this waiting.
            /// </summary>
            public override bool keepWaiting { get { return t.active; } }
        }

        /// <summary>
        /// WaitForElapsedLoops CustomYieldInstruction.
        /// Waits until the tween is killed or completes the specified amount of loops
        /// (WaitForCompletion is like calling WaitForElapsedLoops with 1)
        /// </summary>
        public class WaitForElapsedLoops : CustomYieldInstruction
        {
            readonly Tween t;
            readonly int elapsedLoops;

            /// <param name="elapsedLoops">Loops to wait for before resuming.
            /// For example:<para/>
            /// with a tween with 2 loops, WaitForElapsedLoops(1) will wait for the first one,
            /// while WaitForElapsedLoops(2) or more will behave like WaitForCompletion</param>
            public WaitForElapsedLoops(Tween tween, int elapsedLoops)
            {
                t = tween;
                this.elapsedLoops = elapsedLoops;
            }

            public override bool keepWaiting { get {
                // For a tween with 2 loops and elapsedLoops 1, this resumes when CompletedLoops
                // reaches 1.
                return t.active && t.CompletedLoops() < elapsedLoops;
            } }
        }

        /// <summary>
        /// WaitForPosition CustomYieldInstruction.
        /// Waits until the tween is killed or reaches the given position (loops included, delays excluded)
        /// </summary>
        public class WaitForPosition : CustomYieldInstruction
        {
            readonly Tween t;
            readonly float position;

            /// <param name="position">Position to wait for before resuming</param>
            public WaitForPosition(Tween tween, float position)
            {
                t = tween;
                this.position = position;
            }

            public override bool keepWaiting { get {
                // With one loop completed and position 0.5, the compared value is 0.5 * 2 = 1.
                return t.active && t.position * (t.CompletedLoops()+1) < position;
            } }
        }

        /// <summary>
        /// WaitForStart CustomYieldInstruction.
        /// Waits until the tween is killed or started.
        /// </summary>
        public class WaitForStart : CustomYieldInstruction
        {
            readonly Tween t;

            public WaitForStart(Tween tween)
            {
                t = tween;
            }

            public override bool keepWaiting { get {
                // playedOnce turns true on the first play, so this resumes on start or kill.
                return t.active && !t.playedOnce;
            } }
        }
    }
}
