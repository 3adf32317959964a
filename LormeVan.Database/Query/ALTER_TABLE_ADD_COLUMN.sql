IF COL_LENGTH(N'dbo.Partners', N'Blacklisted') IS NULL ALTER TABLE [dbo].[Partners] ADD [Blacklisted] [tinyint] NULL
IF COL_LENGTH(N'dbo.Partners', N'VatGroupID') IS NULL ALTER TABLE [dbo].[Partners] ADD [VatGroupID] [int] NOT NULL DEFAULT (0)
IF COL_LENGTH(N'dbo.Goods', N'Article') IS NULL ALTER TABLE [dbo].[Goods] ADD [Article] [nvarchar](255) NULL
IF COL_LENGTH(N'dbo.Goods', N'BarcodeWeight') IS NULL ALTER TABLE [dbo].[Goods] ADD [BarcodeWeight] [nvarchar](50) NULL
IF COL_LENGTH(N'dbo.Goods', N'Tags') IS NULL ALTER TABLE [dbo].[Goods] ADD [Tags] [nvarchar](max) NULL
IF COL_LENGTH(N'dbo.Goods', N'Margin') IS NULL ALTER TABLE [dbo].[Goods] ADD [Margin] [float] NULL
IF COL_LENGTH(N'dbo.GoodsGroups', N'MenuID') IS NULL ALTER TABLE [dbo].[GoodsGroups] ADD [MenuID] [int] NULL
IF COL_LENGTH(N'dbo.GoodsGroups', N'Sort') IS NULL ALTER TABLE [dbo].[GoodsGroups] ADD [Sort] [int] NULL
IF COL_LENGTH(N'dbo.GoodsGroups', N'Color') IS NULL ALTER TABLE [dbo].[GoodsGroups] ADD [Color] [int] NULL
IF COL_LENGTH(N'dbo.GoodsGroups', N'Font') IS NULL ALTER TABLE [dbo].[GoodsGroups] ADD [Font] [nvarchar](255) NULL
IF COL_LENGTH(N'dbo.GoodsGroups', N'FontColor') IS NULL ALTER TABLE [dbo].[GoodsGroups] ADD [FontColor] [int] NULL
IF COL_LENGTH(N'dbo.GoodsGroups', N'ImageData') IS NULL ALTER TABLE [dbo].[GoodsGroups] ADD [ImageData] [varbinary](max) NULL
IF COL_LENGTH(N'dbo.Recipes', N'Proteins') IS NULL ALTER TABLE [dbo].[Recipes] ADD [Proteins] [float] NULL
IF COL_LENGTH(N'dbo.Recipes', N'Fats') IS NULL ALTER TABLE [dbo].[Recipes] ADD [Fats] [float] NULL
IF COL_LENGTH(N'dbo.Recipes', N'Carbohydrates') IS NULL ALTER TABLE [dbo].[Recipes] ADD [Carbohydrates] [float] NULL
IF COL_LENGTH(N'dbo.Recipes', N'Calories') IS NULL ALTER TABLE [dbo].[Recipes] ADD [Calories] [float] NULL
IF COL_LENGTH(N'dbo.Recipes', N'ColdLoss') IS NULL ALTER TABLE [dbo].[Recipes] ADD [ColdLoss] [float] NULL
IF COL_LENGTH(N'dbo.Recipes', N'HotLoss') IS NULL ALTER TABLE [dbo].[Recipes] ADD [HotLoss] [float] NULL
IF COL_LENGTH(N'dbo.Bonuses', N'BonusSum') IS NULL ALTER TABLE [dbo].[Bonuses] ADD [BonusSum] [float] NULL
IF COL_LENGTH(N'dbo.CashBook', N'UserOffer') IS NULL ALTER TABLE [dbo].[CashBook] ADD [UserOffer] [nvarchar](255) NULL
IF COL_LENGTH(N'dbo.GoodsBarcodes', N'Ratio') IS NULL ALTER TABLE [dbo].[GoodsBarcodes] ADD [Ratio] [float] NULL
IF COL_LENGTH(N'dbo.GoodsBarcodes', N'Measure') IS NULL ALTER TABLE [dbo].[GoodsBarcodes] ADD [Measure] [nvarchar](50) NULL
IF COL_LENGTH(N'dbo.PricesGroups', N'Status') IS NULL ALTER TABLE [dbo].[PricesGroups] ADD [Status] [tinyint] NULL
IF COL_LENGTH(N'dbo.Operations', N'ReferenceID') IS NULL ALTER TABLE [dbo].[Operations] ADD [ReferenceID] [int] NULL
IF COL_LENGTH(N'dbo.Operations', N'GUID') IS NULL ALTER TABLE [dbo].[Operations] ADD [GUID] [nvarchar](50) NULL
IF COL_LENGTH(N'dbo.Partners', N'BankAddress') IS NULL ALTER TABLE [dbo].[Partners] ADD [BankAddress] [nvarchar](255) NOT NULL DEFAULT ('')
IF COL_LENGTH(N'dbo.Partners', N'RecipientCode') IS NULL ALTER TABLE [dbo].[Partners] ADD [RecipientCode] [nvarchar](50) NOT NULL DEFAULT ('')
IF COL_LENGTH(N'dbo.Operations', N'Total') IS NULL ALTER TABLE [dbo].[Operations] ADD [Total] [float] NULL
IF COL_LENGTH(N'dbo.Operations', N'PriceInNotEdit') IS NULL ALTER TABLE [dbo].[Operations] ADD [PriceInNotEdit] [float] NOT NULL DEFAULT (0)
IF COL_LENGTH(N'dbo.Operations', N'PriceFirstSupplier') IS NULL ALTER TABLE [dbo].[Operations] ADD [PriceFirstSupplier] [float] NOT NULL DEFAULT (0)
IF COL_LENGTH(N'dbo.Operations', N'VatInGroupID') IS NULL ALTER TABLE [dbo].[Operations] ADD [VatInGroupID] [int] NOT NULL DEFAULT (0)
IF COL_LENGTH(N'dbo.Operations', N'VatInRate') IS NULL ALTER TABLE [dbo].[Operations] ADD [VatInRate] [float] NOT NULL DEFAULT (0)
IF COL_LENGTH(N'dbo.Operations', N'VatOutGroupID') IS NULL ALTER TABLE [dbo].[Operations] ADD [VatOutGroupID] [int] NOT NULL DEFAULT (0)
IF COL_LENGTH(N'dbo.Operations', N'VatOutRate') IS NULL ALTER TABLE [dbo].[Operations] ADD [VatOutRate] [float] NOT NULL DEFAULT (0)
IF COL_LENGTH(N'dbo.Operations', N'IsShipped') IS NULL ALTER TABLE [dbo].[Operations] ADD [IsShipped] [bit] NOT NULL DEFAULT (1)
IF COL_LENGTH(N'dbo.Payments', N'EditedMachineName') IS NULL ALTER TABLE [dbo].[Payments] ADD [EditedMachineName] [nvarchar](50) NOT NULL DEFAULT ('')
IF COL_LENGTH(N'dbo.PricesGroups', N'Margin') IS NULL ALTER TABLE [dbo].[PricesGroups] ADD [Margin] [decimal](18, 2) NOT NULL DEFAULT (0)
IF COL_LENGTH(N'dbo.Objects', N'AddressCode') IS NULL ALTER TABLE [dbo].[Objects] ADD [AddressCode] [nvarchar](50) NOT NULL DEFAULT ('')
IF COL_LENGTH(N'dbo.EGAISExcise', N'FsrarID') IS NULL ALTER TABLE [dbo].[EGAISExcise] ADD [FsrarID] [nvarchar](50) NULL
IF COL_LENGTH(N'dbo.Receipts', N'ObjectID') IS NULL ALTER TABLE [dbo].[Receipts] ADD [ObjectID] [int] NOT NULL DEFAULT (0)
IF COL_LENGTH(N'dbo.GoodsPrices', N'AttributeID') IS NULL ALTER TABLE [dbo].[GoodsPrices] ADD [AttributeID] [int] NOT NULL DEFAULT (0)
IF COL_LENGTH(N'dbo.GoodsAttributes', N'Measure') IS NULL ALTER TABLE [dbo].[GoodsAttributes] ADD [Measure] [nvarchar](50) NULL
IF COL_LENGTH(N'dbo.GoodsAttributes', N'PriceIn') IS NULL ALTER TABLE [dbo].[GoodsAttributes] ADD [PriceIn] [float] NULL
IF COL_LENGTH(N'dbo.GoodsAttributes', N'ExpirationDate') IS NULL ALTER TABLE [dbo].[GoodsAttributes] ADD [ExpirationDate] [datetime] NULL
IF OBJECT_ID(N'[dbo].[DF_ApplicationLog_MachineName]') IS NULL ALTER TABLE [dbo].[ApplicationLog] ADD CONSTRAINT [DF_ApplicationLog_MachineName] DEFAULT (HOST_NAME()) FOR [MachineName]
IF OBJECT_ID(N'[dbo].[DF_ApplicationLog_Status]') IS NULL ALTER TABLE [dbo].[ApplicationLog] ADD CONSTRAINT [DF_ApplicationLog_Status] DEFAULT (0) FOR [Status]
IF OBJECT_ID(N'[dbo].[DF_Operations_PartnerID]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_PartnerID] DEFAULT (0) FOR [PartnerID]
IF OBJECT_ID(N'[dbo].[DF_Operations_AttributeID]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_AttributeID] DEFAULT (0) FOR [AttributeID]
IF OBJECT_ID(N'[dbo].[DF_Operations_PriceOutNotEdit]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_PriceOutNotEdit] DEFAULT (0) FOR [PriceOutNotEdit]
IF OBJECT_ID(N'[dbo].[DF_Operations_Discount]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_Discount] DEFAULT (0) FOR [Discount]
IF OBJECT_ID(N'[dbo].[DF_Operations_VatIn]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_VatIn] DEFAULT (0) FOR [VatIn]
IF OBJECT_ID(N'[dbo].[DF_Operations_VatOut]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_VatOut] DEFAULT (0) FOR [VatOut]
IF OBJECT_ID(N'[dbo].[DF_Operations_RoundSum]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_RoundSum] DEFAULT (0) FOR [RoundSum]
IF OBJECT_ID(N'[dbo].[DF_Operations_CurrencyID]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_CurrencyID] DEFAULT (1) FOR [CurrencyID]
IF OBJECT_ID(N'[dbo].[DF_Operations_CurrencyValue]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_CurrencyValue] DEFAULT (1) FOR [CurrencyValue]
IF OBJECT_ID(N'[dbo].[DF_Operations_CreatedUserID]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_CreatedUserID] DEFAULT (0) FOR [CreatedUserID]
IF OBJECT_ID(N'[dbo].[DF_Operations_EditedUserID]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_EditedUserID] DEFAULT (0) FOR [EditedUserID]
IF OBJECT_ID(N'[dbo].[DF_Operations_EditedDateTime]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_EditedDateTime] DEFAULT (GETDATE()) FOR [EditedDateTime]
IF OBJECT_ID(N'[dbo].[DF_Operations_EmployeeID]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_EmployeeID] DEFAULT (0) FOR [EmployeeID]
IF OBJECT_ID(N'[dbo].[DF_Operations_DocInNote]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_DocInNote] DEFAULT ('') FOR [DocInNote]
IF OBJECT_ID(N'[dbo].[DF_Operations_DocInDate]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_DocInDate] DEFAULT (GETDATE()) FOR [DocInDate]
IF OBJECT_ID(N'[dbo].[DF_Operations_Note]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_Note] DEFAULT ('') FOR [Note]
IF OBJECT_ID(N'[dbo].[DF_Operations_MachineName]') IS NULL ALTER TABLE [dbo].[Operations] ADD CONSTRAINT [DF_Operations_MachineName] DEFAULT (HOST_NAME()) FOR [MachineName]
IF COL_LENGTH(N'dbo.EGAISUTMDoc', N'FsrarID') IS NULL ALTER TABLE [dbo].[EGAISUTMDoc] ADD [FsrarID] [nvarchar](50) NULL
IF COL_LENGTH(N'dbo.EGAISEditDoc', N'FsrarID') IS NULL ALTER TABLE [dbo].[EGAISEditDoc] ADD [FsrarID] [nvarchar](50) NULL
IF OBJECT_ID(N'[dbo].[OperationsAlcohol]') IS NULL CREATE TABLE [dbo].[OperationsAlcohol] ([ID] [int] IDENTITY(1, 1) NOT NULL PRIMARY KEY, [OperType] [int] NOT NULL DEFAULT (0), [ObjectID] [int] NOT NULL DEFAULT (0), [DocEditID] [int] NOT NULL DEFAULT (0), [GoodID] [int] NOT NULL DEFAULT (0), [FormB] [nvarchar](100) NULL, [Quantity] [decimal](18, 3) NOT NULL DEFAULT (0), [Sign] [int] NOT NULL DEFAULT (1), [CreatedDateTime] [datetime] NULL, [Status] [bit] NOT NULL DEFAULT (0))
IF COL_LENGTH(N'dbo.EGAISOperations', N'OperNumber') IS NULL ALTER TABLE [dbo].[EGAISOperations] ADD [OperNumber] [int] NULL
IF COL_LENGTH(N'dbo.EGAISOperations', N'TTNUTMID') IS NULL ALTER TABLE [dbo].[EGAISOperations] ADD [TTNUTMID] [int] NULL
IF COL_LENGTH(N'dbo.EGAISOperations', N'GoodID') IS NULL ALTER TABLE [dbo].[EGAISOperations] ADD [GoodID] [int] NULL
IF COL_LENGTH(N'dbo.EGAISOperations', N'FormA') IS NULL ALTER TABLE [dbo].[EGAISOperations] ADD [FormA] [nvarchar](50) NULL
IF COL_LENGTH(N'dbo.EGAISOperations', N'FormB') IS NULL ALTER TABLE [dbo].[EGAISOperations] ADD [FormB] [nvarchar](50) NULL
IF COL_LENGTH(N'dbo.EGAISOperations', N'QuantityOper') IS NULL ALTER TABLE [dbo].[EGAISOperations] ADD [QuantityOper] [decimal](18, 3) NULL
