using System;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.IoC.DataTypes;

namespace Assets.DravonexFramework.Scripts.Core.IoC
{
    /// <summary>
    /// Maps an interface to its implementation. Registering an interface again replaces the
    /// earlier entry. An interface that was never registered resolves to null.
    /// </summary>
    public static class IoCContainer
    {
        private static readonly Dictionary<Type, IoCTypeData> types = new Dictionary<Type, IoCTypeData>();

        public static void Register<TInterface>(TInterface instance)
        {
            types[typeof(TInterface)] = new IoCTypeData(instance);
        }

        /// <summary>
        /// TImplementation is created on the first GetInstance, and that instance is returned
        /// from then on.
        /// </summary>
        public static void Register<TInterface, TImplementation>() where TImplementation : TInterface, new()
        {
            types[typeof(TInterface)] = new IoCTypeData(typeof(TImplementation));
        }

        public static bool Contains<TInterface>()
        {
            return types.ContainsKey(typeof(TInterface));
        }

        public static TInterface GetInstance<TInterface>()
        {
            IoCTypeData typeData;
            if (!types.TryGetValue(typeof(TInterface), out typeData))
            {
                return default(TInterface);
            }

            return (TInterface)typeData.GetInstance();
        }
    }
}
