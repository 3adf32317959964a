CREATE PROCEDURE [dbo].[sp_GetGoods]
AS
BEGIN
    SELECT * FROM [dbo].[Goods]
END
