/*
 * Runs a chain of coroutines under one id: ProcessMethod starts the current method on SyncCode,
 * waits for it, then moves on to a method queued through the Method setter, and ends when nothing
 * is queued.
 */
using System.Collections;

namespace Assets.DravonexFramework.Scripts.Core.SyncCodes
{
    class SafeMethodObject
    {
        private string id;
        private IEnumerator currentMethod;
        private IEnumerator nextMethod;

        public SafeMethodObject(string id, IEnumerator method)
        {
            this.id = id;
            this.currentMethod = method;
        }

        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public IEnumerator ProcessMethod()
        {
            while(null != this.currentMethod)
            {
                yield return SyncCode.Instance.StartCoroutine(this.currentMethod);
                this.currentMethod = null != this.nextMethod ? this.nextMethod : null;
                this.nextMethod = null;
            }
        }

        public IEnumerator Method
        {
            get
            {
                return this.currentMethod;
            }
            set
            {
                // Only one method is queued; setting again before the current one ends replaces
                // the queued one and leaves the running method alone.
                this.nextMethod = value;
            }
        }

    }
}
