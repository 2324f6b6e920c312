/// <summary>
/// Text variants; the name with '_' read as '-' is the ISO suffix of the TextConfig (PT_BR = "PT-BR").
/// </summary>
public enum Dialect
{
    EN,
    FR,
    IT,
    RU,
    ES,
    DE,
    PT,
    PT_BR
}
