IF OBJECT_ID(N'[dbo].[MenuGoods]') IS NULL
CREATE TABLE [dbo].[MenuGoods](
    [GoodID][int] NOT NULL,
    [MenuGroupID][int] NOT NULL,
    CONSTRAINT [PK_MenuGoods] PRIMARY KEY CLUSTERED ([GoodID] ASC, [MenuGroupID] ASC)
) ON [PRIMARY]
