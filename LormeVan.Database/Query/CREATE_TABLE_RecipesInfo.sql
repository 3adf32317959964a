IF OBJECT_ID(N'[dbo].[RecipesInfo]') IS NULL
CREATE TABLE [dbo].[RecipesInfo](
    [RecipeID][int] NOT NULL,
    [Description][nvarchar](max) NULL,
    [Preparation][nvarchar](max) NULL,
    CONSTRAINT [PK_RecipesInfo] PRIMARY KEY CLUSTERED ([RecipeID] ASC)
) ON [PRIMARY]
