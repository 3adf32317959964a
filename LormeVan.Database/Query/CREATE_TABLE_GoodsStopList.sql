IF OBJECT_ID(N'[dbo].[GoodsStopList]') IS NULL
CREATE TABLE [dbo].[GoodsStopList](
    [GoodID][int] NOT NULL,
    [ObjectID][int] NOT NULL,
    [CreatedDateTime][datetime] NOT NULL,
    [UserID][int] NOT NULL,
    [Note][nvarchar](max) NULL
) ON [PRIMARY]
