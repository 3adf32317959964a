CREATE PROCEDURE [dbo].[sp_AddNewUser] @Code AS NVARCHAR(50), @DisplayName AS NVARCHAR(255), @PrintName AS NVARCHAR(255), @Position AS NVARCHAR(255), @Passport AS NVARCHAR(255), @Address AS NVARCHAR(255), @UniqueCode AS NVARCHAR(50), @Phone AS NVARCHAR(50), @Email AS NVARCHAR(255), @CardNumber AS NVARCHAR(255), @Note AS NVARCHAR(255), @Password AS NVARCHAR(255), @RoleID AS INT, @GroupID AS INT, @OrganizationID AS INT, @ObjectID AS INT, @Birthday AS DATE, @Status AS INT
AS
BEGIN
    INSERT INTO [dbo].[Users] ([Code], [DisplayName], [PrintName], [Position], [Passport], [Address], [UniqueCode], [Phone], [Email], [CardNumber], [Note], [Password], [RoleID], [GroupID], [OrganizationID], [ObjectID], [Birthday], [Status])
    VALUES (@Code, @DisplayName, @PrintName, @Position, @Passport, @Address, @UniqueCode, @Phone, @Email, @CardNumber, @Note, @Password, @RoleID, @GroupID, @OrganizationID, @ObjectID, @Birthday, @Status)
    SELECT SCOPE_IDENTITY()
END
