namespace MinoVo
{
    public enum TimeStringFormatType
    {
        ALL
    }
}
