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
    [ClosedDateTime][datetime] NOT NULL DEFAULT ('19000101'),
    [Address][nvarchar](255) NOT NULL DEFAULT (''),
    [Note][nvarchar](max) NOT NULL DEFAULT (''),
    [MachineName][nvarchar](50) NOT NULL DEFAULT (HOST_NAME()),
    [Status][int] NOT NULL,
    CONSTRAINT [PK_Orders] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
