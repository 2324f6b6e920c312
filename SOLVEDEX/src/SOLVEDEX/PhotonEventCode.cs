namespace SOLVEDEX
{
    /// <summary>
    /// Codes of the events the match raises through Photon (NetLogic.HandleEventReceived reads the same numbers).
    /// </summary>
    public enum PhotonEventCode : byte
    {
        Action = 0,
        StartGame = 1,
        Checksum = 2,
        MatchValidation = 3,
        MatchValidationComplete = 4
    }
}
