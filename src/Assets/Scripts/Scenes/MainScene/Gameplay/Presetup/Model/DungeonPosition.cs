/*
 * Identifies a dungeon by a location index and a dungeon index within that location. Unity
 * serializes the private fields, while Json.NET uses the short "l" and "d" properties. Positions
 * compare by value, are ordered location first, and pack into one integer as location * 1000 +
 * dungeon.
 */
using Newtonsoft.Json;
using UnityEngine;
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model
{
    [System.Serializable]
    public class DungeonPosition
    {
        [SerializeField, JsonIgnore]
        private int locationIndex;
        [SerializeField, JsonIgnore]
        private int dungeonIndex;

        public DungeonPosition()
        {
            LocationIndex = 0;
            DungeonIndex = 0;
        }
        public DungeonPosition(int locationIndex, int dungeonIndex)
        {
            // Negative indices are clamped to 0, so (-1, 5) becomes (0, 5). The + and - operators
            // also go through this constructor.
            LocationIndex = locationIndex < 0 ? 0: locationIndex;
            DungeonIndex = dungeonIndex < 0 ? 0: dungeonIndex;
        }

        #region Properties
            [JsonProperty("l")]
            public int LocationIndex { get => locationIndex; protected set => locationIndex = value; }
            [JsonProperty("d")]
            public int DungeonIndex { get => dungeonIndex; protected set => dungeonIndex = value; }
            [JsonIgnore]
            public string Key => $"{LocationIndex}_{DungeonIndex}";
        #endregion

        #region Static methods
        public static DungeonPosition CodeToPosition(int code)
        {
            // Reverses PositionToCode for dungeon indices 0–999, so 3042 gives (3, 42). A negative
            // code such as -3042 splits into (-3, -42), which the constructor clamps to (0, 0).
            return new DungeonPosition(code / 1000, code % 1000);
        }
        public static int PositionToCode(DungeonPosition pos)
        {
            return PositionToCode(pos.LocationIndex, pos.DungeonIndex);
        }   
        public static int PositionToCode(int locationIndex, int dungeonIndex)
        {
            // The dungeon index fills the low three decimal digits, so (3, 42) gives 3042. An
            // index of 1000 or more spills into the location part: (0, 1000) gives 1000, which
            // decodes as (1, 0).
            return dungeonIndex + locationIndex * 1000;
        }
        #endregion

        public void FromCode(int code)
        {
            // Sets the properties directly, skipping the constructor's clamping. A code of -42
            // therefore leaves (0, -42).
            LocationIndex = code / 1000;
            DungeonIndex = code % 1000;
        }
        public int ToCode()
        {
            return PositionToCode(this);
        }

        public override int GetHashCode()
        {
            // Equal positions always get equal hashes, but distinct positions can collide: (1, 0)
            // and (0, 100) both give 100.
            return 100 * LocationIndex + DungeonIndex;
        }
        public override bool Equals(object obj)
        {
            // Null, or any object that is not a DungeonPosition, gives false. Otherwise the value
            // comparison in == decides.
            var p = obj as DungeonPosition;
            return !ReferenceEquals(p, null) && this == p;
        }
        #region Operators
        public static bool operator ==(DungeonPosition a, DungeonPosition b)
        {
            // ReferenceEquals is used because == null here would call this operator again.
            if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
            {
                return true;
            }
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }

            return a.LocationIndex == b.LocationIndex && a.DungeonIndex == b.DungeonIndex;
        }
        public static bool operator !=(DungeonPosition a, DungeonPosition b)
        {
            return !(a == b);
        }
        public static bool operator <=(DungeonPosition a, DungeonPosition b)
        {
            // Returns false if either side is null, even when both are, unlike ==.
            if (null != a && null != b)
            {
                return a.Equals(b) || a < b;
            }
            return false;
        }
        public static bool operator >=(DungeonPosition a, DungeonPosition b)
        {
            if (null != a && null != b)
            {
                return a.Equals(b) || a > b;
            }
            return false;
        }
        public static bool operator <(DungeonPosition a, DungeonPosition b)
        {
            if (null != a && null != b)
            {
                // The location index decides first and the dungeon index only breaks ties, so (1,
                // 999) < (2, 0).
                if (a.LocationIndex < b.LocationIndex)
                {
                    return true;
                }
                if (a.LocationIndex == b.LocationIndex && a.DungeonIndex < b.DungeonIndex)
                {
                    return true;
                }
            }
            return false;
        }
        public static bool operator >(DungeonPosition a, DungeonPosition b)
        {
            if (null != a && null != b)
            {
                if (a.LocationIndex > b.LocationIndex)
                {
                    return true;
                }
                if (a.LocationIndex == b.LocationIndex && a.DungeonIndex > b.DungeonIndex)
                {
                    return true;
                }
            }
            return false;
        }
        public static DungeonPosition operator -(DungeonPosition a, DungeonPosition b)
        {
            // A null on either side gives null instead of throwing. Otherwise the difference is
            // taken per component and then clamped, so (1, 2) - (2, 0) gives (0, 2).
            if (null == a || null == b)
            {
                return null;
            }
            return new DungeonPosition(a.LocationIndex - b.LocationIndex, a.DungeonIndex - b.DungeonIndex);
        }
        public static DungeonPosition operator +(DungeonPosition a, DungeonPosition b)
        {
            if (null == a || null == b)
            {
                return null;
            }
            return new DungeonPosition(a.LocationIndex + b.LocationIndex, a.DungeonIndex + b.DungeonIndex);
        }
        #endregion
        public override string ToString()
        {
            return $"({LocationIndex},{DungeonIndex})";
        }
    }
}
