// Stands in for the Google Play store behind Unity IAP: the host side a test drives, and the store
// itself. Unless a test sets Paying, the store answers as for a player who doesn't pay: products
// load without a listing of their own, every purchase fails (PaymentDeclined) and a restore brings
// back nothing. While Paying is set a purchase goes through and the product is owned; a restore
// brings back the products owned. Answers come one a frame, on the engine stand-in's following
// frames. The store is one per process, as the game's billing manager is; EngineHost.Reset leaves
// it as it is, StoreHost.Reset forgets its purchases and Paying. Used by tests, never by the
// game's scripts.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class StoreHost
    {
        private static readonly Store store = new Store();

        /// <summary>
        /// False until a test sets it.
        /// </summary>
        public static bool Paying { get; set; }

        internal static Store Store
        {
            get { return store; }
        }

        /// <summary>
        /// Forgets the owned products and answers not yet given, and stops paying.
        /// </summary>
        public static void Reset()
        {
            Paying = false;
            store.Reset();
        }
    }

    internal class Store : IStoreController, IExtensionProvider, IGooglePlayStoreExtensions
    {
        private readonly Queue<Action> answers = new Queue<Action>();
        private readonly HashSet<string> owned = new HashSet<string>();
        private IStoreListener listener;
        private ProductCollection storeProducts;
        private StoreRunner runner;

        public ProductCollection products
        {
            get { return storeProducts; }
        }

        public void Initialize(IStoreListener storeListener, List<ProductDefinition> definitions)
        {
            Debug.Log(string.Format("UnityPurchasing.Initialize({0} products)", definitions.Count));

            List<Product> list = new List<Product>();
            foreach (ProductDefinition definition in definitions)
            {
                list.Add(new Product(definition));
            }

            answer(() =>
            {
                listener = storeListener;
                storeProducts = new ProductCollection(list);
                listener.OnInitialized(this, this);
            });
        }

        public void InitiatePurchase(Product product)
        {
            bool paid = StoreHost.Paying;
            Debug.Log(string.Format("UnityPurchasing.InitiatePurchase({0}) - {1}", product.definition.id, paid ? "paid" : "declined"));

            answer(() =>
            {
                if (paid)
                {
                    owned.Add(product.definition.id);
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
                else
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            });
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return (T)(object)this;
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            Debug.Log(string.Format("UnityPurchasing.RestoreTransactions() - {0} owned", owned.Count));

            answer(() =>
            {
                foreach (Product product in storeProducts.all)
                {
                    if (owned.Contains(product.definition.id))
                    {
                        listener.ProcessPurchase(new PurchaseEventArgs(product));
                    }
                }
                callback(true);
            });
        }

        public void Reset()
        {
            answers.Clear();
            owned.Clear();
        }

        /// <summary>
        /// Queues an answer for a later frame; the hidden runner gives one a frame, in order.
        /// </summary>
        private void answer(Action action)
        {
            if (runner == null)
            {
                GameObject runnerObject = new GameObject("UnityPurchasingStore");
                runnerObject.hideFlags = HideFlags.HideAndDontSave;
                Object.DontDestroyOnLoad(runnerObject);
                runner = runnerObject.AddComponent<StoreRunner>();
            }
            answers.Enqueue(action);
        }

        internal void RunNext()
        {
            if (answers.Count > 0)
            {
                answers.Dequeue().Invoke();
            }
        }
    }

    internal class StoreRunner : MonoBehaviour
    {
        private void Update()
        {
            StoreHost.Store.RunNext();
        }
    }
}
