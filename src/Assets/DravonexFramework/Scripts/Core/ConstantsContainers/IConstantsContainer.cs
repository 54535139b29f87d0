/*
 * Supplies a list of constant strings.
 */
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.ConstantsContainers
{
    public interface IConstantsContainer
    {
        List<string> GetConstants();
    }
}
