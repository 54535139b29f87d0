/*
 * Pool that creates each new slot with T's parameterless constructor, as the new() constraint
 * allows.
 */
using System;
using Assets.PriteLor.Scripts.Core.Collections;

namespace Assets.DravonexFramework.Scripts.Core.Collections {
    public class ObjectPool<T> : AbstractPool<T> where T : new() {
        protected ObjectPool(Int32 additionalSize = 1) : base(additionalSize) {
        }

        protected override T createSlot() {
            return new T();
        }
    }
}
