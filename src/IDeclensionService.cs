/// <summary>
/// Formats a number with a Declension, either by default or through a format string.
/// </summary>
public interface IDeclensionService
{
    string ApplyDefaultDeclension(int number, Declension declension);
    string ApplyDeclensionByFormat(int number, string format, Declension declension);
}
