IF OBJECT_ID(N'[dbo].[Goods]') IS NULL
CREATE TABLE [dbo].[Goods](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [Code][nvarchar](50) NULL,
    [BCode][nvarchar](50) NULL,
    [DisplayName][nvarchar](255) NULL,
    [PrintName][nvarchar](255) NULL,
    [Description][nvarchar](max) NULL,
    [Article][nvarchar](255) NULL,
    [Barcode][nvarchar](max) NULL,
    [BarcodeWeight][nvarchar](50) NULL,
    [MeasureMain][nvarchar](50) NULL,
    [MeasureAdv][nvarchar](50) NULL,
    [Ratio][float] NULL,
    [IsWeight][int] NULL,
    [VatGroupID][int] NULL,
    [GroupID][int] NULL,
    [GroupReference][nvarchar](255) NULL,
    [TypeID][int] NULL,
    [Tags][nvarchar](max) NULL,
    [Margin][float] NULL,
    [Status][int] NULL,
    CONSTRAINT [PK_Goods] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
