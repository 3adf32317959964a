IF OBJECT_ID(N'[dbo].[AlcoDeclPartners]') IS NULL
CREATE TABLE [dbo].[AlcoDeclPartners](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [PartnerID][int] NULL,
    [License][nvarchar](max) NULL,
    [isProducer][int] NULL,
    CONSTRAINT [PK_AlcoDeclPartners] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
