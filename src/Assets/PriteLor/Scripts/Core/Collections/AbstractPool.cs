/*
 * Pools objects on a stack that holds only idle slots: subclasses create slots in createSlot and
 * may destroy them in destroySlot. GenerateSlots fills the stack in advance, TakeSlot pops a slot
 * and adds more when the stack runs out, ReleaseSlot pushes a slot back, and Clear destroys
 * whatever is idle. Each step raises the matching Action field through an overridable hook.
 */
using System;
using System.Collections.Generic;
using DravonexFramework;

namespace Assets.PriteLor.Scripts.Core.Collections
{
    public abstract class AbstractPool<T> : ILogContext
    {
        protected Stack<T> stack;
        /// <summary>
        /// The number of new slots TakeSlot creates when the stack is empty; the default is 1.
        /// </summary>
        protected int additionalSize;

        /// <summary>
        /// These are plain delegate fields, not events, so assigning one with = replaces any
        /// handlers already attached.
        /// </summary>
        public Action<T> OnSlotCreate;
        public Action<T> OnAfterTake;
        public Action<T> OnBeforeRelease;
        public Action<T> OnAfterRelease;
        public Action<T> OnBeforeDestroy;

        #region Abstract methods        
        protected abstract T createSlot();
        #endregion

        #region Polimorph methods

        protected virtual void onSlotCreate(T slot)
        {
            if (OnSlotCreate != null)
            {
                OnSlotCreate(slot);
            }
        }

        protected virtual void onAfterTake(T slot)
        {
            if (OnAfterTake != null)
            {
                OnAfterTake(slot);
            }
        }

        protected virtual void onBeforeRelease(T slot)
        {
            if (OnBeforeRelease != null)
            {
                OnBeforeRelease(slot);
            }
        }

        protected virtual void onAfterRelease(T slot)
        {
            if (OnAfterRelease != null)
            {
                OnAfterRelease(slot);
            }
        }

        protected virtual void onBeforeDestroy(T slot)
        {
            if (OnBeforeDestroy != null)
            {
                OnBeforeDestroy(slot);
            }
        }

        protected virtual void destroySlot(T slot)
        {
        }
        #endregion

        #region API 

        protected AbstractPool(int additionalSize = 1)
        {
            this.additionalSize = additionalSize;
            stack = new Stack<T>();
        }


        public void GenerateSlots(int size)
        {
            generateMoreSlots(size);
        }

        /// <summary>
        /// With additionalSize 0 or less, nothing is added to an empty stack and Pop throws
        /// InvalidOperationException.
        /// </summary>
        public T TakeSlot()
        {
            if (stack.Count == 0)
            {
                DebugController.LogWarning<AbstractPool<T>>("Not enough slot presetupped!");
                generateMoreSlots(additionalSize);
            }
            var slot = stack.Pop();
            onAfterTake(slot);
            return slot;
        }

        public void ReleaseSlot(T slot)
        {
            // Releasing a slot that is already idle does nothing and fires no hooks; the Contains
            // check scans the whole stack.
            if (!stack.Contains(slot))
            {
                onBeforeRelease(slot);
                stack.Push(slot);
                onAfterRelease(slot);
            }
        }

        /// <summary>
        /// Only idle slots are destroyed; slots that are taken out stay untouched, and
        /// onBeforeDestroy runs before destroySlot for each one.
        /// </summary>
        public void Clear()
        {
            while (stack.Count > 0)
            {
                var slot = stack.Pop();
                onBeforeDestroy(slot);
                destroySlot(slot);
            }
        }
        #endregion
        private void generateMoreSlots(int size)
        {
            for (int i = 0; i < size; i++)
            {
                stack.Push(generateSlot());
            }
        }

        private T generateSlot()
        {
            var slot = createSlot();
            // The create hook runs before the slot is pushed, so handlers see it before it can be
            // taken.
            onSlotCreate(slot);
            return slot;
        }
    }
}
