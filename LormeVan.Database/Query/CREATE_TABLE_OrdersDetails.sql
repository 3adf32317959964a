IF OBJECT_ID(N'[dbo].[OrdersDetails]') IS NULL
CREATE TABLE [dbo].[OrdersDetails](
    [ID][int] IDENTITY(1, 1) NOT NULL,
    [OrderID][int] NOT NULL,
    [ReferenceID][int] NOT NULL DEFAULT (0),
    [GoodID][int] NOT NULL,
    [AttributeID][int] NOT NULL,
    [Mark][nvarchar](255) NOT NULL DEFAULT (''),
    [Quantity][decimal](18, 3) NOT NULL,
    [Price][decimal](18, 2) NOT NULL,
    [Discount][decimal](18, 2) NOT NULL DEFAULT (0),
    [Note][nvarchar](max) NULL,
    [Status][int] NOT NULL DEFAULT (0),
    CONSTRAINT [PK_OrdersDetails] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
