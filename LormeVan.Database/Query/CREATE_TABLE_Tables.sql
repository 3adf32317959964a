IF OBJECT_ID(N'[dbo].[Tables]') IS NULL
CREATE TABLE [dbo].[Tables](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [Code][nvarchar](50) NOT NULL,
    [DisplayName][nvarchar](255) NOT NULL,
    [PrintName][nvarchar](255) NOT NULL,
    [Location][nvarchar](255) NOT NULL,
    [Note][nvarchar](max) NOT NULL,
    [GroupID][int] NOT NULL,
    [Status][int] NOT NULL,
    CONSTRAINT [PK_Tables] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
