namespace SOLVEDEX.AI
{
    public enum CtfBotRole
    {
        Attacker,
        Defender
    }
}
