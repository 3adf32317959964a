IF OBJECT_ID(N'[dbo].[Sets]') IS NULL
CREATE TABLE [dbo].[Sets](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [DocNumber][int] NOT NULL,
    [ObjectID][int] NOT NULL,
    [InStock][decimal](18, 3) NOT NULL,
    [Name][nvarchar](255) NOT NULL,
    [GoodID][int] NOT NULL,
    [PriceOut][decimal](18, 2) NOT NULL,
    [Note][nvarchar](max) NOT NULL,
    CONSTRAINT [PK_Sets] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
