-- databases: Park, CardSystem, CardSystemRoles, PELVOTO
-- Pub_Bank (banks) and the procedures its DAL calls (TordeNia.CardSystem.Role.DAL.Pub_Bank); plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[Pub_Bank](
	[BankID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BankName] [varchar](20) NOT NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_Bank_ADD]
	@BankID smallint OUTPUT,
	@BankName varchar(20),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Pub_Bank]([BankName],[COperID],[CDateTime],[LMOperID],[LMDateTime])
	VALUES (@BankName,@COperID,@CDateTime,@LMOperID,@LMDateTime)
	SET @BankID = @@IDENTITY
GO
CREATE PROCEDURE [dbo].[Pub_Bank_Update]
	@BankID smallint,
	@BankName varchar(20),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Pub_Bank] SET
	[BankName] = @BankName,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime
	WHERE BankID = @BankID
GO
CREATE PROCEDURE [dbo].[Pub_Bank_GetModel]
	@BankID smallint
AS
	SELECT BankID,BankName,COperID,CDateTime,LMOperID,LMDateTime
	FROM [Pub_Bank]
	WHERE BankID = @BankID
GO
