IF OBJECT_ID(N'[dbo].[EDOFiles]') IS NULL
CREATE TABLE [dbo].[EDOFiles](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [OperType][int] NULL,
    [DocNumber][int] NULL,
    [ObjectID][int] NULL,
    [CreatedDateTime][datetime] NULL,
    [EditedDateTime][datetime] NULL,
    [Status][int] NULL,
    [FileData][varbinary](max) NULL,
    [Response][nvarchar](max) NULL,
    [Note][nvarchar](max) NULL,
    CONSTRAINT [PK_EDOFiles] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
