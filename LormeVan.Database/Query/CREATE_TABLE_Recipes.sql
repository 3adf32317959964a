IF OBJECT_ID(N'[dbo].[Recipes]') IS NULL
CREATE TABLE [dbo].[Recipes](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [RecipeID][int] NULL,
    [ComponentID][int] NULL,
    [Quantity][float] NULL,
    [Proteins][float] NULL,
    [Fats][float] NULL,
    [Carbohydrates][float] NULL,
    [Calories][float] NULL,
    [ColdLoss][float] NULL,
    [HotLoss][float] NULL,
    CONSTRAINT [PK_Recipes] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
