IF OBJECT_ID(N'[dbo].[EGAISHistoryDoc]') IS NULL
CREATE TABLE [dbo].[EGAISHistoryDoc](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [DocEditID][int] NULL,
    [Type][int] NULL,
    [Note][nvarchar](max) NULL,
    [Status][int] NULL,
    [DateTimeEdit][datetime] NULL,
    CONSTRAINT [PK_EGAISHistoryDoc] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
