/*
 * Data item whose Value maps to the JSON key "name". Through JsonProperty, Json.NET can fill the
 * protected setter, and it uses the empty constructor to create the item.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace Assets.Scripts.Scenes.StartScreenScene
{
    public class MyItem
    {
        public MyItem()
        { }

        public MyItem(string value)
        {
            Value = value;
        }

        [JsonProperty("name")]
        public string Value { get; protected set; }
    }

}
