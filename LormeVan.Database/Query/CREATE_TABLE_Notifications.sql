IF OBJECT_ID(N'[dbo].[Notifications]') IS NULL
CREATE TABLE [dbo].[Notifications](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [ObjectID][int] NOT NULL,
    [TypeID][tinyint] NOT NULL,
    [Message][nvarchar](max) NOT NULL,
    [StartDate][datetime] NOT NULL,
    [EndDate][datetime] NOT NULL,
    CONSTRAINT [PK_Notifications] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
