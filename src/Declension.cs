/// <summary>
/// The word forms an IDeclensionService picks from to agree a word with a number.
/// </summary>
public class Declension
{
}
