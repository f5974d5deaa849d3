namespace GarteRen.WF.Controls
{
    /// <summary>
    /// The languages of the controls' texts. Neutral (also named Interface) means the texts come
    /// from a language interface handed to SetLanguage rather than from the resources.
    /// </summary>
    public enum Languages
    {
        PL = 0,
        EN = 1,
        DE = 2,
        ES = 3,
        FR = 4,
        IT = 5,
        PT = 6,
        RU = 7,
        ZH_Hans = 8,
        Neutral = 9,
        Interface = Neutral
    }
}
