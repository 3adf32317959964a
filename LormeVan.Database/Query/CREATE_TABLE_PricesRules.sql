IF OBJECT_ID(N'[dbo].[PricesRules]') IS NULL
CREATE TABLE [dbo].[PricesRules](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [Name][nvarchar](255) NULL,
    [Script][nvarchar](max) NULL,
    [ObjectID][int] NULL,
    [TypeStart][int] NULL,
    [Priority][int] NULL,
    [ValidityDate][datetime] NULL,
    [Note][nvarchar](255) NULL,
    [Status][int] NULL,
    CONSTRAINT [PK_PricesRules] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
