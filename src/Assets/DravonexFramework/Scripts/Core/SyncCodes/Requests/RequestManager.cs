/*
 * Singleton base that runs requests as coroutines over contexts, which a subclass maps to
 * providers through GetProvider. Each Do method gets a provider, optionally checks it with a
 * validator, builds a request with the caller's generator and waits while the request is
 * incomplete. It then turns the request and context into a response, disposes the request and
 * hands the result to a callback. DoOne handles one context, DoParallel starts every request
 * before waiting on them together, and DoInSeries waits on each in turn. A skipped context still
 * yields a response, built from a null request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests
{
	public abstract class RequestManager<TRequestContext, TRequestProvider, T> : Singleton<T>, ILogContext where TRequestContext : class, IRequestContext where TRequestProvider: class, IRequestProvider where T:SingletonImpl
	{
        /// <summary>
        /// Returning null skips the wait, and the response getter then receives null for this
        /// context.
        /// </summary>
        protected delegate TRequest GenerateRequest<TRequest>(TRequestProvider provider) where TRequest : class, IRequest;
        /// <summary>
        /// Returning false skips the provider: no request is built and the response getter receives
        /// null.
        /// </summary>
        protected delegate bool RequestValidator(TRequestProvider provider);

        /// <summary>
        /// Must accept a null request, which it gets whenever the context had no provider, failed
        /// validation or produced no request.
        /// </summary>
        protected delegate TResponse ResponseGetter<TRequest, TResponse>(TRequest request, TRequestContext context)
            where TRequest : class, IRequest where TResponse : class, IResponse;

        protected RequestManager()
		{
		}

        /// <summary>
        /// Returning null marks the context as unusable, and the Do methods build no request for
        /// it.
        /// </summary>
        protected abstract TRequestProvider GetProvider(TRequestContext context);

        protected IEnumerator DoOne<TRequest, TResponse>(TRequestContext context, Action<TResponse> callback, GenerateRequest<TRequest> generateRequest, ResponseGetter<TRequest, TResponse> responseGetter, RequestValidator validator = null) where TRequest : class, IRequest where TResponse : class, IResponse
        {
            TRequest request = null;

            // The early exits sit inside the try, so the finally block still runs on yield break
            // and the callback receives a response built from a null request.
            try
            {
                TRequestProvider provider = GetProvider(context);
                if (provider == null)
                {
                    yield break;
                }

                if (validator != null && !validator(provider))
                {
                    yield break;
                }

                request = generateRequest(provider);

                if (request != null && !request.IsComplete())
                {
                    yield return this.WaitOperations(request);
                }
            }
            finally
            {
                // The response is read before Dispose so the getter can still use the request's
                // state.
                TResponse response = responseGetter.Invoke(request, context);

                if (request != null)
                {
                    request.Dispose();
                }

                callback(response);
            }
        }

        protected IEnumerator DoParallel<TRequest, TResponse>(TRequestContext[] contexts, Action<TResponse[]> callback, GenerateRequest<TRequest> generateRequest, ResponseGetter<TRequest, TResponse> responseGetter, RequestValidator validator = null) where TRequest : class, IRequest where TResponse : class, IResponse
        {
            // Slots stay null for skipped contexts, keeping requests aligned by index with
            // contexts and responses; three contexts where the second has no provider give [r0,
            // null, r2], and responses[1] comes from a null request.
            TRequest[] requests = new TRequest[contexts.Length];

            try
            {
                for (var i = 0; i < contexts.Length; ++i)
                {
                    TRequestProvider provider = GetProvider(contexts[i]);
                    if (provider == null)
                    {
                        continue;
                    }

                    if (validator != null && !validator(provider))
                    {
                        continue;
                    }

                    requests[i] = generateRequest(provider);
                }

                // Only unfinished requests are waited on, all in one WaitOperations call; if every
                // request is already complete or skipped, no wait happens.
                var operations = new List<ISyncOperation>();
                foreach (TRequest request in requests)
                {
                    if (request != null && !request.IsComplete())
                    {
                        operations.Add(request);
                    }
                }

                if (operations.Count > 0)
                {
                    yield return this.WaitOperations(operations);
                }
            }
            finally
            {
                TResponse[] responses = new TResponse[contexts.Length];
                for (var i = 0; i < requests.Length; ++i)
                {
                    TRequest request = requests[i];
                    responses[i] = responseGetter(request, contexts[i]);

                    if(request != null)
                    {
                        request.Dispose();
                    }
                }

                callback(responses);
            }
        }

        protected IEnumerator DoInSeries<TRequest, TResponse>(TRequestContext[] contexts, Action<TResponse[]> callback, GenerateRequest<TRequest> generateRequest, ResponseGetter<TRequest, TResponse> responseGetter) where TRequest : class, IRequest where TResponse : class, IResponse
        {
            // Takes no validator, and the callback is called after the loop rather than from a
            // finally block.
            TResponse[] responses = new TResponse[contexts.Length];

            for (var i = 0; i < contexts.Length; ++i)
            {
                TRequestContext context = contexts[i];

                TRequestProvider provider = GetProvider(context);
                if (provider == null)
                {
                    responses[i] = responseGetter(null, context);
                    continue;
                }

                TRequest request = null;

                try
                {
                    request = generateRequest(provider);

                    if (request == null)
                    {
                        responses[i] = responseGetter(null, context);
                        continue;
                    }

                    if (!request.IsComplete())
                    {
                        // Each request is awaited before the next context is touched, so the waits
                        // add up one after another.
                        yield return this.WaitOperations(request);
                    }

                    responses[i] = responseGetter(request, context);

                }
                finally
                {
                    if (request != null)
                    {
                        request.Dispose();
                    }
                }
            }

            callback(responses);
        }

        /// <summary>
        /// A missing request counts as a failure.
        /// </summary>
        protected static bool IsRequestSuccess(IRequest request)
        {
            return request != null && request.IsSuccess;
        }
	}
}
