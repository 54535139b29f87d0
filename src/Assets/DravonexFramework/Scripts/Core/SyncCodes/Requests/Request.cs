/*
 * Base for requests that log their start when constructed and log their outcome when a subclass
 * calls Complete; IsComplete and IsSuccess stay false until then.
 */
using DravonexFramework;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests
{
	public abstract class Request : IRequest, ILogContext
	{

        protected Request()
		{
            DebugController.Log(string.Format("Start Request: {0}", GetType().Name));
		}

        public bool IsSuccess
        {
            get;
            private set;
        }

        private bool isComplete = false;

        /// <summary>
        /// May be called more than once; each call overwrites the outcome and logs again.
        /// </summary>
        protected void Complete(bool isSuccess)
        {
            this.IsSuccess = isSuccess;
            this.isComplete = true;
			DebugController.Log(string.Format("Complete Request: {0} : {1}", GetType().Name, isSuccess));
        }

		public bool IsComplete()
		{
			return this.isComplete;
		}

	    public virtual void Dispose()
	    {
	    }
	}
}
