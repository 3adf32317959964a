IF OBJECT_ID(N'[dbo].[PartnersContacts]') IS NULL
CREATE TABLE [dbo].[PartnersContacts](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [PartnerID][int] NULL,
    [Name][nvarchar](255) NULL,
    [Position][nvarchar](255) NULL,
    [Phone][nvarchar](50) NULL,
    [Email][nvarchar](255) NULL,
    [Note][nvarchar](255) NULL,
    CONSTRAINT [PK_PartnersContacts] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
