IF OBJECT_ID(N'[dbo].[Documents]') IS NULL
CREATE TABLE [dbo].[Documents](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [DocType][int] NOT NULL,
    [DocNumber][nvarchar](255) NULL,
    [CreatedUserID][int] NOT NULL,
    [PartnerID][int] NOT NULL,
    [OrganizationID][int] NOT NULL,
    [DocCreatedDate][datetime] NOT NULL,
    [DocStartDate][datetime] NOT NULL,
    [DocEndDate][datetime] NOT NULL,
    CONSTRAINT [PK_Documents] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
