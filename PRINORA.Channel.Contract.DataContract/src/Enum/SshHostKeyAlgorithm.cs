/*
 * Byte-backed SSH host key algorithm values, each a distinct power of two so they can be combined
 * bitwise; Any is 0x7F, the OR of all seven bits from 0x01 to 0x40.
 */
namespace PRINORA.Channel.Contract.DataContract.Enum
{
    public enum SshHostKeyAlgorithm : byte
    {
        None = 0x00,
        RSA = 0x01,
        DSS = 0x02,
        Certificate = 0x04,
        ED25519 = 0x08,
        ECDsaNistP256 = 0x10,
        ECDsaNistP384 = 0x20,
        ECDsaNistP521 = 0x40,
        Any = 0x7F
    }
}
