using System;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.ConstantsContainers
{
    /// <summary>
    /// Marks a string field whose value is one of the constants of an IConstantsContainer type,
    /// so the inspector can offer them as a list.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ChooseFromRegisteredListAttribute : PropertyAttribute
    {
        public ChooseFromRegisteredListAttribute(Type containerType)
            : this(containerType, null)
        {
        }

        public ChooseFromRegisteredListAttribute(Type containerType, string emptyValue)
        {
            ContainerType = containerType;
            EmptyValue = emptyValue;
        }

        public Type ContainerType { get; private set; }

        /// <summary>
        /// Value offered in the list for no choice, if any.
        /// </summary>
        public string EmptyValue { get; private set; }
    }
}
