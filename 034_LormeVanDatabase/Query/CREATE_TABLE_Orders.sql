IF OBJECT_ID(N'[dbo].[Orders]') IS NULL
CREATE TABLE [dbo].[Orders](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [DocNumber][int] NOT NULL,
    [SecondNumber][int] NULL,
    [ObjectID][int] NOT NULL,
    [TableID][int] NOT NULL,
    [PartnerID][int] NOT NULL,
    [UserID][int] NOT NULL,
    [CreatedDateTime][datetime] NOT NULL,
    [ClosedDateTime][datetime] NOT NULL,
    [Address][nvarchar](255) NOT NULL,
    [Note][nvarchar](max) NOT NULL,
    [MachineName][nvarchar](50) NOT NULL,
    [Status][tinyint] NOT NULL,
    CONSTRAINT [PK_Orders] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
