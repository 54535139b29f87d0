/*
 * Describes one config entry: the storage format key it uses, the object type it holds, and a
 * relative path that GetFullPath resolves.
 */
using System.IO;
using UnityEngine;
using System;

namespace Assets.PriteLor.Scripts.Core.Configuration
{
    public class ConfigInfo
    {
        public string Format = ConfigInitializer.XmlFormat;
        public bool IsSystem;
        public string Path;
        public Type ObjectType;

        public string GetFullPath()
        {
            // System configs resolve under Application.dataPath/Resources; all others resolve
            // under Application.persistentDataPath.
            return System.IO.Path.Combine(IsSystem ? System.IO.Path.Combine(Application.dataPath, "Resources") : Application.persistentDataPath, Path);
        }
    }
}
