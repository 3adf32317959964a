IF OBJECT_ID(N'[dbo].[Currencies]') IS NULL
CREATE TABLE [dbo].[Currencies](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [Code][nvarchar](50) NULL,
    [CodeISO][nvarchar](3) NULL,
    [DisplayName][nvarchar](255) NULL,
    [Value][float] NULL,
    CONSTRAINT [PK_Currencies] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
