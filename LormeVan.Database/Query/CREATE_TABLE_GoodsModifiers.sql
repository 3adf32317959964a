IF OBJECT_ID(N'[dbo].[GoodsModifiers]') IS NULL
CREATE TABLE [dbo].[GoodsModifiers](
    [GoodID][int] NOT NULL,
    [ModifierID][int] NOT NULL,
    [Quantity][decimal](18, 3) NOT NULL,
    CONSTRAINT [PK_GoodsModifiers] PRIMARY KEY CLUSTERED ([GoodID] ASC, [ModifierID] ASC)
) ON [PRIMARY]
