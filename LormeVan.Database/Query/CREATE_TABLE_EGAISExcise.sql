IF OBJECT_ID(N'[dbo].[EGAISExcise]') IS NULL
CREATE TABLE [dbo].[EGAISExcise](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [ObjectID][int] NULL,
    [GoodID][int] NULL,
    [Quantity][float] NULL,
    [FormA][nvarchar](50) NULL,
    [FormB][nvarchar](50) NULL,
    [Excise][nvarchar](255) NULL,
    [EditedDateTime][datetime] NULL,
    [Status][int] NULL,
    [TTNUTMID][int] NULL,
    [Note][nvarchar](255) NULL,
    [FsrarID][nvarchar](50) NULL,
    CONSTRAINT [PK_EGAISExcise] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
