CREATE PROCEDURE [dbo].[sp_GetOrganizations]
AS
BEGIN
    SELECT * FROM [dbo].[Organizations]
END
