IF OBJECT_ID(N'[dbo].[EGAISOperations]') IS NULL
CREATE TABLE [dbo].[EGAISOperations](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [OperType][int] NULL,
    [DocNumber][int] NULL,
    [ObjectID][int] NULL,
    [DocID][nvarchar](255) NULL,
    [Status][int] NULL,
    [Note][nvarchar](max) NULL,
    [CreatedDateTime][datetime] NULL,
    CONSTRAINT [PK_EGAISOperations] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
