CREATE PROCEDURE [dbo].[sp_UpdateGood] @ID AS INT, @Code AS NVARCHAR(50), @DisplayName AS NVARCHAR(255), @PrintName AS NVARCHAR(255), @Description AS NVARCHAR(MAX), @Barcode AS NVARCHAR(MAX), @MeasureMain AS NVARCHAR(50), @MeasureAdv AS NVARCHAR(50), @Ratio AS FLOAT, @IsWeight AS INT, @VatGroupID AS INT, @GroupID AS INT, @GroupReference AS NVARCHAR(255), @TypeID AS INT, @Status AS INT
AS
BEGIN
    UPDATE [dbo].[Goods] SET [Code] = @Code, [DisplayName] = @DisplayName, [PrintName] = @PrintName, [Description] = @Description, [Barcode] = @Barcode, [MeasureMain] = @MeasureMain, [MeasureAdv] = @MeasureAdv, [Ratio] = @Ratio, [IsWeight] = @IsWeight, [VatGroupID] = @VatGroupID, [GroupID] = @GroupID, [GroupReference] = @GroupReference, [TypeID] = @TypeID, [Status] = @Status
    WHERE [ID] = @ID
END
