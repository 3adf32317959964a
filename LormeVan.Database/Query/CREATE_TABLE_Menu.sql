IF OBJECT_ID(N'[dbo].[Menu]') IS NULL
CREATE TABLE [dbo].[Menu](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [Name][nvarchar](255) NOT NULL,
    [Note][nvarchar](max) NULL,
    CONSTRAINT [PK_Menu] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
