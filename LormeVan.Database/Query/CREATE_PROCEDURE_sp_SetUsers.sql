CREATE PROCEDURE [dbo].[sp_SetUsers] @ID AS INT, @Code AS NVARCHAR(50), @DisplayName AS NVARCHAR(255), @PrintName AS NVARCHAR(255), @Position AS NVARCHAR(255), @Passport AS NVARCHAR(255), @Address AS NVARCHAR(255), @UniqueCode AS NVARCHAR(50), @Phone AS NVARCHAR(50), @Email AS NVARCHAR(255), @CardNumber AS NVARCHAR(255), @Note AS NVARCHAR(255), @Password AS NVARCHAR(255), @RoleID AS INT, @GroupID AS INT, @OrganizationID AS INT, @ObjectID AS INT, @Birthday AS DATE, @Status AS INT
AS
BEGIN
    UPDATE [dbo].[Users] SET [Code] = @Code, [DisplayName] = @DisplayName, [PrintName] = @PrintName, [Position] = @Position, [Passport] = @Passport, [Address] = @Address, [UniqueCode] = @UniqueCode, [Phone] = @Phone, [Email] = @Email, [CardNumber] = @CardNumber, [Note] = @Note, [Password] = @Password, [RoleID] = @RoleID, [GroupID] = @GroupID, [OrganizationID] = @OrganizationID, [ObjectID] = @ObjectID, [Birthday] = @Birthday, [Status] = @Status
    WHERE [ID] = @ID
END
