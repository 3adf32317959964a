IF OBJECT_ID(N'[dbo].[DocumentsTypes]') IS NULL
CREATE TABLE [dbo].[DocumentsTypes](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [Name][nvarchar](255) NOT NULL,
    CONSTRAINT [PK_DocumentsTypes] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
