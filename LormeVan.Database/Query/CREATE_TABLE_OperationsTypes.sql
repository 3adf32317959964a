IF OBJECT_ID(N'[dbo].[OperationsTypes]') IS NULL
CREATE TABLE [dbo].[OperationsTypes](
    [ID][int] NOT NULL,
    [Name][nvarchar](255) NOT NULL,
    [LanguageID][int] NOT NULL,
    CONSTRAINT [PK_OperationsTypes] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
