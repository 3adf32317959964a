IF OBJECT_ID(N'[dbo].[DocumentsFiles]') IS NULL
CREATE TABLE [dbo].[DocumentsFiles](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [OperType][int] NULL,
    [DocNumber][int] NULL,
    [ObjectID][int] NULL,
    [FileName][nvarchar](255) NULL,
    [FilePath][nvarchar](max) NULL,
    [FileData][varbinary](max) NULL,
    CONSTRAINT [PK_DocumentsFiles] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
