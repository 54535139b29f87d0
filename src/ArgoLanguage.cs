/// <summary>
/// Language selector: Eng and Rus count from zero, and Undefined sits at -1.
/// </summary>
public enum ArgoLanguage
{
    Undefined = -1,

    Eng = 0,
    Rus = 1
}
