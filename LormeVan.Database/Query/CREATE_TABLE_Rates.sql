IF OBJECT_ID(N'[dbo].[Rates]') IS NULL
CREATE TABLE [dbo].[Rates](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [Name][nvarchar](255) NOT NULL,
    [TableID][int] NOT NULL,
    [TimeStart][time] NOT NULL,
    [TimeEnd][time] NOT NULL,
    [Price][decimal](18, 2) NOT NULL,
    CONSTRAINT [PK_Rates] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
