IF OBJECT_ID(N'[dbo].[GoodsAnalogs]') IS NULL
CREATE TABLE [dbo].[GoodsAnalogs](
    [GoodID][int] NOT NULL,
    [AnalogID][int] NOT NULL,
    CONSTRAINT [PK_GoodsAnalogs] PRIMARY KEY CLUSTERED ([GoodID] ASC, [AnalogID] ASC)
) ON [PRIMARY]
