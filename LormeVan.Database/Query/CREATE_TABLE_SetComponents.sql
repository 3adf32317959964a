IF OBJECT_ID(N'[dbo].[SetComponents]') IS NULL
CREATE TABLE [dbo].[SetComponents](
    [SetID][int] NOT NULL,
    [GoodID][int] NOT NULL,
    [Quantity][decimal](18, 3) NOT NULL
) ON [PRIMARY]
