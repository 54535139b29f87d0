/*
 * Tracks the active content movers of the creep field, one per line index, and answers which lines
 * are taken, affected or free. AddMover takes a controller from CreepContentMoversPull, registers
 * onMoverProcessComplite as its completion callback, shows it and stores it under its line. When a
 * mover's process finishes, that callback drops the entry at once and returns the controller to
 * the pool after its hide animation. TakeMoverForLine hands a neighbouring mover's
 * ICreepContentMover to a creep on an affected line and marks it Linked, so it is not handed out
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.PriteLor.Scripts.Core.Collections;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers.Model;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers


{

    public class ContentMovers : MonoBehaviour
    {

        [SerializeField] private CreepContentMoversPull creepContentMoversPull;

        /// <summary>
        /// Keyed by the line the mover sits on; AddMover keeps at most one mover per line.
        /// </summary>
        private Dictionary<int, CreepContentMoverController> contentMovers
            = new Dictionary<int, CreepContentMoverController>();

        protected GameplayMetrics gameplayMetrics { get { return GameController.Instance.GameplayMetrics; } }
        public ICollection<int> MoversLines { get { return contentMovers.Keys; } }

        /// <summary>
        /// Lines next to a mover that it pushes content onto: line-1 for MoveLeft and line+1 for
        /// MoveRight. Movers already linked to a creep are skipped.
        /// </summary>
        public ICollection<int> EffectLines
        {
            get
            {
                List<int> result = new List<int>();
                foreach (var lineIndex in contentMovers.Keys)
                {
                    if (contentMovers[lineIndex].Linked) continue;

                    if (contentMovers[lineIndex].MoverType == CreepContentMoverType.MoveLeft) { result.Add(lineIndex - 1); }
                    if (contentMovers[lineIndex].MoverType == CreepContentMoverType.MoveRight) { result.Add(lineIndex + 1); }
                }
                return result;
            }
        }

        public ICollection<int> FreeLines
        {
            get
            {
                var result = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
                foreach (var lineIndex in contentMovers.Keys)
                {
                    result.Remove(lineIndex);

                    if (contentMovers[lineIndex].MoverType == CreepContentMoverType.MoveLeft) { result.Remove(lineIndex - 1); }
                    if (contentMovers[lineIndex].MoverType == CreepContentMoverType.MoveRight) { result.Remove(lineIndex + 1); }
                }
                return result;
            }
        }
        public ICollection<int> NotFreeLines
        {
            get
            {
                // Collects the same lines that FreeLines removes, without skipping linked movers
                // and without dropping repeats.
                var result = new List<int>();
                foreach (var lineIndex in contentMovers.Keys)
                {
                    result.Add(lineIndex);

                    if (contentMovers[lineIndex].MoverType == CreepContentMoverType.MoveLeft) { result.Add(lineIndex - 1); }
                    if (contentMovers[lineIndex].MoverType == CreepContentMoverType.MoveRight) { result.Add(lineIndex + 1); }
                }
                return result;
            }
        }

        public bool IsReadyForSpawn
        {
            get
            {
                // New movers may be spawned only while fewer than four are active.
                return contentMovers.Count < 4;
            }
        }

        public void Reset()
        {
            // Unlike the completion path, each slot is released before its hide animation starts,
            // and the hide gets an empty callback. The dictionary is cleared after the loop so the
            // key collection is not modified while it is being enumerated.
            foreach (var key in contentMovers.Keys)
            {
                var controller = contentMovers[key];
                creepContentMoversPull.ReleaseSlot(controller);
                controller.Hide(()=> { });
            }

            contentMovers.Clear();
        }

        private void onMoverProcessComplite(CreepContentMoverController moverController)
        {
            // Removed before hiding so the line counts as free during the exit animation; the slot
            // goes back to the pool only once Hide finishes.
            contentMovers.Remove(moverController.LineIndex);
            moverController.Hide(() =>
            {
                creepContentMoversPull.ReleaseSlot(moverController);
            });
        }

        public void AddMover(CreepContentMoverType moverType, int moverLine,
        float totalDelay, float totalDuration, CreepContentMoverShowType showType, float showFactor)
        {
            // A second mover for an occupied line is ignored, and no pool slot is taken.
            if (contentMovers.ContainsKey(moverLine)) { return; }

            var creepContentMover = creepContentMoversPull.TakeSlot();
            creepContentMover.Init(onMoverProcessComplite);
            creepContentMover.Show(moverType, moverLine, totalDelay, totalDuration, showType, showFactor);
            contentMovers.Add(moverLine, creepContentMover);
        }

        public ICreepContentMover TakeMoverForLine(int effectLine)
        {
            // A MoveLeft mover one line to the right is checked first, then a MoveRight mover one
            // line to the left. The first unlinked one found is linked and its ContentMover is
            // returned. If neither exists, a NormalizeCreepContentMover that leaves content
            // centred is returned.
            var contentMoverLineRight = effectLine + 1;
            if (contentMovers.ContainsKey(contentMoverLineRight))
            {
                var controller = contentMovers[contentMoverLineRight];
                if (controller.MoverType == CreepContentMoverType.MoveLeft && !controller.Linked)
                {
                    controller.Linked = true;
                    return controller.ContentMover;
                }
            }
            var contentMoverLineLeft = effectLine - 1;
            if (contentMovers.ContainsKey(contentMoverLineLeft))
            {
                var controller = contentMovers[contentMoverLineLeft];
                if (controller.MoverType == CreepContentMoverType.MoveRight && !controller.Linked)
                {
                    controller.Linked = true;
                    return controller.ContentMover;
                }
            }

            return new NormalizeCreepContentMover();
        }

        public bool IsEmpty()
        {
            return contentMovers.IsEmpty();
        }
    }
}
