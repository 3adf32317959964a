IF OBJECT_ID(N'[dbo].[Bonuses]') IS NULL
CREATE TABLE [dbo].[Bonuses](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [PartnerID][int] NULL,
    [Sum][float] NULL,
    [BonusSum][float] NULL,
    [CreatedDate][datetime] NULL,
    [UserID][int] NULL,
    [ObjectID][int] NULL,
    [Transaction][nvarchar](255) NULL,
    [Status][int] NULL,
    [Note][nvarchar](255) NULL,
    CONSTRAINT [PK_Bonuses] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
