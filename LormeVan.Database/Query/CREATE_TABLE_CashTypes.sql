IF OBJECT_ID(N'[dbo].[CashTypes]') IS NULL
CREATE TABLE [dbo].[CashTypes](
    [ID][int] NOT NULL,
    [Name][nvarchar](255) NOT NULL,
    [Sign][int] NOT NULL,
    CONSTRAINT [PK_CashTypes] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
