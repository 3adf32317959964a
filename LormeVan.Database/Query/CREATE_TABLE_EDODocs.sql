IF OBJECT_ID(N'[dbo].[EDODocs]') IS NULL
CREATE TABLE [dbo].[EDODocs](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [DocID][nvarchar](255) NULL,
    [OperNumber][int] NULL,
    [ObjectID][int] NULL,
    [StatusInt][int] NULL,
    CONSTRAINT [PK_EDODocs] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
