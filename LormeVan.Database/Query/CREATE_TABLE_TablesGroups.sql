IF OBJECT_ID(N'[dbo].[TablesGroups]') IS NULL
BEGIN
CREATE TABLE [dbo].[TablesGroups](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [Name][nvarchar](255) NOT NULL,
    [ParentID][int] NOT NULL,
    CONSTRAINT [PK_TablesGroups] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
INSERT INTO [dbo].[TablesGroups] ([Name], [ParentID]) VALUES (N'Столы', 0)
END
