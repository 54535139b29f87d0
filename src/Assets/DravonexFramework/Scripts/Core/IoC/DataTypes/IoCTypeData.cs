using System;

namespace Assets.DravonexFramework.Scripts.Core.IoC.DataTypes
{
    /// <summary>
    /// One container entry: either an instance given at registration, or an implementation type
    /// whose instance is created on the first request and then kept.
    /// </summary>
    public class IoCTypeData : IIoCTypeData
    {
        private readonly Type type;
        private object instance;

        public IoCTypeData(Type type)
        {
            this.type = type;
        }

        public IoCTypeData(object instance)
        {
            this.instance = instance;
            this.type = instance != null ? instance.GetType() : null;
        }

        public Type GetInternalType()
        {
            return type;
        }

        public object GetInstance()
        {
            if (instance == null && type != null)
            {
                instance = Activator.CreateInstance(type);
            }

            return instance;
        }
    }
}
