IF OBJECT_ID(N'[dbo].[CashBook]') IS NULL
CREATE TABLE [dbo].[CashBook](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [CashType][int] NULL,
    [DateDoc][datetime] NULL,
    [DocNumber][int] NULL,
    [Sign][int] NULL,
    [PaySum][float] NULL,
    [PayType][int] NULL,
    [Note][nvarchar](255) NULL,
    [ObjectID][int] NULL,
    [UserOffer][nvarchar](255) NULL,
    [CreatedUserID][int] NULL,
    [CreatedDateTime][datetime] NULL,
    [EditedUserID][int] NULL,
    [EditedDateTime][datetime] NULL,
    CONSTRAINT [PK_CashBook] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
