CREATE PROCEDURE [dbo].[sp_AddNewGood] @Code AS NVARCHAR(50), @DisplayName AS NVARCHAR(255), @PrintName AS NVARCHAR(255), @Description AS NVARCHAR(MAX), @Barcode AS NVARCHAR(MAX), @MeasureMain AS NVARCHAR(50), @MeasureAdv AS NVARCHAR(50), @Ratio AS FLOAT, @IsWeight AS INT, @VatGroupID AS INT, @GroupID AS INT, @GroupReference AS NVARCHAR(255), @TypeID AS INT, @Status AS INT
AS
BEGIN
    INSERT INTO [dbo].[Goods] ([Code], [DisplayName], [PrintName], [Description], [Barcode], [MeasureMain], [MeasureAdv], [Ratio], [IsWeight], [VatGroupID], [GroupID], [GroupReference], [TypeID], [Status])
    VALUES (@Code, @DisplayName, @PrintName, @Description, @Barcode, @MeasureMain, @MeasureAdv, @Ratio, @IsWeight, @VatGroupID, @GroupID, @GroupReference, @TypeID, @Status)
    SELECT SCOPE_IDENTITY()
END
