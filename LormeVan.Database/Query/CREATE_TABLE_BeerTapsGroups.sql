IF OBJECT_ID(N'[dbo].[BeerTapsGroups]') IS NULL
BEGIN
CREATE TABLE [dbo].[BeerTapsGroups](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [Name][nvarchar](255) NOT NULL,
    [ParentID][int] NOT NULL,
    CONSTRAINT [PK_BeerTapsGroups] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
INSERT INTO [dbo].[BeerTapsGroups] ([Name], [ParentID]) VALUES (N'Краны', 0)
END
