namespace Assets.Extensions.Dravonex.AzureService.AzureServices.Implimentations
{
    using Assets.DravonexFramework.Scripts.Core;
    using Assets.PriteLor.Scripts.Core.Helpers;
    using Assets.DravonexFramework.Scripts.Core.Singletons;
    using Assets.DravonexFramework.Scripts.Core.SyncCodes;
    using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
    using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
    using Assets.Extensions.Dravonex.AzureService.AzureServices.Request;
    using Assets.Extensions.Dravonex.AzureService.AzureServices.Results;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine.Networking;
    using UnityEngine;
    using global::DravonexFramework;

    public class WWWAzureServiceClientImpl : IAzureServiceClientImpl, ILogContext
    {
        /// <summary>
        /// Base URL; createUri appends "api/" and the API name directly, so an address ending in
        /// "/" gives "&lt;address&gt;api/Value/GetValue".
        /// </summary>
        readonly string address;

        /// <summary>
        /// Set by auth from the response's Token field; while it is null or empty, createHeaders
        /// adds no X-ZUMO-AUTH header.
        /// </summary>
        string authToken;

        /// <summary>
        /// Set true after any auth response without a WWW error, even one with no Token, and set
        /// false by processResult on a host-resolution error.
        /// </summary>
        public bool Authenticated { get; set; }

        public WWWAzureServiceClientImpl(string address)
        {
            this.address = address;
            DebugController.Log("WWWAzureServiceClientImpl(" + address + ")");

            Singleton<SceneManager>.Instance.StartCoroutine(processAuth()); 
        }

        public SyncScenario GenerateInvokeApiScenario(IAzureApiRequest request, Action<AzureApiResult> callback)
        {
            // InvokeApi does not run until the returned scenario is played.
            return new SyncScenario(new LazyCoroutineScenarioItem(() => InvokeApi(request, callback), true));
        }

        IEnumerator InvokeApi(IAzureApiRequest request, Action<AzureApiResult> callback)
        {
            // Other methods are passed to MaybeThrow and the coroutine ends, so callback is not
            // called.
            if (request.HttpMethod != HttpMethod.GET && request.HttpMethod != HttpMethod.POST)
            {
                ExceptionHelper.MaybeThrow<WWWAzureServiceClientImpl>(new ArgumentException("can send only GET OR POST"));
                yield break;
            }

            // The actual request runs on the SyncCode singleton, and this coroutine waits for it
            // to finish.
            yield return Singleton<SyncCode>.Instance.StartCoroutine(send(request, callback));
        }

        IEnumerator send(IAzureApiRequest request, Action<AzureApiResult> callback)
        {
            // The token is copied when the request is sent, not when it is created, so a request
            // built before auth finished still picks up the token.
            request.AuthToken = authToken;
            var uri = createUri(request);
            var headers = createHeaders(request);
            var formData = createFormData(request);

            var www = WWWHelper.CreateWWW(uri, formData, headers);
            yield return www;
            // The callback runs on failure too; processResult carries the error text in the
            // result.
            callback(processResult(www));
        }

        IEnumerator processAuth()
        {
            DebugController.Log("processAuth()");
            var tokenRequest = new AzureApiRequest
            {
                ApiName = "Auth/GetToken",
                HttpMethod = HttpMethod.GET,
                Parameters = new Dictionary<string, string>
                {
                    ["username"] = DeviceHelper.GetDeviceID()
                }
            };

            // auth runs on the SceneManager singleton, as does each retry.
            yield return Singleton<SceneManager>.Instance.StartCoroutine(auth(tokenRequest));
        }

        IEnumerator retryAuth()
        {
            // Ten-second pause before a fresh processAuth.
            yield return new WaitForSeconds(10);
            Singleton<SceneManager>.Instance.StartCoroutine(processAuth());
        }

        IEnumerator auth(IAzureApiRequest request)
        {
            var uri = createUri(request);
            var headers = createHeaders(request);
            var formData = createFormData(request);

            var www = WWWHelper.CreateWWW(uri, formData, headers);
            yield return www;
            // On failure Authenticated is left as it was and a retry is scheduled.
            if (!string.IsNullOrEmpty(www.error))
            {
                DebugController.LogError(string.Format("try auth {0}, www return: {1}", www.url, www.error));
                Singleton<SceneManager>.Instance.StartCoroutine(retryAuth());
            }
            else
            {
                Dictionary<string, object> json = MiniJSON.Deserialize(www.text) as Dictionary<string, object>;
                // If the body is not a JSON object or has no Token, authToken keeps its previous
                // value, yet Authenticated still becomes true.
                if (json != null && json.ContainsKey("Token"))
                {
                    authToken = json["Token"] as string;
                }
                Authenticated = true;
                DebugController.Log("Auth done!");
            }

        }

        AzureApiResult processResult(WWW www)
        {
            string text = string.Empty, error = string.Empty;
            if (!string.IsNullOrEmpty(www.error))
            {
                error = www.error;
                // Only host-resolution failures trigger re-authentication; any other error is just
                // logged and returned.
                if (error.Contains("Could not resolve host"))
                {
                    Authenticated = false;
                    Singleton<SceneManager>.Instance.StartCoroutine(processAuth());
                }

                DebugController.LogWarning(string.Format("try invoke {0}, www return: {1}", www.url, error));
            }
            else
                text = www.text;

            // On error text is still empty here, so the log shows an empty response.
            DebugController.Log(string.Format("invoked {0}, www return: {1}", www.url, text));

            return new AzureApiResult(result: text, error: error);
        }

        byte[] createFormData(IAzureApiRequest request)
        {
            WWWForm form = null;
            // GET sends no body (null); any other method gets a form with one placeholder field so
            // its body data is not empty.
            if (request.HttpMethod != HttpMethod.GET)
            {
                form = new WWWForm();
                form.AddField("fake", "xy");
            }

            return form == null ? null : form.data;
        }


        Dictionary<string, string> createHeaders(IAzureApiRequest request)
        {
            Dictionary<string, string> headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(request.AuthToken))
            {
                headers["X-ZUMO-AUTH"] = request.AuthToken;
            }

            // The version header is always added; the auth header only when the request carries a
            // token.
            headers["ZUMO-API-VERSION"] = "2.0.0";

            return headers;
        }

        string createUri(IAzureApiRequest request)
        {
            UriBuilder builder = new UriBuilder(address + "api/" + request.ApiName);
            if (request.Parameters != null)
            {
                // Each parameter becomes key=value joined by "&", e.g. catalogName=c and
                // valueName=v give "catalogName=c&valueName=v"; when Parameters is null the query
                // is left unset.
                string[] arr = new string[request.Parameters.Count];
                int count = 0;
                foreach (var kvp in request.Parameters)
                {
                    arr[count++] = string.Format("{0}={1}", kvp.Key, kvp.Value);
                }
                builder.Query = string.Join("&", arr);
            }

            return builder.Uri.ToString();
        }
    }
}
