/// <summary>
/// Two choices, predominant or probable, with Predominant as the default value.
/// </summary>
public enum ChoiceType
{
    Predominant,
    Probable
}
