/*
 * How a camera gets its address: both senders set DHCP from a flag in the discovery answer, and
 * Static otherwise.
 */
namespace CYNOLOR
{
    public enum ConfigurationMode
    {
        Static,
        DHCP
    }
}
