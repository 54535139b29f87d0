/*
 * A serializable declaration of a popup to load: its type string, which PopupManager also uses as
 * the Resources path, and optional width and height scales. Equality and hashing both cover all
 * three fields.
 */
using System;

[Serializable]
public class PopupDeclaration
{
    public string PopupType;
    public float? WidthScale;
    public float? HeightScale;

    public PopupDeclaration(string type)
    {
        this.PopupType = type;
    }

    public override bool Equals(object obj)
    {
        PopupDeclaration other = obj as PopupDeclaration;
        if (other == null)
        {
            return false;
        }

        return Equals(other);
    }

    protected bool Equals(PopupDeclaration other)
    {
        return string.Equals(PopupType, other.PopupType) && WidthScale.Equals(other.WidthScale) && HeightScale.Equals(other.HeightScale);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            int hashCode = (PopupType != null ? PopupType.GetHashCode() : 0);
            // The multiplier 397 mixes in each field, and unchecked lets the product wrap on
            // overflow instead of throwing.
            hashCode = (hashCode*397) ^ WidthScale.GetHashCode();
            hashCode = (hashCode*397) ^ HeightScale.GetHashCode();
            return hashCode;
        }
    }
}
