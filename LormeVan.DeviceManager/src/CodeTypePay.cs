/*
 * Assigns payment kinds fixed codes 1 to 9, so the default value 0 names no kind.
 */
namespace LormeVan.DeviceManager
{
    enum CodeTypePay
    {
        Cash = 1,
        Bank = 2,
        CreditCart = 3,
        Prepay = 4,
        Bonus = 5,
        Cert = 6,
        Avans = 7, 
        Credit = 8,
        PayQR = 9
    };
}
