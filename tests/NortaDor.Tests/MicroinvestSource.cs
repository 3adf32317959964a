namespace NortaDor.Tests
{
    /// <summary>
    /// A small Microinvest warehouse database: only the tables and columns the converter's queries (TextQuery) read.
    /// </summary>
    public static class MicroinvestSource
    {
        public const string Schema = @"
CREATE TABLE [Goods] ([ID] int, [Code] nvarchar(255), [Name] nvarchar(255), [Name2] nvarchar(255), [Description] nvarchar(255),
    [Barcode1] nvarchar(50), [Barcode2] nvarchar(50), [Barcode3] nvarchar(50), [Measure1] nvarchar(50), [Measure2] nvarchar(50), [Ratio] float,
    [TaxGroup] int, [GroupID] int, [Catalog1] nvarchar(255), [Catalog2] nvarchar(255), [Catalog3] nvarchar(255), [PriceIn] float,
    [PriceOut1] float, [PriceOut2] float, [PriceOut3] float, [PriceOut4] float, [PriceOut5] float, [PriceOut6] float, [PriceOut7] float,
    [PriceOut8] float, [PriceOut9] float, [PriceOut10] float)
CREATE TABLE [GoodsGroups] ([ID] int, [Name] nvarchar(255), [Code] nvarchar(255))
CREATE TABLE [ObjectsGroups] ([ID] int, [Name] nvarchar(255), [Code] nvarchar(255))
CREATE TABLE [PartnersGroups] ([ID] int, [Name] nvarchar(255), [Code] nvarchar(255))
CREATE TABLE [UsersGroups] ([ID] int, [Name] nvarchar(255), [Code] nvarchar(255))
CREATE TABLE [Objects] ([ID] int, [Code] nvarchar(255), [Name] nvarchar(255), [Name2] nvarchar(255), [GroupID] int, [PriceGroup] int)
CREATE TABLE [Partners] ([ID] int, [Code] nvarchar(255), [Company] nvarchar(255), [MOL] nvarchar(255), [Address] nvarchar(255), [Address2] nvarchar(255),
    [Bulstat] nvarchar(50), [TaxNo] nvarchar(50), [CardNumber] nvarchar(50), [Phone] nvarchar(255), [Email] nvarchar(50), [BankName] nvarchar(255),
    [BankCode] nvarchar(50), [BankAcct] nvarchar(50), [BankVATAcct] nvarchar(50), [Note1] nvarchar(50), [Note2] nvarchar(50), [Discount] float,
    [PriceGroup] int, [GroupID] int)
CREATE TABLE [Registration] ([ID] int, [Code] nvarchar(255), [Company] nvarchar(255), [MOL] nvarchar(255), [Address] nvarchar(255), [Bulstat] nvarchar(50),
    [TaxNo] nvarchar(50), [Phone] nvarchar(50), [Email] nvarchar(50), [BankName] nvarchar(255), [BankCode] nvarchar(50), [BankAcct] nvarchar(50),
    [BankVatAcct] nvarchar(50), [Note1] nvarchar(50), [Note2] nvarchar(50))
CREATE TABLE [Users] ([ID] int, [Code] nvarchar(255), [Name] nvarchar(255), [Name2] nvarchar(255), [CardNumber] nvarchar(255), [GroupID] int)
CREATE TABLE [Operations] ([OperType] int, [Acct] int, [GoodID] int, [PartnerID] int, [ObjectID] int, [Qtty] float, [Sign] int, [PriceIn] float,
    [PriceOut] float, [UserID] int, [UserRealTime] datetime, [Note] nvarchar(255))
CREATE TABLE [Payments] ([OperType] int, [Acct] int, [PartnerID] int, [ObjectID] int, [Qtty] float, [Type] int, [Sign] int, [UserRealTime] datetime,
    [UserID] int, [TransactionNumber] nvarchar(50), [Mode] int)
CREATE TABLE [ECRReceipts] ([OperType] int, [Acct] int, [ReceiptID] int, [ReceiptType] int, [ECRID] nvarchar(255), [Total] float,
    [UserRealTime] datetime, [UserID] int)";

        /// <summary>
        /// Groups 001/002/002001 (a two-level hierarchy), the main store and a shop on price group 1, one supplier, a cashier,
        /// one good with two extra barcodes and three prices, a sale and a transfer (type 7) with its payment and receipt.
        /// </summary>
        public const string Data = @"
INSERT INTO [GoodsGroups] VALUES (1, N'Товары', '001'), (2, N'Напитки', '002'), (3, N'Соки', '002001')
INSERT INTO [ObjectsGroups] VALUES (1, N'Объекты', '001')
INSERT INTO [PartnersGroups] VALUES (1, N'Партнеры', '001')
INSERT INTO [UsersGroups] VALUES (1, N'Пользователи', '001')
INSERT INTO [Objects] VALUES (1, '1', N'Склад', N'Склад', 1, 0), (2, '2', N'Магазин', N'Магазин', 1, 1)
INSERT INTO [Partners] VALUES (1, '1', N'Розничный клиент', '', '', '', '', '', '', '', '', '', '', '', '', '', '', 0, 0, 1),
    (2, '2', N'ООО Ромашка', N'Иванов', N'Москва', '', '7700000000', '770001001', '', '', '', '', '', '', '', '', '', 0, 0, 1)
INSERT INTO [Registration] VALUES (1, '1', N'Моя фирма', '', '', '', '', '', '', '', '', '', '', '', '')
INSERT INTO [Users] VALUES (1, '1', N'Администратор', N'Администратор', '', 1), (2, '2', N'Кассир', N'Кассир', '', 1)
INSERT INTO [Goods] VALUES (1, '001', N'Сок яблочный', N'Сок', '', '4600000000017', '111', '222', N'шт', '', 1, 1, -3, N'Яблоко', '', '',
    50, 90, 80, 0, 0, 0, 0, 0, 0, 0, 0)
INSERT INTO [Operations] VALUES (2, 1, 1, 2, 2, 3, -1, 50, 90, 1, GETDATE(), ''), (7, 2, 1, 2, 2, 1, -1, 50, 90, 1, GETDATE(), '')
INSERT INTO [Payments] VALUES (2, 1, 2, 2, 270, 5, 1, GETDATE(), 1, NULL, 1)
INSERT INTO [ECRReceipts] VALUES (2, 1, 10, 1, 'ECR1', 270, GETDATE(), 1)";
    }
}
