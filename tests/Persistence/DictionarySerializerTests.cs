/*
 * Round-trips byte-keyed dictionaries through DictionarySerializer.Serialize and Deserialize. The
 * first test covers each supported value type, nested dictionaries with byte and int keys, and a
 * null value. The other two tests pin the inputs for which Serialize throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Configuration.BinarySerialization;
using Xunit;

namespace Game.Tests.Persistence
{
    public class DictionarySerializerTests
    {
        [Fact]
        public void ReadsBackEveryValueTypeAndNestedDictionaries()
        {
            var guid = Guid.NewGuid();
            // DateTime equality compares ticks only, so the assertion on this value does not check
            // that the Utc kind is kept.
            var date = new DateTime(2020, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            // There are 14 entries here, and only key 14 holds null.
            var source = new Dictionary<byte, object>
            {
                {1, (short)-3}, {2, 42}, {3, 1L << 40}, {4, true}, {5, "héllo"}, {6, 2.5d}, {7, 1.25f},
                {8, guid}, {9, date}, {10, new byte[] {1, 2, 3}}, {11, (byte)200},
                {12, new Dictionary<byte, object> {{1, "inner"}}},
                {13, new Dictionary<int, object> {{100000, 7}}},
                {14, null}
            };

            var read = DictionarySerializer.Deserialize<byte, object>(DictionarySerializer.Serialize(source));

            // The count is 13, not 14, because the null entry is dropped rather than read back as
            // null.
            Assert.Equal(13, read.Count);
            Assert.False(read.ContainsKey(14));
            Assert.Equal((short)-3, read[1]);
            Assert.Equal(42, read[2]);
            // 1L << 40 is 1099511627776, which is beyond the int range, so the value must come
            // back as a full long.
            Assert.Equal(1L << 40, read[3]);
            Assert.Equal(true, read[4]);
            // The é checks that non-ASCII text survives the string encoding.
            Assert.Equal("héllo", read[5]);
            Assert.Equal(2.5d, read[6]);
            Assert.Equal(1.25f, read[7]);
            Assert.Equal(guid, read[8]);
            Assert.Equal(date, read[9]);
            Assert.Equal(new byte[] {1, 2, 3}, read[10]);
            Assert.Equal((byte)200, read[11]);
            Assert.Equal("inner", ((Dictionary<byte, object>)read[12])[1]);
            Assert.Equal(7, ((Dictionary<int, object>)read[13])[100000]);
        }

        [Fact]
        public void RefusesADictionaryThatHoldsItself()
        {
            var looped = new Dictionary<byte, object>();
            // The dictionary refers to itself, so the serializer must detect the cycle rather than
            // recursing without end.
            looped[1] = looped;

            Assert.Throws<ArgumentException>(() => DictionarySerializer.Serialize(looped));
        }

        [Fact]
        public void RefusesAValueTypeItCannotTag()
        {
            // A char has no type tag among those covered above.
            var source = new Dictionary<byte, object> {{1, 'c'}};

            Assert.Throws<ArgumentException>(() => DictionarySerializer.Serialize(source));
        }
    }
}
