IF OBJECT_ID(N'[dbo].[Equipment]') IS NULL
CREATE TABLE [dbo].[Equipment](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [SerialNumber][nvarchar](255) NOT NULL,
    [Model][nvarchar](255) NOT NULL,
    [Description][nvarchar](max) NOT NULL,
    [WarrantyDate][datetime] NOT NULL,
    [LicenseDate][datetime] NOT NULL,
    [Firmware][nvarchar](255) NOT NULL,
    [OwnerID][int] NOT NULL,
    [Location][nvarchar](255) NOT NULL,
    [Login][nvarchar](255) NOT NULL,
    [Password][nvarchar](255) NOT NULL,
    [PartnerID][int] NOT NULL,
    [StartDate][datetime] NOT NULL,
    [EndDate][datetime] NOT NULL,
    [EquipmentID][int] NOT NULL,
    [Quantity][int] NOT NULL,
    [TypeID][int] NOT NULL,
    [GroupID][int] NOT NULL,
    [Status][bit] NOT NULL,
    CONSTRAINT [PK_Equipment] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
