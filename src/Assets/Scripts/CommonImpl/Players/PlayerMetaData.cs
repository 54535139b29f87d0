/*
 * Holds one player's identity record: a GUID, a device id, per-platform lists of social ids, a
 * position and a default flag, and writes it to or reads it from a binary stream. AddID and
 * AddData keep each platform's id list free of duplicates, while Deserialize replaces the whole id
 * map. Serialize and Deserialize must stay in step field by field: GUID bytes, device string,
 * platform count, then for each platform its enum as an int and one byte block of length-prefixed
 * UTF-8 ids, then the default flag. PlayerPosition is not part of the binary form.
 */
using Assets.DravonexFramework.Scripts.Core.Players.Cloud;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Assets.DravonexFramework.Scripts.Core.Configuration.BinarySerialization;
using Assets.DravonexFramework.Scripts.Core.Players;

namespace Assets.Scripts.CommonImpl.Players
{
    public class PlayerMetaData : ISerializableObject, ICloudPlayerData, IPlayerData
    {
        /// <summary>
        /// Each new instance gets a fresh random GUID, which Deserialize later overwrites.
        /// </summary>
        private Guid guid = Guid.NewGuid();
        private string deviceID;
        private readonly Dictionary<SocialPlatformType, List<string>> ids = new Dictionary<SocialPlatformType, List<string>>();

        private PlayerPosition playerPosition;

        private bool isDefault;

        public Guid Identifier
        {
            get { return guid; }
        }

        public string DeviceID
        {
            get
            {
                return deviceID;
            }
            set
            {
                deviceID = value;
            }
        }

        public PlayerPosition PlayerPosition
        {
            get
            {
                return playerPosition;
            }
            set
            {
                playerPosition = value;
            }
        }

        public bool IsDefault
        {
            get
            {
                return isDefault;
            }
            set
            {
                isDefault = value;
            }
        }

        public bool ContainsID(
            SocialPlatformType platformType,
            string id)
        {
            // The key check comes first so an unknown platform returns false instead of throwing
            // from the indexer.
            return ids.ContainsKey(platformType) && ids[platformType].Contains(id);
        }

        public void AddID(
            SocialPlatformType platformType,
            string id)
        {
            // A platform's list is created on its first id.
            if (!ids.ContainsKey(platformType))
            {
                ids.Add(
                    platformType,
                    new List<string>()
                );
            }
            // A repeated id for the same platform is ignored.
            if (!ids[platformType].Contains(id))
            {
                ids[platformType].Add(id);
            }
        }

        public IEnumerable<SocialPlatformType> PlatformTypes
        {
            get
            {
                return ids.Keys;
            }
        }

        public void Serialize(BinaryWriter writer)
        {
            writer.WriteBytes(guid.ToByteArray());

            // deviceID must be set before saving because BinaryWriter.Write(string) rejects null.
            writer.Write(deviceID);

            writer.Write(ids.Count);
            foreach (var data in ids)
            {
                writer.Write((int)data.Key);

                // Each id is packed as a 4-byte BitConverter length followed by its UTF-8 bytes,
                // so "ab" becomes 4 length bytes holding 2, then the 2 bytes for "ab": 6 bytes,
                // written as one array.
                var bytes = new List<byte>();
                foreach (var value in data.Value)
                { 
                    var valueBytes = Encoding.UTF8.GetBytes(value);
                    bytes.AddRange(BitConverter.GetBytes(valueBytes.Length));
                    bytes.AddRange(valueBytes);
                }

                writer.WriteBytes(bytes.ToArray());
            }

            // The flag is written last so that Deserialize can treat it as optional.
            writer.Write(IsDefault);
        }

        public void Deserialize(BinaryReader reader)
        {
            guid = new Guid(reader.ReadBytes());

            deviceID = reader.ReadString();

            // Clearing first makes loaded ids replace the current ones rather than merge with
            // them.
            ids.Clear();
            
            int platformCount = reader.ReadInt32();
            for (var i = 0; i < platformCount; i++)
            {
                SocialPlatformType platformType = (SocialPlatformType)reader.ReadInt32();
                // Dictionary.Add throws if the stream lists the same platform twice.
                ids.Add(platformType,new List<string>());
                var bytes = reader.ReadBytes();
                var idx = 0;
                
                // The block is walked by reading a 4-byte length at idx, skipping 4, decoding that
                // many bytes and advancing. For the 6-byte "ab" block, idx 0 reads 2, idx becomes
                // 4, "ab" is decoded, and idx reaches 6, which ends the loop.
                while(idx < bytes.Length){
                    var strSize = BitConverter.ToInt32(bytes, idx);
                    idx += 4;
                    string id = Encoding.UTF8.GetString(bytes, idx, strSize);
                    idx += strSize;
                    ids[platformType].Add(id);
                }

            }

            // PeekChar returns -1 at the end of the stream, so data saved without the trailing
            // flag leaves IsDefault unchanged.
            if (reader.PeekChar() >= 0)
            {
                IsDefault = reader.ReadBoolean();
            }

        }

        /// <summary>
        /// Always reports 0, whatever the record holds.
        /// </summary>
        public int StreamSize {
            get { return 0; } 
        }

        /// <summary>
        /// Merges the other record's ids through AddID, so duplicates are skipped. Its GUID, device
        /// id, position and default flag are not copied.
        /// </summary>
        public void AddData(PlayerMetaData playerData)
        {
            foreach(var pair in playerData.ids)
            {
                foreach(string value in pair.Value)
                {
                    AddID(pair.Key, value);
                }
            }
 
        }
    }
}
