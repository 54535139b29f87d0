namespace Assets.DravonexFramework.Scripts.Core.Tween
{
    /// <summary>
    /// Values run consecutively from 0 to 0x2A; they may be serialized, so append new ones and
    /// never reorder.
    /// </summary>
    public enum EaseType
    {
        /// <summary>
        /// Ease type undefined.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Linear ease.
        /// </summary>
        Linear = 0x1,
        /// <summary>
        /// Quadratic: quadratic eases slightly but begins to ease in and out more drastically.
        /// </summary>
        QuadOut = 0x2,
        /// <summary>
        /// Each family uses four consecutive values in the order Out, In, InOut, OutIn.
        /// </summary>
        QuadIn = 0x3,
        QuadInOut = 0x4,
        QuadOutIn = 0x5,
        /// <summary>
        /// Exponential: exponential eases drastically, nearly sticking to the start/end point. Use Expo In for a dragging effect.
        /// </summary>
        ExpoOut = 0x6,
        /// <summary>
        /// Same four-value pattern as the quadratic family: Out, In, InOut, OutIn.
        /// </summary>
        ExpoIn = 0x7,
        ExpoInOut = 0x8,
        ExpoOutIn = 0x9,
        /// <summary>
        /// Cubic: cubic’s ease is more dramatic than quadratic, but is subtle compared to exponential and other eases.
        /// </summary>
        CubicOut = 0xA,
        /// <summary>
        /// Cubic variants in the same Out, In, InOut, OutIn order.
        /// </summary>
        CubicIn = 0xB,
        CubicInOut = 0xC,
        CubicOutIn = 0xD,
        /// <summary>
        /// Quartic: quartic (I) eases more intensely than cubic (II) and appropriately called “quart”. Snappy ease, especially when coming to a stop.
        /// </summary>
        QuartOut = 0xE,
        /// <summary>
        /// Quartic variants in the same Out, In, InOut, OutIn order.
        /// </summary>
        QuartIn = 0xF,
        QuartInOut = 0x10,
        QuartOutIn = 0x11,
        /// <summary>
        /// Quintic: The quintic ease (I) is more intense and leaves quartic (II) in its dust. Again a good one for an object coming to a rest.
        /// </summary>
        QuintOut = 0x12,
        /// <summary>
        /// Quintic variants in the same Out, In, InOut, OutIn order.
        /// </summary>
        QuintIn = 0x13,
        QuintInOut = 0x14,
        QuintOutIn = 0x15,
        /// <summary>
        /// Circlenter: very similar to exponential (as you can see below). Although the intensity can be a little hard to tell.
        /// </summary>
        CircOut = 0x16,
        /// <summary>
        /// Circular variants in the same Out, In, InOut, OutIn order.
        /// </summary>
        CircIn = 0x17,
        CircInOut = 0x18,
        CircOutIn = 0x19,
        /// <summary>
        /// Sine:  the sine ease is very subtle. So much so that it barely appears to ease at all! Great for delicate movements or moving something very slightly.
        /// </summary>
        SineOut = 0x1A,
        /// <summary>
        /// Sine variants in the same Out, In, InOut, OutIn order.
        /// </summary>
        SineIn = 0x1B,
        SineInOut = 0x1C,
        SineOutIn = 0x1D,
        /// <summary>
        /// Elastic: elastic makes a noise. Use extremely sparingly and only if you are sure that it will pay off. You probably can’t use this like the others except in very rare circumstances. It’s fine as a bounce ease, though.
        /// </summary>
        ElasticOut = 0x1E,
        /// <summary>
        /// Elastic variants in the same Out, In, InOut, OutIn order.
        /// </summary>
        ElasticIn = 0x1F,
        ElasticInOut = 0x20,
        ElasticOutIn = 0x21,
        /// <summary>
        /// Bounce: unlike elastic which is nearly always inappropriate (only in rare situations), bounce may appear in situations that we normally wouldn’t think of the effect as appropriate
        /// </summary>
        BounceOut = 0x22,
        /// <summary>
        /// Bounce variants in the same Out, In, InOut, OutIn order.
        /// </summary>
        BounceIn = 0x23,
        BounceInOut = 0x24,
        BounceOutIn = 0x25,
        /// <summary>
        /// Back: Back moves into the opposite direction first before following the main direction.
        /// </summary>
        BackOut = 0x26,
        /// <summary>
        /// Back variants in the same Out, In, InOut, OutIn order.
        /// </summary>
        BackIn = 0x27,
        BackInOut = 0x28,
        BackOutIn = 0x29,
        /// <summary>
        /// Sits after the last real ease and is not an ease itself; keep it last.
        /// </summary>
        EndValue = 0x2A,
    }
}
