/*
 * The protocol a camera answered on. FormEdit shows DNS, MAC and password only for FW.
 */
namespace CYNOLOR
{
    public enum SourceProtocol
    {
        GigeVision,
        FW
    }
}
