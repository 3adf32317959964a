IF OBJECT_ID(N'[dbo].[GoodsAlcohol]') IS NULL
CREATE TABLE [dbo].[GoodsAlcohol](
    [GoodID][int] NOT NULL,
    [AlcoCode][nvarchar](50) NOT NULL,
    [CodeAP][int] NOT NULL,
    [Capacity][decimal](18, 3) NOT NULL,
    [Volume][decimal](18, 3) NOT NULL,
    [Producer][nvarchar](255) NOT NULL,
    [Importer][nvarchar](255) NOT NULL,
    CONSTRAINT [PK_GoodsAlcohol] PRIMARY KEY CLUSTERED ([GoodID] ASC, [AlcoCode] ASC)
) ON [PRIMARY]
