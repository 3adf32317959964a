IF OBJECT_ID(N'[dbo].[GoodsGroups]') IS NULL
CREATE TABLE [dbo].[GoodsGroups](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [Name][nvarchar](255) NULL,
    [ParentID][int] NULL,
    [MenuID][int] NULL,
    [Sort][int] NULL,
    [Color][int] NULL,
    [Font][nvarchar](255) NULL,
    [FontColor][int] NULL,
    [ImageData][varbinary](max) NULL,
    CONSTRAINT [PK_GoodsGroups] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
