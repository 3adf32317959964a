CREATE PROCEDURE [dbo].[sp_GetUsers]
AS
BEGIN
    SELECT U.*, R.[RoleName] FROM [dbo].[Users] AS U LEFT JOIN [dbo].[RolesUsers] AS R ON R.[ID] = U.[RoleID]
END
