IF OBJECT_ID(N'[dbo].[EGAISTickets]') IS NULL
CREATE TABLE [dbo].[EGAISTickets](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [DocSendID][int] NULL,
    [TicketXML][nvarchar](max) NULL,
    [Note][nvarchar](max) NULL,
    CONSTRAINT [PK_EGAISTickets] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
