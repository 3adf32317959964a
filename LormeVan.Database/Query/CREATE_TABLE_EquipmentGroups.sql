IF OBJECT_ID(N'[dbo].[EquipmentGroups]') IS NULL
BEGIN
CREATE TABLE [dbo].[EquipmentGroups](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [Name][nvarchar](255) NOT NULL,
    [ParentID][int] NOT NULL,
    CONSTRAINT [PK_EquipmentGroups] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
INSERT INTO [dbo].[EquipmentGroups] ([Name], [ParentID]) VALUES (N'Оборудование', 0)
END
