using System.Collections.Generic;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Вид оплаты ([Payments].[PayType]); 1-6 - строки [PaymentsTypes], заполняемые в DatabaseManager
    /// </summary>
    public enum ECodeTypePay
    {
        NotDefined = 0,
        /// <summary>Наличными</summary>
        Cash = 1,
        /// <summary>По счёту</summary>
        Account = 2,
        /// <summary>Картой</summary>
        Card = 3,
        /// <summary>Предоплатой</summary>
        Prepay = 4,
        /// <summary>Бонусами</summary>
        Bonus = 5,
        /// <summary>Сертификатом</summary>
        Certificate = 6,
        /// <summary>В кредит</summary>
        Credit = 7,
        /// <summary>СБП</summary>
        SBP = 8,
        /// <summary>По QR-коду</summary>
        QRCode = 9,
        /// <summary>Электронными деньгами</summary>
        Electron = 10,
        GameCoin = 11,
        /// <summary>Оплата на сайте</summary>
        PlusSite = 12,
        Other = 99,

        // Виды оплаты, которые называют драйверы устройств и обмены
        ABON = 100,
        ALT = 101,
        Addition = 102,
        Awards = 103,
        BarclayCard = 104,
        COMPUTER = 105,
        COUPON = 106,
        CardRecurs = 107,
        Cash2 = 108,
        CashCashless = 109,
        EXCHANGE = 110,
        FoodVoucher = 111,
        ForeInCash = 112,
        GallebexNeft = 113,
        IdCode = 114,
        MOBILLE = 115,
        Payment = 116,
        Regulation = 117,
        VOUCHER = 118,
        VouchBankCard = 119,
        WriteOff = 120,
        BankCharge = 121,
        compensation = 122,
        deferOperation = 123,
        salary = 124,
        Внесение = 125,
        Выплата = 126,
        ПлатежПриватБанк = 127,
        Сredentials = 128,
        СпособОплаты5 = 129,
        СпособОплаты6 = 130,
        СпособОплаты7 = 131,
        УПлате = 132,
        PayAvans = 133,
        InDebt = 134,
        Plastic = 135,
        OnlineForInternet = 136,
    }

    /// <summary>
    /// Вид оплаты в строке оплаты документа (те же номера, что у ECodeTypePay)
    /// </summary>
    public enum EPaymentType
    {
        Cash = 1,
        Card = 3,
        PrepaymentOfReport = 4,
        BonusesPayment = 5,
        OfflineCard = 13,
        Iforce = 14,
    }

    public partial class Payment_v2
    {
        public Payment_v2()
        {
        }

        public Payment_v2(int payType)
        {
            PayType = payType;
        }

        /// <summary>Вид оплаты (ECodeTypePay)</summary>
        public int PayType { get; set; }

        /// <summary>Сумма оплаты</summary>
        public decimal PaySum { get; set; }

        /// <summary>Сумма к оплате, предложенная по умолчанию</summary>
        public decimal SumDefault { get; set; }

        public string Note { get; set; } = string.Empty;
    }

    public partial class OperationData
    {
        /// <summary>Оплаты документа</summary>
        public List<Payment_v2> Payments { get; set; } = new List<Payment_v2>();
    }
}
