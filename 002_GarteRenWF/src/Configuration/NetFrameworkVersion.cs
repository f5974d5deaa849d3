/*
 * The .NET Framework versions that NetFrameworkInformator can check. The values up to V40 are the
 * release codes 1 to 4 that NetFrameworkInformator.Fill gives the versions 2.0, 3.0, 3.5 and 4.0,
 * and CheckVersion compares them with an entry's Release; the order matters as well, because
 * CheckVersion treats every value up to V40 that way.
 */
namespace GarteRen.WF.Configuration
{
    /// <summary>
    /// A .NET Framework version.
    /// </summary>
    public enum NetFrameworkVersion
    {
        None = 0,
        V20 = 1,
        V30 = 2,
        V35 = 3,
        V40 = 4,
        V45,
        V451,
        V452,
        V46,
        V461,
        V462,
        V47,
        V471,
        V472,
        V48
    }
}
