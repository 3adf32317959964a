IF OBJECT_ID(N'[dbo].[Users]') IS NULL
CREATE TABLE [dbo].[Users](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [Code][nvarchar](50) NULL,
    [DisplayName][nvarchar](255) NULL,
    [PrintName][nvarchar](255) NULL,
    [Position][nvarchar](255) NULL,
    [Passport][nvarchar](255) NULL,
    [Address][nvarchar](255) NULL,
    [UniqueCode][nvarchar](50) NULL,
    [Phone][nvarchar](50) NULL,
    [Email][nvarchar](255) NULL,
    [CardNumber][nvarchar](255) NULL,
    [Note][nvarchar](255) NULL,
    [Password][nvarchar](255) NULL,
    [RoleID][int] NULL,
    [GroupID][int] NULL,
    [OrganizationID][int] NULL,
    [ObjectID][int] NULL,
    [Birthday][date] NULL,
    [Status][int] NULL,
    CONSTRAINT [PK_Users] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
