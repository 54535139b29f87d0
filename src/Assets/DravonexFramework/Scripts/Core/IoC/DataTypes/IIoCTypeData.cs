/*
 * Type data that exposes the underlying System.Type.
 */
using System;

namespace Assets.DravonexFramework.Scripts.Core.IoC.DataTypes
{
    public interface IIoCTypeData
    {
        Type GetInternalType();
    }
}
