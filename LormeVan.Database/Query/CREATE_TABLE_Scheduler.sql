IF OBJECT_ID(N'[dbo].[Scheduler]') IS NULL
CREATE TABLE [dbo].[Scheduler](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [Name][nvarchar](255) NULL,
    [Description][nvarchar](max) NULL,
    [StartDate][datetime] NULL,
    [EndDate][datetime] NULL,
    [TypeID][int] NULL,
    [ObjectID][int] NULL,
    [TableID][int] NULL,
    [PartnerID][int] NULL,
    [EmployeeID][int] NULL,
    [DocNumber][int] NULL,
    [Status][int] NULL,
    CONSTRAINT [PK_Scheduler] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
