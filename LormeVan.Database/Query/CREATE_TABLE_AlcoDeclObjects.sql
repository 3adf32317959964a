IF OBJECT_ID(N'[dbo].[AlcoDeclObjects]') IS NULL
CREATE TABLE [dbo].[AlcoDeclObjects](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [ObjectID][int] NULL,
    [OrganizationID][int] NULL,
    [Address][nvarchar](255) NULL,
    [Director][nvarchar](255) NULL,
    [Accountant][nvarchar](255) NULL,
    [License][nvarchar](max) NULL,
    [Deleted][int] NULL,
    CONSTRAINT [PK_AlcoDeclObjects] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
