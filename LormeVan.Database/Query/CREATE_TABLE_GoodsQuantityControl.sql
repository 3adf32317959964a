IF OBJECT_ID(N'[dbo].[GoodsQuantityControl]') IS NULL
CREATE TABLE [dbo].[GoodsQuantityControl](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [GoodID][int] NULL,
    [ObjectID][int] NULL,
    [Quantity][float] NULL,
    CONSTRAINT [PK_GoodsQuantityControl] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
