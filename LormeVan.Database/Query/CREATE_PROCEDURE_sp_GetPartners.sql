CREATE PROCEDURE [dbo].[sp_GetPartners]
AS
BEGIN
    SELECT * FROM [dbo].[Partners]
END
